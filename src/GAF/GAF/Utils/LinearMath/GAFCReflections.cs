using System;
using GAF.GAF.Utils.LinearMath;
namespace GAF.GAF.Utils.LinearMath
{
    //
    // Reflections preparation and application.
    //

    internal class GAFCReflections
    {
       
     /*************************************************************************
    Generation of an elementary complex reflection transformation

    The subroutine generates elementary complex reflection H of order N, so
    that, for a given X, the following equality holds true:

        ( X(1) )   ( Beta )
    H * (  .  ) = (  0   )
        ( X(n) )   (  0   )

    where
                  ( V(1) )
    H = 1 - Tau * (  .  ) * ( V(1), ..., V(n) )
                  ( V(n) )

    where the first component of vector V equals 1.

    Input parameters:
        X   -   vector. Array with elements [1..N].
        N   -   reflection order.

    Output parameters:
        X   -   components from 2 to N are replaced with vector V.
                The first component is replaced with parameter Beta.
        Tau -   scalar value Tau. If X is an unit vector, Tau=0 and Beta=X(1),
                otherwise 1<=Tau<=2.

    This subroutine is the modification of CLARFG subroutines  from  the
    LAPACK library. It has similar functionality except for the fact that
    it doesn't handle errors when intermediate results cause an overflow.
     *************************************************************************/
        internal static void complexGenerateReflection(ref Complex[] _InputMatrix,
            int _N,
            ref Complex _Tau)
        {
            double _AlphaR = 0;
            double _AlphaImag = 0;
            double _XNorm = 0;
            double _MX = 0;
            double _M = 0;
            double _BetaR = 0;
            double _V = 0;
            double _MaxM = 0;
            Complex _MXI = 0;
            Complex _Alpha = 0;
            int _J = 0;

            // Tau is cleared first so that every early return reports the identity. N <= 0 leaves
            // X unchanged.
            _Tau = 0;
            if (_N <= 0)
            {
                _Tau = 0;

                return;
            }

            //
            // Scale if needed (to avoid overflow/underflow during intermediate
            // calculations).
            //
            _MaxM = 0;
            // X is 1-based, and element 0 is never read or written.
            for (_J = 1; _J <= _N; _J++)
            {
                _MaxM = Math.Max(GAFMath.absComplex(_InputMatrix[_J]), _MaxM);
            }
            _V = 1;
            // If the largest modulus is below 1, X is multiplied by 1e150; otherwise it is divided
            // by 1e150. V records the factor so Beta can be restored at the end. The stored vector
            // components are ratios and Tau is scale-free, so neither needs undoing. An all-zero X
            // is not scaled.
            if (_MaxM != 0)
            {
                if (_MaxM < 1.0)
                {
                    _V = Math.Sqrt(1e-300);
                    Complex _value = 1.0 / _V;
                    for (_J = 1; _J <= _N; _J++)
                    {
                        _InputMatrix[_J] = _value * _InputMatrix[_J];
                    }
                }
                else
                {
                    _V = Math.Sqrt(1e+300);
                    Complex _value = 1.0 / _V;
                    for (_J = 1; _J <= _N; _J++)
                    {
                        _InputMatrix[_J] = _value * _InputMatrix[_J];
                    }
                }
            }

            //
            // calculate
            //
            _Alpha = _InputMatrix[1];
            _XNorm = 0;
            _MaxM = 0;
            // The norm of X(2..N) divides by the largest modulus before squaring, which keeps the
            // squares in range. For example, the tail (3, 4) gives max 4, ratios 0.75 and 1, sum
            // 1.5625, root 1.25, and 1.25 × 4 = 5.
            for (_J = 2; _J <= _N; _J++)
            {
                _MaxM = Math.Max(GAFMath.absComplex(_InputMatrix[_J]), _MaxM);
            }
            if (_MaxM != 0)
            {
                for (_J = 2; _J <= _N; _J++)
                {
                    Complex _value = _InputMatrix[_J] / _MaxM;
                    // A value times its conjugate has real part |value|².
                    _XNorm = _XNorm + (_value * GAFMath.conjugate(_value)).x;
                }
                _XNorm = Math.Sqrt(_XNorm) * _MaxM;
            }
            _AlphaR = _Alpha.x;
            _AlphaImag = _Alpha.y;
            // With a zero tail and a real Alpha, H is the identity. X(1) is scaled back and the
            // tail keeps its zeros.
            if (_XNorm == 0 && _AlphaImag == 0)
            {
                // H=I
                _Tau = 0;
                _InputMatrix[1] = _InputMatrix[1] * _V;

                return;
            }

            //
            // general case
            //
            _M = Math.Max(Math.Max(Math.Abs(_AlphaR), Math.Abs(_AlphaImag)), Math.Abs(_XNorm));
            // M is the largest of the three magnitudes, so each ratio lies in [-1, 1]. Math.Sqrt
            // is non-negative, so MX here is never positive.
            _MX = -_M * Math.Sqrt(GAFMath.sqrt(_AlphaR / _M) + GAFMath.sqrt(_AlphaImag / _M) + GAFMath.sqrt(_XNorm / _M));
            // MX ends with the sign opposite to AlphaR, and is non-positive when AlphaR is zero or
            // positive. This keeps Alpha − MX below from cancelling.
            if (_AlphaR < 0)
            {
                _MX = -_MX;
            }
            _Tau.x = (_MX - _AlphaR) / _MX;
            _Tau.y = -(_AlphaImag / _MX);
            // Scaling the tail by 1/(Alpha − MX) makes V(1) an implicit 1 that is not stored. X(1)
            // receives Beta instead.
            _MXI = 1 / (_Alpha - _MX);
            if (_N > 1)
            {
                for (_J = 2; _J <= _N; _J++)
                {
                    _InputMatrix[_J] = _MXI * _InputMatrix[_J];
                }
            }
            _BetaR = _MX;
            _InputMatrix[1] = _BetaR;
            // Only Beta has its scaling undone.
            _InputMatrix[1] = _InputMatrix[1] * _V;
        }

