/*
 * Evaluates the flexural capacity of a rectangular section with both tension and compression steel
 * and explains the result as text. calculation runs parameterCalculate for h0, the balanced
 * relative depth ζb, the minimum ratio and the steel ratio. It then splits the tension steel into
 * a part balancing the compression bars and a part balancing the concrete. Next it picks one of
 * four cases: the cracking moment for too little steel, the x < 2as' approximation, the yielding
 * case, or the over-reinforced case with reduced steel stress, storing x, os1, Mu and caseJudge.
 * Both output methods read those fields and assume calculation has already run.
 */
namespace Algorithm
{
    public class DoubleReinforcedBeamBendingCapacity : BasicClass
    {
        #region 输入参数

        //混凝土
        public Concrete concrete = new Concrete();
        public double alpha1 { get { return concrete.alpha1; } }    //等效矩形应力图形的应力系数
        public double fc { get { return concrete.fc; } } //轴心抗压强度
        public double ft { get { return concrete.ft; } } //轴心抗拉强度
        public double Ec { get { return concrete.Ec; } } //混凝土弹性模量
        public double beta1 { get { return concrete.beta1; } } //受压区等效矩形应力图形的高度系数
        public double e_cu { get { return concrete.e_cu; } } //非均匀受压时的混凝土极限压应变

        //钢筋
        public SteelBar steelBar1 = new SteelBar();
        public SteelBar steelBar2 = new SteelBar();
        public double fy1 { get { return steelBar1.fy; } } //抗拉强度设计值
        public double Es1 { get { return steelBar1.Es; } } //弹性模量
        public double fy2 { get { return steelBar2.fy; } } //抗拉强度设计值
        public double Es2 { get { return steelBar2.Es; } } //弹性模量

        //几何形状
        public double b = 300;                    //截面宽度
        public double h = 600;                      //截面高度
        public double as1 = 35;                      //受拉钢筋合力点到混凝土边缘的距离
        public double as2 = 35;                      //受压钢筋合力点到混凝土边缘的距离
        public double As1 = 1256;                     //受拉钢筋面积
        public double As2 = 1256;                     //受压钢筋面积

        #endregion

        #region 输出参数

        private double h0 = 0;                      //截面有效高度
        private double ex_b = 0;                    //相对受压区高度
        private double p_min = 0;                    //最小配筋率


        public CalculationType caseJudge;               //计算类型
        public double p;
        public double As_2;
        public double As_1;
        public double x0;           //计算受压区高度
        public double x;            //实际中和轴到梁上边缘的距离
        public double os1;                       //极限状态下受拉钢筋应力σs1
        public double os2;                       //极限状态下受压钢筋应力σs2
        public double M1;
        public double M2;
        public double Mu;           //抗弯承载力

        #endregion
        #region 定义枚举类型

        public enum CalculationType
        {
            UnderReinforcedBeam,                //少筋梁​ 混凝土开裂后钢筋会立刻屈服甚至破坏
            ProperlyReinforcedBeamYielding,     //适筋梁受压钢筋屈服
            ProperlyReinforcedBeamUnyielding,   //适筋梁受压钢筋未屈服
            OverReinforcedBeam                  //超筋梁
        }

        #endregion

        #region 实例化函数

        public override void parameterCalculate()
        {
            h0 = h - as1;
            // ζb = β1/(1 + fy/(εcu·Es)); fy/Es is the steel yield strain, so a higher-strength bar
            // gives a smaller ζb and a lower limit ζb·h0 for the yielding case.
            ex_b = beta1 / (1 + fy1 / (e_cu * Es1));

            //受拉钢筋最小配筋率
            p_min = MaterialTable.getMinimumReinforcementRatio(ForceType.Bending, fy1, ft);

            // The ratio is taken over b·h0 and is a percentage; the defaults give
            // 1256/(300·565)·100 ≈ 0.74%.
            p = As1 / (b * h0) * 100;

            os2 = fy2;
        }


