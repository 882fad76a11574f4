/*
 * Shared numeric helpers for the calculation classes: rounding and fixed-decimal formatting driven
 * by the static Decimal setting, degree/radian and degree-minute-second conversion, tolerance
 * tests against EPS, clamping, min/max, and closed-form roots of quadratics and cubics. All
 * settings are mutable static fields, so changing Decimal or EPS affects every caller at once. The
 * sexagesimal converters keep one sign convention in both directions: the sign sits on the first
 * nonzero component.
 */
using System;

namespace Algorithm
{
    public static class MathTools
    {
        public static double PI { get { return Math.PI; } }
        /// <summary>
        /// 默认保留两位小数
        /// </summary>
        public static int Decimal = 2;
        /// <summary>
        /// Absolute tolerance used by isZero and isInt; it does not scale with the magnitude of the
        /// value tested.
        /// </summary>
        public static double EPS = 1E-5;
        public static double SafetyFactor = 1;

        /// <summary>
        /// Midpoints round away from zero rather than to even, so Round(2.5, 0) gives 3 and
        /// Round(-2.5, 0) gives -3; the one-argument form uses the static Decimal.
        /// </summary>
        public static double Round(double num)
        {
            return Math.Round(num, Decimal, MidpointRounding.AwayFromZero);
        }

