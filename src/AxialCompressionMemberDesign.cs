/*
 * Works the axial compression formula backwards: from a design force Ncu in kN it finds the
 * longitudinal steel area As' in mm². parameterCalculate scales the force to newtons with γo,
 * turns the section sizes into a slenderness and an area, and looks up the minimum ratio p.
 * calculation then solves for As with the gross area, re-solves with the net area when the ratio
 * passes 3%, and raises the result to the minimum. resultOutput prints the intermediate areas kept
 * in As_temp1 and As_temp2 together with the flags.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    public class AxialCompressionMemberDesign:BasicClass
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
        public SectionSize sectionSize = SectionSize.Rectangle;
        public double a = 500, b = 300, d = 500, i = 500, A = 0.1, l0 = 2;
        public double slender;//构件长细比
        //配筋情况
        public double Ncu = 360; //已知内力值
        public double stabilityCoef; //稳定系数
        /// <summary>
        /// Minimum reinforcement ratio in percent; it is divided by 100 wherever it is compared
        /// with As/A.
        /// </summary>
        public double p;

        //计算结果
        public double As_temp1, As_temp2;
        public double As;//配筋面积
        //边界描述
        public bool isSteelExceed = false;
        public bool ispExceed = false;
        public bool ispMeet = true;
        public override void parameterCalculate()
        {
            // Replaces Ncu with the factored force in N, so after calculation the field no longer
            // holds the kN input. Like the size conversions below, this step must run only once
            // per instance.
            Ncu *= 1000 * SafetyFactor;
            switch (sectionSize)
            {
                case SectionSize.Rectangle:
                    b /= 1000; a /= 1000; slender = l0 / b; A = a*b;
                    break;
                case SectionSize.Circle:
                    d /= 1000; slender = l0 / d; A = d * d*Math.PI/4;
                    break;
                case SectionSize.UserDefine:
                    i /= 1000; slender = l0 / i;
                    break;
                default:
                    break;
            }
            A *= 1e6;
            p = MaterialTable.getMinimumReinforcementRatio(ForceType.FullCompression, fy, ft);
        }
        /// <summary>
        /// 计算过程
        /// </summary>
        public override void calculation()
        {
            parameterCalculate();
            stabilityCoef = MaterialTable.getStabilityCoefOfColumn(slender, sectionSize);
            double temp =0.9 * stabilityCoef;
            // The cap comes after p was looked up, so p is based on the fy given on input.
            if (fy > 400) { isSteelExceed = true; steelBar.fy = 400; }
                // Follows from Ncu=0.9ψ(fc·A+fy·As). With the defaults (360 kN, A=150000 mm²),
                // fc·A=2145000 N already exceeds 360000/0.9ψ unless ψ is below about 0.19, so
                // As_temp1 comes out negative.
                As_temp1 = (Ncu / temp - A * fc) / fy;
            if (As_temp1 / A > 0.03) { ispExceed = true;
                // Uses the net-area form: rearranging 0.9ψ(fc(A−As)+fy·As)=Ncu gives
                // As=(Ncu−0.9ψ·fc·A)/0.9ψ/(fy−fc).
                As_temp2 = (Ncu - temp * A * fc) / temp / (fy - fc);
            }
            else As_temp2 = As_temp1;
            // A negative As_temp2 also lands here, so As is never below A·p/100.
            if (As_temp2 / A < p / 100) { ispMeet = false;
                As = A * p/100;
            }
            else { ispMeet = true;
                As = As_temp2; 
            }
         }

        public override List<string> simpleResultOutput()
        {
            List<string> result = new List<string>();
            result.Add("配筋面积As'");
            result.Add("=" + MathTools.RoundStr(As) + "mm²");
            return result;
        }

        public override List<string> resultOutput()
        {
            List<string> result = new List<string>();
            switch (sectionSize)
            {
                case SectionSize.Rectangle:
                    result.Add("lo/b=" + MathTools.RoundStr(slender));
                    break;
                case SectionSize.Circle:
                    result.Add("lo/d=" + MathTools.RoundStr(slender));
                    break;
                case SectionSize.UserDefine:
                    result.Add("lo/i=" + MathTools.RoundStr(slender));
                    break;
            }
            
            result.Add("查表得ψ=" + MathTools.Round(stabilityCoef,3));
            if (isSteelExceed)
            {
                result.Add("");
                result.Add("取fy'=400Mpa");
            }
            result.Add("");
            if (isSafetyFactorEqual1) result.Add("根据Ncu=0.9ψ(fcA+fy'As')");
            else result.Add("根据γoNcu=0.9ψ(fcA+fy'As')");
            result.Add("∴配筋面积As'");
            result.Add("=" + MathTools.RoundStr(As_temp1) + "mm²");
            
            if (ispExceed)
            {
                result.Add("");
                result.Add("由于As'/A＞3%，取A=A-As'重新计算");
                result.Add("∴配筋面积As'");
                result.Add("=" + MathTools.RoundStr(As_temp2) + "mm²");
            }
            result.Add("");
            // Both messages print the ratio from As_temp2, that is, the ratio before the minimum
            // was applied.
            if (ispMeet) { result.Add("经检验，As'/A=" + MathTools.Round(As_temp2 / A * 100,2) + "%≥ρmin=" + MathTools.Round(p, 2) + "%"); }
            else { result.Add("经检验，As'/A=" + MathTools.Round(As_temp2 / A * 100,2) + "%＜ρmin=" + MathTools.Round(p,2) + "%"); result.Add("∴As'=ρminA=" + As + "mm²"); }           
            return result;
        }
    }

}