        public override void calculation()
        {
            parameterCalculate();

            // As_2 is the tension area whose force fy1·As_2 equals the compression bars' force
            // fy2·As2; with equal grades it equals As2.
            As_2 = As2 * fy2 / fy1;
            // The remainder balances the concrete; with the default equal areas and grades it is
            // 0, so x0 = 0 and the x < 2as' branch follows. If fy2·As2 exceeds fy1·As1 it is
            // negative, x0 is negative too and, with As2 > 0, the same branch is taken.
            As_1 = As1 - As_2;

            // Moment of the steel couple in kN·m, without the safety factor; it is computed before
            // the case test, but only the yielding and over-reinforced branches add it to Mu.
            M2 = fy2 * As2 * (h0 - as2) / 1000000;
            if (p < p_min)
            {
                caseJudge = CalculationType.UnderReinforcedBeam;

                // α = Es1/Ec is the modular ratio and A = 2·α·As1/(b·h); the cracking moment
                // 0.292(1 + 2.5A)·ft·b·h² becomes the capacity, and x is fixed at h/2.
                double alpha = Es1 / Ec;
                double A = 2 * alpha * As1 / b / h;
                x = 0.5 * h;
                Mu = 0.292 * (1 + 2.5 * A) * ft * b * h * h / 1000000 / SafetyFactor;
                os1 = fy1;
            }
            else 
            {
                os1 = fy1;

                // Depth from α1·fc·b·x = fy1·As_1, using only the concrete-balancing part of the
                // tension steel; x0 is kept separately because resultOutput prints it even when x
                // is later replaced.
                x0 = fy1 * As_1 / (alpha1 * fc * b);

                x = x0;

                // The As2 > 0 guard keeps a section without compression bars out of this branch,
                // so with As2 = 0 a small x goes on to the yielding test instead.
                if (x < 2 * as2 && As2 > 0)
                {
                    x = 2 * as2;    //开始配了受压钢筋 但却比不配受压钢筋时的受压区高度还小 ∴x被低估
                    // h0·(1 − as2/h0) equals h0 − as2, so this is all the tension steel acting
                    // about the compression-steel centroid, e.g. fy1·1256·(565 − 35)/10^6 for the
                    // defaults; M1 and M2 are not used here.
                    Mu = fy1 * As1 * h0 * (1 - as2 / h0) / 1000000 / SafetyFactor;
                    caseJudge = CalculationType.ProperlyReinforcedBeamUnyielding;
                }
                else if (x <= ex_b * h0)
                {
                    // Reached when 2as' ≤ x ≤ ζb·h0: both steels are at yield, and the concrete
                    // part with lever arm h0 − x/2 is added to the steel couple M2.
                    M1 = os1 * As_1 * (h0 - x / 2) / 1000000;
                    Mu = (M1 + M2) / SafetyFactor;
                    caseJudge = CalculationType.ProperlyReinforcedBeamYielding;
                }
                else
                {
                    caseJudge = CalculationType.OverReinforcedBeam;

                    // Solves α1·fc·b·x = σs·As_1 with σs = fy1(x/h0 − 0.8)/(ζb − 0.8); collecting
                    // the x terms gives this closed form, whose root lies between ζb·h0 and x0, so
                    // σs ends up below fy1.
                    x = 0.8 * h0 / (1 + alpha1 * fc * b * h0 * (0.8 - ex_b) / (fy1 * As_1));
                    // Steel stress from the same relation, evaluated at the solved x.
                    os1 = fy1 * (x / h0 - 0.8) / (ex_b - 0.8);

                    // Same lever-arm form as the yielding case, but with the reduced stress os1
                    // instead of fy1.
                    M1 = os1 * As_1 * (h0 - x / 2) / 1000000;
                    Mu = (M1 + M2) / SafetyFactor;
                }
            }
        }

        #endregion

        #region 文本输出

        public override System.Collections.Generic.List<string> simpleResultOutput()
        {
            System.Collections.Generic.List<string> output = new System.Collections.Generic.List<string>();

            // Each case writes its classification line, then Mu follows for every case.
            switch (caseJudge)
            {
                case CalculationType.ProperlyReinforcedBeamYielding:
                    output.Add("此梁为适筋梁");
                    break;
                case CalculationType.ProperlyReinforcedBeamUnyielding:
                    output.Add("此梁为适筋梁但受压钢筋未屈服");
                    break;
                case CalculationType.OverReinforcedBeam:
                    output.Add("此梁为超筋梁");
                    break;
                case CalculationType.UnderReinforcedBeam:
                    output.Add("此梁为少筋梁");
                    break;
            }
            output.Add("抗弯承载力Mu=" + MathTools.RoundStr(Mu) + "kN·m");

            return output;
        }

