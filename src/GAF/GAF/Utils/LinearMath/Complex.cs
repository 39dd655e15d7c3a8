/*
 * Represents a complex number as a public real part x and imaginary part y, with arithmetic and
 * equality operators. The implicit conversion from double lets real literals such as 0 or 1.0 be
 * used wherever a Complex is expected. Division divides through by the larger component of the
 * divisor.
 */
using System;
using GAF.GAF.Utils.LinearMath;

namespace GAF.GAF.Utils.LinearMath
{
   


    //
    // Complex number implementation for Complex(double)
    //

    internal struct Complex
    {
        public double x;
        public double y;

        /// <summary>
        /// Builds a real value, with the imaginary part set to zero.
        /// </summary>
        public Complex(double _X)
        {
            x = _X;
            y = 0.0;
        }

        public Complex(double _X, double _Y)
        {
            x = _X;
            y = _Y;
        }

        //
        // .NET extension
        //

        public override int GetHashCode()
        {
            return x.GetHashCode() ^ y.GetHashCode();
        }

        /// <summary>
        /// A boxed numeric primitive is widened to double, wrapped as a real Complex and passed
        /// back into Equals. That boxed Complex matches none of the checks, so it reaches the
        /// field-wise ValueType comparison, as does any other object.
        /// </summary>
        public override bool Equals(object _Obj)
        {
            if (_Obj is byte)
            {
                return Equals(new Complex((double)(byte)_Obj));
            }

            if (_Obj is sbyte)
            {
                return Equals(new Complex((double)(sbyte)_Obj));
            }

            if (_Obj is short)
            {
                return Equals(new Complex((double)(short)_Obj));
            }

            if (_Obj is ushort)
            {
                return Equals(new Complex((double)(ushort)_Obj));
            }

            if (_Obj is int)
            {
                return Equals(new Complex((double)(int)_Obj));
            }

            if (_Obj is uint)
            {
                return Equals(new Complex((double)(uint)_Obj));
            }

            if (_Obj is long)
            {
                return Equals(new Complex((double)(long)_Obj));
            }

            if (_Obj is ulong)
            {
                return Equals(new Complex((double)(ulong)_Obj));
            }

            if (_Obj is float)
            {
                return Equals(new Complex((double)(float)_Obj));
            }

            if (_Obj is double)
            {
                return Equals(new Complex((double)_Obj));
            }

            if (_Obj is decimal)
            {
                return Equals(new Complex((double)(decimal)_Obj));
            }

            return base.Equals(_Obj);
        }

        public static implicit operator Complex(double _X)
        {
            return new Complex(_X);
        }

        public static bool operator ==(Complex _LHS, Complex _RHS)
        {
            // Both parts must match exactly, with no tolerance.
            return _LHS.x == _RHS.x & _LHS.y == _RHS.y;
        }

        public static bool operator !=(Complex _LHS, Complex _RHS)
        {
            return (_LHS.x != _RHS.x) | (_LHS.y != _RHS.y);
        }

        public static Complex operator +(Complex _LHS)
        {
            return _LHS;
        }

        public static Complex operator -(Complex _LHS)
        {
            return new Complex(-_LHS.x, -_LHS.y);
        }

        public static Complex operator +(Complex _LHS, Complex _RHS)
        {
            return new Complex(_LHS.x + _RHS.x, _LHS.y + _RHS.y);
        }

        public static Complex operator -(Complex _LHS, Complex _RHS)
        {
            return new Complex(_LHS.x - _RHS.x, _LHS.y - _RHS.y);
        }

        public static Complex operator *(Complex _LHS, Complex _RHS)
        {
            // (a+bi)(c+di) = (ac-bd)+(ad+bc)i; for example, (1+2i)(3+4i) gives -5+10i.
            return new Complex(_LHS.x * _RHS.x - _LHS.y * _RHS.y, _LHS.x * _RHS.y + _LHS.y * _RHS.x);
        }

        public static Complex operator /(Complex _LHS, Complex _RHS)
        {
            double _V;
            double _U;
            Complex c;
            // Dividing by the larger divisor part keeps the ratio _V at most 1 in magnitude, so
            // the divisor's squared modulus is never formed. For (1+2i)/(3+4i), 4 is not smaller
            // than 3, so the second branch gives _V=0.75 and _U=6.25, then x=2.75/6.25=0.44 and
            // y=0.5/6.25=0.08. A zero divisor also takes the second branch, where 0/0 makes every
            // part NaN.
            if (Math.Abs(_RHS.y) < Math.Abs(_RHS.x))
            {
                _V = _RHS.y / _RHS.x;
                _U = _RHS.x + _RHS.y * _V;
                c.x = (_LHS.x + _LHS.y * _V) / _U;
                c.y = (_LHS.y - _LHS.x * _V) / _U;
            }
            else
            {
                _V = _RHS.x / _RHS.y;
                _U = _RHS.y + _RHS.x * _V;
                c.x = (_LHS.y + _LHS.x * _V) / _U;
                c.y = (-_LHS.x + _LHS.y * _V) / _U;
            }

            return c;
        }
    }
}
