/*
 * Designs both faces of reinforcement for a rectangular section under large eccentricity tension:
 * As on the face near the force and As' on the far face. parameterCalculate scales Ntu in place
 * from kN to N times SafetyFactor and derives the depths and eccentricities. calculation first
 * sets x = ζb·h0 to find As'. If that As' falls below the minimum, it fixes As' at the minimum and
 * solves a quadratic for x, then finds As from force or moment equilibrium. calculationType flags
 * a quadratic without a usable root, and both output methods stop there. Because Ntu is multiplied
 * in place, repeating calculation on one instance rescales it again.
 */
using System.Collections.Generic;

namespace Algorithm
{
    public class NormalSectionDesignOfLargeEccentricTensionedRectangularSection : BasicClass
    {
        public enum CalculationType
        {
            Solved,//已经求出解
            NoSolution,//无法求解
        }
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
        public double b = 1000;//矩形截面宽度
        public double h = 400;//矩形截面高度
        public double a1 = 40;//是指散荷载作用点到距离截面距离
        public double a2 = 40;//截面钢筋配筋距离
        public double A;//截面面积
        public double e0 = 800;//轴力到截面中心距离
        public double Ntu = 400;//极限承载力
        public double ex_b;//计算相对受压区高度
        public double x0;//截面受压区高度,由公式求得
        public double x;//截面实际的受压区高度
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
        public CalculationType calculationType = CalculationType.Solved;
        public override void parameterCalculate()
        {
            // Ntu is stored in N including the SafetyFactor. resultOutput divides by 1000 to show
            // this factored value.
            Ntu *= 1000 * SafetyFactor;//单位换算
            A = b * h;
            ex_b = beta1 / (1.0 + fy1 / e_cu / Es1);
            h01 = h - a1;
            h02 = h - a2;
            // With the defaults h=400, e0=800 and a1=a2=40: e1=640 mm, e2=960 mm and h01=h02=360
            // mm.
            e1 = e0 - h / 2 + a1;
            e2 = h / 2 + e0 - a2;
            p1_min = MaterialTable.getMinimumReinforcementRatio(ForceType.EccentricTension, fy1, ft);//获取计算钢筋的最小配筋率
            p2_min = MaterialTable.getMinimumReinforcementRatio(ForceType.HalfCompression, fy2, ft);//获取计算钢筋的最小配筋率
        }
        public override void calculation()
        {
            parameterCalculate();//参数统一化
            //求解远侧钢筋(远离轴力一侧的钢筋面积)
            x0 = ex_b * h01;
            // This is moment equilibrium about As: N·e = α1·fc·b·x·(h0−x/2) + fy'·As'·(h0−a').
            As2_0 = (Ntu * e1 - alpha1 * fc * b * x0 * (h01 - x0 / 2)) / (fy2 * (h01 - a2));
            double p2 = As2_0 / A * 100;
            if (p2 >= p2_min) As2 = As2_0; else
            {
                As2 = p2_min * A / 100;
                // This solves α1·fc·b·x²/2 − α1·fc·b·h0·x + (N·e − fy'·As'·(h0−a')) = 0 for x with
                // As' fixed at its minimum; a root at or below h0 is accepted, and one at or below
                // zero goes to the x < 2a' branch.
                double a = alpha1 * fc * b / 2;
                double b_ = -alpha1 * fc * b * h01;
                double c = Ntu * e1 - fy2 * As2 * (h01 - a2);
                double[] results = MathTools.solveOneVariableQuadraticEquation(a, b_, c);
                // On either NoSolution return, As1 and As1_0 keep whatever they held before this
                // call.
                if (results == null)
                {
                    calculationType = CalculationType.NoSolution;
                    return;
                }
                bool isX0_Solved = false;
                // The first root in the solver's returned order that does not exceed h01 is taken;
                // a negative root also passes this test.
                for (int i = 0; i < results.Length; i++)
                {
                    if (results[i] <= h01)
                    {
                        x0 = results[i];
                        isX0_Solved = true;
                        break;
                    }
                }
                if (!isX0_Solved)
                {
                    calculationType = CalculationType.NoSolution;
                    return;
                }
            }
            // When As' was not raised to its minimum, x0 is still ζb·h0 at this test. Below 2a',
            // moments are taken about As' instead.
            if (x0 < 2 * a2)
            {
                x = 2 * a2;
                As1_0 = Ntu * e2 / (h02 - a1) / fy1;
            }
            else
            {
                x = x0;
                // This is force equilibrium: N = fy·As − α1·fc·b·x − fy'·As'.
                As1_0 = (Ntu + alpha1 * fc * b * x + fy2 * As2) / fy1;
            }
            double p = As1_0 / A * 100;
            // The same percent comparison raises As to p1_min·A/100 when needed.
            if (p >= p1_min) As1 = As1_0; else As1 = p1_min * A / 100;
        }
        public override List<string> simpleResultOutput()
        {
            List<string> lst = new List<string>();
            if (calculationType == CalculationType.NoSolution)
            {
                lst.Add("无法求解该截面\n请检查数据后重新输入");
                return lst;
            }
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
            lst.Add("e=e0-h/2+as=" + MathTools.Round(e1, 1) + "mm");
            lst.Add("e'=h/2+e0-as'=" + MathTools.Round(e2, 1) + "mm");
            lst.Add("");
            if (calculationType == CalculationType.NoSolution)
            {
                lst.Add("无法求解该截面\n请检查数据后重新输入");
                return lst;
            }
            // The printed x is always the first trial, ζb·h0. The quadratic root, when used, is
            // printed later.
            lst.Add("取x=ζb×h0=" + MathTools.Round(ex_b * h01, 2) + "mm");
            lst.Add("由Ntu×e=α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')");
            // The ratio is recomputed with the same test as calculation, so the printed branch
            // matches the one taken.
            double p2 = As2_0 / A * 100;
            if (p2 >= p2_min)
                lst.Add("解得：As'=" + MathTools.RoundStr(As2_0) + "mm²≥p'minA");
            else
            {
                lst.Add("解得：As'=" + MathTools.RoundStr(As2_0) + "mm²＜p'minA");
                lst.Add("∴取As'=p'minA=" + MathTools.RoundStr(As2) + "mm²");
                lst.Add("由Ntu×e=α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')");
                lst.Add("解得x=" + MathTools.Round(x0, 2) + "mm");
            }
            if (x0 < 2 * a2)
            {
                lst.Add("∵x<2as'");
                lst.Add("∴取x=2as'=" + MathTools.Round(x, 2) + "mm");
                lst.Add("∴As=Nt×e'/(fy×(h0'-as))=" + MathTools.RoundStr(As1_0) + "mm²");
            }
            else
            {
                lst.Add("由Ntu=fy×As-α1×fc×b×x-fy'×As'");
                lst.Add("∴As=" + MathTools.RoundStr(As1_0) + "mm²");
            }
            double p = As1_0 / A * 100;
            if (p >= p1_min)
            {
                lst.Add("≥pminA");
            }
            else
            {
                lst.Add("＜pminA");
                lst.Add("∴取As=pminA=" + MathTools.RoundStr(As1) + "mm²");
            }
            return lst;
        }
    }
}
