/*
 * Checks the flexural capacity of a rectangular section with tension steel only.
 * parameterCalculate computes h0, ζb, the maximum ratio, the minimum ratio and the steel ratio p.
 * calculation compares p with the two limits to choose the under-, properly or over-reinforced
 * case, and fills x, os and Mu for that case. The output methods read caseJudge and those fields,
 * so calculation must run before them.
 */
namespace Algorithm
{
    public class SingleReinforcedBeamBendingCapacity : BasicClass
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
        public SteelBar steelBar = new SteelBar();
        public double fy { get { return steelBar.fy; } } //抗拉强度设计值
        public double Es { get { return steelBar.Es; } } //弹性模量

        //几何形状
        public double b = 300;                    //截面宽度
        public double h = 600;                      //截面高度
        public double a = 35;                      //受拉钢筋合力点到混凝土边缘的距离
        public double As = 1256;                 //受拉钢筋面积

        #endregion

        #region 输出参数

        public double h0;                       //截面有效高度
        public double ex_b;                     //相对受压区高度
        public double p_min;                    //最小配筋率
        public double p_max;                    //最大配筋率
        public double p;                        //截面配筋率

        public CalculationType caseJudge;               //计算类型
        public double x;                        //受压区高度
        public double os;                       //极限状态下受拉钢筋应力σs
        public double Mu;                       //抗弯承载力

        #endregion

        #region 定义枚举类型

        public enum CalculationType
        {
            UnderReinforcedBeam,
            ProperlyReinforcedBeam,
            OverReinforcedBeam
        }

        #endregion

        #region 实例化函数

        public override void parameterCalculate()
        {
            h0 = h - a;
            ex_b = beta1 / (1 + fy / (e_cu * Es));
            // ρmax is the ratio at which x = fy·As/(α1·fc·b) reaches ζb·h0, since As/(b·h0) =
            // ζb·α1·fc/fy there; it is a percentage like p and p_min.
            p_max = ex_b * alpha1 * fc / fy * 100;

            p_min = MaterialTable.getMinimumReinforcementRatio(ForceType.Bending, fy, ft);

            // Taken over b·h0; the defaults give 1256/(300·565)·100 ≈ 0.74%.
            p = As / (b * h0) * 100;
        }


        public override void calculation()
        {
            parameterCalculate();

            // Both limits are inclusive for the middle case: p equal to p_min or to p_max counts
            // as properly reinforced.
            if (p < p_min)
            {
                caseJudge = CalculationType.UnderReinforcedBeam;

                // Modular ratio, used in A = 2·α·As/(b·h) for the cracking moment.
                double alpha = Es / Ec;
                double A = 2 * alpha * As / b / h;
                x = 0.5 * h;
                // The capacity is the cracking moment 0.292(1 + 2.5A)·ft·b·h², converted from N·mm
                // to kN·m and divided by SafetyFactor; x is fixed at 0.5·h, i.e. 300 mm for the
                // defaults.
                Mu = 0.292 * (1 + 2.5 * A) * ft * b * h * h / 1000000 / SafetyFactor;

                os = fy;
            }
            else if (p <= p_max)
            {
                caseJudge = CalculationType.ProperlyReinforcedBeam;
                // The steel is at yield, so os = fy, and p ≤ p_max guarantees x ≤ ζb·h0.
                x = fy * As / (alpha1 * fc * b);
                Mu = fy * As * (h0 - 0.5 * x) / 1000000 / SafetyFactor;

                os = fy;
            }
            else
            {
                caseJudge = CalculationType.OverReinforcedBeam;
                // Closed form of α1·fc·b·x = σs·As with σs = fy(x/h0 − 0.8)/(ζb − 0.8); the root
                // lies between ζb·h0 and fy·As/(α1·fc·b), so os comes out below fy.
                x = 0.8 * h0 / (1 + alpha1 * fc * b * h0 * (0.8 - ex_b) / (fy * As));
                os = fy * (x / h0 - 0.8) / (ex_b - 0.8);

                // The reduced stress os replaces fy in the moment.
                Mu = os * As * (h0 - 0.5 * x) / 1000000 / SafetyFactor;
            }
        }

        #endregion

        #region 文本输出

