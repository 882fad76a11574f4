/*
 * Designs symmetric longitudinal reinforcement, as one side's area per direction, for a
 * rectangular column under biaxial eccentric compression. parameterCalculate converts the inputs
 * to N and mm, derives effective depths and additional eccentricities and, depending on
 * structureType and isPDelta, turns the end moments into design moments and eccentricities.
 * calculation then treats X and Y as two independent uniaxial symmetric sections: it picks large
 * or small eccentricity by comparing ξ with ξb, enforces the minimum ratio p_min and multiplies by
 * 1.51. When an AxialCompressionMemberCapacity check with that steel falls below the load, it
 * substitutes half of an axial-compression design area. The result text leaves the 1/Nu
 * interaction check to the capacity routine.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary> 矩形对称配筋双向偏心受压构件正截面配筋设计 </summary>
    public class NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection : BasicClass
    {
        #region 输入参数

        /// <summary> 结构构件类别 </summary>
        public StructureType structureType = StructureType.Others;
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
        /// <summary> 纵筋重心到截面边缘距离。单位:mm </summary>
        public double ax = 40, ay = 40;
        /// <summary> 轴压力设计值。单位:kN </summary>
        public double Ncu = 400;
        /// <summary> 同方向较小使组合的弯矩设计值。单位:kN·m</summary>
        public double M1x = 100, M1y = 100;
        /// <summary> 同方向较大使组合的弯矩设计值。单位:kN·m</summary>
        public double M2x = 400, M2y = 400;
        /// <summary> 是否上述M1和M2是已经经过P-Δ效应的 </summary>
        public bool isPDelta = true;
        /// <summary> 初始偏心距。单位:mm </summary>
        public double e0_x = 700, e0_y = 700;
        /// <summary> 偏心增大系数 </summary>
        public double eta_s_x = 1.0, eta_s_y = 1.0;
        /// <summary> Mx。单位:kN·m </summary>
        public double Mx = 10, My = 10;

        #endregion

        #region 中间输出
        /// <summary> 初始偏心距。单位:mm </summary>
        public double ei_x = 1, ei_y = 1;
        /// <summary> 规范中第6.2.16条公式计算得到的混凝土相对受压区高度界限值 </summary>
        /// <remarks> 当ξ小于相对受压区高度界限值时，为大偏心受压；否则为小偏心受压。</remarks>
        public double ex_b;
        /// <summary> 截面应力分布系数 </summary>
        public double zeta_c;
        /// <summary> 附加偏心距。单位:mm </summary>
        public double eax=1, eay=1;
        /// <summary> 纵筋重心距离 </summary>
        public double h0x, h0y;
        /// <summary> 截面面积 </summary>
        public double A;
        /// <summary> 轴向压力作用点至纵向受拉钢筋合力点的距离。单位:mm</summary>
        public double e_x, e_y;
        /// <summary> 构件端截面偏心距调节系数 </summary>
        public double Cm;
        /// <summary> 最小配筋率 </summary>
        public double p_min;
        /// <summary> 计算类型 </summary>
        public CalculationType calculationType_x, calculationType_y;

        /// <summary> X方向轴压类 </summary>
        AxialCompressionMemberCapacity acmc_x;
        /// <summary> Y方向轴压类 </summary>
        AxialCompressionMemberCapacity acmc_y;

        #endregion

        #region 结果输出

        /// <summary> Asx(X向单边配筋面积)。单位:mm² </summary>
        public double Asx;
        /// <summary> Asy(Y向单边配筋面积)。单位:mm² </summary>
        public double Asy;

        #endregion

        #region 材料参数

        /// <summary>
        /// Each material value is read from the current concrete or steelBar object on every
        /// access.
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
            // L0 and, below, Ncu are converted in place to mm and N; every handoff to the
            // axial-compression classes divides them by 1000 again.
            L0 *= 1000;
            // X bending uses h as the depth and Y bending uses b; with h = 500 and ax = 40, h0x =
            // 460.
            h0x = h - ax;
            h0y = b - ay;
            A = b * h;

            // Balanced relative compression depth ξb; with β1 = 0.8, fy = 360, εcu = 0.0033 and Es
            // = 2×10⁵ it is about 0.518.
            ex_b = beta1 / (1 + fy / (e_cu * Es));
            // The additional eccentricity is the larger of side/30 and 20 mm, so sides up to 600
            // mm get 20 mm.
            if (h / 30 >= 20)
                eax = h / 30;
            else
                eax = 20;
            if (b / 30 >= 20)
                eay = b / 30;
            else
                eay = 20;
            Ncu *= 1000;

            // UserDefine1 takes e0 and ηs as entered and applies ηs to ei. Every other type
            // computes e0 from moments when isPDelta is true and otherwise keeps the entered e0
            // with no factor.
            if (structureType == StructureType.UserDefine1)
            {
                ei_x = e0_x + eax;
                ei_y = e0_y + eay;
                e_x = eta_s_x * ei_x + h / 2 - ax;
                e_y = eta_s_y * ei_y + b / 2 - ay;
            }
            else { 
                if (isPDelta)
                {
                    // The moments go from kN·m to N·mm (×10⁶), so M/Ncu gives an eccentricity in
                    // mm.
                    M2x = M2x * 1000 * 1000;
                    M1x = M1x * 1000 * 1000;
                    M2y = M2y * 1000 * 1000;
                    M1y = M1y * 1000 * 1000;
                    switch (structureType)
                    {
                        case StructureType.BentStructureColumn:
                            // ζc = 0.5·fc·A/N, capped at 1. ηs = 1 + (l0/h)²·ζc/(1500·ei/h0)
                            // multiplies M2 directly, with no Cm.
                            zeta_c = 0.5 * fc * A / Ncu;
                            ei_x = M2x / Ncu + eax;
                            if (zeta_c > 1) zeta_c = 1;
                            eta_s_x = 1 + 1 / (1500 * (ei_x / h0x)) * (L0 / h) * (L0 / h) * zeta_c;
                            Mx = eta_s_x * M2x;
                            ei_y = M2y / Ncu + eay;
                            if (zeta_c > 1) zeta_c = 1;
                            eta_s_y = 1 + 1 / (1500 * (ei_y / h0y)) * (L0 / b) * (L0 / b) * zeta_c;
                            My = eta_s_y * M2y;
                            break;
                        case StructureType.Others:
                            // Cm = 0.7 + 0.3·M1/M2 with a floor of 0.7, so an M1 of opposite sign
                            // to M2 still gives 0.7. The design moment is Cm·ηns·M2, with ei taken
                            // as M2/N + ea and 1300 in the denominator.
                            Cm = 0.7 + 0.3 * M1x / M2x;
                            if (Cm < 0.7) Cm = 0.7;
                            zeta_c = 0.5 * fc * A / Ncu;
                            if (zeta_c > 1) zeta_c = 1;
                            // Worked with the defaults and fc = 14.3: ζc = 0.5·14.3·150000/400000
                            // ≈ 2.68, capped to 1. M2x/Ncu = 1000 mm, so 1300·1020/460 ≈ 2883 and
                            // ηns ≈ 1 + 4/2883 ≈ 1.0014. With Cm = 0.775 this gives Mx ≈ 3.10×10⁸
                            // N·mm.
                            eta_s_x = 1 + 1 / (1300 * (M2x / Ncu + eax) / h0x) * (L0 / h) * (L0 / h) * zeta_c;
                            Mx = Cm * eta_s_x * M2x;
                            Cm = 0.7 + 0.3 * M1y / M2y;
                            if (Cm < 0.7) Cm = 0.7;
                            zeta_c = 0.5 * fc * A / Ncu;
                            if (zeta_c > 1) zeta_c = 1;
                            eta_s_y = 1 + 1 / (1300 * (M2y / Ncu + eay) / h0y) * (L0 / b) * (L0 / b) * zeta_c;
                            My = Cm * eta_s_y * M2y;
                            break;
                        case StructureType.UserDefine2:
                            // UserDefine2 applies the entered ηs values to M2 without Cm.
                            Mx = eta_s_x * M2x;
                            My = eta_s_y * M2y;
                            break;
                    }
                    // The design moment is never less than M2, so the example above ends with Mx =
                    // M2x = 4×10⁸ N·mm and e0_x = 1000 mm.
                    if (M2x > Mx) Mx = M2x;
                    e0_x = Mx / Ncu;

                    if (M2y > My) My = M2y;
                    e0_y = My / Ncu;
                }
                // e_x = ei + h/2 − a; for the example it is 1020 + 250 − 40 = 1230 mm.
                ei_x = e0_x + eax;
                e_x = ei_x + 0.5 * h - ax;

                ei_y = e0_y + eay;
                e_y = ei_y + 0.5 * b - ay;
            }

            // p_min is a percentage: it is compared with As/A·100 and turned back into an area as
            // p_min/100·A.
            p_min = MaterialTable.getMinimumReinforcementRatio(ForceType.HalfCompression, fy, ft);
        }

        /// <summary> 执行计算过程 </summary>
        public override void calculation()
        {
            // Must run first: it sets every depth, eccentricity and ξb read below, and converts
            // Ncu to N.
            parameterCalculate();

            //按对称配筋计算相对受压区高度
            double coef = Ncu / (alpha1 * fc * b * h0x);
            // With As = As′ the steel forces cancel in force equilibrium, so coef is ξ itself; the
            // defaults with fc = 14.3 give 400000/(14.3·300·460) ≈ 0.203.
            double h0_h1x,As,pi;
            //当ξ小于相对受压区高度界限值时，为大偏心受压柱；否则为小偏心受压柱。
            if (coef < ex_b)
            {
                calculationType_x = CalculationType.LargeEccentricity;
                // h0_h1x holds the depth x = ξ·h0x; 0.203·460 ≈ 93 mm is not below 2ax = 80, so
                // the main formula applies.
                h0_h1x = coef * h0x;
                // Moment about the tension steel gives As = As'; below 2a' moments are taken about
                // the compression steel, N·e' = fy·As·(h0 − a'). A negative result falls below
                // p_min and is replaced by the minimum.
                As = h0_h1x < 2 * ax ? Ncu * (e_x - h0x + ax) / fy / (h0x - ax)
                    : (Ncu * e_x - alpha1 * fc * b * h0_h1x * (h0x - 0.5 * h0_h1x)) / fy / (h0x - ax);
                // For the example, with fy = 360: (400000·1230 − 14.3·300·93.2·413.4)/360/420 ≈
                // 2160 mm². That is about 1.44 percent of the 150000 mm² section, compared with
                // p_min.
                pi = As / A * 100;
                if (pi >= p_min)
                {
                    Asx = As;
                }
                else
                {
                    Asx = p_min / 100 * A;
                    calculationType_x = CalculationType.MinmimunReinforcenmentRatio;
                }
            }
            else
            {
                calculationType_x = CalculationType.SmallEccentricity;
                // Small eccentricity uses a closed-form approximation of ξ for a symmetric
                // section, built from ξb, β1 and the 0.43 term. The value here is ξ and is turned
                // into a depth on the next line.
                h0_h1x = ex_b + (Ncu - ex_b * alpha1 * fc * b * h0x) / ((Ncu * e_x - 0.43 * alpha1 * fc * b * h0x * h0x) / (beta1 - ex_b) / (h0x - ax) + alpha1 * fc * b * h0x);
                h0_h1x *= h0x;
                // Moment about the tension steel with As = As′ gives the one-side area from x.
                As = (Ncu * e_x - alpha1 * fc * b * h0_h1x * (h0x - 0.5 * h0_h1x)) / fy / (h0x - ax);
                pi = As / A * 100;
                if (pi >= p_min)
                {
                    Asx = As;
                }
                else
                {
                    Asx = p_min / 100 * A;
                    calculationType_x = CalculationType.MinmimunReinforcenmentRatio;
                }
            }
            // The factor 1.51 is applied after the minimum-ratio check, so a minimum-ratio area is
            // scaled too, as the result text reports.
            Asx *= 1.51;

            // Both sides together, 2·Asx, are checked as an axial member over the full section.
            // Ncu/1000 compares in kN because Ncu now holds N.
            acmc_x = new AxialCompressionMemberCapacity();
            acmc_x.a = h;
            acmc_x.b = b;
            acmc_x.l0 = L0 / 1000;
            acmc_x.concrete = new Concrete(concrete);
            acmc_x.steelBar = new SteelBar(steelBar);
            acmc_x.As = 2 * Asx;
            acmc_x.calculation();
            // If the axial capacity is below the design load, Asx is designed from the
            // out-of-plane axial compression instead.
            if (acmc_x.Ncu < Ncu/1000)
            {
                calculationType_x = CalculationType.AxialCompression;
                // The axial design replaces Asx outright, even when smaller, and its area is not
                // scaled by 1.51.
                Asx = axialCompressionAs();
            }

            // For Y, h becomes the compression width and h0y = b − ay the depth; the rest mirrors
            // X.
            coef = Ncu / (alpha1 * fc * h * h0y); 
            if (coef < ex_b)
            {
                calculationType_y = CalculationType.LargeEccentricity;
                h0_h1x = coef * h0y;
                As = h0_h1x < 2 * ay ? Ncu * (e_y - h0y + ay) / fy / (h0y - ay)
                    : (Ncu * e_y - alpha1 * fc * h * h0_h1x * (h0y - 0.5 * h0_h1x)) / fy / (h0y - ay);
                pi = As / A * 100;
                if (pi >= p_min)
                {
                    Asy = As;
                }
                else
                {
                    Asy = p_min / 100 * A;
                    calculationType_y = CalculationType.MinmimunReinforcenmentRatio;
                }
            }
            else
            {
                calculationType_y = CalculationType.SmallEccentricity;
                h0_h1x = ex_b + (Ncu - ex_b * alpha1 * fc * h * h0y) / ((Ncu * e_y - 0.43 * alpha1 * fc * h * h0y * h0y) / (beta1 - ex_b) / (h0y - ay) + alpha1 * fc * h * h0y);
                h0_h1x *= h0y;
                As = (Ncu * e_y - alpha1 * fc * h * h0_h1x * (h0y - 0.5 * h0_h1x)) / fy / (h0y - ay);
                pi = As / A * 100;
                if (pi >= p_min)
                {
                    Asy = As;
                }
                else
                {
                    Asy = p_min / 100 * A;
                    calculationType_y = CalculationType.MinmimunReinforcenmentRatio;
                }
            }
            Asy *= 1.51;

            // The Y axial check uses the same a = h, b = b geometry as X and differs only in the
            // area 2·Asy.
            acmc_y = new AxialCompressionMemberCapacity();
            acmc_y.a = h;
            acmc_y.b = b;
            acmc_y.l0 = L0 / 1000;
            acmc_y.concrete = new Concrete(concrete);
            acmc_y.steelBar = new SteelBar(steelBar);
            acmc_y.As = 2 * Asy;
            acmc_y.calculation();
            if (acmc_y.Ncu < Ncu/1000)
            {
                calculationType_y = CalculationType.AxialCompression;
                Asy = axialCompressionAs();
            }
        }

        /// <summary> 按平面外轴压设计的单边配筋面积：AxialCompressionMemberDesign所得As'的一半 </summary>
        double axialCompressionAs()
        {
            // Ncu and L0 are passed back in kN and m; the design's total area As is halved to give
            // one side.
            var acmd = new AxialCompressionMemberDesign { a = h, b = b, l0 = L0 / 1000, Ncu = Ncu / 1000 };
            acmd.concrete = new Concrete(concrete);
            acmd.steelBar = new SteelBar(steelBar);
            acmd.calculation();
            return acmd.As / 2;
        }

        /// <summary> 简要结果输出 </summary>
        /// <returns></returns>
        public override List<string> simpleResultOutput()
        {
            List<string> output = new List<string>();
            output.Add("X向单边配筋面积As_x=" + MathTools.RoundStr(Asx, false) + "mm²");
            output.Add("Y向单边配筋面积As_y=" + MathTools.RoundStr(Asy, false) + "mm²");

            return output;
        }

        /// <summary> 结果输出 </summary>
        /// <returns></returns>
        public override List<string> resultOutput()
        {
            List<string> output = new List<string>();
            output.Add("计算相对受压区高度：ζb\n=β1/(1+fy/(εcu×Es))=" + MathTools.Round(ex_b, 3));
            output.Add("");
            // Every type except AxialCompression prints the 1.51 wording before the area.
            switch (calculationType_x)
            {
                case CalculationType.LargeEccentricity:
                    output.Add("X方向为大偏心柱");
                    output.Add("按照1.51倍的计算结果，得X向单边配筋面积：");
                    break;
                case CalculationType.SmallEccentricity:
                    output.Add("X方向为小偏心柱");
                    output.Add("按照1.51倍的计算结果，得X向单边配筋面积：");
                    break;
                case CalculationType.MinmimunReinforcenmentRatio:
                    output.Add("X方向按照最小配筋率配筋");
                    output.Add("按照1.51倍的计算结果，得X向单边配筋面积：");
                    break;
                case CalculationType.AxialCompression:
                    output.Add("由于长细比过大，X方向按照平面外轴压配筋");
                    output.Add("得X向单边配筋面积：");
                    break;
            }
            output.Add("As_x=" + MathTools.RoundStr(Asx,false) + "mm²");
            output.Add("");
            switch (calculationType_y)
            {
                case CalculationType.LargeEccentricity:
                    output.Add("Y方向为大偏心柱");
                    output.Add("按照1.51倍的计算结果，得Y向单边配筋面积：");
                    break;
                case CalculationType.SmallEccentricity:
                    output.Add("Y方向为小偏心柱");
                    output.Add("按照1.51倍的计算结果，得Y向单边配筋面积：");
                    break;
                case CalculationType.MinmimunReinforcenmentRatio:
                    output.Add("Y方向按照最小配筋率配筋");
                    output.Add("按照1.51倍的计算结果，得Y向单边配筋面积：");
                    break;
                case CalculationType.AxialCompression:
                    output.Add("由于长细比过大，Y方向按照平面外轴压配筋");
                    output.Add("得Y向单边配筋面积：");
                    break;
            }
            output.Add("As_y=" + MathTools.RoundStr(Asy,false) + "mm²");
            output.Add("");
            // This class does not evaluate the biaxial interaction; the text directs the designed
            // areas to the capacity routine that computes Nu.
            output.Add("参考此计算结果配筋后，尚需满足1/Nu≥1/Nux+1/Nuy-1/Nuo");
            output.Add("请将具体配筋面积放入“矩形双向偏心受压构件承载力”子程序中进行验算");
            return output;
        }

        /// <summary> 计算类型 </summary>
        public enum CalculationType
        {
            /// <summary> 大偏心受压 </summary>
            LargeEccentricity,
            /// <summary> 小偏心受压 </summary>
            SmallEccentricity,
            /// <summary> 无解 </summary>
            NoSolution,
            /// <summary> 轴心受压 </summary>
            AxialCompression,
            /// <summary> 最小配筋率 </summary>
            MinmimunReinforcenmentRatio
        }

        /// <summary> 结构构件类别 </summary>
        public enum StructureType
        {
            /// <summary> 其他构件 </summary>
            Others,
            /// <summary> 排架结构柱 </summary>
            BentStructureColumn,
            /// <summary> 自定义1 </summary>
            UserDefine1,
            /// <summary> 自定义2 </summary>
            UserDefine2
        }
    
    }
}