        public override System.Collections.Generic.List<string> resultOutput()
        {
            System.Collections.Generic.List<string> output = new System.Collections.Generic.List<string>();

            // These lines are printed for every case, before the case-specific branches.
            output.Add("截面有效高度ho\n=h-as=" + MathTools.Round(h0, 0) + "mm");
            output.Add("");

            output.Add("相对受压区高度ζb\n=β1/(1+fy/(εcu×Es))\n=" + MathTools.Round(ex_b, 3));
            output.Add("最小配筋率ρmin\n=Max{0.45×ft/fy,0.2%}\n=" + MathTools.Round(p_min, 2) + "%");
            output.Add("");

            output.Add("截面配筋率ρ\n=As/(b×ho)=" + MathTools.Round(p, 2) + "%");
            // This branch returns early, so the steel-split lines below appear only for the other
            // three cases.
            if (caseJudge == CalculationType.UnderReinforcedBeam)
            {
                output.Add("∵ρ＜ρmin\n∴此梁为少筋梁");
                output.Add("计算受压区高度x\n=xcr≈0.5h\n=" + MathTools.Round(x, 1) + "mm");
                output.Add("此时，计算截面极限弯矩等于混凝土开裂弯矩");
                if (isSafetyFactorEqual1)
                {
                    output.Add("∴抗弯承载力Mu\n=(0.292(1+2.5αA)×ft×b×h²");
                }
                else
                {
                    output.Add("∴抗弯承载力Mu\n=(0.292(1+2.5αA)×ft×b×h²/γo");
                }
                output.Add("=" + MathTools.RoundStr(Mu) + "kN·m");

                return output;
            }

            output.Add("用于平衡受压钢筋As'的受拉钢筋面积As2\n=As'fy'/fy=" + MathTools.Round(As_2, 0)+"mm²");
            output.Add("用于平衡混凝土压力的受拉钢筋面积As1\n=As-As2=" + MathTools.Round(As_1, 0)+"mm²");
            // Prints x0, the depth before any replacement by 2as' or the over-reinforced solution.
            output.Add("根据As1，求得受压区高度x\n=fy×As1/(α1×fc×b)\n=" + MathTools.Round(x0, 1) +"mm");
            output.Add("");

            // UnderReinforcedBeam has already returned, so only the three remaining cases are
            // handled here.
            switch (caseJudge)
            {
                case CalculationType.ProperlyReinforcedBeamYielding:
                    output.Add("∵ρ≥ρmin且2as'≤x≤ζbho\n∴此梁为适筋梁");
                    output.Add("As1和压区混凝土形成的截面抵抗弯矩Mu1\n=fy×As1×(ho-x/2)\n=" + MathTools.RoundStr(M1) + "kN·m");
                    output.Add("As2和As'形成的截面抵抗弯矩Mu'\n=fy'×As'×(ho-as'))=" + MathTools.RoundStr(M2) + "kN·m");
                    if (isSafetyFactorEqual1)
                        output.Add("∴抗弯承载力Mu=Mu1+Mu'\n=" + MathTools.RoundStr(Mu) + "kN·m");
                    else
                        output.Add("∴抗弯承载力Mu=(Mu1+Mu')/γo\n=" + MathTools.RoundStr(Mu) + "kN·m");
                    break;
                case CalculationType.ProperlyReinforcedBeamUnyielding:
                    output.Add("∵ρ≥ρmin且x＜2as'\n∴此梁为适筋梁但受压钢筋未屈服");
                    if (isSafetyFactorEqual1)
                        output.Add("∴近似取x=2as'，抗弯承载力Mu\n=fy×As×ho×(1-as'/ho)\n=" + MathTools.RoundStr(Mu) + "kN·m");
                    else
                        output.Add("∴近似取x=2as'，抗弯承载力Mu\n=fy×As×(ho-as')/γo\n=" + MathTools.RoundStr(Mu) + "kN·m");
                    break;
                case CalculationType.OverReinforcedBeam:
                    output.Add("∵ρ≥ρmin且x＞ζbho\n∴此梁为超筋梁");
                    output.Add("As2和As'形成的截面抵抗弯矩Mu'\n=fy'×As'×(ho-as'))=" + MathTools.RoundStr(M2) + "kN·m");
                    output.Add("按照单筋矩形截面超筋构件计算Mu1");
                    output.Add("根据σs=fy(ζ-0.8)/(ζb-0.8)及ζ=x/ho");
                    output.Add("计算受压区高度x\n=σs×As/(α1×fc×b)\n=" + MathTools.RoundStr(x) + "mm");
                    output.Add("计算极限状态受拉钢筋应力σs\n=fy(ζ-0.8)/(ζb-0.8)=" + MathTools.RoundStr(os1) + "N/mm²");
                    output.Add("∴由混凝土形成的截面抵抗弯矩Mu1\n=σs×As1×(ho-0.5x)\n=" + MathTools.RoundStr(M1) + "kN·m");
                    if (isSafetyFactorEqual1)
                        output.Add("∴抗弯承载力Mu=Mu1+Mu'\n=" + MathTools.RoundStr(Mu) + "kN·m");
                    else
                        output.Add("∴抗弯承载力Mu=(Mu1+Mu')/γo\n=" + MathTools.RoundStr(Mu) + "kN·m");
                    break;
            }

            return output;
        }

        #endregion
    }
}
