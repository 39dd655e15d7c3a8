namespace GAF.GAF.Utils.LinearMath
{
   
    internal class GAFABLAS
    {
        internal const int ablasComplexBlockSize = 24;

        /*************************************************************************
           Copy matrix A[RowA..RowA+M-1,ColA..ColA+N-1] to matrix B[RowB..RowB+M-1,ColB..ColB+N-1]

           INPUT PARAMETERS
               M   -   number of rows
               N   -   number of columns
               A   -   source matrix
               RowA-   submatrix offset (row index)
               ColA-   submatrix offset (column index)
               B - destination matrix
               RowB-   submatrix offset (row index)
               ColB-   submatrix offset (column index)

           OUTPUT PARAMETERS
               B   -   M*N submatrix of A
     *************************************************************************/
        internal static void matrixCopy(int _M,
            int _N,
            Complex[,] _MatrixA,
            int _RowA,
            int _ColumnA,
            ref Complex[,] _MatrixB,
            int _RowB,
            int _ColumnB)
        {
            int _i = 0;
            int _j = 0;
            // An empty block leaves B untouched.
            if (_M == 0 || _N == 0)
            {
                return;
            }
            for (_i = 0; _i <= _M - 1; _i++)
            {
                // This is the offset between source and destination columns. For example, ColumnA
                // 2 and ColumnB 0 copy A's column 2 into B's column 0. Indices past either array's
                // bounds throw IndexOutOfRangeException.
                int _k = _ColumnA - _ColumnB;

                for (_j = _ColumnB; _j <= _ColumnB + _N - 1; _j++)
                {
                    _MatrixB[_RowB + _i, _j] = _MatrixA[_RowA + _i, _j + _k];
                }
            }
        }
    }
}
