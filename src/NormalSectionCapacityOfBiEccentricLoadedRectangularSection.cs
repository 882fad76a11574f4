/*
 * Checks the axial capacity of a rectangular column under biaxial eccentric compression.
 * calculation first calls parameterCalculate to derive effective depths, additional and total
 * eccentricities and the balanced relative depth ξb. It then gets the pure axial capacity Nu0 from
 * an AxialCompressionMemberCapacity object, solves each bending direction for its uniaxial
 * capacity Nux and Nuy, and combines the three by the reciprocal rule stored in Nu. Each direction
 * takes a large-eccentricity case from a quadratic in the compression depth x or a
 * small-eccentricity case from a cubic, and a null or non-positive root sets that direction's type
 * to NoSolution and ends the calculation. The two output methods only read the stored fields, so
 * they describe the last calculation run.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary> 矩形双向偏心受压构件正截面承载力验算 </summary>
    public class NormalSectionCapacityOfBiEccentricLoadedRectangularSection : BasicClass
    {
        #region 输入参数

        /// <summary> 混凝土类 </summary>
        public Concrete concrete = new Concrete();
        /// <summary> 钢筋类 </summary>
        public SteelBar steelBar = new SteelBar();
        /// <summary> 长度。单位:m </summary>
        public double L0 = 1.0;
        /// <summary> 截面短边边长。单位:mm </summary>
        public double b = 300;
        /// <summary> 截面长边边长。单位:mm </summary>
        public double h = 500;
        /// <summary> X向纵筋重心到短边边缘距离。单位:mm </summary>
        public double a1x = 40;
        /// <summary> X向纵筋重心到长边边缘距离。单位:mm </summary>
        public double a2x = 40;
        /// <summary> Y向纵筋重心到短边边缘距离。单位:mm </summary>
        public double a1y = 40;
        /// <summary> Y向纵筋重心到长边边缘距离。单位:mm </summary>
        public double a2y = 40;
        /// <summary> X向纵筋(左)面积。单位:mm² </summary>
        public double As1x = 1256;
        /// <summary> X向纵筋(右)面积。单位:mm² </summary>
        public double As2x = 1256;
        /// <summary> Y向纵筋(左)面积。单位:mm² </summary>
        public double As1y = 1256;
        /// <summary> Y向纵筋(右)面积。单位:mm² </summary>
        public double As2y = 1256;
        /// <summary> 轴压承载力计算所用纵筋面积。单位:mm²</summary>
        public double As = 2512;
        /// <summary> X向初始偏心距。单位:mm</summary>
        public double e0x = 700;
        /// <summary> Y向初始偏心距。单位:mm</summary>
        public double e0y = 700;
        /// <summary> 轴压承载力。单位:kN</summary>
        public double Nu0 = 400;
        /// <summary> 承载力。单位:kN</summary>
        public double Nu = 400;
        /// <summary> Y向偏心受压承载力。单位:kN</summary>
        public double Nuy = 400;
        /// <summary> X向偏心受压承载力。单位:kN</summary>
        public double Nux = 400;

        #endregion

        #region 中间变量

        /// <summary> 规范中第6.2.16条公式计算得到的混凝土相对受压区高度界限值 </summary>
        /// <remarks> 当ξ≤相对受压区高度界限值时，为大偏心受压；当ξ>相对受压区高度界限值时，为小偏心受压。</remarks>
        public double ex_b;
        /// <summary> X方向钢筋(左)到柱子受压侧混凝土边缘距离</summary>
        public double h0x;
        /// <summary> Y方向钢筋(左)到柱子受压侧混凝土边缘距离</summary>
        public double h0y;
        /// <summary> 柱子截面面积。单位：mm²</summary>
        public double A;
        /// <summary> X方向附加偏心距</summary>
        public double eax;
        /// <summary> X方向初始偏心距</summary>
        public double eix;
        /// <summary> Y方向附加偏心距</summary>
        public double eay;
        /// <summary> Y方向初始偏心距</summary>
        public double eiy;
        /// <summary> X方向轴向压力作用点至纵向受拉钢筋合力点的距离。单位：mm</summary>
        public double e_x;
        /// <summary> Y方向轴向压力作用点至纵向受拉钢筋合力点的距离。单位：mm</summary>
        public double e_y;
        /// <summary> X方向计算类型 </summary>
        public CalculationType calculationType_x;
        /// <summary> Y方向计算类型 </summary>
        public CalculationType calculationType_y;

        /// <summary> 轴压类 </summary>
        private AxialCompressionMemberCapacity acmc;

        #endregion

        #region 材料参数

        /// <summary>
        /// Each material value is read from the current concrete or steelBar object on every
        /// access, so replacing either object changes all later results.
        /// </summary>
        public double alpha1 { get { return concrete.alpha1; } }
        public double fc { get { return concrete.fc; } }
        public double ft { get { return concrete.ft; } }
        public double Ec { get { return concrete.Ec; } }
        public double beta1 { get { return concrete.beta1; } }
        public double e_cu { get { return concrete.e_cu; } }
        public double fy { get { return steelBar.fy; } }
        public double Es { get { return steelBar.Es; } }

        #endregion

        /// <summary> 执行计算所需参数 </summary>
        public override void parameterCalculate()
        {
            // Converts L0 from m to mm in place; calculation divides it by 1000 again before
            // handing it to the axial-compression object.
            L0 *= 1000;
            // Bending about X uses h as the depth and bending about Y uses b, each less the
            // tension-side cover; with h = 500 and a1x = 40, h0x = 460.
            h0x = h - a1x;
            h0y = b - a1y;
            A = b * h;

            // Balanced relative compression depth ξb; with β1 = 0.8, fy = 360, εcu = 0.0033 and Es
            // = 2×10⁵ it is 0.8/(1 + 360/660) ≈ 0.518.
            ex_b = beta1 / (1 + fy / (e_cu * Es));
            // The additional eccentricity is the larger of side/30 and 20 mm, so h = 500 gives
            // 16.7, which is replaced by 20.
            if (h / 30 >= 20)
                eax = h / 30;
            else
                eax = 20;
            eix = e0x + eax;
            // Distance from the axial force to the tension steel: with e0x = 700, eax = 20, h =
            // 500 and a1x = 40 it is 720 + 250 − 40 = 930 mm. No magnification factor is applied,
            // matching the ηs = 1 line of resultOutput.
            e_x = eix + 0.5 * h - a1x;
            if (b / 30 >= 20)
                eay = b / 30;
            else
                eay = 20;
            eiy = e0y + eay;
            e_y = eiy + 0.5 * b - a1y;
        }

        /// <summary> 执行计算过程 </summary>
        public override void calculation()
        {
            // Must run first, because every later formula reads h0x, h0y, e_x, e_y and ex_b.
            parameterCalculate();
            acmc = new AxialCompressionMemberCapacity();
            // The axial object always receives the longer side as a and the shorter side as b,
            // whichever field holds it.
            if (h >= b)
            {
                acmc.a = h;
                acmc.b = b;
            }
            else
            {
                acmc.a = b;
                acmc.b = h;
            }
            acmc.l0 = L0 / 1000;
            acmc.concrete = new Concrete(concrete);
            acmc.steelBar = new SteelBar(steelBar);
            acmc.As = As;
            acmc.steelBar.fy = fy;
            acmc.calculation();
            // Removes the 0.9 factor and the stability coefficient from the axial result, as
            // resultOutput states; Nu0 is in kN like Nux and Nuy after their conversion.
            Nu0 = acmc.Ncu / 0.9 / acmc.stabilityCoef;

            // The quadratic comes from eliminating N between force equilibrium and moment
            // equilibrium about the tension steel, with As2x as yielding compression steel and
            // As1x as yielding tension steel; a, c and d are its x², x and constant terms.
            double a = -0.5 * alpha1 * fc * b, c, d, x, e, f, g1 = 0.0, i, j;
            double[] ex_x;
            // isPDelta here only records whether a positive root has been found.
            bool isPDelta = false;
            c = alpha1 * fc * b * (h0x - e_x);
            d = fy * As2x * (h0x - a2x - e_x) + fy * As1x * e_x;
            ex_x = MathTools.solveOneVariableQuadraticEquation(a, c, d);
            x = 0.0;
            // A failure returns before the Y direction is computed, leaving Nuy and Nu at their
            // previous values; the output methods test the type fields instead.
            if (ex_x == null)
            {
                calculationType_x = CalculationType.NoSolution;
                return;
            }
            // The first positive entry of the returned roots is taken as x.
            for (int i1 = 0; i1 < ex_x.Length; i1++)
            {
                if (ex_x[i1] > 0)
                {
                    x = ex_x[i1];
                    isPDelta = true;
                    break;
                }
            }
            if (!isPDelta)
            {
                calculationType_x = CalculationType.NoSolution;
                return;
            }
            e = x / h0x;
            f = 0.0;
            // e is ξ = x/h0x; at or below ξb the tension steel is taken to yield, otherwise the
            // small-eccentricity cubic is solved.
            if (e <= ex_b)
            {
                // Below 2·a2x the compression steel is not taken to yield, so the second case
                // fixes x = 2·a2x.
                if (x >= 2 * a2x)
                {
                    calculationType_x = CalculationType.LargeEccentricity1;
                    f = x;
                    Nux = alpha1 * fc * b * f + fy * As2x - fy * As1x;
                }
                else
                {
                    calculationType_x = CalculationType.LargeEccentricity2;
                    f = 2 * a2x;
                    // Moments about the compression steel: N·(e_x − h0x + a2x) = fy·As1x·(h0x −
                    // a2x), the denominator being that lever arm.
                    Nux = fy * As1x * (h0x - a2x) / (e_x - h0x + a2x);
                }
            }
            else
            {
                calculationType_x = CalculationType.SmallEccentricity;
                // The tension steel stress σs = Es·εcu·(β1·h0/x − 1) is substituted into the
                // equilibrium equations and multiplied through by x, which gives this cubic in x.
                double FactorA = alpha1 * fc * b / 2;
                double FactorB = alpha1 * fc * b * (e_x - h0x);
                double FactorC = fy * As2x * (e_x - h0x + a2x) + Es * e_cu * e_x * As1x;
                double FactorD = -Es * e_cu * beta1 * h0x * e_x * As1x;
                double[] ex = MathTools.solveOneVariableCubicEquation(FactorA, FactorB, FactorC, FactorD);
                if (ex == null)
                {
                    calculationType_x = CalculationType.NoSolution;
                    return;
                }
                isPDelta = false;
                for (int i1 = 0; i1 < ex.Length; i1++)
                {
                    if (ex[i1] > 0)
                    {
                        f = ex[i1];
                        isPDelta = true;
                        break;
                    }
                }
                if (!isPDelta)
                {
                    calculationType_x = CalculationType.NoSolution;
                    return;
                }
                // σs is positive for x below β1·h0x and negative above it, so the subtraction in
                // Nux adds the steel force once that steel is compressed.
                double sigma_s = Es * e_cu * (beta1 * h0x / f - 1);
                Nux = alpha1 * fc * b * f + fy * As2x - sigma_s * As1x;
            }
            // Up to here Nux is in N; dividing by 1000 gives kN before the base-class SafetyFactor
            // is applied.
            Nux = Nux / 1000 / SafetyFactor;

            // The Y direction repeats the X steps with h as the compression-zone width and h0y,
            // e_y, a2y, As1y and As2y in place of the X values.
            a = -0.5 * alpha1 * fc * h;
            c = alpha1 * fc * h * (h0y - e_y);
            d = fy * As2y * (h0y - a2y - e_y) + fy * As1y * e_y;
            double[] ey = MathTools.solveOneVariableQuadraticEquation(a, c, d);
            if (ey == null)
            {
                calculationType_y = CalculationType.NoSolution;
                return;
            }
            isPDelta = false;
            for (int i1 = 0; i1 < ey.Length; i1++)
            {
                if (ey[i1] > 0)
                {
                    g1 = ey[i1];
                    isPDelta = true;
                    break;
                }
            }
            if (!isPDelta)
            {
                calculationType_y = CalculationType.NoSolution;
                return;
            }
            i = g1 / h0y;
            j = 0.0;
            if (i <= ex_b)
            {
                if (g1 >= 2 * a2y)
                {
                    calculationType_y = CalculationType.LargeEccentricity1;
                    j = g1;
                    Nuy = alpha1 * fc * h * j + fy * As2y - fy * As1y;
                }
                else
                {
                    calculationType_y = CalculationType.LargeEccentricity2;
                    j = 2 * a2y;
                    Nuy = fy * As1y * (h0y - a2y) / (e_y - h0y + a2y);
                }
            }
            else
            {
                calculationType_y = CalculationType.SmallEccentricity;
                double FactorA = alpha1 * fc * h / 2;
                double FactorB = alpha1 * fc * h * (e_y - h0y);
                double FactorC = fy * As2y * (e_y - h0y + a2y) + Es * e_cu * e_y * As1y;
                double FactorD = -Es * e_cu * beta1 * h0y * e_y * As1y;
                double[] xi_y = MathTools.solveOneVariableCubicEquation(FactorA, FactorB, FactorC, FactorD);
                if (xi_y == null)
                {
                    calculationType_y = CalculationType.NoSolution;
                    return;
                }
                isPDelta = false;
                for (int i1 = 0; i1 < xi_y.Length; i1++)
                {
                    if (xi_y[i1] > 0)
                    {
                        j = xi_y[i1];
                        isPDelta = true;
                        break;
                    }
                }
                if (!isPDelta)
                {
                    calculationType_y = CalculationType.NoSolution;
                    return;
                }
                double sigma_s = Es * e_cu * (beta1 * h0y / j - 1);
                Nuy = alpha1 * fc * h * j + fy * As2y - sigma_s * As1y;
            }
            Nuy = Nuy / 1000 / SafetyFactor;
            // Combination 1/Nu = 1/Nux + 1/Nuy − 1/Nu0; for Nux = 500, Nuy = 400 and Nu0 = 2000 kN
            // it gives 0.002 + 0.0025 − 0.0005 = 0.004, so Nu = 250 kN.
            Nu = 1 / (1 / Nux + 1 / Nuy - 1 / Nu0);
        }

        /// <summary> 简要结果输出 </summary>
        /// <returns></returns>
        public override List<string> simpleResultOutput()
        {
            List<string> output = new List<string>();
            // A failure in either direction suppresses all numbers, since Nu needs both
            // capacities.
            if (calculationType_x == CalculationType.NoSolution || calculationType_y == CalculationType.NoSolution)
            {
                output.Add("无法求解该截面\n请检查数据后重新输入");
            }
            else
            {
                output.Add("Nux=" + MathTools.RoundStr(Nux, false) + "kN");
                output.Add("Nuy=" + MathTools.RoundStr(Nuy, false) + "kN");
                output.Add("Nuo=" + MathTools.RoundStr(Nu0, false) + "kN");
                output.Add("∴轴压承载力Nu=" + MathTools.RoundStr(Nu, false) + "kN");
            }
            return output;
        }

        /// <summary> 结果输出 </summary>
        /// <returns></returns>
        public override List<string> resultOutput()
        {
            List<string> output = new List<string>();
            output.Add("由于条件不充分，不考虑P-Δ效应，令ηs=1");
            output.Add("计算相对受压区高度：ζb\n=β1/(1+fy/(εcu×Es))\n=" + MathTools.Round(ex_b, 3));
            output.Add("");
            if (calculationType_x == CalculationType.NoSolution || calculationType_y == CalculationType.NoSolution)
            {
                output.Add("无法求解该截面\n请检查数据后重新输入");
            }
            else
            {
                switch (calculationType_x)
                {
                    case CalculationType.LargeEccentricity1:
                        output.Add("此柱绕X轴为大偏心受压");
                        break;
                    case CalculationType.LargeEccentricity2:
                        output.Add("此柱绕X轴为大偏心受压且As'不能屈服");
                        break;
                    case CalculationType.SmallEccentricity:
                        output.Add("此柱绕X轴为小偏心受压");
                        break;
                }
                output.Add("∴X轴偏心受压承载力Nux\n=" + MathTools.RoundStr(Nux, false) + "kN");
                switch (calculationType_y)
                {
                    case CalculationType.LargeEccentricity1:
                        output.Add("此柱绕Y轴为大偏心受压");
                        break;
                    case CalculationType.LargeEccentricity2:
                        output.Add("此柱绕Y轴为大偏心受压且As'不能屈服");
                        break;
                    case CalculationType.SmallEccentricity:
                        output.Add("此柱绕Y轴为小偏心受压");
                        break;
                }
                output.Add("∴Y轴偏心受压承载力Nuy\n=" + MathTools.RoundStr(Nuy, false) + "kN");
                output.Add("不考虑稳定系数φ和系数0.9");

                // isSafetyFactorEqual1 only changes the printed formula; Nu0 prints the same value
                // in both branches.
                if (isSafetyFactorEqual1)
                    output.Add("∴截面轴心受压承载力Nuo\n=fcA+fy'As'=" + MathTools.RoundStr(Nu0, false) + "kN");
                else
                    output.Add("∴截面轴心受压承载力Nuo\n=(fcA+fy'As')/γo=" + MathTools.RoundStr(Nu0, false) + "kN");

                output.Add("");
                output.Add("由1/Nu=1/Nux+1/Nuy-1/Nuo");
                output.Add("∴轴压承载力Nu=" + MathTools.RoundStr(Nu, false) + "kN");
            }
            return output;
        }

        /// <summary> 计算类型 </summary>
        public enum CalculationType
        {
            /// <summary> 大偏心受压类型1 </summary>
            LargeEccentricity1,
            /// <summary> 大偏心受压类型2 </summary>
            LargeEccentricity2,
            /// <summary> 小偏心受压 </summary>
            SmallEccentricity,
            /// <summary> 无解 </summary>
            NoSolution,
            /// <summary> 轴心受压 </summary>
            AxialCompression
        }

    
    }
}
