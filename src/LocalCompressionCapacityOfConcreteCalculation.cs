/*
 * Computes the local bearing capacity Fl of concrete loaded over a small area, in two classes. The
 * first applies a single coefficient to plain or reinforced bearing, and the second adds the share
 * of a square grid mesh. In each, calculation first runs parameterCalculate, which scales the area
 * inputs by 1E6 in place, then looks up βc by concrete grade, derives βl from the area ratio and
 * stores Fl in kN divided by the safety factor. The output methods only format the stored fields,
 * so they follow calculation.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    ///     局部承压承载力计算的结果显示方式
    /// </summary>
    public class LocalCompressionCapacityOfConcrete : BasicClass
    {
        #region 变量

        public Concrete concrete = new Concrete();

        public double Al = 0.03; //混凝土局部受压面积
        public double Aln = 0.02; //混凝土局部受压净面积
        public double Ab = 0.08; //局部受压的计算底面积
        public bool isReinforced = true;

        public double betac;
        public double betal;
        public double Fl;
        #endregion

        #region 重要参数

        public double alpha1 => concrete.alpha1;
        public double fc => concrete.fc;
        public double fcuk => concrete.fcuk;
        public double ft => concrete.ft;
        public double Ec => concrete.Ec;
        public double beta1 => concrete.beta1;
        public double e_cu => concrete.e_cu;
        #endregion

        #region 计算过程

        public override void parameterCalculate()
        {
            // Areas are entered in m² and become mm², so that fc in MPa yields N; the defaults
            // become 30000, 20000 and 80000 mm².
            Al *= 1E6;
            Aln *= 1E6;
            Ab *= 1E6;
        }

        public override void calculation()
        {
            parameterCalculate();
            betac = MaterialTable.getBetacOfConcrete(fcuk);
            // βl = √(Ab/Al); the defaults give √(80000/30000) ≈ 1.633.
            betal = Math.Sqrt(Ab / Al);
            // isReinforced selects the 1.35 coefficient, otherwise 0.9 is used; both act on the
            // net area Aln, not on Al.
            if (isReinforced)
                Fl = 1.35 * betac * betal * fc * Aln;
            else
                Fl = 0.9 * betac * betal * fc * Aln;

            // Converts N to kN before the safety factor is applied.
            Fl = Fl / 1000 / BasicClass.SafetyFactor;
        }

        #endregion

        #region 结果的输出

        public override List<string> simpleResultOutput()
        {
            var sr = new List<string>();
            if (isReinforced)
            {
                if (BasicClass.isSafetyFactorEqual1)
                    sr.Add("局部受压承载力Fl\n=1.35βc×βl×fc×Aln\n=" + MathTools.RoundStr(Fl, false) + "kN");
                else
                    sr.Add("局部受压承载力Fl\n=1.35βc×βl×fc×Aln/γo\n=" + MathTools.RoundStr(Fl, false) + "kN");
            }
            else
            {
                if (BasicClass.isSafetyFactorEqual1)
                    sr.Add("局部受压承载力Fl\n=0.9βc×βl×fc×Aln\n=" + MathTools.RoundStr(Fl, false) + "kN");
                else
                    sr.Add("局部受压承载力Fl\n=0.9βc×βl×fc×Aln/γo\n=" + MathTools.RoundStr(Fl, false) + "kN");
            }
            return sr;
        }

        public override List<string> resultOutput()
        {
            var sr = new List<string>();
            sr.Add("取βc=" + MathTools.Round(betac, 3));
            sr.Add("βl=√Ab/Al=" + MathTools.Round(betal, 3));
            sr.Add("");

            if (isReinforced)
            {
                if (BasicClass.isSafetyFactorEqual1)
                    sr.Add("∴局部受压承载力Fl\n=1.35βc×βl×fc×Aln\n=" + MathTools.RoundStr(Fl, false) + "kN");
                else
                    sr.Add("∴局部受压承载力Fl\n=1.35βc×βl×fc×Aln/γo\n=" + MathTools.RoundStr(Fl, false) + "kN");
            }
            else
            {
                if (BasicClass.isSafetyFactorEqual1)
                    sr.Add("∴局部受压承载力Fl\n=0.9βc×βl×fc×Aln\n=" + MathTools.RoundStr(Fl, false) + "kN");
                else
                    sr.Add("∴局部受压承载力Fl\n=0.9βc×βl×fc×Aln/γo\n=" + MathTools.RoundStr(Fl, false) + "kN");
            }
            return sr;
        }

        #endregion
    }

    /// <summary>
    ///     局部承压承载力计算的结果显示方式
    ///     配置方式有：方格网配筋、螺旋箍筋配筋方式
    ///     本类以方格网配筋做例子
    /// </summary>
    public class LocalCompressionCapacityOfSquareGridReinforcedConcrete : BasicClass
    {
        #region 变量

        public Concrete concrete = new Concrete();
        public SteelBar steelBar_v = new SteelBar(0);

        public double Al = 0.03; //混凝土局部受压面积
        public double Aln = 0.02; //混凝土局部受压净面积
        public double Ab = 0.08; //局部受压的计算底面积
        public double Acor = 0.05; //局部受压面积内的核心面积
        public double s = 50; //间距

        /// <summary>
        /// For each direction, n·As·l gives the steel volume per mesh layer, which enters ρv.
        /// </summary>
        public int n1 = 4; //体积配筋率计算中的一个方向钢筋的根数
        public double l1 = 150; //横轴方向体积配筋率计算中的边长
        public double As1 = 50.3; //体积配筋率计算中的一个方向钢筋面积

        public int n2 = 4; //体积配筋率计算中的一个方向钢筋的根数
        public double l2 = 280; //纵轴方向体积配筋率计算中的边长
        public double As2 = 50.3; //体积配筋率计算中的一个方向钢筋面积

        public double alpha;
        public double betac;
        public double betal;
        public double betacor;
        public double pv;
        public double Fl;
        #endregion

        #region 重要参数

        public double alpha1 => concrete.alpha1;
        public double fc => concrete.fc;
        public double fcuk => concrete.fcuk;
        public double ft => concrete.ft;
        public double Ec => concrete.Ec;
        public double beta1 => concrete.beta1;
        public double e_cu => concrete.e_cu;

        public double fyv => steelBar_v.fy;
        #endregion

        #region 计算过程

        public override void parameterCalculate()
        {
            Al *= 1E6;
            Aln *= 1E6;
            Ab *= 1E6;
            // Acor is scaled with the other areas, so the βcor comparisons below are made in
            // consistent units.
            Acor *= 1E6;
        }

        public override void calculation()
        {
            parameterCalculate();
            betac = MaterialTable.getBetacOfConcrete(fcuk);
            betal = Math.Sqrt(Ab / Al);
            // α is a reduction factor looked up from fc.
            alpha = MaterialTable.getaAlphafConcrete(fc);
            // ρv is the steel volume per layer over Acor·s; the defaults give (4·50.3·150 +
            // 4·50.3·280) / (50000·50) = 86516 / 2500000 ≈ 3.46 %.
            pv = (n1 * As1 * l1 + n2 * As2 * l2) / Acor / s;
            // βcor uses the smaller of Acor and Ab over Al; the defaults give √(50000/30000) ≈
            // 1.291.
            if (Acor > Ab)
                betacor = Math.Sqrt(Ab / Al);
            else
                betacor = Math.Sqrt(Acor / Al);
            // This check comes last, so it overrides the value above: a core no larger than
            // 1.25·Al (37500 mm² by default) gives βcor = 1.
            if (Acor <= 1.25 * Al)
                betacor = 1.0;

            // The grid term 2·α·ρv·βcor·fyv is added to the concrete term before the 0.9 factor
            // and the net area Aln are applied.
            Fl = 0.9 * (betac * betal * fc + 2 * alpha * pv * betacor * fyv) * Aln;
            Fl = Fl / 1000 / BasicClass.SafetyFactor;
        }
        #endregion
        #region 结果的输出
        public override List<string> simpleResultOutput()
        {
            var sr = new List<string>();
            if (BasicClass.isSafetyFactorEqual1)
                sr.Add("局部受压承载力Fl\n=0.9(βc×βl×fc+2α×ρv×βcor×fyv)Aln\n" +
                    "=" + MathTools.RoundStr(Fl, false) + "kN");
            else
                sr.Add("局部受压承载力Fl\n=0.9(βc×βl×fc+2α×ρv×βcor×fyv)Aln/γo\n" +
                "=" + MathTools.RoundStr(Fl, false) + "kN");
            return sr;
        }
        public override List<string> resultOutput()
        {
            var sr = new List<string>();
            sr.Add("取βc=" + MathTools.Round(betac, 3));
            sr.Add("βl=√Ab/Al=" + MathTools.Round(betal, 3));
            sr.Add("其中，由fc=" + MathTools.Round(fc, 2) + "MPa,取折减系数α=" + MathTools.Round(alpha, 2));
            // pv is stored as a fraction and printed times 100 as a percent.
            sr.Add("ρv=(n1×As1×l1+n2×As2×l2)/(Acor×s)=" + MathTools.Round(pv * 100, 2) + "%");
            sr.Add("βcor=√Acor/Al=" + MathTools.Round(betacor, 3));
            sr.Add("");

            if (BasicClass.isSafetyFactorEqual1)
                sr.Add("∴局部受压承载力Fl\n=0.9(βc×βl×fc+2α×ρv×βcor×fyv)Aln\n" +
                    "=" + MathTools.RoundStr(Fl, false) + "kN");
            else
                sr.Add("∴局部受压承载力Fl\n=0.9(βc×βl×fc+2α×ρv×βcor×fyv)Aln/γo\n" +
                "=" + MathTools.RoundStr(Fl, false) + "kN");

            return sr;
        }
        #endregion
    }
}
