/*
 * Computes the local compression capacity Fl of concrete confined by spiral or welded-ring
 * reinforcement. Inputs are the public fields plus the concrete and transverse-bar objects.
 * calculation first runs parameterCalculate to convert areas from m² to mm² and derive Acor. It
 * then fills the coefficient fields and Fl in kN. simpleResultOutput and resultOutput only format
 * those fields, so their text is meaningful only after calculation.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 螺旋(焊接环式)配筋混凝土局部受压承载力计算
    /// </summary>
    public class LocalCompressionCapacityOfSpiralReinforcedConcrete : BasicClass
    {
        /// <summary>
        /// The read-only strength properties below forward to these two objects; steelBar_v
        /// supplies fyv.
        /// </summary>
        public Concrete concrete = new Concrete();
        public SteelBar steelBar_v = new SteelBar(0);
        /// <summary>
        /// 混凝土局部受压面积(m²)
        /// </summary>
        public double Al = 0.03;
        /// <summary>
        /// 混凝土核心面积(m²)
        /// </summary>
        public double Aln = 0.02;
        /// <summary>
        /// 局部受压计算底面积(m²)，见《混凝土结构设计规范》表6.6.1
        /// </summary>
        public double Ab = 0.08;
        /// <summary>
        /// 螺旋圈形成的圆柱体内径(mm)
        /// </summary>
        public double dcor = 250;
        /// <summary>
        /// 每圈螺旋钢筋沿垂直于轴线方向的中心间距(mm)
        /// </summary>
        public double s = 50;
        /// <summary>
        /// 每圈螺旋钢筋的截面面积(mm²)
        /// </summary>
        public double Ass1 = 113;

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
        /// 螺旋筋或焊接网的抗拉强度设计值(MPa)
        /// </summary>
        public double fyv
        {
            get { return steelBar_v.fy; }
        }

        /// <summary>
        /// 混凝土强度等级系数βc
        /// </summary>
        public double betac;
        /// <summary>
        /// 混凝土局部承压时的强度提高系数βl
        /// </summary>
        public double betal;

        /// <summary>
        /// Area inside the spiral, πdcor²/4 in mm², later limited to Ab.
        /// </summary>
        public double Acor;
        /// <summary>
        /// 折减系数α
        /// </summary>
        public double alpha;
        /// <summary>
        /// 间接钢筋体积配筋率ρv
        /// </summary>
        public double pv;
        /// <summary>
        /// 间接配定系数βcor
        /// </summary>
        public double betacor;

        /// <summary>
        /// 局部受压承载力Fl(kN)
        /// </summary>
        public double Fl;

        public override void parameterCalculate()
        {
            // Areas are entered in m², but the formula works in mm² with MPa (N/mm²), so Al=0.03
            // becomes 30000 mm²; the fields are scaled in place.
            Al = Al * 1e6;
            Aln = Aln * 1e6;
            Ab = Ab * 1e6;
            // dcor=250 mm gives Acor = π×62500/4 ≈ 49087 mm².
            Acor = Math.PI * dcor * dcor / 4;
        }
        public override void calculation()
        {
            parameterCalculate();

            betac = MaterialTable.getBetacOfConcrete(fcuk);
            // With the defaults Ab=80000 and Al=30000 mm², βl = √2.667 ≈ 1.633.
            betal = Math.Sqrt(Ab / Al);

            alpha = MaterialTable.getaAlphafConcrete(fc);
            // ρv = 4Ass1/(dcor·s); 4×113/(250×50) ≈ 0.0362, shown later as 3.62%.
            pv = 4 * Ass1 / dcor / s;
            // Acor is limited to Ab before βcor is formed; with the defaults 49087 < 80000, so it
            // stays unchanged.
            if (Acor > Ab) Acor = Ab;
            betacor = Math.Sqrt(Acor / Al);
            // When Acor is no more than 1.25Al (37500 mm² by default), βcor is set to 1 instead of
            // √(Acor/Al); the default 49087 exceeds that, so βcor = √1.636 ≈ 1.279.
            if (Acor <= 1.25 * Al) betacor = 1;

            // MPa times mm² gives newtons; the next line turns the result into kN and divides it
            // by SafetyFactor.
            Fl = 0.9 * (betac * betal * fc + 2 * alpha * pv * betacor * fyv) * Aln;
            Fl = Fl / 1000 / SafetyFactor;
        }
        public override List<string> simpleResultOutput()
        {
            List<string> sb = new List<string>();
            // The two branches differ only in whether the printed formula shows the division by
            // γo; the printed value is Fl either way.
            if (isSafetyFactorEqual1)
                sb.Add("局部受压承载力Fl" + "\n" + "=0.9(βc×βl×fc+2α×ρv×βcor×fyv)Aln" +
                     "\n" + "=" + MathTools.RoundStr(Fl) + "kN");
            else
                sb.Add("局部受压承载力Fl" + "\n" + "=0.9(βc×βl×fc+2α×ρv×βcor×fyv)Aln/γo" +
                    "\n" + "=" + MathTools.RoundStr(Fl) + "kN");
            return sb;
        }
        public override List<string> resultOutput()
        {
            List<string> sb = new List<string>();
            sb.Add("取βc=" + MathTools.Round(betac, 3));
            sb.Add("βl=√Ab/Al=" + MathTools.Round(betal, 3));
            sb.Add("其中，由fc=" + MathTools.Round(fc, 2) + "MPa,取折减系数α=" + MathTools.Round(alpha, 2));
            sb.Add("");
            // ρv is stored as a fraction and is multiplied by 100 here only for display as a
            // percentage.
            sb.Add("ρv=4Ass1/(dcor×s)=" + MathTools.Round(pv * 100, 2) + "%");
            sb.Add("Acor=πdcor²/4=" + MathTools.Round(Acor, 1) + "mm²");
            sb.Add("取βcor=" + MathTools.Round(betacor, 3));
            sb.Add("");
            if (isSafetyFactorEqual1)
                sb.Add("∴局部受压承载力Fl" + "\n" + "=0.9(βc×βl×fc+2α×ρv×βcor×fyv)Aln" +
                    "\n" + "=" + MathTools.RoundStr(Fl) + "kN");
            else
                sb.Add("∴局部受压承载力Fl" + "\n" + "=0.9(βc×βl×fc+2α×ρv×βcor×fyv)Aln/γo" +
                    "\n" + "=" + MathTools.RoundStr(Fl) + "kN");
            return sb;
        }
    }
}
