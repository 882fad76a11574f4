/*
 * Computes the ultimate axial compressive capacity Ncu, in kN, of a reinforced concrete column
 * from its section, effective length, materials and longitudinal steel area. calculation first
 * runs parameterCalculate, which turns the section sizes into a slenderness and a gross area in
 * mm². It then looks up the stability coefficient ψ, caps fy at 400, and uses either the gross or
 * the net concrete area depending on the steel ratio. resultOutput prints the flags and
 * intermediate values that calculation leaves in fields, so it is meaningful only after
 * calculation has run.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    //轴心受压
    /// <summary>
    /// 轴心受压构件正截面承载力，现有设计条件计算截面极限受压承载力
    /// </summary>
    public class AxialCompressionMemberCapacity : BasicClass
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
        /// <summary>
        /// Section sizes a, b, d and i are entered in mm and l0 in m. A is in m² and is read as
        /// input only for UserDefine, because the other shapes overwrite it.
        /// </summary>
        public double a=500, b=300, d = 500, i=500, A = 0.1, l0 = 2;
        public double slender;//构件长细比
        //配筋情况
        public double As = 1256;//配筋面积
        public double stabilityCoef; //稳定系数

        //计算结果
        public double Ncu;//极限受压承载力
        //边界描述
        public bool isSteelExceed = false; 
        public bool ispMeet = true;
        
        /// <summary>
        /// Converts the fields in place, so each instance should go through it only once: a second
        /// call would divide the sizes by 1000 again and multiply A by 1e6 again. With the
        /// defaults, b=0.3 m, a=0.5 m, slender=2/0.3≈6.67 and A=0.15 m², which becomes 150000 mm².
        /// </summary>
        public override void parameterCalculate()
        {
            switch (sectionSize)
            {
                case SectionSize.Rectangle:
                    b /= 1000; a /= 1000; slender = l0 / b; A = a * b;
                    break;
                case SectionSize.Circle:
                    d /= 1000; slender = l0 / d; A = d * d*Math.PI/4;
                    break;
                case SectionSize.UserDefine:
                    i /= 1000; slender = l0 / i; /*A已知*/
                    break;
                default:
                    break;
            }
            A *= 1e6;           
        }
        /// <summary>
        /// 计算过程
        /// </summary>
        public override void calculation()
        {
            parameterCalculate();
            stabilityCoef = MaterialTable.getStabilityCoefOfColumn(slender, sectionSize);
            // Writes 400 into the SteelBar object itself, so anything else holding the same bar
            // also sees the capped value.
            if (fy > 400) { isSteelExceed = true; steelBar.fy = 400; }
            // With the defaults, As/A=1256/150000≈0.84%, so the gross area is used:
            // Ncu=0.9ψ(14.3×150000+360×1256)/1000≈2337.4ψ kN when γo is 1. ispMeet=true means the
            // ratio is above 3% and As is taken out of the concrete area.
            if (As / A <= 0.03) { ispMeet = false;
                Ncu = 0.9f * stabilityCoef * (fc * A + fy * As) / 1000 / SafetyFactor;
            }
            else { ispMeet = true;
                Ncu = 0.9f * stabilityCoef *
                    ((fc * (A - As) + fy * As)) / 1000 / SafetyFactor;
            }
        }

        public override List<string> simpleResultOutput()
        {
            List<string> result = new List<string>();
            result.Add("极限受压承载力Ncu=");
            if (isSafetyFactorEqual1) result.Add("=0.9ψ(fcA+fy'As')");
            else result.Add("=0.9ψ(fcA+fy'As')/γo");
            result.Add("=" + MathTools.RoundStr(Ncu) + "kN");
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

            // Mirrors the branch in calculation and prints As/A as a percentage with one decimal.
            if (ispMeet) {result.Add("由于As'/A=" + MathTools.Round(As/A*100,1) + "%＞3%，取A=A-As'");
                result.Add("∴极限受压承载力Ncu=");
                if (isSafetyFactorEqual1) result.Add("=0.9ψ(fc(A-As')+fy'As')");
                else result.Add("=0.9ψ(fc(A-As')+fy'As')/γo");
            }
            else
            {
                result.Add("∴极限受压承载力Ncu=");
                if (isSafetyFactorEqual1) result.Add("=0.9ψ(fcA+fy'As')");
                else result.Add("=0.9ψ(fcA+fy'As')/γo");
            }
            result.Add("=" + MathTools.RoundStr(Ncu) + "kN");
            return result;
        }
    }
}
