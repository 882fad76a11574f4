/*
 * Sizes the non-prestressed steel of an axial tension member: As is the factored force divided by
 * fy, raised to the minimum ratio when it falls short. parameterCalculate converts A to mm², turns
 * Nt from kN into the factored force in N, and fetches the minimum ratio p in percent. calculation
 * then compares p with As/A.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 轴心受拉构件设计计算配筋，目前只考虑非预应力筋
    /// </summary>
    public class AxialTensionMemberDesign:BasicClass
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
        public double Nt = 500; //设计计算轴力值，kN
        public double As,As_temp;//配筋面积,mm²
        public double p;//最小配筋率
        public bool isPMeet=true;

        public override void parameterCalculate()
        {

            A *= 1e6;
            // Overwrites Nt, so Nt holds newtons after calculation, and a second run would scale
            // it again.
            Nt = Nt * 1000 * SafetyFactor;
            p = MaterialTable.getMinimumReinforcementRatio(ForceType.AxialTension, fy, ft);
        }
        /// <summary>
        /// 计算过程
        /// </summary>
        public override void calculation()
        {
            parameterCalculate();
            As_temp = Nt / fy;
            // With the defaults, As_temp is 500000/360≈1388.9 mm², about 1.39% of 100000 mm². As
            // keeps that value unless p is above 1.39.
            if (As_temp / A < p/100) { isPMeet = false; As = p/100 * A; }
            else { isPMeet = true; As = As_temp; }

             
        }
        public override List<string> simpleResultOutput()
        {
            List<string> result = new List<string>();
            result.Add("受拉构件配筋面积As=");
            result.Add("=Max(Nt/fy,Aρmin)");
            result.Add("=" + MathTools.RoundStr(As) + "mm²");
            return result;
        }
        public override List<string> resultOutput()
        {
            List<string> result = new List<string>();
            result.Add("受拉构件配筋面积As=");
            if(isSafetyFactorEqual1)result.Add("=Nt/fy");
            else result.Add("=γoNt/fy");
            result.Add("=" + MathTools.RoundStr(As_temp) + "mm²");
            // This branch prints As, which equals As_temp here. The other branch prints As_temp to
            // show the ratio before the minimum was applied.
            if (isPMeet) { result.Add("As/A=" + MathTools.RoundStr(As / A*100) + "%＞ρmin=" + MathTools.Round(p,2) + "%"); }
            else { result.Add("∵As/A=" + MathTools.Round(As_temp / A*100,2) + "%＜ρmin=" + MathTools.Round(p,2) + "%");
                   result.Add("∴As=Aρmin=" + MathTools.RoundStr(As) + "mm²"); }
            return result;
        }
    }
}
