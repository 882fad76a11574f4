/*
 * Designs the tension and compression steel areas of a rectangular section for a given moment.
 * parameterCalculate derives h0, ζb and the two minimum ratios, and converts Mu to N·mm including
 * the safety factor. calculation first lets the concrete work at the balanced depth ζb·h0 and
 * gives the remaining moment to a steel couple. It then converts the couple into areas, raises
 * each area to its minimum if needed, and finally turns the moments back into kN·m. Both output
 * methods print those fields and expect calculation to have run.
 */
namespace Algorithm
{
    public class DoubleReinforcedBeamBendingDesign : BasicClass
    {
        #region 输入参数

        public double Mu = 70;//由计算提供的弯矩设计值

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
        public double h = 300;                      //截面高度
        public double as1 = 35;                      //受拉钢筋合力点到混凝土边缘的距离
        public double as2 = 35;                      //受压钢筋合力点到混凝土边缘的距离

        #endregion
        #region 输出参数

        public double h0 = 0;               //截面有效高度
        public double ex_b = 0;             //相对受压区高度
        public double p1_min = 0;           //最小配筋率-受拉筋
        public double p2_min = 0;           //最小配筋率-受压筋

        public double As1_origin;           //设计原始受拉钢筋面积
        public double As2_origin;           //设计原始受压钢筋面积

        public double As1;                  //受拉钢筋面积 最终结果
        public double As2;                  //受压钢筋面积 最终结果
        public double As_2;                 //与As2等效的受拉钢筋面积
        public double As_1;                 //用于平衡混凝土压力的受拉钢筋面积

        public double x;                    //受压区总高度
        public double M1;                   //提供原始受拉钢筋面积的抗弯承载力
        public double M2;                   //提供原始受压钢筋面积的抗弯承载力

        #endregion

        #region 实例化函数

        public override void parameterCalculate()
        {
            h0 = h - as1;
            ex_b = beta1 / (1 + fy1 / (e_cu * Es1));

            //受拉钢筋、受压钢筋最小配筋率
            p1_min = MaterialTable.getMinimumReinforcementRatio(ForceType.Bending, fy1, ft);
            p2_min = MaterialTable.getMinimumReinforcementRatio(ForceType.HalfCompression, fy2, ft);

            // Mu is entered in kN·m and overwritten here with γ0·M in N·mm; calculation divides it
            // by 10^6 at the end, so after a run it holds γ0·M in kN·m, and a further run would
            // apply SafetyFactor again.
            Mu = Mu * 1000000 * SafetyFactor;
        }


        public override void calculation()
        {
            parameterCalculate();

            // At the balanced depth the tension steel is still at yield, so M1 below is the
            // largest moment the concrete and its balancing steel take before compression steel is
            // needed.
            x = ex_b * h0;

            // Area from the force balance α1·fc·b·x = fy1·As_1.
            As_1 = alpha1 * fc * b * x / fy1;
            M1 = As_1 * fy1 * (h0 - 0.5 * x);

            // Any moment beyond M1 is given to the compression bars and their matching tension
            // steel.
            M2 = Mu - M1;
            // If the concrete alone carries the moment the steel couple is set to zero, giving
            // As2_origin = 0 and As_2 = 0; x then solves α1·fc·b·x·(h0 − x/2) = Mu, and As_1
            // balances that concrete force.
            if (M2 < 0)
            {
                M2 = 0;
                // The smaller root of the quadratic; because Mu < M1 here, the square-root
                // argument exceeds (h0 − ζb·h0)², so x stays below ζb·h0.
                x = h0 - System.Math.Sqrt(h0 * h0 - 2 * Mu / (alpha1 * fc * b));
                As_1 = alpha1 * fc * b * x / fy1;
                M1 = Mu;
            }

            // M2/(h0 − as2) is the couple force, and dividing by fy1 gives the tension area; with
            // the defaults h0 − as2 = 265 − 35 = 230 mm.
            As_2 = M2 / (h0 - as2) / fy1;
            // The same force carried by the compression bars at fy2.
            As2_origin = As_2 * fy1 / fy2;
            As1_origin = As_1 + As_2;

            // Ratios use the gross area b·h, and p1_min and p2_min are percentages, hence the
            // /100; a shortfall replaces the area with ρmin·b·h, while the _origin fields keep the
            // computed values for the printout.
            if (As2_origin / (b * h) < p2_min / 100)
                As2 = p2_min * b * h / 100;
            else
                As2 = As2_origin;
            if (As1_origin / (b * h) < p1_min / 100)
                As1 = p1_min * b * h / 100;
            else
                As1 = As1_origin;

            // Back from N·mm to kN·m for output.
            M1 = M1 / 1000000;
            M2 = M2 / 1000000;
            Mu = Mu / 1000000;
        }

