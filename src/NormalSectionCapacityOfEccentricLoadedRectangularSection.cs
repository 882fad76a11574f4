/*
 * Computes the normal-section capacity of a rectangular reinforced concrete column under eccentric
 * compression. It gives either the axial capacity Ncu for a given initial eccentricity e0 (Mode1)
 * or the moment capacity Mu for a given axial force (Mode2). calculation first runs
 * parameterCalculate, which converts inputs to millimetres and newtons, derives h0, the balanced
 * relative depth and the eccentricities, and runs an AxialCompressionMemberCapacity whose Ncu caps
 * the result. It then solves equilibrium for the compression-zone depth, sets a CalculationType
 * and stores x, os1, Ncu or Mu in public fields. simpleResultOutput and resultOutput only read
 * those fields, so they give meaningful text only after calculation has run.
 */
using System.Collections.Generic;

namespace Algorithm
{
    public class NormalSectionCapacityOfEccentricLoadedRectangularSection:BasicClass
    {
        #region 算法输入参数
        /// <summary>
        /// Chooses the unknown: Mode1 ignores the input Ncu and overwrites it with the result,
        /// while Mode2 ignores e0.
        /// </summary>
        public CalculationMode mode = CalculationMode.Mode1;
        public Concrete concrete = new Concrete();
        /// <summary>
        /// steelBar1 with As1 and a1 is the tension-side steel (h0 is measured to it), and
        /// steelBar2 with As2 and a2 is the compression-side steel.
        /// </summary>
        public SteelBar steelBar1 = new SteelBar();
        public SteelBar steelBar2 = new SteelBar();

        /// <summary>
        /// Entered in metres, but parameterCalculate multiplies it by 1000 in place, so after
        /// calculation the field holds millimetres.
        /// </summary>
        public double L0 = 1;//柱子计算长度（m）
        public double b = 300;
        public double h = 500;
        public double a1 = 40;
        public double a2 = 40;
        /// <summary>
        /// Forces are built as stress times these areas and divided by 1000 to give kN, so areas
        /// are treated as mm² and lengths as mm.
        /// </summary>
        public double As1 = 1256;
        public double As2 = 1256;
        public double e0 = 700;//初始偏心距,模式2不输入
        /// <summary>
        /// In Mode2 this is entered in kN and scaled to N in place; in Mode1 it ends up as the
        /// capacity in kN.
        /// </summary>
        public double Ncu = 400;//轴向力设计值N,模式1不输入
        #endregion

        #region 材料参数
        public double alpha1 { get { return concrete.alpha1; } }
        public double fc { get { return concrete.fc; } }
        public double ft { get { return concrete.ft; } }
        public double Ec { get { return concrete.Ec; } }
        public double beta1 { get { return concrete.beta1; } }
        public double e_cu { get { return concrete.e_cu; } }
        public double fy1 { get { return steelBar1.fy; } }
        public double Es1 { get { return steelBar1.Es; } }
        public double fy2 { get { return steelBar2.fy; } }
        public double Es2 { get { return steelBar2.Es; } }
        #endregion

        #region 受压区参数
        /// <summary>
        /// Relative balanced depth ξb: a trial depth with x0/h0 at or below it is treated as large
        /// eccentricity, and anything above it as small eccentricity.
        /// </summary>
        public double ex_b;
        public double h0;
        public double A;
        /// <summary>
        /// ea is the additional eccentricity, ei = e0 + ea, and e is the distance from the axial
        /// force to the tension steel centroid.
        /// </summary>
        public double ea;
        public double ei;
        public double e;
        #endregion

        #region 算法enum
        public enum CalculationMode
        {
            Mode1,
            Mode2,
        }

        public enum CalculationType
        {
            LargeEccentricity1,
            LargeEccentricity2,
            SmallEccentricity,
            NoSolution,
            AxialCompression,
        }
        #endregion
        /// <summary>
        /// Set on every path through calculation; both output methods branch on it.
        /// </summary>
        public CalculationType calculationType;//计算类型
        /// <summary>
        /// Out-of-plane axial compression check, rebuilt on each parameterCalculate; its Ncu, in
        /// kN, is the upper bound for the in-plane result.
        /// </summary>
        AxialCompressionMemberCapacity acmc;


