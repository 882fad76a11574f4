/*
 * Designs the tension steel area of a singly reinforced rectangular section for a given bending
 * moment, and classifies the result as over-, under- or properly reinforced. calculation first
 * calls parameterCalculate for the effective depth and material limits. It then compares the
 * factored moment with the section's largest capacity, solves for the compression zone height and
 * sizes the steel. The results stay in public fields, which simpleResultOutput and resultOutput
 * turn into short or step-by-step text. Both read caseJudge, so their text means something only
 * after calculation has run.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    public class SingleReinforcedBeamBendingDesign : BasicClass
    {
        /// <summary>
        /// 自变量有混凝土强度等级、钢筋种类、截面尺寸、弯矩
        /// </summary>
        /// 种类及强度等级
        public Concrete concrete = new Concrete();
        public SteelBar steelBar = new SteelBar();
        public ConcreteType concreteType = ConcreteType.C30;
        public SteelBarType steelBarType = SteelBarType.HRB400;
        /// 截面尺寸
        public double b = 300;
        public double h = 600;
        /// <summary>
        /// Distance from the tension steel centroid to the tension face; with the defaults h0 = 600
        /// - 35 = 565 mm.
        /// </summary>
        public double a = 35;
        /// 弯矩
        public double Mu = 100;
        /// 因变量有配筋面积和受压区高度
        /// 中间变量
        public double h0;
        /// <summary>
        /// Relative balanced compression zone height ξb; Mu_max is the moment reached when x =
        /// ex_b·h0.
        /// </summary>
        public double ex_b;
        /// <summary>
        /// Both ratios are percentages, since p is multiplied by 100 before being compared with
        /// p_min.
        /// </summary>
        public double p_min;
        public double p;
        /// 输出变量
        public double x;
        public double Mu_max;
        public double As_0;
        public double As;
        /// 是否超筋少筋判断
        public CalculationType caseJudge;
        public enum CalculationType { UnderReinforcedBeam, ProperlyReinforcedBeam, OverReinforcedBeam };
        public double alpha1 { get { return concrete.alpha1; } }//混凝土等效系数
        public double fc { get { return concrete.fc; } }
        public double ft { get { return concrete.ft; } }
        public double Ec { get { return concrete.Ec; } }
        public double beta1 { get { return concrete.beta1; } }
        public double e_cu { get { return concrete.e_cu; } }
        public double fy { get { return steelBar.fy; } }
        public double Es { get { return steelBar.Es; } }
        public override void parameterCalculate()
        {
            h0 = h - a;
            // fy/(e_cu·Es) is the steel yield strain divided by the concrete ultimate strain.
            ex_b = beta1 / (1 + fy / (e_cu * Es));
            p_min = MaterialTable.getMinimumReinforcementRatio(ForceType.Bending, fy, ft);
            // Mu is entered in kN·m and overwritten here with the factored value in N·mm, so each
            // extra call scales it again; reset Mu before recalculating.
            Mu = Mu * 1e6 * SafetyFactor;
        }
        public override void calculation()
        {
            parameterCalculate();
            // This is the compression-block moment about the tension steel at x = ξb·h0, in N·mm
            // like Mu.
            Mu_max = alpha1 * fc * b * h0 * h0 * ex_b * (1 - 0.5 * ex_b);//最大受压区高度极限承载弯矩
            // In this branch x, As_0 and As keep whatever values they had before.
            if (Mu > Mu_max)
            {
                caseJudge = CalculationType.OverReinforcedBeam;
            }
            else
            {
                // α1·fc·b·x·(h0 - x/2) = Mu rearranges to aa·x² - bb·x + cc = 0, whose roots are
                // h0 ± d/(2·aa). Because Mu ≤ Mu_max ≤ 0.5·α1·fc·b·h0², the value under the square
                // root is never negative here.
                double aa = alpha1 * fc * b / 2;
                double bb = alpha1 * fc * b * h0;
                double cc = Mu;
                double d = Math.Sqrt(bb * bb - 4 * aa * cc);
                double x1 = (bb + d) / 2 / aa;
                double x2 = (bb - d) / 2 / aa;
                if (x1 > 0 && x1 < h0)
                    x = x1;
                else
                    x = x2;
                // The steel area follows from moments about the compression resultant, whose lever
                // arm is h0 - 0.5x.
                As_0 = Mu / (fy * (h0 - 0.5 * x));
                // The ratio uses the gross height h, not h0; for example As_0 = 900 mm² on 300×600
                // gives 0.5%.
                p = As_0 / b / h * 100;
                // Below the minimum, the steel is raised to p_min·b·h, and p is recomputed from
                // it, so it ends up equal to p_min.
                if (p < p_min)
                {
                    caseJudge = CalculationType.UnderReinforcedBeam;
                    As = p_min / 100 * b * h;
                    p = As / b / h * 100;
                }
                else
                {
                    caseJudge = CalculationType.ProperlyReinforcedBeam;
                    As = As_0;
                }
            }
        }
        public override List<string> simpleResultOutput()
        {
            List<string> str = new List<string>();
            // Each case adds exactly one line; the over-reinforced case gives no area.
            if (caseJudge == CalculationType.UnderReinforcedBeam)
            {
                str.Add("配筋面积As\n=ρmin×b×h\n=" + MathTools.RoundStr(As) + "mm²");
            }
            else if (caseJudge == CalculationType.ProperlyReinforcedBeam)
            {
                str.Add("配筋面积As=" + MathTools.RoundStr(As) + "mm²");
            }
            else if (caseJudge == CalculationType.OverReinforcedBeam)
            {
                str.Add("Mu＞Mu,max\n请加大截面重新设计");
            }
            return str;
        }
        public override List<string> resultOutput()
        {
            List<string> str = new List<string>();
            // The factored moment is shown only when the safety factor differs from 1, converted
            // back to kN·m.
            if (isSafetyFactorEqual1 == false)
            {
                str.Add("Mu=γo×M=" + MathTools.Round(Mu / 1e6, 1) + "kN·m"); str.Add("");
            }
            str.Add("计算截面有效高度：h0\n=h-as\n=" + MathTools.Round(h0, 0) + "mm"); str.Add("");
            str.Add("计算相对受压区高度：ζb\n=β1 / (1 + fy / (εcu × Es))" + "\n=" + MathTools.Round(ex_b, 3)); str.Add("");
            str.Add("计算最小配筋率：ρmin\n=Max{0.45×ft/fy,0.2%}" + "\n=" + MathTools.Round(p_min, 2) + "%"); str.Add("");
            if (caseJudge == CalculationType.UnderReinforcedBeam)
            {
                str.Add("根据α1×fc×bx=fy×As");
                str.Add("和  Mu=fy×As(ho-0.5x)，解得：");
                str.Add("x=" + MathTools.RoundStr(x) + "mm，As=" + MathTools.RoundStr(As_0) + "mm²");
                // The ratio is recomputed from As_0 because p was overwritten with p_min in the
                // under-reinforced branch.
                str.Add("∵ρ=As/(b×h)=" + MathTools.Round(As_0 / b / h * 100, 2) + "%＜" + MathTools.Round(p_min, 2) + "%");
                str.Add("∴配筋面积As\n=ρmin×b×h\n=" + MathTools.RoundStr(As) + "mm²");
            }
            else if (caseJudge == CalculationType.ProperlyReinforcedBeam)
            {
                str.Add("根据α1×fc×bx=fy×As");
                str.Add("和  Mu=fy×As(ho-0.5x)，解得：");
                str.Add("x=" + MathTools.RoundStr(x) + "mm，As=" + MathTools.RoundStr(As_0) + "mm²");
                str.Add("∵ρ=As/(b×h)=" + MathTools.Round(p, 2) + "%≥" + MathTools.Round(p_min, 2) + "%");
                str.Add("∴配筋面积As=" + MathTools.RoundStr(As) + "mm²");
            }
            else if (caseJudge == CalculationType.OverReinforcedBeam)
            {
                str.Add("截面最大极限承载弯矩Mu,max=\nα1×fc×b×ho²×ζb×(1-0.5ζb)\n=" + MathTools.RoundStr(Mu_max / 1e6) + "kN·m");
                str.Add("∵Mu=" + MathTools.RoundStr(Mu / 1e6) + "kN·m＞Mu,max");
                str.Add("∴请加大截面重新设计");
            }
            return str;
        }
    }
}