        public override System.Collections.Generic.List<string> simpleResultOutput()
        {
            System.Collections.Generic.List<string> output = new System.Collections.Generic.List<string>();
            // The three tests cover every CalculationType, and the Mu line is appended after
            // whichever one matches.
            if (caseJudge == CalculationType.UnderReinforcedBeam)
            {
                output.Add("此梁为少筋梁");
            }
            else if (caseJudge == CalculationType.ProperlyReinforcedBeam)
            {
                output.Add("此梁为适筋梁");
            }
            else if (caseJudge == CalculationType.OverReinforcedBeam)
            {
                output.Add("此梁为超筋梁");
            }
            output.Add("抗弯承载力Mu=" + MathTools.RoundStr(Mu) + "kN·m");

            return output;
        }

        public override System.Collections.Generic.List<string> resultOutput()
        {
            System.Collections.Generic.List<string> output = new System.Collections.Generic.List<string>();

            output.Add("计算截面有效高度：ho\n=h-as\n=" + MathTools.Round(h0, 0) + "mm");
            output.Add("");

            output.Add("计算相对受压区高度：ζb\n=β1/(1+fy/(εcu×Es))\n=" + MathTools.Round(ex_b, 3));
            output.Add("");

            output.Add("计算最大配筋率：ρmax\n=ζb×α1×fc/fy\n=" + MathTools.Round(p_max, 2) + "%");
            output.Add("计算最小配筋率：ρmin\n=Max{0.45×ft/fy,0.2%}\n=" + MathTools.Round(p_min, 2) + "%");
            output.Add("");

            output.Add("计算截面配筋率：ρ\n=As/(b×ho)\n=" + MathTools.Round(p, 2) + "%");
            // Unlike the double-reinforced class, nothing returns early here; each branch ends
            // with its own Mu line.
            if (caseJudge == CalculationType.UnderReinforcedBeam)
            {
                output.Add("∵ρ＜ρmin\n∴此梁为少筋梁");
                output.Add("计算受压区高度x\n=xcr≈0.5h=" + MathTools.Round(x, 1) + "mm");
                output.Add("此时，计算截面极限弯矩等于混凝土开裂弯矩");
                if (isSafetyFactorEqual1)
                {
                    output.Add("∴抗弯承载力Mu\n=0.292×(1+2.5αA)×ft×b×h²");
                }
                else
                {
                    output.Add("∴抗弯承载力Mu\n=0.292×(1+2.5αA)×ft×b×h²/γo");
                }
                output.Add("=" + MathTools.RoundStr(Mu) + "kN·m");
            }
            else if (caseJudge == CalculationType.ProperlyReinforcedBeam)
            {
                output.Add("\n∵ρmin≤ρ≤ρmax\n∴此梁为适筋梁");
                output.Add("计算受压区高度x\n=fy×As/(α1×fc×b)\n=" + MathTools.RoundStr(x)+"mm");
                output.Add("计算极限状态受拉钢筋应力σs\n=fy=" + MathTools.Round(os) + "N/mm²");
                if (isSafetyFactorEqual1)
                {
                    output.Add("∴抗弯承载力Mu\n=fy×As×(ho-0.5x)");
                }
                else
                {
                    output.Add("∴抗弯承载力Mu\n=fy×As×(ho-0.5x)/γo");
                }
                output.Add("=" + MathTools.RoundStr(Mu) + "kN·m");
            }
            else if (caseJudge == CalculationType.OverReinforcedBeam)
            {
                output.Add("\n∵ρ＞ρmax\n∴此梁为超筋梁");
                output.Add("根据σs=fy(ζ-0.8)/(ζb-0.8)及ζ=x/ho");
                output.Add("代入α1×fc×b×x=σs×As");
                output.Add("得到受压区高度x=" + MathTools.RoundStr(x) + "mm");
                output.Add("计算极限状态受拉钢筋应力σs\n=fy(ζ-0.8)/(ζb-0.8)=" + MathTools.RoundStr(os) + "N/mm²");
                if (isSafetyFactorEqual1)
                {
                    output.Add("∴抗弯承载力Mu\n=σs×As×(ho-0.5x)");
                }
                else
                {
                    output.Add("∴抗弯承载力Mu\n=σs×As×(ho-0.5x)/γo");
                }
                output.Add("=" + MathTools.RoundStr(Mu) + "kN·m");
            }

            return output;
        }

        #endregion
    }
}