        /// <summary>
        /// Tension steel stress from strain compatibility, set only in the small-eccentricity
        /// branches. A positive value means tension, since it is subtracted in the force equation.
        /// </summary>
        public double os1;
        /// <summary>
        /// x0 is the trial depth from the large-eccentricity equations, kept for printing, and x is
        /// the depth the chosen case actually uses.
        /// </summary>
        public double x0;
        public double x;

        public double ex;
        public double Mu;

        public override void parameterCalculate()
        {
            // Unit conversion is done in place before any derived value is computed.
            L0 = L0 * 1000;
            h0 = h - a1;
            A = b * h;
            // Example: β1 = 0.8, fy = 360, εcu = 0.0033 and Es = 2e5 give 0.8 / (1 + 360/660) ≈
            // 0.518.
            ex_b = beta1 / (1 + fy1 / (e_cu * Es1));

            // Takes the larger of h/30 and 20 mm; for the default h = 500, h/30 ≈ 16.7, so ea =
            // 20.
            if (h / 30 >= 20)
            {
                ea = h / 30;
            }
            else
            {
                ea = 20;
            }

            if (mode == CalculationMode.Mode1)//已知偏心距求轴向压力
            {
                // With the defaults e0 = 700, ea = 20, h = 500 and a1 = 40: ei = 720 and e = 720 +
                // 250 − 40 = 930 mm.
                ei = e0 + ea;
                e = ei + 0.5 * h - a1;
            }
            else//mode==2已知轴向压力求弯矩
            {
                // Converts kN to N so the force matches the N·mm equilibrium terms below.
                Ncu *= 1000;
            }


            // The axial check gets the total steel area and an area-weighted yield strength, set
            // on the new SteelBar object. Example: fy 360 and 300 with 1256 mm² each give 828960 /
            // 2512 = 330 MPa.
            acmc = new AxialCompressionMemberCapacity();
            acmc.a = h;
            acmc.b = b;
            // L0 is already in millimetres here, so dividing by 1000 passes metres again.
            acmc.l0 = L0 / 1000;
            acmc.concrete = new Concrete(concrete);
            acmc.steelBar = new SteelBar(steelBar1);
            acmc.As = As1 + As2;
            acmc.steelBar.fy = (fy1 * As1 + fy2 * As2) / acmc.As;
            // Must run here so that acmc.Ncu is available to both modes before their comparisons.
            acmc.calculation();
        }

