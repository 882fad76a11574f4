/*
 * Computes the ultimate axial tension capacity of a rectangular section whose two faces carry the
 * reinforcement areas As1 and As2. calculation first calls parameterCalculate to get the effective
 * depths and the eccentricity terms e1 and e2. It then takes the smallest of three resistances and
 * scales it. The output methods only format the stored fields, so their values are meaningful only
 * after calculation has run.
 */
using System.Collections.Generic;

namespace Algorithm
{
    public class NormalSectionCapacityOfSmallEccentricTensionedRectangularSection : BasicClass
    {
        public double alpha1 { get { return concrete.alpha1; } }
        public double fc { get { return concrete.fc; } }
        public double ft { get { return concrete.ft; } }
        public double Ec { get { return concrete.Ec; } }
        public double beta1 { get { return concrete.beta1; } }
        public double e_cu { get { return concrete.e_cu; } }
        public double fy1 { get { return steelBar1.fy; } }
        public double Es1 { get { return steelBar1.Es; } }
        public double fy2 { get { return steelBar2.fy; } }
        public double Es2 { get { return steelBar2.Es; } }
        public Concrete concrete = new Concrete();
        public SteelBar steelBar1 = new SteelBar();
        public SteelBar steelBar2 = new SteelBar();//两侧钢筋

        public double b = 300;//矩形截面宽度
        public double h = 400;//矩形截面高度
        public double a1 = 35;//距离边缘距离
        public double a2 = 35;//距离边缘距离
        public double As1 = 1300;
        public double As2 = 2000;
        public double e0 = 140;
        public double h01;//截面有效距离
        public double h02;//截面有效距离
        public double e1;
        public double e2;
        public double Ntu;//极限承载力
        public override void parameterCalculate()
        {
            h01 = h - a1;
            h02 = h - a2;
            // With the defaults h=400, e0=140 and a1=a2=35 this gives e1=25 mm and e2=305 mm, and
            // h01=h02=365 mm. e1 reaches zero once e0 equals h/2−a1.
            e1 = h / 2 - e0 - a1;
            e2 = h / 2 + e0 - a2;
        }
        public override void calculation()
        {
            parameterCalculate();
            // Ntu1 is both bar groups yielding together. Ntu2 and Ntu3 come from taking moments
            // about each bar group in turn, and the smallest of the three governs. If e1 is zero
            // and fy2·As2·(h01−a2) is positive, Ntu2 becomes positive infinity and drops out of
            // the minimum.
            double Ntu1 = fy1 * As1 + fy2 * As2;
            double Ntu2 = fy2 * As2 * (h01 - a2) / e1;
            double Ntu3 = fy1 * As1 * (h02 - a1) / e2;
            Ntu = Ntu1 < Ntu2 ? Ntu1 : Ntu2;
            Ntu = Ntu < Ntu3 ? Ntu : Ntu3;
            // Dividing by 1000 gives the kN value that both outputs print. Dividing by
            // SafetyFactor reduces the capacity, and resultOutput adds "/γo" to its formula label
            // only when isSafetyFactorEqual1 is false.
            Ntu = Ntu / 1000 / SafetyFactor;
        }
        public override List<string> simpleResultOutput()
        {
            List<string> lst = new List<string>();
            lst.Add("轴拉承载力Ntu=" + MathTools.RoundStr(Ntu) + "kN");
            return lst;
        }
        public override List<string> resultOutput()
        {
            List<string> lst = new List<string>();
            lst.Add("h0=h-as=" + MathTools.Round(h01, 1) + "mm");
            lst.Add("h0'=h-as'=" + MathTools.Round(h02, 1) + "mm");
            lst.Add("e=h/2-e0-as=" + MathTools.Round(e1, 1) + "mm");
            lst.Add("e'=h/2+e0-as'=" + MathTools.Round(e2, 1) + "mm");
            lst.Add("");
            
            if (isSafetyFactorEqual1)
                lst.Add("∴轴拉承载力Ntu\n=Min{fyAs+fy'As',\nfy'As'(h0-as')/e,\nfyAs(h0'-as)/e'}");
            else
                lst.Add("∴轴拉承载力Ntu\n=Min{fyAs+fy'As',\nfy'As'(h0-as')/e,\nfyAs(h0'-as)/e'}/γo");
            lst.Add("=" + MathTools.RoundStr(Ntu) + "kN");
            return lst;
        }
    }
}