     /*************************************************************************
    Application of an elementary reflection to a rectangular matrix of size MxN

    The algorithm pre-multiplies the matrix by an elementary reflection
    transformation which is given by column V and scalar Tau (see the
    description of the GenerateReflection procedure). Not the whole
    matrix but only a part of it is transformed (rows from M1 to M2,
    columns from N1 to N2). Only the elements of this submatrix are changed.

    Note: the matrix is multiplied by H, not by H'. If it is necessary
    to multiply the matrix by H', it is necessary to pass ConjugateTau
    instead of Tau.

    Input parameters:
        C       -   matrix to be transformed.
        Tau     -   scalar defining transformation.
        V       -   column defining transformation.
                    Array whose index ranges within [1..M2-M1+1].
        M1, M2  -   range of rows to be transformed.
        N1, N2  -   range of columns to be transformed.
        WORK    -   working array whose indexes goes from N1 to N2.

    Output parameters:
        C       -   the result of multiplying the input matrix C by
                    the transformation matrix which is given by
                    Tau and V. If N1>N2 or M1>M2, C is not modified.
     *************************************************************************/
        internal static void complexApplyReflectionFromTheLeft(ref Complex[,] _InputMatrix,
            Complex _Tau,
            Complex[] _V,
            int _M1,
            int _M2,
            int _N1,
            int _N2,
            ref Complex[] _Work)
        {
            int _I = 0;
            int _J = 0;
            int _VM = 0;
            Complex _VT = 0;

            // Tau == 0 means H is the identity, and 0 converts implicitly so both parts are
            // compared. Empty row or column ranges leave C unchanged.
            if (_Tau == 0 || _N1 > _N2 || _M1 > _M2)
            {
                return;
            }

            //
            // w := C' * v
            //
            for (_I = _N1; _I <= _N2; _I++)
            {
                // Only Work[N1..N2] is used, so the caller must size it to at least N2 + 1.
                _Work[_I] = 0;
            }
            for (_I = _M1; _I <= _M2; _I++)
            {
                // Row M1 pairs with V[1], and row M2 with V[M2 − M1 + 1].
                _VM = _I - _M1 + 1;
                // Conjugating V makes Work[j] the j-th entry of V^H·C.
                _VT = GAFMath.conjugate(_V[_VM]);
                for (_J = _N1; _J <= _N2; _J++)
                {
                    _Work[_J] = _Work[_J] + _VT * _InputMatrix[_I,_J];
                }
            }

            //
            // C := C - tau * v * w'
            //
            for (_I = _M1; _I <= _M2; _I++)
            {
                _VM = _I - _M1 + 1;
                // Tau is folded into V once per row instead of once per element.
                _VT = _V[_VM] * _Tau;
                for (_J = _N1; _J <= _N2; _J++)
                {
                    _InputMatrix[_I, _J] = _InputMatrix[_I,_J] - _VT * _Work[_J];
                }
            }
        }
     
    }
}