        #endregion

        #region 文本输出

        public override System.Collections.Generic.List<string> simpleResultOutput()
        {
            System.Collections.Generic.List<string> output = new System.Collections.Generic.List<string>();

            output.Add("受拉钢筋面积As=" + MathTools.RoundStr(As1) + "mm²");
            output.Add("受压钢筋面积As'=" + MathTools.RoundStr(As2) + "mm²");

            return output;
        }

        public override System.Collections.Generic.List<string> resultOutput()
        {
            System.Collections.Generic.List<string> output = new System.Collections.Generic.List<string>();

            // γ0·M is shown only when the factor is not 1; Mu already includes it either way.
            if (!isSafetyFactorEqual1)
            {
                output.Add("Mu=γo×M=" + MathTools.Round(Mu, 1) + "kN·m");
                output.Add("");
            }

            output.Add("截面有效高度ho\n=h-as=" + MathTools.Round(h0, 0) + "mm");
            output.Add("计算相对受压区高度：ζb\n=β1/(1 + fy/(εcu×Es))\n=" + MathTools.Round(ex_b, 3));
            output.Add("受压钢筋最小配筋率ρmin'=0.2%");
            output.Add("受拉钢筋最小配筋率ρmin\n=Max{0.45×ft/fy,0.2%}\n=" + MathTools.Round(p1_min, 2) + "%");
            output.Add("");

            output.Add("假定充分利用混凝土抗压，设x=ζb×ho=" + MathTools.Round(x, 1) + "mm");
            output.Add("用于平衡混凝土压力的受拉钢筋面积As1\n=α×fc×b×x/fy\n=" + MathTools.RoundStr(As_1) + "mm²");
            output.Add("As1和压区混凝土形成的截面抵抗弯矩Mu1\n=As1×fy×(ho-0.5x)\n=" + MathTools.RoundStr(M1) + "kN·m");
            output.Add("As2和As'形成的截面抵抗弯矩Mu'\n=Mu-Mu1=" + MathTools.RoundStr(M2) + "kN·m");
            output.Add("用于平衡受压钢筋As'的受拉钢筋面积As2\n=Mu'/(ho-as')fy\n=" + MathTools.RoundStr(As_2) + "mm²");
            output.Add("受压钢筋面积As'\n=As2×fy/fy'\n=" + MathTools.RoundStr(As2_origin) + "mm²");
            output.Add("受拉钢筋面积As\n=As1+As2\n=" + MathTools.RoundStr(As1_origin) + "mm²");

            // Same tests as in calculation, so these lines appear exactly when an area was raised
            // to its minimum.
            if (As2_origin / (b * h) < p2_min / 100)
                output.Add("∵ρ'＜ρmin'\n∴受压钢筋面积As'\n=ρmin'bh=" + MathTools.RoundStr(As2) + "mm²");
            if (As1_origin / (b * h) < p1_min / 100)
                output.Add("∵ρ＜ρmin\n∴受拉钢筋面积As\n=ρminbh=" + MathTools.RoundStr(As1) + "mm²");

            return output;
        }

        #endregion
    }
}