        public override void calculation()
        {
            parameterCalculate();


            #region 已知e0求Ncu（输入变量e0求Ncu）
            if (mode == CalculationMode.Mode1)
            {//首先假定为大偏压
                #region 解方程x0=((Ncu*e-fy2*As2*(h0-a2-e))/(alpha1*fc*b))^0.5+e-h0
                // Quadratic in x from the two large-eccentricity equilibrium equations with Ncu
                // eliminated; the first positive root is taken as x0, and no root ends with
                // NoSolution. With no positive root x0 is the larger root, below 2a'.
                double a = -0.5 * alpha1 * fc * b;
                double d = alpha1 * fc * b * (h0 - e);
                double c = fy2 * As2 * (h0 - a2 - e) + fy1 * As1 * e;
                double[] xs = MathTools.solveOneVariableQuadraticEquation(a, d, c);
                if (xs == null)//若求解失败直接return
                {
                    calculationType = CalculationType.NoSolution;
                    return;
                }
                bool isSolved = false;
                for (int i = 0; i < xs.Length; i++)
                {
                    if (xs[i] > 0)
                    {
                        x0 = xs[i];
                        isSolved = true;
                        break;
                    }
                }
                if (isSolved == false)
                {
                    x0 = MathTools.max(xs);
                }
                #endregion
                // Relative trial depth, compared with ξb to choose between large and small
                // eccentricity.
                ex = x0 / h0;
                #region 计算Ncu
                if (ex <= ex_b)
                {
                    // Below 2a′ the compression steel is taken not to yield; with a2 = 40 the
                    // threshold is 80 mm.
                    if (x0 >= 2 * a2)
                    {//大偏压,梯形图1
                        calculationType = CalculationType.LargeEccentricity1;
                        x = x0;
                        // Force equilibrium with both steels at yield, giving a result in N.
                        Ncu = alpha1 * fc * b * x + fy2 * As2 - fy1 * As1;
                    }
                    else//梯形图2
                    {
                        calculationType = CalculationType.LargeEccentricity2;
                        x = 2 * a2;//对受压钢筋中心取距
                        // Moments about the compression steel, where e − h0 + a2 is the lever arm
                        // of N; with the defaults this is 930 − 460 + 40 = 510 mm.
                        Ncu = fy1 * As1 * (h0 - a2) / (e - h0 + a2);
                    }

                }
                else
                {
                    calculationType = CalculationType.SmallEccentricity;
                    // Cubic in x: the force equation times e equals the moment equation, with σs =
                    // Es·εcu·(β1·h0/x − 1) substituted and the result multiplied through by x.
                    double cubicA = alpha1 * fc * b / 2;
                    double b1 = alpha1 * fc * b * (e - h0);
                    double cubicC = fy2 * As2 * (e - h0 + a2) + Es1 * e_cu * e * As1;
                    double cubicD = -Es1 * e_cu * beta1 * h0 * e * As1;
                    // The first positive root in the solver's order becomes x; a null result or no
                    // positive root ends with NoSolution and leaves Ncu unchanged.
                    double[] cubicRoots = MathTools.solveOneVariableCubicEquation(cubicA, b1, cubicC, cubicD);
                    if (cubicRoots == null) { calculationType = CalculationType.NoSolution; return; }
                    bool isCubicSolved = false;
                    for (int i = 0; i < cubicRoots.Length; i++)
                    {
                        if (cubicRoots[i] > 0)
                        {
                            x = cubicRoots[i];
                            isCubicSolved = true;
                            break;
                        }
                    }
                    if (!isCubicSolved) { calculationType = CalculationType.NoSolution; return; }
                    // The stress is positive (tension) while x < β1·h0 and negative beyond.
                    os1 = Es1 * e_cu * (beta1 * h0 / x - 1);
                    Ncu = alpha1 * fc * b * x + fy2 * As2 - os1 * As1;
                }
                // Converts N to kN first, then applies the safety factor, and only then compares
                // with the axial check, so the cap acts on the factored value.
                Ncu /= 1000;
                //控制压力不能超过平面外计算承载力
                Ncu /= BasicClass.SafetyFactor;
                // When capped, the type becomes AxialCompression and the result is replaced by the
                // out-of-plane capacity.
                if (Ncu > acmc.Ncu)
                {
                    calculationType = CalculationType.AxialCompression;
                    Ncu = acmc.Ncu;
                }
                #endregion
            }

            #endregion

            #region 已知Ncu求Mu（输入变量Ncu求Mu）
            else
            {//已知Ncu求x0
                // Ncu is in N by now, hence the division for the kN comparison; the early return
                // leaves x and x0 unset.
                if (Ncu / 1000 > acmc.Ncu)
                {
                    calculationType = CalculationType.AxialCompression;
                    Mu = 0;
                    return;
                }

                // Trial depth from force equilibrium with both steels at yield, solved directly
                // for x.
                x0 = (Ncu + fy1 * As1 - fy2 * As2) / (alpha1 * fc * b);
                ex = x0 / h0;
                if (ex <= ex_b)
                {//大偏压
                    if (x0 >= 2 * a2)
                    {//大偏压1
                        calculationType = CalculationType.LargeEccentricity1;
                        x = x0;
                        // Moment of the internal forces about the tension steel centroid, in N·mm.
                        Mu = alpha1 * fc * b * x * (h0 - 0.5 * x) + fy2 * As2 * (h0 - a2);
                    }
                    else
                    {
                        calculationType = (CalculationType.LargeEccentricity2);
                        x = 2 * a2;
                        // Moments about the compression steel give N·e' = fy·As·(h0 − a'); taken
                        // about the tension steel, as in the other branches, Mu = (N + fy·As)(h0 − a').
                        Mu = (Ncu + fy1 * As1) * (h0 - a2);
                    }
                }
                else
                {//小偏压
                    calculationType = CalculationType.SmallEccentricity;
                    //假定小偏压为如下解析
                    //1.fc*b*x+fy2*As2-os1*As1-Ncu=0
                    //2.fc*b*x*(h0-x/2)+fy2*As2(h0-a2)-Ncu*e=0
                    //3.os1=Esu*ecu*(beta*h0/x-1)
                    //解5.55式
                    //( 1.0 alpha1 fc b)x^2 + (1.0 fy2 As2 + Es1 As1 e_cu - Ncu ) x - Es1 As1 beta1 e_cu h0 = 0
                    double a = alpha1 * fc * b;
                    // With positive inputs the leading coefficient is positive and the constant
                    // term negative, so the roots always have opposite signs and exactly one is
                    // positive.
                    double c = fy2 * As2 + Es1 * e_cu * As1 - Ncu;
                    double d = -Es1 * e_cu * beta1 * h0 * As1;
                    double[] roots = MathTools.solveOneVariableQuadraticEquation(a, c, d);
                    if (roots == null) { calculationType = CalculationType.NoSolution; return; }
                    bool isSolved = false;
                    for (int i = 0; i < roots.Length; i++)
                    {
                        if (roots[i] > 0)
                        {
                            x = roots[i];
                            isSolved = true;
                            break;
                        }
                    }
                    if (!isSolved) { calculationType = CalculationType.NoSolution; return; }
                    os1 = Es1 * e_cu * (beta1 * h0 / x - 1);
                    // Moments are taken about the tension steel, so σs·As has no lever arm and os1
                    // is stored only for output.
                    Mu = alpha1 * fc * b * x * (h0 - 0.5 * x) + fy2 * As2 * (h0 - a2);
                }
                // N·mm to kN·m, then the safety factor; no cap applies here because the axial
                // check already ran before solving.
                Mu = Mu / 1000000 / BasicClass.SafetyFactor;
            }
            #endregion
        }

