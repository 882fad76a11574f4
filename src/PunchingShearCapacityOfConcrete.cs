/*
 * Computes the punching shear capacity Fl of a concrete slab without shear reinforcement around a
 * column. calculation runs parameterCalculate for the effective depth h0 and interpolates the
 * height factor βh. It then takes η as the smaller of two factors, one from the column's aspect
 * ratio and one from its position. Finally it multiplies these out and converts N to kN divided by
 * SafetyFactor. The output methods only format the stored fields, so they are meaningful only
 * after calculation.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 混凝土板中柱的抗冲切承载力
    /// </summary>
    public class PunchingShearCapacityOfConcrete : BasicClass
    {
        /// <summary>
        /// Set by the caller; calculation maps each member to the position factor αs through its
        /// switch.
        /// </summary>
        public enum ColumnType { MiddleColumn, SideColumn, CornerColumn };
        public Concrete concrete = new Concrete();
        public ColumnType columnType = ColumnType.MiddleColumn;
        /// <summary>
        /// 板的厚度(mm)
        /// </summary>
        public double h = 200;
        /// <summary>
        /// 受拉钢筋合力点到混凝土受拉区边缘的距离(mm)
        /// </summary>
        public double as1 = 25;
        /// <summary>
        /// 柱宽(mm)
        /// </summary>
        public double bs = 400;
        /// <summary>
        /// 柱高(mm)
        /// </summary>
        public double hs = 500;
        /// <summary>
        /// 距柱边ho/2处冲切临界截面的最小周长(mm)
        /// </summary>
        public double um = 2500;

        public double alpha1
        {
            get { return concrete.alpha1; }
        }
        /// <summary>
        /// 轴心抗压强度(MPa)
        /// </summary>
        public double fc
        {
            get { return concrete.fc; }
        }
        /// <summary>
        /// 立方体抗压强度(MPa)
        /// </summary>
        public double fcuk
        {
            get { return concrete.fcuk; }
        }
        /// <summary>
        /// 抗拉强度(MPa)
        /// </summary>
        public double ft
        {
            get { return concrete.ft; }
        }
        /// <summary>
        /// 混凝土弹性模量(MPa)
        /// </summary>
        public double Ec
        {
            get { return concrete.Ec; }
        }
        public double beta1
        {
            get { return concrete.beta1; }
        }
        public double e_cu
        {
            get { return concrete.e_cu; }
        }

        /// <summary>
        /// 抗冲切承载力(kN)
        /// </summary>
        public double Fl;


        /// <summary>
        /// ho--截面有效高度
        /// </summary>
        public double h0;
        /// <summary>
        /// βh--截面高度影响系数
        /// </summary>
        public double betah;
        /// <summary>
        /// η1
        /// </summary>
        public double aita1;
        /// <summary>
        /// η2
        /// </summary>
        public double aita2;
        /// <summary>
        /// η
        /// </summary>
        public double aita;
        /// <summary>
        /// 冲切临界截面长边长度与短边长度之比,为较长边与较短边的比值,当βs<2时,取βs=2 ; 当βs>4时,取βs=4
        /// </summary>
        public double betas;
        /// <summary>
        /// αs表示柱位置影响系数，中柱αs=40，边柱αs=30，角柱αs=20。
        /// </summary>
        public double alphas;

        public override void parameterCalculate()
        {
            // h0 = h − as1, which is 200 − 25 = 175 mm with the defaults; it feeds both η2 and Fl.
            h0 = h - as1;
        }

        public override void calculation()
        {
            parameterCalculate();

            // βh falls linearly from 1.0 at h ≤ 800 mm to 0.9 at h ≥ 2000 mm and is read at the
            // total thickness h, not h0; the default h=200 gives 1.0, and h=1400 would give 0.95.
            InterpolationTools tools = new InterpolationTools(2);
            tools.setParas(800, 2000);
            tools.setValues(1.0, 0.9);
            betah = tools.getValue(h);

            // βs is the longer side over the shorter, whichever way round they are entered.
            betas = MathTools.max(hs, bs) / MathTools.min(hs, bs);
            // The default 500/400 = 1.25 is raised to 2.
            betas = MathTools.limitNum(betas, 2, 4);

            // Each ColumnType member sets αs; a value outside the enum would leave αs as it was, 0
            // on a fresh object.
            switch (columnType)
            {
                case ColumnType.MiddleColumn:
                    alphas = 40;
                    break;
                case ColumnType.SideColumn:
                    alphas = 30;
                    break;
                case ColumnType.CornerColumn:
                    alphas = 20;
                    break;
            }

            // With βs=2, η1 = 0.4 + 0.6 = 1.0; since βs is clamped to [2, 4], η1 ranges from 0.7
            // to 1.0.
            aita1 = 0.4 + 1.2 / betas;
            // For a middle column with h0=175 and um=2500, η2 = 0.5 + 40×175/10000 = 1.2, so η =
            // min(1.0, 1.2) = 1.0.
            aita2 = 0.5 + alphas * h0 / 4 / um;
            aita = MathTools.min(aita1, aita2);

            // ft in MPa times um·h0 in mm² gives newtons; the defaults give 0.7×1.0×1.0×2500×175 =
            // 306250·ft N before the kN conversion.
            Fl = 0.7 * betah * ft * aita * um * h0;
            Fl = Fl / 1000 / SafetyFactor;
        }
        public override List<string> simpleResultOutput()
        {
            List<string> sb = new List<string>();
            // Only the printed formula changes with the safety factor; Fl already includes the
            // division.
            if (isSafetyFactorEqual1)
                sb.Add("抗冲切承载力Fl" + "\n"
                    + "=0.7βh×ft×η×um×ho" + "\n"
                    + "=" + MathTools.RoundStr(Fl) + "kN");
            else
                sb.Add("抗冲切承载力Fl" + "\n"
                    + "=0.7βh×ft×η×um×ho/γo" + "\n"
                    + "=" + MathTools.RoundStr(Fl) + "kN");
            return sb;
        }
        /// <summary>
        /// Each line re-rounds a stored field for display; Fl uses RoundStr with the global Decimal
        /// setting, while the coefficients use fixed decimals.
        /// </summary>
        public override List<string> resultOutput()
        {
            List<string> sb = new List<string>();

            sb.Add("ho=h-as=" + MathTools.Round(h0, 1) + "mm");
            sb.Add("");
            sb.Add("h=" + h + "mm，" + "取βh=" + MathTools.Round(betah, 3));
            sb.Add("");
            sb.Add("η1=0.4+1.2/βs=" + MathTools.Round(aita1, 2) + "，其中βs=" + MathTools.Round(betas, 3));
            sb.Add("η2=0.5+αs×ho/4um=" + MathTools.Round(aita2, 2) + "，其中αs=" + MathTools.Round(alphas, 1));
            sb.Add("η=min{η1,η2}=" + MathTools.Round(aita, 2));
            sb.Add("");
            if (isSafetyFactorEqual1)
                sb.Add("∴抗冲切承载力Fl" + "\n"
                    + "=0.7βh×ft×η×um×ho" + "\n"
                    + "=" + MathTools.RoundStr(Fl) + "kN");
            else
                sb.Add("∴抗冲切承载力Fl" + "\n"
                    + "=0.7βh×ft×η×um×ho/γo" + "\n"
                    + "=" + MathTools.RoundStr(Fl) + "kN");

            return sb;
        }
    }
}
