/*
 * Computes the axial tensile capacity of a reinforced concrete member as the larger of the
 * cracking load and the steel yield load, divided by γo. calculation converts A from m² to mm² and
 * stores Ntcr, Ntu and Nt in kN for the two output methods to print.
 */
using System.Collections.Generic;

namespace Algorithm
{
    //轴心受拉
    /// <summary>
    /// 轴心受拉构件构件正截面承载力
    /// </summary>
    public class AxialTensionMemberCapacity:BasicClass
    {
        //混凝土属性
        public Concrete concrete = new Concrete();
        public double alpha1 { get { return concrete.alpha1; } } //《混凝土规范》第6.1.1条
        public double fc { get { return concrete.fc; } }
        public double ft { get { return concrete.ft; } }
        public double Ec { get { return concrete.Ec; } }
        public double beta1 { get { return concrete.beta1; } }
        public double e_cu { get { return concrete.e_cu; } }
        //钢筋属性
        public SteelBar steelBar = new SteelBar();
        public double fy { get { return steelBar.fy; } }
        public double Es { get { return steelBar.Es; } }

        //构件可变化属性
        public double A = 0.1; //混凝土截面积，m²
        public double As = 1256; //非预应力筋面积,mm²

        public double Nt, Ntcr, Ntu;//构件抗拉极限承载力,开裂荷载,开裂后钢筋的屈服荷载

        public override void parameterCalculate()
        {
            // Converts in place, so calling calculation twice would multiply A by 1e6 a second
            // time.
            A *= 1e6;
        }
        /// <summary>
        /// 计算过程
        /// </summary>
        public override void calculation()
        {
            parameterCalculate();            
            // This equals ft·(A+(Es/Ec)·As), with the steel transformed into concrete area. With
            // the defaults, A=100000 mm² and Es/Ec≈6.67, so (100000+8373) mm² × 1.43 gives about
            // 155.0 kN.
            Ntcr = (Ec * A + Es * As) * ft / Ec / 1000;
            // With the defaults, 360×1256/1000=452.16 kN, which is larger than Ntcr, so Nt=452.16
            // kN when γo is 1.
            Ntu = fy * As / 1000;
            Nt = Ntcr > Ntu ? Ntcr : Ntu;
            Nt /= SafetyFactor;
        }

        public override List<string> simpleResultOutput()
        {
            List<string> result = new List<string>();
            result.Add("构件抗拉极限承载力Nt");
            if (isSafetyFactorEqual1) result.Add("=Max(Ntcr,Ntu)");
            else result.Add("=Max(Ntcr,Ntu)/γo");
            result.Add("=" + MathTools.RoundStr(Nt) + "kN");
            return result;
        }

        public override List<string> resultOutput()
        {
            List<string> result = new List<string>();
            result.Add("构件的开裂荷载Ntcr");
            result.Add("=Ec*Ao*εto");
            result.Add("=" + MathTools.RoundStr(Ntcr) + "kN");
            result.Add("");
            result.Add("开裂后钢筋的屈服荷载Ntu");
            result.Add("=fy*As");
            result.Add("=" + MathTools.RoundStr(Ntu) + "kN");
            result.Add("");
            result.Add("∴构件抗拉极限承载力Nt");
            if (isSafetyFactorEqual1) result.Add("=Max(Ntcr,Ntu)");
            else result.Add("=Max(Ntcr,Ntu)/γo");
            result.Add("=" + MathTools.RoundStr(Nt) + "kN");
            return result;
        }
    }
}
