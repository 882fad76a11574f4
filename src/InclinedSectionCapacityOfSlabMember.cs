/*
 * Computes the shear capacity of a slab without web reinforcement as 0.7·βh·ft·b·h0 divided by the
 * safety factor, and prints it. calculation must run before the output methods, which read V and
 * betah.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    ///     受剪承载力计算（板类受弯构件）的结果显示方式
    /// </summary>
    public class InclinedSectionCapacityOfSlabMember : BasicClass
    {

        #region 变量

        public Concrete concrete = new Concrete();

        public double b = 1000.0; //截面宽度
        public double h = 120.0; //截面高度
        public double a = 20.0; //非预应力纵筋合力作用点至截面较近边缘的距离

        public double h0; //截面有效高度
        public double betah;
        public double V;

        #endregion

        #region 重要参数

        public double alpha1 => concrete.alpha1;
        public double fc => concrete.fc;
        public double ft => concrete.ft;
        public double Ec => concrete.Ec;
        public double beta1 => concrete.beta1;
        public double e_cu => concrete.e_cu;
        #endregion

        #region 计算过程

        public override void parameterCalculate()
        {
            h0 = h - a;
        }

        public override void calculation()
        {
            parameterCalculate();
            // Only the size factor uses h0 clamped to [800, 2000]; V below still uses the actual
            // h0. With the defaults h0 = 100, so βh = 1, while h0 = 1200 gives βh =
            // (800/1200)^0.25 ≈ 0.904.
            var h_0 = h0;
            if (h0 < 800)
                h_0 = 800;
            else if (h0 > 2000)
                h_0 = 2000;
            betah = Math.Pow(800.0 / h_0, 0.25);
            // The default b = 1000 and h0 = 100 give V = 70·ft kN before γo is applied.
            V = 0.7 * betah * ft * b * h0 / 1000;
            V /= BasicClass.SafetyFactor;
        }
        #endregion
        #region 结果的输出
        public override List<string> simpleResultOutput()
        {
            var sr = new List<string>();
            if (BasicClass.isSafetyFactorEqual1)
                sr.Add("∴抗剪承载力V=\n=0.7×βh×ft×b×ho\n=" + MathTools.RoundStr(V, false) + "kN");
            else
                sr.Add("∴抗剪承载力V=\n=0.7×βh×ft×b×ho/γo\n=" + MathTools.RoundStr(V, false) + "kN");
            return sr;
        }
        public override List<string> resultOutput()
        {
            var sr = new List<string>();

            sr.Add("∵ho=h-as=" + MathTools.Round(h0, 1) + "mm");
            sr.Add("∴取βh=" + MathTools.Round(betah, 3));
            if (BasicClass.isSafetyFactorEqual1)
                sr.Add("∴抗剪承载力V=\n=0.7×βh×ft×b×ho\n=" + MathTools.RoundStr(V, false) + "kN");
            else
                sr.Add("∴抗剪承载力V=\n=0.7×βh×ft×b×ho/γo\n=" + MathTools.RoundStr(V, false) + "kN");
            return sr;
        }
        #endregion

    }
}
