/*
 * Computes the punching shear capacity of a stepped concrete foundation. calculation runs
 * parameterCalculate to get h0 and the mean length bm of the punching cone's inclined face. It
 * then interpolates βh from the total height h and stores 0.7βh·ft·bm·h0 in kN divided by
 * SafetyFactor. The output methods format these fields and are meaningful only after calculation.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 阶梯形混凝土基础的抗冲切承载力
    /// </summary>
    public class PunchingShearCapacityOfSteppedFoundation : BasicClass
    {
        public Concrete concrete = new Concrete();
        /// <summary>
        /// 基础高度(mm)
        /// </summary>
        public double h = 1200;
        /// <summary>
        /// 受拉钢筋合力点到混凝土受拉区边缘的距离(mm)
        /// </summary>
        public double as1 = 35;
        /// <summary>
        /// 柱宽(mm)
        /// </summary>
        public double bt = 500;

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
        /// 冲切破坏锥体最不利一侧斜截面的上边长
        /// </summary>
        public double bb;
        /// <summary>
        /// 冲切锥体斜截面上、下边长的平均值
        /// </summary>
        public double bm;
        /// <summary>
        /// βh--截面高度影响系数
        /// </summary>
        public double betah;

        public override void parameterCalculate()
        {
            // Defaults give h0 = 1200 − 35 = 1165 mm.
            h0 = h - as1;

            // The cone spreads h0 to each side of the top width bt: 500 + 2×1165 = 2830 mm, and
            // then bm = (500 + 2830)/2 = 1665 mm.
            bb = bt + 2 * h0;
            bm = (bt + bb) / 2;
        }

        public override void calculation()
        {
            parameterCalculate();

            // Same βh table as the slab check, read at the total height h: 1200 mm gives 1.0 −
            // 0.1×400/1200 ≈ 0.967.
            InterpolationTools tools = new InterpolationTools(2);
            tools.setParas(800, 2000);
            tools.setValues(1.0, 0.9);
            betah = tools.getValue(h);

            // MPa times mm² gives newtons; the defaults give about 0.7×0.967×1665×1165 ≈ 1.31e6·ft
            // N before the kN conversion.
            Fl = 0.7 * betah * ft * bm * h0;
            Fl = Fl / 1000 / SafetyFactor;
        }

        public override List<string> simpleResultOutput()
        {
            List<string> sb = new List<string>();
            // The branch only picks whether /γo is printed; Fl already carries the division.
            if (isSafetyFactorEqual1)
                sb.Add("抗冲切承载力Fl" + "\n" + "=0.7βh×ft×bm×ho" + "\n" + "=" + MathTools.RoundStr(Fl) + "kN");
            else
                sb.Add("抗冲切承载力Fl" + "\n" + "=0.7βh×ft×bm×ho/γo" + "\n" + "=" + MathTools.RoundStr(Fl) + "kN");
            return sb;
        }
        public override List<string> resultOutput()
        {
            List<string> sb = new List<string>();
            // Lengths print with one decimal, βh with three, and Fl with the global Decimal
            // setting.
            sb.Add("ho=h-as=" + MathTools.Round(h0, 1) + "mm");
            sb.Add("");
            sb.Add("h=" + h + "mm，" + "取βh=" + MathTools.Round(betah, 3));
            sb.Add("");
            sb.Add("bb=bt+2ho=" + MathTools.Round(bb, 1) + "mm");
            sb.Add("bm=(bt+bb)/2=" + MathTools.Round(bm, 1) + "mm");
            sb.Add("");
            if (isSafetyFactorEqual1)
                sb.Add("∴抗冲切承载力Fl" + "\n" + "=0.7βh×ft×bm×ho" + "\n" + "=" + MathTools.RoundStr(Fl) + "kN");
            else
                sb.Add("∴抗冲切承载力Fl" + "\n" + "=0.7βh×ft×bm×ho/γo" + "\n" + "=" + MathTools.RoundStr(Fl) + "kN");
            return sb;
        }
    }
}
