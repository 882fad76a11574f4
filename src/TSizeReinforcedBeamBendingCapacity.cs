/*
 * Checks the bending capacity of a T-section with given tension and compression steel areas,
 * deciding whether the compression zone stays in the flange (first type) or enters the web (second
 * type). calculation calls parameterCalculate, then compares the tension steel force with the
 * flange concrete force plus the compression steel force. First-type sections are passed to a
 * DoubleReinforcedBeamBendingCapacity over a bf-wide rectangle, whose Mu and text are reused.
 * Second-type sections solve the compression zone height directly, with a separate steel-stress
 * solution when it exceeds ξb·h0. Mu and caseJudge are then read by the two output methods, so
 * calculation must run first.
 */
using System.Collections.Generic;

namespace Algorithm
{
    public class TSizeReinforcedBeamBendingCapacity : BasicClass
    {
        /// <summary>
        /// 自变量有混凝土强度等级、钢筋种类、截面尺寸、配筋面积
        /// </summary>
        /// 种类及强度等级
        public Concrete concrete = new Concrete();
        public SteelBar steelBar1 = new SteelBar();
        public SteelBar steelBar2 = new SteelBar();
        /// 截面尺寸
        public double b = 250;
        /// <summary>
        /// Flange width bf and, two lines down, flange thickness hf; the overhang (bf - b)·hf
        /// enters every second-type equation.
        /// </summary>
        public double bf = 600;
        public double h = 800;
        public double hf = 120;
        /// <summary>
        /// as1 locates the tension steel As1 and gives h0; as2 locates the compression steel As2
        /// and sets its lever arm h0 - as2.
        /// </summary>
        public double as1 = 35;
        public double as2 = 35;
        /// 配筋面积
        public double As1 = 1256;
        public double As2 = 1256;
        /// 因变量承载弯矩
        /// 中间变量
        public DoubleReinforcedBeamBendingCapacity drbbc;
        private double h0 = 0, ex_b = 0, p_min = 0;
        public CalculationType caseJudge;
        /// <summary>
        /// M1 and M2 are in kN·m after dividing N·mm by 1e6; os1 is the tension steel stress in the
        /// over-reinforced case.
        /// </summary>
        public double p, x0, x, os1, M1, M2, Mu;
        public enum CalculationType { FirstSection, FirstSectionUnderReinforcedBeam, SecondSection, SecondSectionOverReinforcedBeam };
        public double alpha1 { get { return concrete.alpha1; } }//混凝土等效系数
        public double fc { get { return concrete.fc; } }
        public double ft { get { return concrete.ft; } }
        public double Ec { get { return concrete.Ec; } }
        public double beta1 { get { return concrete.beta1; } }
        public double e_cu { get { return concrete.e_cu; } }
        public double fy1 { get { return steelBar1.fy; } }
        public double Es1 { get { return steelBar1.Es; } }
        public double fy2 { get { return steelBar2.fy; } }
        public double Es2 { get { return steelBar2.Es; } }
        public override void parameterCalculate()
        {
            h0 = h - as1;
            ex_b = beta1 / (1 + fy1 / (e_cu * Es1));
            p_min = MaterialTable.getMinimumReinforcementRatio(ForceType.Bending, fy1, ft);
            // This ratio uses b·h0, unlike the b·h ratio in the rectangular design class.
            p = As1 / (b * h0) * 100;
        }
        public override void calculation()
        {
            parameterCalculate();
            // If the tension force can be balanced by the full flange plus compression steel, the
            // neutral axis lies within the flange.
            if (fy1 * As1 <= alpha1 * fc * bf * hf + fy2 * As2)
            {
                // A first-type T-section acts like a rectangle of width bf, so the same materials,
                // covers and areas are handed to the rectangular check.
                drbbc = new DoubleReinforcedBeamBendingCapacity();
                drbbc.b = bf;
                drbbc.h = h;
                drbbc.concrete = concrete;
                drbbc.steelBar1 = steelBar1;
                drbbc.steelBar2 = steelBar2;
                drbbc.as1 = as1;
                drbbc.as2 = as2;
                drbbc.As1 = As1;
                drbbc.As2 = As2;
                drbbc.calculation();
                // The rectangular result decides between the two first-type labels.
                if (drbbc.caseJudge == DoubleReinforcedBeamBendingCapacity.CalculationType.UnderReinforcedBeam)
                    caseJudge=CalculationType.FirstSectionUnderReinforcedBeam;
                else
                    caseJudge = CalculationType.FirstSection;
                Mu = drbbc.Mu;
            }
            else
            {
                // From α1·fc·[b·x + (bf - b)·hf] = fy1·As1 - fy2·As2, with the whole tension steel
                // assumed to have yielded.
                x0 = ((fy1 * As1 - fy2 * As2) / alpha1 / fc - (bf - b) * hf) / b;
                // A zone deeper than ξb·h0 means the tension steel does not yield, so x0 is not
                // kept.
                if (x0 > ex_b * h0)
                {
                    caseJudge = CalculationType.SecondSectionOverReinforcedBeam;
                    // As1_1 is the tension steel that balances the compression steel; the rest,
                    // As1_2, balances the concrete.
                    double As1_1 = As2 * fy2 / fy1;
                    double As1_2 = As1 - As1_1;
                    // This is the compression steel couple taken about the tension steel.
                    M2 = fy2 * As2 * (h0 - as2) / 1e6;
                    // Substituting σs = fy1·(x/h0 - 0.8)/(ξb - 0.8) into α1·fc·b·x + α1·fc·(bf -
                    // b)·hf = σs·As1_2 gives a linear equation coefA·x = coefB.
                    double coefA = fy1 * As1_2 / (ex_b - 0.8) / h0 - alpha1 * fc * b;
                    double coefB = 0.8 * fy1 * As1_2 / (ex_b - 0.8) + alpha1 * fc * (bf - b) * hf;
                    x = coefB / coefA;
                    // At x = ξb·h0 this gives fy1; deeper zones give a lower stress.
                    os1 = fy1 * (x / h0 - 0.8) / (ex_b - 0.8);
                    // σs·As1_2 balances the web and the flange overhangs, each taken about its own
                    // centroid.
                    M1 = (alpha1 * fc * b * x * (h0 - x / 2) + alpha1 * fc * (bf - b) * hf * (h0 - hf / 2)) / 1e6;
                    // Here the capacity is divided by SafetyFactor, whereas the design class
                    // multiplies the load moment by it.
                    Mu = (M1 + M2) / SafetyFactor;
                }
                else
                {
                    x = x0;
                    caseJudge = CalculationType.SecondSection;
                    // Sum of the web, flange-overhang and compression-steel moments about the
                    // tension steel, converted to kN·m.
                    Mu = (alpha1 * fc * b * x * (h0 - 0.5 * x) + alpha1 * fc * (bf - b) * hf * (h0 - 0.5 * hf) + fy2 * As2 * (h0 - as2)) / 1e6 / SafetyFactor;
                }
            }
        }
        public override List<string> simpleResultOutput()
        {
            List<string> str = new List<string>();
            // Only FirstSection adds a type label; every case then prints Mu.
            switch(caseJudge)
            {
                case CalculationType.FirstSection:
                    str.Add("此梁为第一类T形截面");
                    break;
            }
            str.Add("抗弯承载力Mu=" + MathTools.RoundStr(Mu) + "kN·m");
            return str;
        }
        public override List<string> resultOutput()
        {
            List<string> str = new List<string>();
            switch(caseJudge)
            {
                case CalculationType.FirstSection:
                case CalculationType.FirstSectionUnderReinforcedBeam:
                    str.Add("∵fy×As≤α1×fc×bf'×hf'+fy'×As'");
                    str.Add("∴此截面为第一类T形截面，按照bf'×h的矩形截面进行计算");str.Add("");
                    // The rectangular check's step-by-step text is appended after the type
                    // explanation.
                    MaterialTable.MergeStrList(str, drbbc.resultOutput());
                    break;
                case CalculationType.SecondSection:
                    str.Add("∵fy×As＞α1×fc×bf'×hf'+fy'×As'");
                    str.Add("∴此截面为第二类T形截面");str.Add("");
                    str.Add("由α1×fc×[b×x+(bf'-b)×hf']=fy×As-fy'×As'");
                    // The first-pass height x0 is printed; the over-reinforced case later prints
                    // the corrected x.
                    str.Add("求得x=" + MathTools.Round(x0, 1) + "mm");
                    str.Add("∵ζ=x/ho≤ζb");
                    str.Add("∴此梁为适筋梁");
                    str.Add("抗弯承载力Mu\n" + 
                            "=α1×fc×b×x×(ho-0.5x)+α1×fc×(bf'-b)×hf'×(ho-0.5hf')+fy'×As'×(ho-as')" + "\n" +
                            "=" + MathTools.RoundStr(Mu) + "kN·m");
                    break;
                case CalculationType.SecondSectionOverReinforcedBeam:
                    str.Add("∵fy×As＞α1×fc×bf'×hf'+fy'×As'");
                    str.Add("∴此截面为第二类T形截面");str.Add("");
                    str.Add("由α1×fc×[b×x+(bf'-b)×hf']=fy×As-fy'×As'");
                    str.Add("求得x=" + MathTools.Round(x0, 1) + "mm");
                    str.Add("∵ζ=x/ho＞ζb");
                    str.Add("∴此梁为超筋梁");
                    str.Add("根据σs=fy(ζ-0.8)/(ζb-0.8)及ζ=x/ho");
                    str.Add("代入α1×fc×(bf'-b)×hf'+α1×fc×b×x=σs×As");
                    str.Add("求得x=" + MathTools.Round(x, 1) + "mm");
                    str.Add("As1和压区混凝土形成的截面抵抗弯矩Mu1=α1×fc×b×x×(ho-0.5x)+α1×fc×(bf'-b)×hf'×(ho-0.5hf')=" + MathTools.RoundStr(M1) + "kN·m");
                    str.Add("As2和As'形成的截面抵抗弯矩Mu'\n=fy'×As'×(ho-as'))=" + MathTools.RoundStr(M2) + "kN·m");
                    // The printed formula includes γo only when the safety factor is not 1.
                    if (isSafetyFactorEqual1)
                        str.Add("抗弯承载力Mu\n=Mu1+Mu'\n=" + MathTools.RoundStr(Mu) + "kN·m");
                    else
                        str.Add("抗弯承载力Mu\n=(Mu1+Mu')/γo\n=" + MathTools.RoundStr(Mu) + "kN·m");
                    break;
            }
            return str;
        }
    }
}
