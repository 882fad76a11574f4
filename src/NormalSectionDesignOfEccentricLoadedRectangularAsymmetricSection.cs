/*
 * Designs the longitudinal steel for a rectangular reinforced concrete section under eccentric
 * compression with different steel on the two faces: As1 on the face far from the axial force and
 * As2 (As') on the near face. calculation() first runs parameterCalculate(), which converts the
 * loads to N and N·mm and derives h0, ζb, ea, the design moment and the eccentricity e. It then
 * compares ηs·ei with 0.3·h0 to choose the large- or small-eccentricity path, solves the
 * equilibrium equations and may hand over to mode2Calculate, smallEccentricityCalculate or
 * largeEccentricityCalculate. All methods use the fields as shared working state, and
 * calculationType records the path that finished. An out-of-plane axial capacity check comes last
 * and can override that result; the output methods only read what calculation() left behind.
 */
using System.Collections.Generic;
namespace Algorithm
{
/// <summary>
/// Inputs come in mixed units: b, h, a1, a2, e0 and As2_0 in mm or mm², Ncu in kN, M1 and M2 in
/// kN·m and L0 in m. parameterCalculate() rescales Ncu, M1, M2 and L0 in place, so a second
/// calculation() on the same object scales them again; reset them before rerunning.
/// </summary>
public class NormalSectionDesignOfEccentricLoadedRectangularAsymmetricSection : BasicClass
{
    /// <summary>
    /// 结构类型
    /// </summary>
    public StructureType structureType = StructureType.Others;
    /// <summary>
    /// 计算模式
    /// </summary>
    public CalculationMode mode = CalculationMode.Mode1;
    /// <summary>
    /// 计算类别
    /// </summary>
    public CalculationType calculationType;
    /// <summary>
    /// 混凝土
    /// </summary>
    public Concrete concrete = new Concrete();
    /// <summary>
    /// 远轴力侧用的钢筋
    /// </summary>
    public SteelBar steelBar1 = new SteelBar();
    /// <summary>
    /// 近轴力侧用的钢筋
    /// </summary>
    public SteelBar steelBar2 = new SteelBar();
    /// <summary>
    /// 验算平面外轴压承载力计算类
    /// </summary>
    private AxialCompressionMemberCapacity acmc;
    /// <summary>
    /// 构件长度L0
    /// </summary>
    public double L0 = 1;
    /// <summary>
    /// 截面宽度
    /// </summary>
    public double b = 300;
    /// <summary>
    /// 截面高度
    /// </summary>
    public double h = 500;
    /// <summary>
    /// 远轴力侧保护层厚度
    /// </summary>
    public double a1 = 40;
    /// <summary>
    /// 近轴力侧保护层厚度
    /// </summary>
    public double a2 = 40;
    /// <summary>
    /// 计算轴力设计值
    /// </summary>
    public double Ncu = 400;
    /// <summary>
    /// 计算弯矩较小值
    /// </summary>
    public double M1 = 100;
    /// <summary>
    /// 计算弯矩较大值
    /// </summary>
    public double M2 = 280;
    /// <summary>
    /// When false, e0 is used as entered and M1, M2 and the computed ηs play no part in e. When
    /// true, e0 is recomputed as M/Ncu, except for UserDefine1, which always uses the entered e0.
    /// </summary>
    public bool isPDelta = true;/*是否考虑二阶效应*/
    /// <summary>
    /// Initial eccentricity in mm. It is an input for UserDefine1 or when isPDelta is false;
    /// otherwise parameterCalculate overwrites it with M/Ncu. The small-eccentricity As check uses
    /// e0 - ea.
    /// </summary>
    public double e0 = 700;
    /// <summary>
    /// Taken as entered for UserDefine1 and UserDefine2; BentStructureColumn and Others overwrite
    /// it with the computed magnifier.
    /// </summary>
    public double eta_s = 1;
    public double ex_b;/*相对受压区高度*/
    public double zeta_c;
    public double h0;/*截面有效高度*/
    public double A;/*构件截面积*/
    /// <summary>
    /// The *_0 fields hold raw values from the equilibrium equations, which can be negative. As1
    /// and As2 hold the adopted areas after the minimum-ratio floor, and the output text compares
    /// the two.
    /// </summary>
    public double As1_0;/*对远轴力侧用的钢筋计算的计算面积*/
    public double As1;
    /// <summary>
    /// In Mode2 the entered value is the given As'. Mode1 and the small-eccentricity solve
    /// overwrite it with the computed value.
    /// </summary>
    public double As2_0 = 616;/*对近轴力侧用的钢筋计算的计算面积*/
    public double As2;
    /// <summary>
    /// Lower bound on As from the moment check about As' in the small-eccentricity case; the
    /// adopted As1 is the larger of this and pmin·A.
    /// </summary>
    public double As1_sup;/*超限配筋面积*/
    public double e;
    public double Cm;/*考虑弯矩作用平面内的影响系数*/
    /// <summary>
    /// Minimum ratios in percent, like p1 and p2, so an area is floored as p_min·A/100.
    /// </summary>
    public double p1_min;/*pmin对As1,As2分别求*/
    public double p2_min;
    public double os1;/*配筋率*/
    /// <summary>
    /// x0 is ζb·h0 (Mode1) or the accepted root; x is x0 raised to at least 2·a2 and is the depth
    /// actually used for As.
    /// </summary>
    public double x0;/*搜索法求得的x,*/
    public double x;/*复查的x*/
    public double ex;
    public double p1;/*解得的远轴力侧钢筋配筋率*/
    public double p2;/*解得的近轴力侧钢筋配筋率*/
    /// <summary>
    /// Design moment in N·mm. It is set only when isPDelta is true and the type is not UserDefine1;
    /// otherwise the default is never used.
    /// </summary>
    public double M = 10;
    public double ei = 1;
    public double ea = 1;
    //常量
    public double alpha1
    {
        get
        {
            return concrete.alpha1;
        }
    }
    public double fc
    {
        get
        {
            return concrete.fc;
        }
    }
    public double ft
    {
        get
        {
            return concrete.ft;
        }
    }
    public double Ec
    {
        get
        {
            return concrete.Ec;
        }
    }
    public double beta1
    {
        get
        {
            return concrete.beta1;
        }
    }
    public double e_cu
    {
        get
        {
            return concrete.e_cu;
        }
    }
    /// <summary>
    /// fy1 and Es1 come from steelBar1, the far-side bar, and ζb is built from these alone.
    /// </summary>
    public double fy1
    {
        get
        {
            return steelBar1.fy;
        }
    }
    public double Es1
    {
        get
        {
            return steelBar1.Es;
        }
    }
    public double fy2
    {
        get
        {
            return steelBar2.fy;
        }
    }
    public double Es2
    {
        get
        {
            return steelBar2.Es;
        }
    }

