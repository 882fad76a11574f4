/*
 * Designs symmetric longitudinal steel (As = As') for an eccentrically compressed symmetric
 * I-section column and reports the working. parameterCalculate rescales the inputs and derives the
 * section area, the balanced ratio ξb and the accidental eccentricity. When second-order effects
 * are on, it also derives the magnified moment, and all of these set the eccentricity e.
 * calculation runs it first, then classifies the section as large eccentricity, small eccentricity
 * or fully compressed, solves the steel area and applies the minimum ratio. It then checks
 * out-of-plane axial capacity with a nested AxialCompressionMemberCapacity. The two output methods
 * only read fields that calculation leaves behind, so they must be called after it.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// Inputs are public fields set before calculation. parameterCalculate rescales L0, Ncu, M1 and
    /// M2 in place, so a second run on the same instance would scale them again.
    /// </summary>
    public class NormalSectionDesignOfEccentricLoadedISizeSymmetricSection : BasicClass
    {
        /// <summary>
        /// 结构体系类型
        /// </summary>
        public StructureType structureType = StructureType.Others;
        /// <summary>
        /// 偏心受压构件的界限受压区计算高度系数ξb
        /// </summary>
        public double ex_b;
        /// <summary>
        /// 砼
        /// </summary>
        public Concrete concrete = new Concrete();
        /// <summary>
        /// 钢筋
        /// </summary>
        public SteelBar steelBar = new SteelBar();
        /// <summary>
        /// 构件计算长度或构件高度 L0
        /// </summary>
        public double L0 = 1;
        /// <summary>
        /// I形截面腹板厚度 b
        /// </summary>
        public double b = 80;
        /// <summary>
        /// I形截面上下翼缘宽度 bf
        /// </summary>
        public double bf = 350;
        /// <summary>
        /// I形截面高度 h
        /// </summary>
        public double h = 700;
        /// <summary>
        /// I形截面上下翼缘厚度 hf
        /// </summary>
        public double hf = 110;
        /// <summary>
        /// 钢筋合力点至截面近边的距离 as-as'
        /// </summary>
        public double a = 40;
        /// <summary>
        /// 截面有效高度 h0=h-as
        /// </summary>
        public double h0;
        /// <summary>
        /// 截面面积 A=bh+2hf(bf-b)
        /// </summary>
        public double A;
        /// <summary>
        /// 弯矩增大系数 ηs
        /// </summary>
        public double eta_s = 1;
        /// <summary>
        /// 轴向压力设计值 N
        /// </summary>
        public double Ncu = 900;
        /// <summary>
        /// 轴向压力在截面重心轴上作用的偏心距 e0
        /// </summary>
        public double e0 = 400;
        /// <summary>
        /// 是否考虑二阶效应
        /// </summary>
        public bool isPDelta = true;
        /// <summary>
        /// 截面曲率修正系数
        /// </summary>
        public double zeta_c;
        /// <summary>
        /// M1
        /// </summary>
        public double M1 = 100;
        /// <summary>
        /// M2
        /// </summary>
        public double M2 = 360;
        /// <summary>
        /// 弯矩设计值 M
        /// </summary>
        public double M;
        /// <summary>
        /// 初始偏心距 ei
        /// </summary>
        public double ei;
        /// <summary>
        /// 附加偏心距 ea
        /// </summary>
        public double ea;
        /// <summary>
        /// 轴向压力作用点至受拉钢筋合力点的距离 e
        /// </summary>
        public double e;

        /// <summary>
        /// Moment-gradient factor, used only for StructureType.Others: 0.7 + 0.3·M1/M2 floored at
        /// 0.7, so M1 = 100 and M2 = 360 give 0.783.
        /// </summary>
        public double Cm;
        /// <summary>
        /// 最小配筋率
        /// </summary>
        public double p_min;
        /// <summary>
        /// Selects how parameterCalculate obtains e. UserDefine1 applies the given ηs to ei,
        /// UserDefine2 applies the given ηs to M2, and the other two compute ηs from slenderness.
        /// </summary>
        public enum StructureType
        {
            Others,
            BentStructureColumn,
            UserDefine1,
            UserDefine2,
        };
        /// <summary>
        /// Set by calculation to record which equilibrium case produced As; both output methods
        /// branch on it. AxialCompression replaces the eccentric case when the out-of-plane check
        /// fails.
        /// </summary>
        public enum CalculationType
        {
            LargeEccentricity1,
            LargeEccentricity2,
            SmallEccentricity1,
            SmallEccentricity2,
            SmallEccentricity3,
            NoSolution,
            AxialCompression
        };

        /// <summary>
        /// Material values are read through the concrete and steelBar objects on every access, so
        /// replacing those objects changes every later use.
        /// </summary>
        public double alpha1 { get { return concrete.alpha1; } }
        public double fc { get { return concrete.fc; } }
        public double ft { get { return concrete.ft; } }
        public double Ec { get { return concrete.Ec; } }
        public double beta1 { get { return concrete.beta1; } }
        public double e_cu { get { return concrete.e_cu; } }
        public double fy { get { return steelBar.fy; } }
        public double Es { get { return steelBar.Es; } }

        /// <summary>
        /// 计算过程
        /// </summary>
        public override void parameterCalculate()
        {
            // L0 is scaled by 1000 to match the unit of h in the slenderness ratio L0/h;
            // calculation divides it back before handing it to the axial check.
            L0 *= 1000;
            h0 = h - a;
            // Web plus two equal flange overhangs; the defaults give 80·700 + 2·110·(350 − 80) =
            // 115400.
            A = b * h + 2 * hf * (bf - b);
            // Balanced relative depth, at which tension steel reaches yield strain when concrete
            // reaches εcu.
            ex_b = beta1 / (1 + fy / (e_cu * Es));
            // ea is the larger of h/30 and 20: h = 700 gives 23.3, while any h up to 600 gives 20.
            if (h / 30 >= 20)
            {
                ea = h / 30;
            }
            else
            {
                ea = 20;
            }
            // Ncu is scaled by 1000 and the moments by 1e6 below, so that M/Ncu yields an
            // eccentricity in the length unit of h.
            Ncu *= 1000;
            if (structureType == StructureType.UserDefine1)  //对于特殊构件弯矩增大系数ηs直接指定
            {
                // e0 is used as entered and the given ηs multiplies ei directly, so no moment
                // magnification is computed on this path.
                ei = e0 + ea;
                e = eta_s * ei + h / 2 - a;
            }
            else
            {
                // With isPDelta false, the entered e0 is kept and only ea is added to it.
                if (isPDelta)
                {
                    M2 *= 1e6;
                    M1 *= 1e6;
                    switch (structureType)
                    {
                        case StructureType.BentStructureColumn:
                            // ηs = 1 + (L0/h)²·ζc / (1500·ei/h0), where ei is the first-order
                            // eccentricity M2/Ncu plus ea.
                            ei = M2 / Ncu + ea;
                            zeta_c = 0.5 * fc * A / Ncu;
                            // Capping ζc at 1 also caps the magnification reached at a given
                            // slenderness.
                            if (zeta_c > 1) zeta_c = 1;
                            eta_s = 1 + 1 / (1500 * (ei / h0)) * (L0 / h) * (L0 / h) * zeta_c;
                            M = eta_s * M2;
                            break;
                        case StructureType.Others:
                            // The 0.7 floor only takes effect when M1/M2 is negative.
                            Cm = 0.7 + 0.3 * M1 / M2;
                            if (Cm < 0.7) Cm = 0.7;
                            zeta_c = 0.5 * fc * A / Ncu;
                            if (zeta_c > 1) zeta_c = 1;
                            // With the defaults, M2/Ncu = 360e6/900000 = 400, so the denominator
                            // is 1300·423.3/660 ≈ 834. Since (1000/700)² ≈ 2.04, even ζc = 1 gives
                            // only ηs ≈ 1.0024.
                            eta_s = 1 + 1 / (1300 * (M2 / Ncu + ea) / h0) * (L0 / h) * (L0 / h) * zeta_c;
                            M = Cm * eta_s * M2;
                            break;
                        case StructureType.UserDefine2:
                            M = eta_s * M2;
                            break;
                    }
                    // M never drops below M2. For the defaults Cm·ηs ≈ 0.785, so M stays 360e6 and
                    // e0 becomes 400.
                    if (M2 > M)
                        M = M2;
                    e0 = M / Ncu;
                }
                if (h / 30 >= 20)
                {
                    ea = h / 30;
                }
                else
                {
                    ea = 20;
                }
                ei = e0 + ea;
                // Distance from the load to the tension steel; the defaults give 400 + 23.3 + 350
                // − 40 ≈ 733.3.
                e = ei + 0.5 * h - a;
            }
            // p_min is in percent, matching how calculation computes p and converts p_min back
            // with /100.
            p_min = MaterialTable.getMinimumReinforcementRatio(ForceType.HalfCompression, fy, ft);
        }

        /// <summary>
        /// 计算结果
        /// </summary>
        public double As;
        /// <summary>
        /// 计算所得配筋面积
        /// </summary>
        public double As_0;
        /// <summary>
        /// 混凝土受压区高度 x
        /// </summary>
        public double x;
        /// <summary>
        /// 钢筋应力
        /// </summary>
        public double os;
        /// <summary>
        /// Trial compression depth, first ξ·h0 from the web-based ξ. The small-eccentricity branch
        /// overwrites it with the approximate-solution depth, and resultOutput reads it afterwards.
        /// </summary>
        public double x0;
        /// <summary>
        /// 相对受压区高度 ζ
        /// </summary>
        public double ex;
        /// <summary>
        /// 相对受压区高度 ζ 的近似解
        /// </summary>
        public double ex_approximate;
        /// <summary>
        /// 配筋率
        /// </summary>
        public double p;
        /// <summary>
        /// 平面外轴压校核
        /// </summary>
        private AxialCompressionMemberCapacity acmc;
        /// <summary>
        /// 计算类型
        /// </summary>
        public CalculationType calculationType;

        /// <summary>
        /// Solves equilibrium for the e that parameterCalculate left. With As = As' and equal
        /// strengths, the steel forces cancel in the force equation, so ξ comes from concrete
        /// alone. As ends as the larger of the solved area and p_min·A.
        /// </summary>
        public override void calculation()
        {
            parameterCalculate();
            // Force of the flange overhangs, taken as fully stressed over hf, and its moment about
            // the tension steel; its centroid lies hf/2 below the compression face, giving the
            // lever arm h0 − hf/2.
            double flangeForce = alpha1 * fc * (bf - b) * hf;
            double flangeMoment = alpha1 * fc * (bf - b) * hf * (h0 - hf / 2);
            // This ξ assumes the compression zone reaches into the web, so the flange overhangs
            // carry flangeForce and the web carries the rest of N.
            ex = (Ncu - flangeForce) / (alpha1 * fc * b * h0);
            x0 = ex * h0;
            if (ex <= ex_b)
            {
                // If x is under 2as', the compression steel does not yield. x is taken as 2as',
                // and moments are taken about the compression steel. Within the flange x is
                // N/(α1·fc·bf), not the web-based ξh0.
                if ((x0 <= hf ? Ncu / (alpha1 * fc * bf) : x0) < 2 * a)
                {
                    x = 2 * a;
                    // Moments are taken about the compression steel, where the load arm is e − (h0
                    // − a). Concrete near that level then drops out, leaving only the tension
                    // steel to balance.
                    As_0 = Ncu * (e - h0 + a) / fy / (h0 - a);
                    calculationType = CalculationType.LargeEccentricity1;
                }
                else if (x0 <= hf)
                {
                    x = Ncu / (alpha1 * fc * bf);
                    // Compression zone lies inside the flange, so the section acts as a rectangle
                    // of width bf with no overhang term.
                    As_0 = (Ncu * e - alpha1 * fc * bf * x * (h0 - 0.5 * x)) / fy / (h0 - a);
                    calculationType = CalculationType.LargeEccentricity1;
                }
                else
                {
                    x = x0;
                    // Web compression block plus the full flange-overhang moment about the tension
                    // steel.
                    As_0 = (Ncu * e - alpha1 * fc * b * x * (h0 - 0.5 * x) - flangeMoment) / fy / (h0 - a);
                    calculationType = CalculationType.LargeEccentricity2;
                }
            }
            else
            {
                // A depth at or beyond h means the whole section is compressed, so the approximate
                // formula is skipped.
                if (x0 < h)
                {
                    // Closed-form approximate ξ for symmetric steel under small eccentricity. The
                    // flange-overhang force and moment are removed from N and N·e, so only the web
                    // terms remain in the formula.
                    ex_approximate = ex_b + (Ncu - ex_b * alpha1 * fc * b * h0 - flangeForce) / ((Ncu * e - 0.43 * alpha1 * fc * b * h0 * h0 - flangeMoment) / (beta1 - ex_b) / (h0 - a) + alpha1 * fc * b * h0);
                    x0 = ex_approximate * h0;
                    os = Es * e_cu * (beta1 * h0 / x0 - 1);
                    // x0 here is the approximate value, not the web-based ξh0 above.
                    if (x0 <= h - hf)
                    {
                        x = x0;
                        calculationType = CalculationType.SmallEccentricity1;
                    }
                    else
                    {
                        // The far flange is in compression but is ignored, so x is capped at h −
                        // hf and the same web equation below still applies.
                        x = h - hf;
                        calculationType = CalculationType.SmallEccentricity2;
                    }
                    As_0 = (Ncu * e - alpha1 * fc * b * x * (h0 - 0.5 * x) - flangeMoment) / fy / (h0 - a);
                }
                else
                {
                    x = h;
                    // Full-depth web block and near-flange overhang moment, plus the far-flange
                    // overhang force acting hf/2 from the far edge, which gives an arm of hf/2 − a
                    // about the tension steel.
                    As_0 = (Ncu * e - alpha1 * fc * b * h * (h0 - 0.5 * h) - flangeMoment - flangeForce * (hf / 2 - a)) / fy / (h0 - a);
                    calculationType = CalculationType.SmallEccentricity3;
                }
            }
            // p is in percent. A negative As_0, from concrete alone balancing N·e, gives a
            // negative p and so falls below a positive p_min.
            p = As_0 / A * 100;
            if (p >= p_min)
            {
                As = As_0;
            }
            else
            {
                As = p_min / 100 * A;
            }
            // The out-of-plane check treats the member as axially loaded about the section's weak
            // axis.
            acmc = new AxialCompressionMemberCapacity();
            acmc.sectionSize = SectionSize.UserDefine;
            acmc.A = A / 1e6;
            // Weak-axis inertia: the web of height h − 2hf and thickness b, plus two flanges of
            // bf³·hf/12 each.
            double inertia = b * b * b * (h - 2 * hf) / 12 + bf * bf * bf * hf / 6;
            acmc.i = Math.Sqrt(inertia / A);
            acmc.l0 = L0 / 1000;
            acmc.concrete = new Concrete(concrete);
            acmc.steelBar = new SteelBar(steelBar);
            // Both faces carry As, so the axial check receives the total 2·As.
            acmc.As = As * 2;
            acmc.steelBar.fy = fy;
            acmc.calculation();
            // Ncu/1000 returns the load to its entered unit for comparison with acmc.Ncu. On
            // failure only calculationType changes, and As keeps its value.
            if (acmc.Ncu < Ncu / 1000)
            {
                calculationType = CalculationType.AxialCompression;
                return;
            }
        }

        /// <summary>
        /// 简洁结果输出
        /// </summary>
        public override List<string> simpleResultOutput()
        {
            List<string> l = new List<string>();
            // NoSolution and AxialCompression return a message alone, without steel areas.
            if (calculationType == CalculationType.NoSolution)
            {
                l.Add("无法求解该截面\n请检查数据后重新输入");
                return l;
            }
            if (calculationType == CalculationType.AxialCompression)
            {
                l.Add("配筋后，Ncu＜平面外轴压承载力");
                l.Add("请检查数据后重新输入");
                return l;
            }
            else
            {
                switch (calculationType)
                {
                    case CalculationType.LargeEccentricity1:
                    case CalculationType.LargeEccentricity2:
                        l.Add("此柱为大偏心受压");
                        break;
                    case CalculationType.SmallEccentricity1:
                    case CalculationType.SmallEccentricity2:
                        l.Add("此柱为小偏心受压");
                        break;
                    case CalculationType.SmallEccentricity3:
                        l.Add("此柱为全截面受压");
                        break;
                }
            }
            // Both lines print As because the reinforcement is symmetric.
            l.Add("远离轴力一侧钢筋面积As=" + MathTools.RoundStr(As, false) + "mm²");
            l.Add("靠近轴力一侧钢筋面积As'=" + MathTools.RoundStr(As, false) + "mm²");
            return l;
        }

        /// <summary>
        /// 详细结果输出
        /// </summary>
        public override List<string> resultOutput()
        {
            List<string> l = new List<string>();
            l.Add("ea=min{h/30,20}=" + MathTools.Round(ea, 1) + "mm");
            // The branches mirror parameterCalculate. M2, Ncu and M are already scaled, so M/1e6
            // prints in the entered moment unit and M2/Ncu prints as a length.
            if (isPDelta && structureType != StructureType.UserDefine1)
            {
                switch (structureType)
                {
                    case StructureType.BentStructureColumn:
                        l.Add("e0=M2/Ncu=" + MathTools.Round(M2 / Ncu, 1) + "mm");
                        l.Add("ei=e0+ea=" + MathTools.Round(M2 / Ncu + ea, 1) + "mm");
                        l.Add("ζc=Min{0.5fcA/N,1}=" + MathTools.Round(zeta_c, 3));
                        l.Add("∴ηs=1+1/(1500ei/ho)×(lo/h)²×ζc=" + MathTools.Round(eta_s, 3));
                        l.Add("M=Max{M2,ηs×M2}=" + MathTools.Round(M / 1e6, 1) + "kN·m");
                        break;
                    case StructureType.Others:
                        l.Add("Cm=Max{0.7d + 0.3d × M1/M2,0.7}=" + MathTools.Round(Cm, 3));
                        l.Add("ζc=Min{0.5fcA/N,1}=" + MathTools.Round(zeta_c, 3));
                        l.Add("∴ηns=1+1/[(1300M2/N+ea)/ho]×(lo/h)²×ζc=" + MathTools.Round(eta_s, 3));
                        l.Add("M=Max{M2,Cm×ηns×M2}=" + MathTools.Round(M / 1e6, 1) + "kN·m");
                        break;
                    case StructureType.UserDefine2:
                        l.Add("M=Max{Mu,ηs×Mu}=" + MathTools.Round(M / 1e6, 1) + "kN·m");
                        break;
                }
                l.Add("e0=M/Ncu=" + MathTools.Round(e0, 1) + "mm");
                l.Add("ei=e0+ea=" + MathTools.Round(ei, 1) + "mm");
                l.Add("∴e=ei+h/2-as=" + MathTools.Round(e, 1) + "mm");
            }
            else
            {
                l.Add("ei=e0+ea=" + MathTools.Round(ei, 1) + "mm");
                l.Add("e=ηs×ei+h/2-as=" + MathTools.Round(e, 1) + "mm");
            }
            l.Add("");
            l.Add("计算相对受压区高度：ζb\n=β1/(1+fy/(εcu×Es))=" + MathTools.Round(ex_b, 3));
            l.Add("");
            // The eccentricity and ξb lines above are printed before this test, so they appear
            // even when no steel result follows.
            if (calculationType == CalculationType.NoSolution)
            {
                l.Add("无法求解该截面\n请检查数据后重新输入");
                return l;
            }
            else if (calculationType == CalculationType.AxialCompression)
            {
                l.Add("为该截面配筋后，平面外轴压承载力N\n=0.9ψ(fcA+fy'As')=" + MathTools.RoundStr(acmc.Ncu, false) + "kN＜Ncu");
                l.Add("∴请检查数据后重新输入");
                return l;
            }
            l.Add("ζ=(Nc-α1×fc×(bf'-b)×hf')/(α1×fc×b×ho)=" + MathTools.Round(ex, 3));
            if (calculationType == CalculationType.LargeEccentricity1 || calculationType == CalculationType.LargeEccentricity2)
            {
                l.Add("∵ζ≤ζb");
                l.Add("∴判定为大偏心受压");
                // This is the same test as in calculation; x0 is left unchanged in the
                // large-eccentricity cases, so the same branch is chosen.
                if ((x0 <= hf ? Ncu / (alpha1 * fc * bf) : x0) < 2 * a)
                {
                    l.Add("∵x＜2as'");
                    l.Add("∴取x=2as'=" + MathTools.RoundStr(x, false) + "mm");
                    l.Add("由Ncu×(e-h0+as')=fy×As×(h0-as')");
                }
                else if (x0 <= hf)
                {
                    l.Add("∵ζh0≤hf'，且Ncu/(α1×fc×bf')≥2as'");
                    l.Add("∴取x=Ncu/(α1×fc×bf')=" + MathTools.RoundStr(x, false) + "mm");
                    l.Add("当x≤hf'时，受压区在受压翼缘内，按宽度为bf的矩形截面进行计算");
                    l.Add("由Ncu×e=α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')");
                }
                else
                {
                    l.Add("∵ζh0＞hf'");
                    l.Add("∴取x=ζh0=" + MathTools.RoundStr(x, false) + "mm");
                    l.Add("当x＞hf'时，受压区在腹板内");
                    l.Add("由Ncu×e=α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')+α1×fc×(bf'-b)×hf'×(h0-hf'/2)");
                }
            }
            else if (calculationType == CalculationType.SmallEccentricity1 || calculationType == CalculationType.SmallEccentricity2)
            {
                l.Add("∵ζ＞ζb");
                l.Add("∴判定为小偏心受压");
                l.Add("可根据相对受压区高度ζ的近似公式，解得：ζ=" + MathTools.Round(ex_approximate, 3));
                // This prints x0, the uncapped approximate depth, while x may already be capped at
                // h − hf.
                l.Add("∴x=ζho=" + MathTools.RoundStr(x0, false) + "mm");
                // x0 is the approximate-solution depth, so the test matches the one in calculation().
                if (x0 > h - hf)
                {
                    l.Add("当x＞h-hf时，受压区在远离轴向力一侧的翼缘内\n由于砼应力较小，不计远离轴向力一侧翼缘的作用\n取x=h-hf=" + MathTools.RoundStr(x, false) + "mm");
                }
                else
                {
                    l.Add("当ζbh0≤x＜h-hf时，受压区在腹板内");
                }
                l.Add("由Ncu×e=α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')+α1×fc×(bf'-b)×hf'×(h0-hf'/2)");
            }
            else
            {
                l.Add("∵ζh0＞h");
                l.Add("∴全截面受压，取x=h=" + MathTools.RoundStr(x, false) + "mm");
                l.Add("由Ncu×e=α1×fc×b×h×(h0-h/2)+α1×fc×(bf'-b)×hf'×(h0-hf'/2)+α1×fc×(bf-b)×hf×(hf/2-as)+fy'×As'×(h0-as')");
            }
            // The ratio is recomputed from As_0 so the text branch agrees with the minimum-steel
            // decision in calculation().
            double ratio = As_0 / A * 100;
            if (ratio >= p_min)
            {
                l.Add("∴解得As=As'=" + MathTools.RoundStr(As, false) + "mm²≥p'min×A");
            }
            else
            {
                l.Add("As=As'=" + MathTools.RoundStr(As_0, false) + "mm²＜pmin×A");
                // p_min is printed as a percent, matching the /100 conversion used in calculation.
                l.Add("∴As=As'=pmin×A=" + MathTools.Round(p_min, 2) + "%×A=" + MathTools.Round(As) + "mm²");
            }
            l.Add("");
            // The flag changes only the printed label; acmc.Ncu is shown as computed.
            if (BasicClass.isSafetyFactorEqual1)
                l.Add("平面外轴压承载力N\n=0.9ψ(fcA+fy'As')=" + MathTools.RoundStr(acmc.Ncu, false) + "kN");
            else
                l.Add("平面外轴压承载力N\n=0.9ψ(fcA+fy'As')/γo=" + MathTools.RoundStr(acmc.Ncu, false) + "kN");
            // Reached only when calculation did not set AxialCompression, so the axial check
            // passed.
            l.Add("经验算，Ncu≤N");
            return l;

        }
    }
}