        /// <summary>
        /// One-line verdict plus the capacity; NoSolution and AxialCompression return early with
        /// their own messages.
        /// </summary>
        public override List<string> simpleResultOutput()
        {
            List<string> str = new List<string>();
            switch (calculationType)
            {
                case CalculationType.NoSolution:
                    str.Add("无法求解该截面\n请检查数据后重新输入");
                    return str;
                case CalculationType.AxialCompression:
                    if (mode == CalculationMode.Mode1)
                    {
                        str.Add("根据偏心受压理论计算出的Ncu＞平面外轴压承载力");
                        // In Mode1 the capped result comes from the axial check, so its own
                        // summary is appended.
                        MaterialTable.MergeStrList(str, acmc.simpleResultOutput());
                    }
                    else
                    {
                        str.Add("输入的Ncu＞平面外轴压承载力");
                        str.Add("∴Mu=0");
                    }
                    return str;
                case CalculationType.LargeEccentricity1:
                    str.Add("此柱为大偏心受压");
                    break;
                case CalculationType.LargeEccentricity2:
                    str.Add("此柱为大偏心受压且As'不能屈服");
                    break;
                case CalculationType.SmallEccentricity:
                    str.Add("此柱为小偏心受压");
                    break;
            }
            // Mode1 reports Ncu in kN and Mode2 reports Mu in kN·m, both already factored in
            // calculation.
            if (mode == CalculationMode.Mode1) str.Add("轴压承载力Ncu=" + MathTools.RoundStr(Ncu, false) + "kN");
            else str.Add("抗弯承载力Mu=" + MathTools.RoundStr(Mu, false) + "kN·m");
            return str;
        }

