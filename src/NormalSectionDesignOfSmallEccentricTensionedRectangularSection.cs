/*
 * Designs both faces of reinforcement for a rectangular section under small eccentricity tension,
 * with no concrete term in any formula. Each face's area comes from taking moments about the other
 * face, and is then raised to its minimum ratio; no equation is solved and no failure state is
 * recorded. parameterCalculate scales Ntu in place from kN to N times SafetyFactor, so a repeated
 * calculation on one instance rescales it. The output methods only format fields set by
 * calculation.
 */
using System.Collections.Generic;

namespace Algorithm
{
    public class NormalSectionDesignOfSmallEccentricTensionedRectangularSection : BasicClass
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
        public double h = 500;//矩形截面高度
        public double a1 = 35;//是指散荷载作用点到距离截面距离
        public double a2 = 35;//作用点到距离截面距离
        public double A;//截面面积
        public double e0 = 100;//轴力到截面中心距离
        public double Ntu = 100;//极限承载力
        public double h01;//截面有效高度
        public double h02;//截面有效高度
        public double e1;
        public double e2;
        public double p1_min;//钢筋的最小配筋率
        public double p2_min;
        public double As1_0;//单侧钢筋计算面积
        public double As2_0;//单侧钢筋计算面积
        public double As1;//单侧钢筋实配面积
        public double As2;

        public override void parameterCalculate()
        {
            Ntu *= 1000 * SafetyFactor;//单位换算
            A = b * h;
            h01 = h - a1;
            h02 = h - a2;
            // With the defaults h=500, e0=100 and a1=a2=35: e1=115, e2=315 and h01=h02=465. When
            // fy1=fy2, As1_0 and As2_0 are therefore in the ratio 315:115. If e0 reaches h/2−a1,
            // e1 is zero or negative, so As2_0 is not positive and As2 comes from the minimum
            // ratio whenever p2_min is positive.
            e1 = h / 2 - e0 - a1;
            e2 = h / 2 + e0 - a2;
            // The near face (As) uses the tension minimum ratio and the far face (As') uses the
            // compression minimum ratio.
            p1_min = MaterialTable.getMinimumReinforcementRatio(ForceType.EccentricTension, fy1, ft);//获取计算钢筋的最小配筋率
            p2_min = MaterialTable.getMinimumReinforcementRatio(ForceType.HalfCompression, fy2, ft);//获取计算钢筋的最小配筋率
        }
        public override void calculation()
        {
            parameterCalculate();//参数统一化
            // This takes moments about As', N·e' = fy·As·(h0'−a), and the next line takes moments
            // about As in the same way.
            As1_0 = Ntu * e2 / (fy1 * (h02 - a1));
            As2_0 = Ntu * e1 / (fy2 * (h01 - a2));
            double p = As1_0 / A * 100;//计算该截面的钢筋配筋率
            double p_2 = As2_0 / A * 100;//计算另一侧截面的钢筋配筋率
            if (p >= p1_min) As1 = As1_0; else As1 = p1_min * A / 100; //As=Max{ρmin*A,Ntu*e/(fy*(h0-a))}
            if (p_2 >= p2_min) As2 = As2_0; else As2 = p2_min * A / 100; //As=Max{ρmin*A,Ntu*e/(fy*(h0-a))}
        }
        public override List<string> simpleResultOutput()
        {
            List<string> lst = new List<string>();
            lst.Add("靠近轴力一侧钢筋面积As=" + MathTools.RoundStr(As1) + "mm²");
            lst.Add("远离轴力一侧钢筋面积As'=" + MathTools.RoundStr(As2) + "mm²");
            return lst;
        }
        public override List<string> resultOutput()
        {
            List<string> lst = new List<string>();
            if (!isSafetyFactorEqual1)
            {
                lst.Add("Ntu=γo×Ntu=" + MathTools.Round(Ntu / 1000, 1) + "kN");
                lst.Add("");
            }
            lst.Add("h0=h-as=" + MathTools.Round(h01, 1) + "mm");
            lst.Add("h0'=h-as'=" + MathTools.Round(h02, 1) + "mm");
            lst.Add("e=h/2-e0-as=" + MathTools.Round(e1, 1) + "mm");
            lst.Add("e'=h/2+e0-as'=" + MathTools.Round(e2, 1) + "mm");
            lst.Add("");
            // The ratios are recomputed with the same tests as calculation, so each printed label
            // matches the area actually chosen.
            double p = As1_0 / A * 100;//计算该截面的钢筋配筋率
            double p_2 = As2_0 / A * 100;//计算另一侧截面的钢筋配筋率
            if (p >= p1_min) lst.Add("As=Ntu×e'/(fy×(h0'-as))=" + MathTools.RoundStr(As1_0) + "mm²≥pmin×A"); else { lst.Add("As=Ntu×e'/(fy×(h0'-as))=" + MathTools.RoundStr(As1_0) + "mm²＜pmin×A"); lst.Add("∴取As=pmin×A=" + MathTools.RoundStr(As1) + "mm²"); }
            lst.Add("");
            if (p_2 >= p2_min) lst.Add("As'=Ntu×e/(fy'×(h0-as'))=" + MathTools.RoundStr(As2_0) + "mm²≥p'min×A"); else { lst.Add("As'=Ntu×e/(fy'×(h0-as'))=" + MathTools.RoundStr(As2_0) + "mm²＜pmin'×A"); lst.Add("∴取As'=p'min×A=" + MathTools.RoundStr(As2) + "mm²"); }
            return lst;
        }
    }
}