    /// <summary>
    /// calculation() leaves one of these values. Through the intermediate ones the output methods
    /// replay which hand-over happened, and simpleResultOutput sorts them into large or small
    /// eccentricity.
    /// </summary>
    public enum CalculationType
    {
        LargeEccentricity,/*大偏心受压*/
        LargeEccentricityToMode2,/*大偏心受压,且已知As'求As后As计算值小于最小配筋率*/
        LargeToMode2ToSmallEccentricity,/*大偏心受压,且已知As'求As后x大于受压临界高度*/
        SmallEccentricity,/*小偏心受压*/
        SmallToLargeEccentricity,/*小偏心受压，且计算出的x小于受压临界高度*/
        NoSolution,/*无法计算*/
        AxialCompression/*平面外轴压承载力不足*/
    }
    /// <summary>
    /// Mode1 solves As' and As together with x fixed at ζb·h0. Mode2 treats As2_0 as a known As',
    /// raised to its minimum if needed, and solves a quadratic for x.
    /// </summary>
    public enum CalculationMode
    {
        Mode1,/*模式1*/
        Mode2,/*模式2*/
    }
    /// <summary>
    /// Selects how e is formed in parameterCalculate: from the code magnifier for
    /// BentStructureColumn and Others, from the entered ηs for UserDefine2, and from the entered e0
    /// and ηs for UserDefine1.
    /// </summary>
    public enum StructureType
    {
        BentStructureColumn,/*框架柱*/
        UserDefine1,/*e0=ei*/
        UserDefine2,/*M=事先给出的值*/
        Others,/*其他构件*/
    }
    /// <summary>
    /// Derives every quantity the solvers share. It must run before any solve, and calculation()
    /// calls it first.
    /// </summary>
    public override void parameterCalculate()
    {
        // L0 is entered in metres. It is turned back into metres for the axial check in calculation().
        L0 *= 1000;
        // Effective depth is measured to the far-side steel; with the defaults this gives 500 - 40
        // = 460 mm.
        h0 = h - a1;
        A = b * h;
        // Balanced relative depth. For example, with β1 = 0.8, fy = 360, εcu = 0.0033 and Es =
        // 2e5: 0.8 / (1 + 360/660) = 0.518.
        ex_b = beta1 / (1 + fy1 / (e_cu * Es1));/*配可以屈服的纵筋,对HRB400,fyk≤500MPa,故为0.518*/
        // ea is the larger of h/30 and 20 mm: h = 500 gives 16.7, so ea = 20, while h = 900 gives
        // 30.
        if (h / 30.0 >= 20)
        {
            ea = h / 30.0;
        }
        else
        {
            ea = 20;
        }
        Ncu *= 1000;/*将轴力换算成N*/

        /*将偏心距换算成e=ηei+h/2-as的形式*/
        if (structureType == StructureType.UserDefine1)
        {
            // UserDefine1 skips the moment route and builds e directly from the entered e0 and ηs.
            ei = e0 + ea;
            e = eta_s * ei + h / 2 - a1;
        }
        else
        {
            /*根据结构不同计算e0*/
            if (isPDelta)
            {
                // M1 and M2 are converted only on this path, so with isPDelta false they stay in
                // kN·m and are not used.
                M2 *= 1E+6;//M2的单位从KN·m换算成N·mm
                M1 *= 1E+6;

                switch (structureType)
                {
                    case StructureType.BentStructureColumn:
                        ei = (M2 / Ncu) + ea;
                        // ζc = 0.5·fc·A/N, capped at 1; a small axial force gives a value above 1,
                        // which is cut back.
                        zeta_c = (0.5 * fc * A) / Ncu;
                        if (zeta_c > 1) zeta_c = 1;
                        // Uses ei = M2/N + ea over h0. With the defaults, L0 = 1000 mm and h = 500
                        // give (L0/h)² = 4, so ηs stays very close to 1.
                        eta_s = 1 + 1 / (1500 * (ei / h0)) * (L0 / h) * (L0 / h) * zeta_c;
                        M = eta_s * M2;
                        break;
                    case StructureType.Others:
                        // With the defaults, 0.7 + 0.3·100/280 = 0.807. A negative M1 would push
                        // Cm below 0.7, and it is then held at 0.7.
                        Cm = 0.7 + 0.3 * M1 / M2;
                        if (Cm < 0.7) Cm = 0.7;
                        zeta_c = (0.5 * fc * A) / Ncu;
                        if (zeta_c > 1) zeta_c = 1;
                        // With the defaults, M2/N = 2.8e8/4e5 = 700 mm and the bracket is (700 +
                        // 20)/460, so 1300·1.565 ≈ 2035, and ηs ≤ 1 + 4/2035 ≈ 1.002.
                        eta_s = 1 + 1 / (1300 * ((M2 / Ncu) + ea) / h0) * (L0 / h) * (L0 / h) * zeta_c;
                        M = Cm * eta_s * M2;
                        break;
                    case StructureType.UserDefine2:
                        M = eta_s * M2;
                        break;
                }
                // The design moment is never less than M2. With the defaults, Cm·ηs·M2 ≈ 0.809·M2,
                // so M = M2 and e0 = 700 mm.
                if (M2 > M) M = M2;/*比较为√的值，偏保守*/
                e0 = M / Ncu;
            }

            // Same rule as above; it is recomputed so this branch does not depend on the earlier
            // assignment.
            ea = h / 30.0 >= 20 ? h / 30.0 : 20;
            ei = e0 + ea;
            // ηs is not applied here because it is already inside M. With the defaults, e = 720 +
            // 250 - 40 = 930 mm.
            e = ei + 0.5 * h - a1;
        }
        /*确定截面的最小配筋率*/
        p1_min = MaterialTable.getMinimumReinforcementRatio(ForceType.HalfCompression, fy1, ft);
        p2_min = MaterialTable.getMinimumReinforcementRatio(ForceType.HalfCompression, fy2, ft);
    }
    /// <summary>
    /// 计算部分
    /// </summary>
    public override void calculation()
    {
        parameterCalculate();
        /*根据初步判断截面受压类型*/
        double temp = ei;
        // For UserDefine1, e was built with ηs·ei, so the classification uses the same product.
        if (structureType == StructureType.UserDefine1)
            temp = ei * eta_s;
        // With the defaults, 720 > 0.3·460 = 138, so the section is first treated as large
        // eccentricity.
        if (temp > 0.3 * h0)
        {
            if (mode == CalculationMode.Mode1)
            {
                /*为了充分利用混凝土受压的性能，取x=ζbh0*/
                x0 = ex_b * h0;

                /*计算As*/
                As2_0 = (Ncu * e - alpha1 * fc * b * x0 * (h0 - 0.5 * x0)) / fy2 / (h0 - a2);
                // As2_0 comes from moments about As1 with x = ζb·h0. This line then solves force
                // equilibrium N = α1fcbx + fy'As' - fyAs for As.
                As1_0 = (alpha1 * fc * b * x0 + fy2 * As2_0 - Ncu) / fy1;
                // Both ratios are in percent to match p1_min and p2_min.
                p1 = As1_0 / A * 100;
                p2 = As2_0 / A * 100;
                // If the computed As' is below its minimum, As' is fixed at the minimum and the
                // problem becomes a known-As' solve in mode2Calculate.
                if (p2 >= p2_min)
                {/*前面做As2_0计算时，假设截面受压区为当x=ζbh0时受压截面边缘开始开裂，这时的配筋不是截面配筋情况下超配筋，但这时可能As的计算值小于pmin，如果这样就按pmin配筋，可能导致这时不是大偏心受压柱*/
                    As2 = As2_0;
                    calculationType = CalculationType.LargeEccentricity;
                    if (p1 >= p1_min)
                    {
                        As1 = As1_0;
                    }
                    else
                    {
                        // The far-side area is raised to pmin·A; x stays at ζb·h0.
                        As1 = (p1_min * A) / 100;
                    }
                    x = x0;/*已知As'求As时用此x计算的As*/
                }
                else
                {
                    // As2 must be set before mode2Calculate, which reads it to build the
                    // quadratic.
                    As2 = p2_min * A / 100;
                    calculationType = CalculationType.LargeEccentricityToMode2;
                    mode2Calculate();
                }
            }
            else
            {
                // In Mode2, As2_0 is the user-given As' and is only floored, not recomputed.
                if ((As2_0 / A * 100.0) < p2_min)
                    As2 = p2_min * A / 100.0;
                else
                    As2 = As2_0;
                //由公式Ne=α1fcb(h0-1/2x)x+fyAs'(h0-a's)转成一元二次方程
                double a = 0.5 * alpha1 * fc * b;
                // a, bb and c are the coefficients of 0.5α1fcb·x² - α1fcbh0·x + (Ne - fy'As'(h0 -
                // a')) = 0. bb is used because b is a field, hence this.b.
                double bb = -alpha1 * fc * this.b * h0;
                double c = Ncu * e - fy2 * As2 * (h0 - a2);
                double[] solutions = MathTools.solveOneVariableQuadraticEquation(a, bb, c);

                // A null result means no real root, and calculation stops before the axial check.
                if (solutions == null)
                {
                    calculationType = CalculationType.NoSolution;
                    return;
                }

                bool isSolve = false;
                for (int i = 0; i < solutions.Length; i++)
                {
                    // Only a root at or below ζb·h0 is accepted, and the first such root wins; a
                    // root at or below zero is a light load and goes to x = 2·a2 below. Roots
                    // beyond ζb·h0 lead to NoSolution here rather than to the small-eccentricity
                    // branch.
                    if (solutions[i] <= ex_b * h0)
                    {
                        x0 = solutions[i];
                        isSolve = true;
                        break;
                    }
                }

                if (!isSolve)
                {
                    calculationType = CalculationType.NoSolution;
                    return;
                }

                // The accepted root is at most ζb·h0, so the large-eccentricity formulas apply.
                if (x0 / h0 <= ex_b)
                {
                    calculationType = CalculationType.LargeEccentricity;
                    // x is held to at least 2·a2 before As is found; with a2 = 40 the floor is 80
                    // mm.
                    if (x0 >= 2 * a2)
                    {
                        x = x0;
                    }
                    else
                    {
                        x = 2 * a2;
                    }

                    // As comes from force equilibrium with the adjusted x and the adopted As',
                    // then is floored at pmin·A.
                    As1_0 = (alpha1 * fc * b * x + fy2 * As2 - Ncu) / fy1;
                    p1 = As1_0 / A * 100;
                    if (p1 < p1_min)
                        As1 = p1_min / 100.0 * A;
                    else
                        As1 = As1_0;
                }
                else
                {
                    calculationType = CalculationType.SmallEccentricity;
                    smallEccentricityCalculate();
                }
            }
        }
        else
        {
            // ηs·ei ≤ 0.3·h0: the far-side steel is first set at its minimum and x is found from a
            // cubic.
            calculationType = CalculationType.SmallEccentricity;
            As1_0 = p1_min / 100.0 * A;
            // aa is e' = h/2 - a' - (e0 - ea), the lever arm of N about As'. bb is h0' = h - a2,
            // the effective depth measured from the near face.
            double aa = h / 2 - (e0 - ea) - a2;
            double bb = h - a2;
            // From N·e' ≤ α1fc·bh(h0' - h/2) + fy·As(h0' - a), solved for As.
            As1_sup = (Ncu * aa - alpha1 * fc * b * h * (bb - h / 2)) / (fy1 * (bb - a1));/*As1计算值的超限值*/
            // When the bound governs, As1_0 is also replaced, so the cubic below uses the adopted
            // As and not the bare minimum.
            if (As1_0 >= As1_sup) As1 = As1_0; else As1 = As1_0 = As1_sup;

            // Substituting fy'As' from the moment equation and σs = Es·εcu·(β1·h0/x - 1) into
            // force equilibrium, then multiplying by x, gives AA·x³ + B·x² + C·x + D = 0.
            double AA = alpha1 * fc * b / 2 / (h0 - a2);
            double B = alpha1 * fc * b * (1 - h0 / (h0 - a2));
            double C = Ncu * e / (h0 - a2) + Es1 * e_cu * As1_0 - Ncu;
            double D = -Es1 * e_cu * beta1 * h0 * As1_0;
            double[] solutions = MathTools.solveOneVariableCubicEquation(AA, B, C, D);
            if (solutions == null)
            {
                calculationType = CalculationType.NoSolution;
                return;
            }
            bool isSolve = false;
            for (int i = 0; i < solutions.Length; i++)
            {
                // The first positive root is taken, whatever its size relative to h.
                if (solutions[i] > 0)
                {
                    x0 = solutions[i];
                    isSolve = true;
                    break;
                }
            }
            if (!isSolve)
            {
                calculationType = CalculationType.NoSolution;
                return;
            }
            // A root beyond ζb·h0 confirms small eccentricity. Otherwise the section is redesigned
            // as large eccentricity, keeping the As1 found here only until that solve overwrites
            // it.
            if (x0 / h0 > ex_b)
            {
                // As' follows from moments about As1 with the cubic's x, then is floored at
                // p'min·A.
                x = x0;
                /*计算As*/
                As2_0 = (Ncu * e - alpha1 * fc * b * x * (h0 - x / 2)) / (h0 - a2) / fy2;
                p2 = As2_0 / A * 100;
                if (p2 < p2_min)
                    As2 = p2_min / 100 * A;
                else
                {
                    As2 = As2_0;
                }
            }
            else
            {
                calculationType = CalculationType.SmallToLargeEccentricity;
                largeEccentricityCalculate();
            }
        }

        /*验算平面外轴心受压承载力*/
        acmc = new AxialCompressionMemberCapacity();
        // This check also runs when a helper has set NoSolution without returning, and a failed
        // check then replaces calculationType with AxialCompression. The member is checked with
        // side a = h and width b.
        acmc.a = h;
        acmc.b = b;
        // L0 was scaled to mm in parameterCalculate; the axial member takes it back in metres.
        acmc.l0 = L0 / 1000;
        acmc.concrete = new Concrete(concrete);
        // acmc gets its own SteelBar object built from steelBar1, and its fy is replaced next.
        acmc.steelBar = new SteelBar(steelBar1);
        acmc.As = As1 + As2;
        // Area-weighted strength: As1 = 1000 at 360 and As2 = 500 at 300 give (360000 +
        // 150000)/1500 = 340.
        acmc.steelBar.fy = (fy1 * As1 + fy2 * As2) / acmc.As;
        acmc.calculation();
        // Ncu is in N here, so dividing by 1000 compares it with acmc.Ncu in kN.
        if (acmc.Ncu < Ncu / 1000)
            calculationType = CalculationType.AxialCompression;
    }
    /// <summary>
    /// 判定为小偏心受压时的计算
    /// </summary>
    private void smallEccentricityCalculate()
    {
        // Repeats the small-eccentricity solve of calculation() for the hand-over paths. Unlike
        // the inline version, a root at or below ζb·h0 ends in NoSolution instead of moving to
        // large eccentricity.
        As1_0 = (p1_min / 100) * A;

        double aa = h / 2 - (e0 - ea) - a2;
        double bb = h - a2;
        As1_sup = (Ncu * aa - alpha1 * fc * this.b * h * (bb - h / 2)) / (fy1 * (bb - a1));/*注意公式中的把系数As改为As1，h0改为(h-a1)*/
        if (As1_0 >= As1_sup) As1 = As1_0; else As1 = As1_0 = As1_sup;

        double AA = alpha1 * fc * b / 2 / (h0 - a2);
        double B = alpha1 * fc * b * (1 - h0 / (h0 - a2));
        double C = Ncu * e / (h0 - a2) + Es1 * e_cu * As1_0 - Ncu;
        double D = -Es1 * e_cu * beta1 * h0 * As1_0;
        // Same cubic as in calculation(), built from the adopted As1_0.
        double[] solutions = MathTools.solveOneVariableCubicEquation(AA, B, C, D);
        if (solutions == null)
        {
            calculationType = CalculationType.NoSolution;
            return;
        }
        bool isSolve = false;
        for (int i = 0; i < solutions.Length; i++)
        {
            if (solutions[i] > 0)
            {
                x0 = solutions[i];
                isSolve = true;
                break;
            }
        }
        if (!isSolve)
        {
            calculationType = CalculationType.NoSolution;
            return;
        }
        if (x0 / h0 > ex_b)
        {
            x = x0;
            /*计算As*/
            As2_0 = (Ncu * e - alpha1 * fc * b * x * (h0 - x / 2)) / (h0 - a2) / fy2;
            p2 = As2_0 / A * 100;
            if (p2 < p2_min)
                As2 = p2_min / 100 * A;
            else
            {
                As2 = As2_0;
            }
        }
        else
        {
            // calculationType is set but nothing returns, so the caller goes on and the axial
            // check still runs.
            calculationType = CalculationType.NoSolution;
        }
    }
    /// <summary>
    /// 判定为大偏心受压时的计算
    /// </summary>
    private void largeEccentricityCalculate()
    {
        // This mirrors the large-eccentricity part of calculation(), but keeps calculationType as
        // SmallToLargeEccentricity. In Mode1 an As' below its minimum is raised to it and solved
        // as known in mode2Calculate, as calculation() does.
        if (mode == CalculationMode.Mode1)
        {
            /*为了充分利用混凝土受压的性能，取x=ζbh0*/
            x0 = ex_b * h0;

            /*计算As*/
            As2_0 = (Ncu * e - alpha1 * fc * b * x0 * (h0 - 0.5 * x0)) / fy2 / (h0 - a2);
            // Force equilibrium for As with x = ζb·h0, as in calculation(); calculationType stays
            // SmallToLargeEccentricity on success.
            As1_0 = (alpha1 * fc * b * x0 + fy2 * As2_0 - Ncu) / fy1;
            p1 = As1_0 / A * 100;
            p2 = As2_0 / A * 100;
            if (p2 >= p2_min)
            {/*前面做As2_0计算时，假设截面受压区为当x=ζbh0时受压截面边缘开始开裂，这时的配筋不是截面配筋情况下超配筋，但这时可能As的计算值小于pmin，如果这样就按pmin配筋，可能导致这时不是大偏心受压柱*/
                As2 = As2_0;
                if (p1 >= p1_min)
                {
                    As1 = As1_0;
                }
                else
                {
                    As1 = (p1_min * A) / 100;
                }
                x = x0;/*已知As'求As时用此x计算的As*/
            }
            else
            {
                As2 = p2_min * A / 100;
                mode2Calculate();
            }
        }
        else
        {
            // As2_0 still holds the entered As' here, because the small-eccentricity path leaves
            // it unchanged when it hands over.
            if ((As2_0 / A * 100.0) < p2_min)
                As2 = p2_min * A / 100.0;
            else
                As2 = As2_0;
            //由公式Ne=α1fcb(h0-1/2x)x+fyAs'(h0-a's)转成一元二次方程
            double a = 0.5 * alpha1 * fc * b;
            double bb = -alpha1 * fc * this.b * h0;
            double c = Ncu * e - fy2 * As2 * (h0 - a2);
            double[] solutions = MathTools.solveOneVariableQuadraticEquation(a, bb, c);

            if (solutions == null)//若无解
            {
                calculationType = CalculationType.NoSolution;
                return;
            }

            bool isSolve = false;//默认为无正解
            for (int i = 0; i < solutions.Length; i++)
            {
                if (solutions[i] <= ex_b * h0)
                {
                    x0 = solutions[i];
                    isSolve = true;
                    break;
                }
            }
            if (!isSolve)
            {
                calculationType = CalculationType.NoSolution;
                return;
            }
            /*x<ζbh0可判定为大偏心受压(小偏心也符合)*/
            if (x0 / h0 <= ex_b)
            {
                // Same 2·a2 floor on x as in calculation().
                if (x0 >= 2 * a2)
                {
                    x = x0;
                }
                else
                {
                    x = 2 * a2;
                }

                As1_0 = (alpha1 * fc * b * x + fy2 * As2 - Ncu) / fy1;
                p1 = As1_0 / A * 100;
                if (p1 < p1_min)
                    As1 = p1_min / 100.0 * A;
                else
                    As1 = As1_0;
            }
            else
            {
                // Only this outcome changes calculationType.
                calculationType = CalculationType.NoSolution;
            }
        }
    }
    /// <summary>
    /// 模式2的计算
    /// </summary>
    private void mode2Calculate()
    {
        //由公式Ne-A's*f'y*(h0-a')=α1fcbx(h0-1/2x)转成一元二次方程
        if ((As2 / A * 100.0) < p2_min)
        {
            // Callers already floor As2; this repeats the floor so the method can also be called
            // on its own.
            As2 = p2_min * A / 100.0;
        }
        double a = 0.5 * alpha1 * fc * b;
        double bb = -alpha1 * fc * this.b * h0;
        double c = Ncu * e - fy2 * As2 * (h0 - a2);
        // Same quadratic as the Mode2 branch of calculation(), with the current As2 as known As'.
        double[] solutions = MathTools.solveOneVariableQuadraticEquation(a, bb, c);

        if (solutions == null)
        {
            calculationType = CalculationType.NoSolution;
            return;
        }

        bool isSolve = false;
        for (int i = 0; i < solutions.Length; i++)
        {
            if (solutions[i] <= ex_b * h0)
            {
                x0 = solutions[i];
                isSolve = true;
                break;
            }
        }

        if (!isSolve)
        {
            calculationType = CalculationType.NoSolution;
            return;
        }


        /*x小于等于ζbh0可判定为大偏心受压*/
        if (x0 / h0 <= ex_b)
        {
            // Uses > where other methods use ≥; at x0 = 2·a2 both give x = 2·a2.
            if (x0 > 2 * a2)
            {
                x = x0;
            }
            else
            {
                x = 2 * a2;
            }
            // As is found from force equilibrium with the adopted As', then floored at pmin·A.
            As1_0 = (alpha1 * fc * b * x + fy2 * As2 - Ncu) / fy1;
            p1 = As1_0 / A * 100;
            if (p1 < p1_min)
                As1 = p1_min / 100.0 * A;
            else
                As1 = As1_0;
        }
        else
        {
            // This type tells the output methods to print the As' floor and then the
            // small-eccentricity derivation.
            calculationType = CalculationType.LargeToMode2ToSmallEccentricity;
            smallEccentricityCalculate();
        }
    }
    /// <summary>
    /// 运算结果输出
    /// </summary>
    public override List<string> simpleResultOutput()
    {
        // Short result: a verdict and the two adopted areas. NoSolution and AxialCompression
        // return early, with no areas.
        List<string> results = new List<string>();
        switch (calculationType)
        {
            case CalculationType.NoSolution:
                results.Add("无法求解该截面\n请检查数据后重新输入");
                return results;
            case CalculationType.AxialCompression:
                results.Add("配筋后，Ncu＜平面外轴压的承载力");
                results.Add("请检查数据后重新输入");
                return results;
            case CalculationType.LargeEccentricity:
            case CalculationType.LargeEccentricityToMode2:
            case CalculationType.SmallToLargeEccentricity:
                results.Add("此柱为大偏心受压");
                break;
            // A section that started large but ended in the small-eccentricity solve is reported
            // as small.
            case CalculationType.LargeToMode2ToSmallEccentricity:
            case CalculationType.SmallEccentricity:
                results.Add("此柱为小偏心受压");
                break;
        }

        results.Add("远离轴力一侧钢筋面积As=" + MathTools.RoundStr(As1) + "mm²");
        results.Add("靠近轴力一侧钢筋面积As'=" + MathTools.RoundStr(As2) + "mm²");
        return results;
    }
    public override List<string> resultOutput()
    {
        // Rebuilds the derivation from fields left by calculation(), so it must run after it. The
        // NoSolution return comes before acmc is read, and calculation() returns before creating
        // acmc on its own NoSolution paths.
        List<string> results = new List<string>();
        results.Add("ea=min{h/30,20}=" + MathTools.Round(ea, 1) + "mm");
        /*输出二阶效应判定的结果与过程*/
        if (isPDelta && !(structureType == StructureType.UserDefine1))
        {
            switch (structureType)
            {
                case StructureType.BentStructureColumn:
                    // M2 and Ncu are already in N·mm and N, so M2/Ncu is in mm; M is divided by
                    // 1E+6 to print kN·m.
                    results.Add("e0=M2/Ncu=" + MathTools.Round(M2 / Ncu, 1) + "mm");
                    results.Add("ei=e0+ea=" + MathTools.Round(M2 / Ncu + ea, 1) + "mm");
                    results.Add("ζc=Min{0.5fcA/N,1}=" + MathTools.Round(zeta_c, 3));
                    results.Add("∴ηs=1+1/(1500ei/ho)×(lo/h)²×ζc=" + MathTools.Round(eta_s, 3));
                    results.Add("M=Max{M2,ηs×M2}=" + MathTools.Round(M / 1E+6, 1) + "kN·m");
                    break;
                case StructureType.Others:
                    results.Add("Cm=Max{0.7d + 0.3d × M1 / M2,0.7}=" + MathTools.Round(Cm, 3));
                    results.Add("ζc=Min{0.5fcA/N,1}=" + MathTools.Round(zeta_c, 3));
                    results.Add("∴ηns=1+1/[(1300M2/N+ea)/ho]×(lo/h)²×ζc=" + MathTools.Round(eta_s, 3));
                    results.Add("M=Max{M2,Cm×ηns×M2}=" + MathTools.Round(M / 1E+6, 1) + "kN·m");
                    break;
                case StructureType.UserDefine2:
                    results.Add("M=Max{Mu,ηs×Mu}=" + MathTools.Round(M / 1E+6, 1) + "kN·m");
                    break;
            }
            // These reflect the final e0, ei and e after the max with M2.
            results.Add("e0=M/Ncu=" + MathTools.Round(e0, 1) + "mm");
            results.Add("ei=e0+ea=" + MathTools.Round(ei, 1) + "mm");
            results.Add("∴e=ei+h/2-as=" + MathTools.Round(e, 1) + "mm");
        }
        else
        {
            // For UserDefine1 the printed ηs is the entered value. With isPDelta false ηs is not
            // applied to e, even though the label shows it.
            results.Add("ei=e0+ea=" + MathTools.Round(ei, 1) + "mm");
            results.Add("e=ηs×ei+h/2-as=" + MathTools.Round(e, 1) + "mm");
        }
        results.Add("");
        results.Add("计算相对受压区高度：ζb\n=β1/(1+fy/(εcu×Es))=" + MathTools.Round(ex_b, 3));
        results.Add("");
        if (calculationType == CalculationType.NoSolution)
        {
            results.Add("无法求解该截面\n请检查数据后重新输入");
            return results;
        }
        else if (calculationType == CalculationType.AxialCompression)
        {
            results.Add("为该截面配筋后，平面外轴压承载力N\n=0.9ψ(fcA+fy'As')=" + MathTools.RoundStr(acmc.Ncu) + "kN＜Ncu");
            results.Add("∴请检查数据后重新输入");
            return results;
        }
        /*输出初判部分的结果与过程*/
        double temp = ei;
        if (structureType == StructureType.UserDefine1)
            temp = ei * eta_s;
        if (temp > 0.3 * h0)
        {
            results.Add("初步估算ηs×ei＞0.3ho，初步判定为大偏心受压");
            if (calculationType == CalculationType.LargeEccentricityToMode2)
            {
                results.Add("经求解，解得As'＜p'min×A");
                results.Add("∴取As'=p'min×A=" + MathTools.RoundStr(As2) + "mm²后，转为已知As'求As进行计算");
                results.Add("");

                mode2Output(ref results);
            }
            else if (calculationType == CalculationType.LargeToMode2ToSmallEccentricity)
            {
                results.Add("经求解，解得As'＜p'min×A");
                results.Add("∴取As'=p'min×A=" + MathTools.RoundStr(As2) + "mm²后，转为已知As'求As进行计算");

                results.Add("\n经求解，解得的x＜ζb×ho");
                results.Add("∴转为小偏心受压进行计算");
                smallEccentricityOutput(ref results);
            }
            else if (mode == CalculationMode.Mode1)
            {
                results.Add("为保证材料充分发挥，取x=ζb×ho=" + MathTools.RoundStr(x0) + "mm");
                results.Add("由Ncu=α1×fc×b×x+fy'×As'-fy×As");
                results.Add("和Ncu×e=α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')");
                // The ratios are recomputed from the raw *_0 areas so the text can show whether
                // each floor applied.
                double tempp1 = As1_0 / A * 100;
                double tempp2 = As2_0 / A * 100;
                if (tempp2 >= p2_min)
                {
                    results.Add("解得As'=" + MathTools.RoundStr(As2_0) + "mm²≥p'min×A");

                    if (tempp1 >= p1_min)
                    {
                        results.Add("解得As=" + MathTools.RoundStr(As1_0) + "mm²≥pmin×A");
                    }
                    else
                    {
                        results.Add("解得As=" + MathTools.RoundStr(As1_0) + "mm²＜pmin×A");
                        results.Add("∴As=pmin×A=" + MathTools.Round(p1_min, 2) + "%×A=" + MathTools.Round(As1) + "mm²");
                    }
                }
            }
            else if (mode == CalculationMode.Mode2)
            {
                // In Mode2 a SmallEccentricity result here means the quadratic solve handed over
                // to the cubic.
                if (calculationType == CalculationType.SmallEccentricity)
                {
                    results.Add("经求解，解得的x＜ζb×ho");
                    results.Add("∴转为小偏心受压进行计算");
                    smallEccentricityOutput(ref results);
                }
                else
                {
                    // Same check on the given As' as in calculation(): the floor message appears
                    // only when the entered value was raised.
                    if ((As2_0 / A * 100.0) < p2_min)
                    {
                        results.Add("∵As'/A=" + MathTools.Round(As2_0 / A * 100.0, 2) + "%＜p'min=" + MathTools.Round(p2_min, 2) + "%");
                        results.Add("取As'=pmin×A=" + MathTools.RoundStr(As2) + "mm²");
                    }

                    results.Add("由Ncu=α1×fc×b×x+fy'×As'-fy×As");
                    results.Add("和Ncu×e=α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')");
                    results.Add("解得x=" + MathTools.RoundStr(x0) + "mm＜ζb×ho");
                    if (x0 < 2 * a2)
                    {
                        results.Add("但x<2as'");
                        results.Add("∴取x=2as'=" + MathTools.RoundStr(x) + "mm");
                    }

                    double tempp1 = As1_0 / A * 100;
                    if (tempp1 < p1_min)
                    {
                        results.Add("∴As=(α1×fc×b×x+fy'×As'-Ncu)/fy=" + MathTools.RoundStr(As1_0) + "mm²＜pmin×A");
                        results.Add("∴取As=pmin×A=" + MathTools.RoundStr(As1) + "mm²");
                    }
                    else
                        results.Add("∴As=(α1×fc×b×x+fy'×As'-Ncu)/fy=" + MathTools.RoundStr(As1_0) + "mm²≥pmin×A");
                }
            }
        }
        else
        {
            // Started as small eccentricity, but the cubic root was not above ζb·h0, so the
            // large-eccentricity derivation is printed.
            if (calculationType == CalculationType.SmallToLargeEccentricity)
            {
                results.Add("经求解，解得x＜ζb×ho");
                results.Add("∴转到大偏心受压柱重新进行计算");
                results.Add("");
                largeEccentricityOutput(ref results);
            }
            else
            {
                // Same text as smallEccentricityOutput, printed inline for the direct
                // small-eccentricity path.
                results.Add("由于小偏心受压时远离轴力侧的钢筋未被充分利用\n为节省钢筋取As=pmin×A");
                results.Add("另，为避免As过小使截面形心轴偏移到轴向力右侧，对As补充验算：");
                results.Add("由Ne'≤fchb(ho'-h/2)+fyAs(ho'-as)\n其中，e'=h/2-a'-(e0-ea)");
                results.Add("得到As≥" + MathTools.RoundStr(As1_sup) + "mm²");
                results.Add("∴取As=" + MathTools.RoundStr(As1) + "mm²");
                results.Add("由Ncu=α1×fc×b×x+fy'×As'-σs×As");
                results.Add("Ncu×e=α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')");
                results.Add("和σs=Es×εcu×(β1/ζ-1)");
                results.Add("解得x=" + MathTools.Round(x0) + "mm＞ζb×ho");
                double tempp2 = As2_0 / A * 100;
                if (tempp2 < p2_min)
                {
                    results.Add("解得As'=" + MathTools.Round(As2_0) + "mm²＜pmin×A");
                    results.Add("∴取As'=pmin×A=" + MathTools.Round(As2) + "mm²");
                }
                else
                    results.Add("解得As'=" + MathTools.Round(As2_0) + "mm²≥pmin×A");
            }
        }
        results.Add("");


        /*输出平面外轴压计算过程*/
        if (isSafetyFactorEqual1)
            results.Add("平面外轴压承载力N\n=0.9ψ(fcA+fy'As')=" + MathTools.RoundStr(acmc.Ncu) + "kN");
        else
            results.Add("平面外轴压承载力N\n=0.9ψ(fcA+fy'As')/γo=" + MathTools.RoundStr(acmc.Ncu) + "kN");
        // Reached only when the axial check passed, because AxialCompression returned earlier.
        results.Add("经验算，Ncu≤N");
        return results;
    }
    /// <summary>
    /// 输出大偏心受压的计算过程
    /// </summary>
    private void largeEccentricityOutput(ref List<string> results)
    {
        // Mode1 may reach here with As2_0 below the minimum; As' is then raised to it and the
        // known-As' solution of mode2Calculate is printed.
        if (mode == CalculationMode.Mode1)
        {
            // ζb·h0 is printed directly because x0 may since have been replaced by
            // mode2Calculate's root.
            results.Add("为保证材料充分发挥，取x=ζb × ho=" + MathTools.RoundStr(ex_b * h0) + "mm");
            results.Add("由Ncu=α1×fc×b×x+fy'×As'-fy×As");
            results.Add("和Ncu×e=α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')");
            double tempp1 = As1_0 / A * 100;
            double tempp2 = As2_0 / A * 100;
            if (tempp2 >= p2_min)
            {
                results.Add("解得As'=" + MathTools.RoundStr(As2_0) + "mm²≥p'min×A");
            }
            else
            {
                results.Add("解得As'=" + MathTools.RoundStr(As2_0) + "mm²＜p'min×A");
                results.Add("∴As'=p'min×A=" + MathTools.RoundStr(As2) + "mm²后，转为已知As'求As进行计算");
                // Prints the known-As' solve that mode2Calculate ran after the floor, then stops
                // so the Mode1 As lines are skipped.
                mode2Output(ref results);
                return;
            }

            if (tempp1 >= p1_min)
            {
                results.Add("解得As=" + MathTools.RoundStr(As1_0) + "mm²≥pmin×A");
            }
            else
            {
                results.Add("解得As=" + MathTools.RoundStr(As1_0) + "mm²＜pmin×A");
                results.Add("∴As=pmin×A=" + MathTools.Round(p1_min, 2) + "%×A=" + MathTools.Round(As1) + "mm²");
            }
        }
        else if (mode == CalculationMode.Mode2)
        {
            // In Mode2, As2_0 still holds the entered As', so this tells whether the floor was
            // applied.
            if ((As2_0 / A * 100.0) < p2_min)
            {
                results.Add("∵As'/A=" + MathTools.Round(As2_0 / A * 100.0, 2) + "%＜p'min=" + MathTools.Round(p2_min, 2) + "%");
                results.Add("取As'=pmin×A=" + MathTools.Round(As2) + "mm²");
            }
            results.Add("由Ncu=α1×fc×b×x+fy'×As'-fy×As");
            results.Add("和Ncu×e=α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')");
            results.Add("解得x=" + MathTools.RoundStr(x0) + "mm＜ζb×ho");
            if (x0 < 2 * a2)
            {
                results.Add("但x<2as'");
                results.Add("∴取x=2as'=" + MathTools.RoundStr(x) + "mm");
            }

            double tempp1 = As1_0 / A * 100;
            if (tempp1 < p1_min)
            {
                results.Add("∴As=(α1×fc×b×x+fy'×As'-Ncu)/fy" + MathTools.Round(As1_0) + "mm²＜pmin×A");
                results.Add("∴取As=pmin×A=" + MathTools.RoundStr(As1) + "mm²");
            }
            else
                results.Add("∴As=(α1×fc×b×x+fy'×As'-Ncu)/fy" + MathTools.Round(As1_0) + "mm²≥pmin×A");
        }
    }
    /// <summary>
    /// 输出大偏心受压转换到配筋模式2的计算过程
    /// </summary>
    private void mode2Output(ref List<string> results)
    {
        // A known-As' solve whose root exceeded ζb·h0 was redone as small eccentricity; that
        // derivation is printed instead.
        if (calculationType == CalculationType.LargeToMode2ToSmallEccentricity)
        {
            results.Add("经求解，解得的x＜ζb×ho");
            results.Add("∴转为小偏心受压进行计算");
            smallEccentricityOutput(ref results);
        }
        else
        {
            results.Add("由Ncu=α1×fc×b×x+fy'×As'-fy×As");
            results.Add("和Ncu×e=α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')");
            results.Add("解得x=" + MathTools.RoundStr(x0) + "mm＜ζb×ho");
            if (x0 < 2 * a2)
            {
                results.Add("但x<2as'");
                results.Add("∴取x=2as'=" + MathTools.RoundStr(x) + "mm");
            }

            // The raw As1_0 from force equilibrium decides whether the pmin·A floor line is shown.
            double tempp1 = As1_0 / A * 100;
            if (tempp1 < p1_min)
            {
                results.Add("∴As=(α1×fc×b×x+fy'×As'-Ncu)/fy=" + MathTools.Round(As1_0) + "mm²＜pmin×A");
                results.Add("∴取As=pmin×A=" + MathTools.RoundStr(As1) + "mm²");
            }
            else
                results.Add("∴As=(α1×fc×b×x+fy'×As'-Ncu)/fy=" + MathTools.Round(As1_0) + "mm²≥pmin×A");
        }
    }
    /// <summary>
    /// 输出小偏心受压的计算过程
    /// </summary>
    private void smallEccentricityOutput(ref List<string> results)
    {
        // Prints the path of smallEccentricityCalculate: As at its minimum or the e' bound, then
        // the cubic root and the resulting As'.
        results.Add("由于小偏心受压时远离轴力侧的钢筋未被充分利用\n为节省钢筋取As=pmin×A");
        results.Add("另，为避免As过小使截面形心轴偏移到轴向力右侧，对As补充验算：");
        results.Add("由Ne'≤fchb(ho'-h/2)+fyAs(ho'-as)\n其中，e'=h/2-a'-(e0-ea)");
        results.Add("得到As≥" + MathTools.RoundStr(As1_sup) + "mm²");
        results.Add("∴取As=" + MathTools.RoundStr(As1) + "mm²");
        results.Add("由Ncu=α1×fc×b×x+fy'×As'-σs×As");
        results.Add("Ncu×e=α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')");
        results.Add("和σs=Es×εcu×(β1/ζ-1)");
        results.Add("解得x=" + MathTools.Round(x0) + "mm＞ζb×ho");
        // As2_0 was set from the cubic's x, so this compares the raw As' with its minimum.
        double tempp2 = As2_0 / A * 100;
        if (tempp2 < p2_min)
        {
            results.Add("解得As'=" + MathTools.Round(As2_0) + "mm²＜pmin×A");
            results.Add("∴取As'=pmin×A=" + MathTools.Round(As2) + "mm²");
        }
        else
            results.Add("解得As'=" + MathTools.Round(As2_0) + "mm²≥pmin×A");
    }
}
}