        /// <summary>
        /// Step-by-step derivation text that mirrors the branches of calculation, using the stored
        /// intermediate values.
        /// </summary>
        public override List<string> resultOutput()
        {
            List<string> str = new List<string>();
            str.Add("由于条件不充分，不考虑P-Δ效应，令ηs=1");
            str.Add("计算相对受压区高度：ζb\n=β1/(1+fy/(εcu×Es))\n=" + MathTools.Round(ex_b, 3));
            str.Add("");


            if (calculationType == CalculationType.NoSolution)
            {
                str.Add("无法求解该截面\n请检查数据后重新输入");
                return str;
            }

            #region Ncu输入
            if (mode == CalculationMode.Mode1)
            {
                if (calculationType == CalculationType.AxialCompression)
                {
                    if (BasicClass.isSafetyFactorEqual1) str.Add("平面外轴压承载力Ncu=0.9ψ(fcA+fy'As')");
                    else str.Add("平面外轴压承载力Ncu=0.9ψ(fcA+fy'As')/γo");
                    // After the cap, Ncu equals acmc.Ncu, so this prints the out-of-plane
                    // capacity.
                    str.Add("=" + MathTools.RoundStr(Ncu, false) + "kN");
                    str.Add("经验算，平面内偏压承载力＞平面外轴压承载力");
                    str.Add("∴取平面外轴压承载力为最终承载力");
                    return str;
                }
                str.Add("ea=min{h/30,20}=" + MathTools.Round(ea, 1));
                str.Add("ei=e0+ea=" + MathTools.Round(ei, 1));
                str.Add("∴e=ηs×ei+h/2-as=" + MathTools.Round(e, 1));
                str.Add("\n首先假定为大偏压，由Ncu=α1×fc×b×x+fy'×As'-fy×As");
                str.Add("和Ncu×e=α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')");
                if (calculationType == CalculationType.LargeEccentricity1)
                {
                    str.Add("解得x=" + MathTools.Round(x0, 1) + "mm≤ζb×h0=" + MathTools.Round(ex_b * h0, 1) + "mm");
                    str.Add("∴该截面为大偏心且受压钢筋能屈服");
                    if (BasicClass.isSafetyFactorEqual1) str.Add("∴轴压承载力Ncu\n=α1×fc×b×x+fy'×As'-fy×As");
                    else str.Add("∴轴压承载力Ncu\n=(α1×fc×b×x+fy'×As'-fy×As)/γo");
                    str.Add("=" + MathTools.RoundStr(Ncu, false) + "kN");
                    str.Add("");
                    str.Add("经验算，平面内偏压承载力Ncu≤平面外轴压承载力N=" + MathTools.RoundStr(acmc.Ncu, false) + "kN");
                }
                else if (calculationType == CalculationType.LargeEccentricity2)
                {
                    str.Add("解得x=" + MathTools.Round(x0, 1) + "mm≤ζb×h0=" + MathTools.Round(ex_b * h0, 1) + "mm");
                    str.Add("但是x＜2as'=" + MathTools.Round(2 * a2, 1) + "mm");
                    str.Add("∴该截面为大偏心受压且受压钢筋不能屈服");
                    str.Add("令x=2as'");
                    if (BasicClass.isSafetyFactorEqual1) str.Add("∴轴压承载力Ncu\n=α1×fc×b×x+fy'×As'-fy×As");
                    else str.Add("∴轴压承载力Ncu\n=(α1×fc×b×x+fy'×As'-fy×As)/γo");
                    str.Add("=" + MathTools.RoundStr(Ncu, false) + "kN");
                    str.Add("");
                    str.Add("经验算，平面内偏压承载力Ncu≤平面外轴压承载力N=" + MathTools.RoundStr(acmc.Ncu, false) + "kN");
                }
                else if (calculationType == CalculationType.SmallEccentricity)
                {
                    // Prints the large-eccentricity trial x0 that triggered the switch, then the
                    // depth x solved from the cubic.
                    str.Add("解得x=" + MathTools.Round(x0, 1) + "mm＞ζb×h0=" + MathTools.Round(ex_b * h0, 1) + "mm");
                    str.Add("∴该截面为小偏心受压");
                    str.Add("根据小偏压方程，由Ncu=α1×fc×b×x+fy'×As'-σs×As");
                    str.Add("Ncu×e=α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')");
                    str.Add("和σs=Es×εcu×(β1/ζ-1)");
                    str.Add("解得x=" + MathTools.Round(x, 1) + "mm");
                    str.Add("∴σs=" + MathTools.Round(os1, 1) + "MPa");
                    if (BasicClass.isSafetyFactorEqual1) str.Add("∴轴压承载力Ncu\n=α1×fc×b×x+fy'×As'-σs×As");
                    else str.Add("∴轴压承载力Ncu\n=(α1×fc×b×x+fy'×As'-σs×As)/γo");
                    str.Add("=" + MathTools.RoundStr(Ncu, false) + "kN");
                    str.Add("");
                    str.Add("经验算，平面内偏压承载力Ncu≤平面外轴压承载力N=" + MathTools.RoundStr(acmc.Ncu, false) + "kN");
                }
            }
            #endregion

            #region Mu输入
            else
            {//mode==2已知轴力求弯矩
                if (calculationType == CalculationType.AxialCompression)
                {
                    if (BasicClass.isSafetyFactorEqual1) str.Add("平面外轴压承载力N=0.9ψ(fcA+fy'As')");
                    else str.Add("平面外轴压承载力N=0.9ψ(fcA+fy'As')/γo");
                    // In Mode2, Ncu still holds the input in N, so the axial capacity is read from
                    // acmc instead.
                    str.Add("=" + MathTools.RoundStr(acmc.Ncu, false) + "kN");
                    str.Add("经验算，平面内偏压承载力Ncu＞平面外轴压承载力");
                    str.Add("∴Mu=0");
                    return str;
                }
                str.Add("首先假定为大偏压，由Ncu=α1×fc×b×x+fy'×As'-fy×As");

                if (calculationType == CalculationType.LargeEccentricity1)
                {
                    str.Add("解得x=" + MathTools.Round(x0, 1) + "mm≤ζb×h0=" + MathTools.Round(ex_b * h0, 1) + "mm");
                    str.Add("∴该截面为大偏心且受压钢筋能屈服");
                    if (BasicClass.isSafetyFactorEqual1) str.Add("∴抗弯承载力Mu\n=α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')");
                    else str.Add("∴抗弯承载力Mu\n=[α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')]/γo");
                    str.Add("=" + MathTools.RoundStr(Mu, false) + "kN·m");
                }
                else if (calculationType == CalculationType.LargeEccentricity2)
                {
                    str.Add("解得x=" + MathTools.Round(x0, 1) + "mm≤ζb×h0=" + MathTools.Round(ex_b * h0, 1) + "mm");
                    str.Add("但是x＜2as'=" + MathTools.Round(2 * a2, 1) + "mm");
                    str.Add("∴该截面为大偏心受压且受压钢筋不能屈服");
                    str.Add("令x=2as'");
                    if (BasicClass.isSafetyFactorEqual1) str.Add("∴抗弯承载力Mu\n=(Ncu+fy×As)×(h0-as')");
                    else str.Add("∴抗弯承载力Mu\n=[(Ncu+fy×As)×(h0-as')]/γo");
                    str.Add("=" + MathTools.RoundStr(Mu, false) + "kN·m");
                }
                else if (calculationType == CalculationType.SmallEccentricity)
                {
                    str.Add("解得x=" + MathTools.Round(x0, 1) + "mm＞ζb×h0=" + MathTools.Round(ex_b * h0, 1) + "mm");
                    str.Add("∴该截面为小偏心受压");
                    str.Add("根据小偏压方程，由Ncu=α1×fc×b×x+fy'×As'-σs×As");
                    str.Add("和σs=Es×εcu(β1/ζ-1)");
                    str.Add("解得x=" + MathTools.Round(x, 1) + "mm");
                    str.Add("∴σs=" + MathTools.Round(os1, 1) + "MPa");
                    if (BasicClass.isSafetyFactorEqual1) str.Add("∴抗弯承载力Mu\n=α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')");
                    else str.Add("∴抗弯承载力Mu\n=[α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')]/γo");
                    str.Add("=" + MathTools.RoundStr(Mu, false) + "kN·m");
                }
            }
            #endregion

            return str;
        }
    }
}
