/*
 * Computes the flexural capacity Mu of a deep or short reinforced concrete member from its span,
 * section and tension steel, then writes the working out as text lines. calculation first calls
 * parameterCalculate, which converts the span to millimetres and fetches the minimum steel ratio.
 * It then classifies the member by steel ratio and span-to-depth ratio and fills as1, h0, alphad,
 * x, z and Mu. The two output methods only read caseJudge and those fields, so they must run after
 * calculation.
 */
namespace Algorithm
{
    public class DeepFlexuralMemberBendingCapacity : BasicClass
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
        public double l0 = 6;                      //计算跨度
        public SectionPosition sectionPosition = SectionPosition.CrossSection;                 //截面位置（跨中或支座）
        public double b = 200;                    //截面宽度
        public double h = 4000;                      //截面高度
        public double as_o = 400;                    //as0
        public double As = 6700;                     //受拉钢筋面积

        #endregion

        #region 输出参数

        private double p_min = 0;                    //最小配筋率
        private double h0;                       //截面有效高度

        //由高跨比确定以下变量
        public CalculationType caseJudge;               //计算类型
        public double slender;                    //高跨比
        public double as1;                       //受拉钢筋合力点到混凝土边缘的距离
        public double alphad;                     //系数
        public double z;                         //内力臂

        public double x;                         //受压区高度
        public double Mu;                        //正截面受弯承载力

        public double p;                         //截面配筋率

        #endregion

        #region 定义枚举类型

        public enum CalculationType
        {
            DeepBeam,
            ShortBeam,
            UnderReinforcedBeam
        }

        public enum SectionPosition
        {
            CrossSection,//跨中
            SupportSection//支座
        }

        #endregion

        #region 实例化函数

        public override void parameterCalculate()
        {
            // l0 is entered in metres and converted in place, so after this call it holds
            // millimetres and every later use, including z = 0.6·l0, reads mm; calling
            // parameterCalculate a second time would scale it again.
            l0 = l0 * 1000;     //把单位变为mm
            // With the defaults, 6000/4000 = 1.5, which later selects the deep-member branch and
            // the α_d lever-arm formula rather than z = 0.6·l0.
            slender = l0 / h;    //跨高比=lO/h
            //受拉钢筋最小配筋率
            p_min = MaterialTable.getMinimumReinforcementRatio(ForceType.DeepBeamLongitudinalBar, fy, ft);
        }


        public override void calculation()
        {
            parameterCalculate();

            // The ratio uses the gross area b·h, not b·h0, and is a percentage so it can be
            // compared with p_min; the defaults give 6700/(200·4000)·100 ≈ 0.84%.
            p = As / (b * h) * 100;
            // Below the minimum nothing else is computed, so as1, h0, x, z and Mu keep whatever
            // they held before and both output methods print only the warning.
            if (p < p_min)
            {
                caseJudge = CalculationType.UnderReinforcedBeam;
            }
            else
            {
                if (slender <= 2)
                {
                    // For span/depth ≤ 2 the steel centroid distance is a fraction of the full
                    // depth: 0.1·h at midspan (400 mm for the defaults, giving h0 = 3600 mm) or
                    // 0.2·h at a support.
                    caseJudge = CalculationType.DeepBeam;

                    //按截面位置确定受拉钢筋合力点到混凝土边缘的距离
                    if (sectionPosition == SectionPosition.CrossSection)
                        as1 = 0.1 * h;
                    else
                        as1 = 0.2 * h;
                }
                else
                {
                    caseJudge = CalculationType.ShortBeam;
                    // Above 2 the entered as_o is used directly as the steel centroid distance.
                    as1 = as_o;
                }

                h0 = h - as1;
                // α_d grows linearly with span/depth; the defaults give 0.8 + 0.04·1.5 = 0.86.
                alphad = 0.8 + 0.04 * slender;

                // Depth from the force balance α1·fc·b·x = fy·As, with all tension steel taken at
                // fy.
                x = fy * As / (alpha1 * fc * b);

                // Below span/depth 1 the lever arm depends only on the span, so h0, x and α_d are
                // not used; otherwise z = α_d·(h0 − x/2), e.g. 0.86·(3600 − x/2) for the defaults.
                if (slender < 1)
                    z = 0.6 * l0;
                else
                    z = alphad * (h0 - x / 2);

                // fy·As·z is in N·mm; dividing by 10^6 gives kN·m, and the result is then divided
                // by SafetyFactor.
                Mu = fy * As * z / 1000000 / SafetyFactor;
            }
        }

        #endregion

        #region 文本输出

        public override System.Collections.Generic.List<string> simpleResultOutput()
        {
            System.Collections.Generic.List<string> output = new System.Collections.Generic.List<string>();
            if (caseJudge == CalculationType.UnderReinforcedBeam)
            {
                output.Add("此梁为少筋梁，请增加受拉钢筋");
                return output;
            }

            output.Add("抗弯承载力Mu\n=" + MathTools.RoundStr(Mu) + "kN·m");

            return output;
        }

        public override System.Collections.Generic.List<string> resultOutput()
        {
            System.Collections.Generic.List<string> output = new System.Collections.Generic.List<string>();



            switch (caseJudge)
            {
                // This case returns at once, so the lever-arm and Mu lines are written only for
                // the deep and short cases.
                case CalculationType.UnderReinforcedBeam:
                    output.Add("此梁为少筋梁，请增加受拉钢筋");
                    return output;
                case CalculationType.DeepBeam:
                    output.Add("此梁为深梁");
                    if (sectionPosition == SectionPosition.CrossSection)
                        output.Add("当lo/h=" + MathTools.Round(slender, 1) + "≤2时，跨中截面取as=0.1h=" + MathTools.Round(as1, 1) + "mm");
                    else
                        output.Add("当lo/h=" + MathTools.Round(slender, 1) + "≤2时，支座截面取as=0.2h=" + MathTools.Round(as1, 1) + "mm");
                    break;
                case CalculationType.ShortBeam:
                    output.Add("此梁为短梁");
                    output.Add("当lo/h＞2时，取as=" + MathTools.Round(as1, 1) + "mm");
                    break;
            }

            // Repeats the slender < 1 test from calculation so that the printed formula matches
            // the lever arm actually used.
            if(slender<1)
            {
                output.Add("∵lo/h＜1，取z=0.6lo=" + MathTools.Round(z, 1) + "mm");
            }
            else
            {
                output.Add("αd=0.8+0.04lo/h=" + MathTools.Round(alphad, 2));
                output.Add("z=αd×(ho-0.5x)=" + MathTools.Round(z, 1) + "mm");
            }
               
            output.Add("");
            // Only the printed formula changes with isSafetyFactorEqual1; Mu already includes the
            // division by SafetyFactor.
            if (isSafetyFactorEqual1)
                output.Add("抗弯承载力Mu\n=fy×As×z\n=" + MathTools.RoundStr(Mu) + "kN·m");
            else
                output.Add("抗弯承载力Mu\n=fy×As×z/γo\n=" + MathTools.RoundStr(Mu) + "kN·m");

            return output;
        }

        #endregion
    }
}
