// Stand-in for GAF (GAF.GAF.Utils.LinearMath.GAFMath): the complex-number helpers the reflection code calls.
using System;

namespace GAF.GAF.Utils.LinearMath
{
	internal static class GAFMath
	{
		///Modulus |z|, computed without overflow for large parts
		internal static double absComplex(Complex z)
		{
			double ax = Math.Abs(z.x);
			double ay = Math.Abs(z.y);
			double w = Math.Max(ax, ay);
			double v = Math.Min(ax, ay);
			if (v == 0)
			{
				return w;
			}
			double t = v / w;
			return w * Math.Sqrt(1 + t * t);
		}

		internal static Complex conjugate(Complex z)
		{
			return new Complex(z.x, -z.y);
		}

		///The square x*x: the caller sums squares of ratios under Math.Sqrt to get a norm
		internal static double sqrt(double x)
		{
			return x * x;
		}
	}
}