        public static double Round(double num, int Decimal)
        {
            return Math.Round(num, Decimal, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Fixed-point text keeps trailing zeros (3 with Decimal=2 gives "3.00"), while the
        /// simplified form rounds first and drops them ("3"); both use the current culture's
        /// decimal separator.
        /// </summary>
        public static string RoundStr(double num, bool isSimplify = false)
        {
            if (isSimplify)
                return SimplifyRoundStr(num);
            else
                return num.ToString("f" + Decimal);
        }

        /// <summary>
        /// Only strictly positive numbers get a leading plus, so 0.001 prints "+0.00"; zero and
        /// negatives format as RoundStr would.
        /// </summary>
        public static string RoundStrWithSymbol(double num)
        {
            if (num > 0)
                return "+" + num.ToString("f" + Decimal);
            else
                return num.ToString("f" + Decimal);
        }

        public static string SimplifyRoundStr(double num)
        {
            double tmp = Math.Round(num, Decimal, MidpointRounding.AwayFromZero);
            return tmp.ToString();
        }

        public static double Deg2Rad(double deg)
        {
            return deg * Math.PI / 180.0;
        }

        public static string Deg2RadStr(double deg, bool isSimplify = false)
        {
            if (isSimplify)
                return SimplifyRoundStr(Deg2Rad(deg));
            else
                return RoundStr(Deg2Rad(deg));
        }

        /// <summary>
        /// Combines the degree, minute and second parts under the sign rule of Sexagesimal2Decimal
        /// before converting to radians.
        /// </summary>
        public static double Deg2Rad(double a, double b, double c)
        {
            double deg = Sexagesimal2Decimal(a, b, c);
            return Deg2Rad(deg);
        }

        public static string Deg2RadStr(double a, double b, double c, bool isSimplify = false)
        {
            double deg = Sexagesimal2Decimal(a, b, c);
            return Deg2RadStr(deg, isSimplify);
        }

        public static double Rad2Deg(double rad)
        {
            return rad * 180.0 / Math.PI;
        }

        public static string Rad2DegStr(double rad, bool isSimplify = false)
        {
            if (isSimplify)
                return SimplifyRoundStr(Rad2Deg(rad));
            else
                return RoundStr(Rad2Deg(rad));
        }

        /// <summary>
        /// 弧度转°′″
        /// </summary>
        /// <param name="rad"></param>
        /// <returns></returns>
        public static int[] Rad2SexagesimalDeg(double rad)
        {
            return Decimal2Sexagesimal(Rad2Deg(rad));
        }

        /// <summary>
        /// 弧度转°′″
        /// </summary>
        /// <param name="rad"></param>
        /// <returns></returns>
        public static string Rad2SexagesimalDegStr(double rad)
        {
            return Decimal2SexagesimalStr(Rad2Deg(rad));
        }

        /// <summary>
        /// 考虑负号的十进制角度
        /// </summary>
        public static double Sexagesimal2Decimal(double a, double b, double c)
        {
            // The sign comes from the first nonzero of a, b, c, and the value is built from
            // magnitudes: (0, −30, 15) gives −(0.5 + 15/3600) ≈ −0.50417. When a is negative only
            // a is made positive, so b and c enter with their given signs; when a is positive the
            // signs of b and c are dropped.
            bool isNegative = false;
            if (a < 0)
            {
                a = -a;
                isNegative = true;
            }
            else if (a == 0)
            {
                if (b < 0)
                {
                    isNegative = true;
                    b = -b;
                    c = Math.Abs(c);
                }
                else if (b == 0)
                {
                    if (c < 0)
                    {
                        isNegative = true;
                        c = -c;
                    }
                }
                else
                {
                    c = Math.Abs(c);
                }
            }
            else
            {
                b = Math.Abs(b);
                c = Math.Abs(c);
            }

            if (isNegative)
                return -(a + b / 60 + c / 3600);
            else
                return (a + b / 60 + c / 3600);
        }

        /// <summary>
        /// 考虑负号的十进制角度
        /// </summary>
        public static string Sexagesimal2DecimalStr(double a, double b, double c, bool isSimplify = false)
        {
            if (isSimplify)
                return SimplifyRoundStr(Sexagesimal2Decimal(a, b, c));
            else
                return RoundStr(Sexagesimal2Decimal(a, b, c));
        }

        /// <summary>
        /// °′″转弧度
        /// </summary>
        public static double Sexagesimal2Rad(double a, double b, double c)
        {
            return Deg2Rad(Sexagesimal2Decimal(a, b, c));
        }

        public static int[] Decimal2Sexagesimal(double value)
        {
            bool isNegative = false;
            if (value < 0)
            {
                isNegative = true;
                value = -value;
            }
            int[] angle = new int[3];
            // Degrees and minutes are floored and seconds rounded on the magnitude; a rounded 60″
            // carries into minutes and 60′ into degrees, so 10.9999999 gives 11°0′0″ rather than
            // 10°59′60″.
            angle[0] = (int)Math.Floor(value);
            angle[1] = (int)Math.Floor((value - angle[0]) * 60);
            angle[2] = (int)Math.Round(((value - angle[0]) * 60 - angle[1]) * 60, MidpointRounding.AwayFromZero);
            if (angle[2] == 60)
            {
                angle[1] += 1;
                angle[2] = 0;
            }
            if (angle[1] == 60)
            {
                angle[0] += 1;
                angle[1] = 0;
            }
            // The sign goes back on the first nonzero part, matching the input rule of
            // Sexagesimal2Decimal: −0.5 gives {0, −30, 0}.
            if (isNegative)
            {
                if (angle[0] != 0)
                    angle[0] *= -1;
                else if (angle[1] != 0)
                    angle[1] *= -1;
                else
                    angle[2] *= -1;
            }
            return angle;
        }

        /// <summary>
        /// Joins the three parts with °, ′ and ″ marks, so −0.5 gives "0°-30′0″".
        /// </summary>
        public static string Decimal2SexagesimalStr(double value)
        {
            int[] angle = Decimal2Sexagesimal(value);
            return angle[0] + "°" + angle[1] + "′" + angle[2] + "″";
        }

        /// <summary>
        /// 求和
        /// </summary>
        public static double Sum(double[] nums)
        {
            // An empty array gives 0.
            double sum = 0;
            foreach (double num in nums)
            {
                sum += num;
            }
            return sum;
        }

        /// <summary>
        /// 开根号
        /// </summary>
        public static double SqrtSumOfSquares(double x, double y)
        {
            return Math.Sqrt(x * x + y * y);
        }

        /// <summary>
        /// 开根号
        /// </summary>
        public static double SqrtDifferenceOfSquares(double x, double y)
        {
            // When |y| > |x| the radicand is negative and Math.Sqrt returns NaN.
            return Math.Sqrt(x * x - y * y);
        }

        public static double max(params double[] paras)
        {
            // paras must hold at least one value; an empty array throws IndexOutOfRangeException
            // at paras[0].
            double max = paras[0];
            for (int i = 1; i < paras.Length; i++)
            {
                if (paras[i] > max)
                    max = paras[i];
            }
            return max;
        }

        public static double min(params double[] paras)
        {
            // Same contract as max: the input must be non-empty.
            double min = paras[0];
            for (int i = 1; i < paras.Length; i++)
            {
                if (paras[i] < min)
                    min = paras[i];
            }
            return min;
        }

        public static string FractionStr(double num)
        {
            // The cast truncates toward zero, so 2.7 gives "1/2" and 0.5 gives "1/0".
            int num1 = (int)num;
            return "1/" + num1;
        }

        public static bool isInt(double num)
        {
            // Compared with the nearest integer, so 2.9999999 counts as 3.
            return (Math.Abs(num - Math.Round(num)) < EPS);
        }

        public static bool isZero(double num)
        {
            // True for |num| < 1E-5 with the default EPS, so 0.000009 counts as zero.
            return (Math.Abs(num) < EPS);
        }

        /// <summary>
        /// 限制数值范围
        /// </summary>
        public static double limitNum(double num, double a, double b)
        {
            // The lower bound is tested first; with a ≤ b, limitNum(5, 2, 4) gives 4 and
            // limitNum(1.25, 2, 4) gives 2.
            if (num < a)
                num = a;
            else if (num > b)
            {
                num = b;
            }
            return num;
        }

        /// <summary>
        /// 一元二次方程求根，算法有缺陷，没有考虑A为零，只有一根的情况
        /// </summary>
        public static double[] solveOneVariableQuadraticEquation(double A, double B, double C)
        {
            // A discriminant within rounding of zero, of either sign, gives the double root; a
            // clearly negative one gives null.
            double disc = B * B - 4 * A * C;
            // tmp is √|disc|, so the double-root branch is taken when |disc| < 1E-10 (EPS
            // squared). For A=1, B=−3, C=2, disc=1, and the roots come out as {2, 1}, with the +
            // root first.
            double tmp = Math.Sqrt(Math.Abs(disc));
            if (isZero(tmp))
            {
                return new double[] { -B / 2 / A };
            }
            else if (disc >= 0)
            {
                return new double[] { (-B + tmp) / 2 / A, (-B - tmp) / 2 / A };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 一元三次方程求根
        /// </summary>
        public static double[] solveOneVariableCubicEquation(double a, double b, double c, double d)
        {
            //求根公式，不够准确，特别是在删减项数（如删掉最大最小项）时，需要limitNum避免超界
            double B = b * b - 3 * a * c;
            // B = b²−3ac, C = bc−9ad and D = c²−3bd are built from the coefficients, and T = C² −
            // 4BD decides the case: B = C = 0 gives a triple root, T ≈ 0 a double root, T > 0 one
            // real root and T < 0 three distinct real roots.
            double C = b * c - 9 * a * d;
            double D = c * c - 3 * b * d;
            double T = C * C - 4 * B * D;
            // Triple root case: x³−3x²+3x−1 (a=1, b=−3, c=3, d=−1) gives B=0, C=−9+9=0 and the
            // root 1.
            if (isZero(B) && isZero(C))
            {
                return new double[] { -b / 3 / a };
            }
            else
            {
                if (isZero(T))
                {
                    if (!isZero(B))
                    {
                        var x = new double[2];
                        // The roots are −b/a + K and the repeated −K/2. For (x−1)²(x−2), with a=1,
                        // b=−4, c=5, d=−2, this gives B=1, C=−2, D=1, T=0 and K=−2, so the roots
                        // are 2 and 1.
                        double K = C / B;
                        x[0] = -b / a + K;
                        x[1] = -K / 2;
                        return x;
                    }
                }
                else
                {
                    //根据根的判断公式来，注意a<0的情况
                    if (T > 0)
                    {
                        // One real root from the sum of two real cube roots; Math.Pow returns NaN
                        // for a negative base with a fractional exponent, so negative arguments
                        // take the root of the magnitude and the sign is restored.
                        double tmp1 = B * b + 3 * a * (-C + Math.Sqrt(T)) / 2;
                        double tmp2 = B * b + 3 * a * (-C - Math.Sqrt(T)) / 2;
                        double tmp11 = Math.Pow(tmp1, 0.333333333);
                        if (tmp1 < 0)
                            tmp11 = -Math.Pow(-tmp1, 0.333333333);
                        double tmp22 = Math.Pow(tmp2, 0.333333333);
                        if (tmp2 < 0)
                            tmp22 = -Math.Pow(-tmp2, 0.333333333);

                        return new double[] { (-b - (tmp11 + tmp22)) / 3 / a };
                    }
                    else if (B > 0)
                    {
                        // With T < 0, Y lies in (−1, 1); rounding near a double root can push it
                        // just past ±1, so it is clamped to the range Acos takes.
                        var Y = limitNum((2 * B * b - 3 * a * C) / 2 / Math.Sqrt(B * B * B), -1, 1);
                        // Trigonometric form for three real roots with θ = arccos(Y)/3. For
                        // x³−6x²+11x−6 (a=1, b=−6, c=11, d=−6): B=3, C=−12, D=13, T=−12, Y=0,
                        // θ=π/6, and x comes out as {1, 3, 2}.
                        var theta = Math.Acos(Y) / 3;
                        var x = new double[3];
                        var tmp1 = Math.Cos(theta);
                        var tmp2 = Math.Sin(theta);
                        x[0] = (-b - 2 * Math.Sqrt(B) * tmp1) / 3 / a;
                        // 1.732050808 is √3 to nine decimals.
                        x[1] = (-b + Math.Sqrt(B) * (tmp1 + 1.732050808 * tmp2)) / 3 / a;
                        x[2] = (-b + Math.Sqrt(B) * (tmp1 - 1.732050808 * tmp2)) / 3 / a;
                        return x;
                    }
                }
                // Reached when T is near zero with B near zero, or when T < 0 with B ≤ 0. Callers
                // must handle null.
                return null;
            }
        }
    }
}
