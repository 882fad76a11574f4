/*
 * Computes the shear capacity of an eccentrically loaded rectangular member that has given
 * stirrups. calculation first calls parameterCalculate, which converts the input fields in place
 * to N, N·mm and mm and caps fyv at 360. It then picks the shear span ratio λ by sectionType, caps
 * the axial force, and stores Vu in kN divided by SafetyFactor. The output methods only read what
 * calculation left in the fields, so they must run after it. Because the conversions rewrite the
 * inputs, each run expects Hn, Nc, Mc and Vc to still hold m, kN, kN·m and kN.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 偏心受荷构件的斜截面受剪承载力计算
    /// </summary>
    public class InclinedSectionCapacityOfEccentricLoadedMember : BasicClass
    {
        /// <summary>
        /// UserDefine has no branch in calculation, so λ stays at whatever shearSpanRatio holds
        /// when calculation runs.
        /// </summary>
        public enum SectionType { FrameColumn, FrameColumnInLayer, UniformLoad, ConcentratedLoad, UserDefine };
        public Concrete concrete = new Concrete();
        public SteelBar steelBar_v = new SteelBar(0);
        /// <summary>
        /// Nc, Mc and Vc are entered in kN, kN·m and kN; Vc only feeds λ, and only in the
        /// FrameColumn case.
        /// </summary>
        public double Nc = 100;
        public double Mc = 50;
        public double Vc = 20;

        public SectionType sectionType = SectionType.FrameColumn;
        public double a = 1000;
        public double b = 300;
        public double h = 500;
        public double as1 = 30;
        public double h0;
        public double A;
        public double Hn = 3;
        public bool isSteelExceed = false;
        public double shearSpanRatio = 1.5;

        /// <summary>
        /// Asv in mm² and spacing s in mm are inputs; acv and Vu are written by calculation.
        /// </summary>
        public double Asv = 314, s = 200, acv, Vu;

        public double alpha1 { get { return concrete.alpha1; } }
        public double fc { get { return concrete.fc; } }
        public double fcuk { get { return concrete.fcuk; } }
        public double ft { get { return concrete.ft; } }
        public double Ec { get { return concrete.Ec; } }
        public double beta1 { get { return concrete.beta1; } }
        public double e_cu { get { return concrete.e_cu; } }

        public double fyv { get { return steelBar_v.fy; } }

        //计算中间变量、单位换算及钢筋级别验算
        public override void parameterCalculate()
        {
            h0 = h - as1;
            A = b * h;
            Hn *= 1000;
            Nc *= 1000;
            Mc *= 1E6;
            Vc *= 1000;
            // The 360 cap is applied by changing the shared SteelBar object, and isSteelExceed
            // tells resultOutput to print the capped value.
            if (fyv > 360)
            {
                isSteelExceed = true;
                steelBar_v.fy = 360;
            }
        }

        public override void calculation()
        {
            parameterCalculate();
            switch (sectionType) //计算剪跨比
            {
                case SectionType.FrameColumn:
                    // Example with the defaults: Mc = 5e7 N·mm, Vc = 2e4 N and h0 = 470 mm give λ
                    // ≈ 5.32, which is clamped to 3.
                    shearSpanRatio = Mc / Vc / h0;
                    if (shearSpanRatio < 1) shearSpanRatio = 1;
                    else if (shearSpanRatio > 3) shearSpanRatio = 3;
                    break;
                case SectionType.FrameColumnInLayer:
                    shearSpanRatio = Hn / (2 * h0);
                    if (shearSpanRatio < 1) shearSpanRatio = 1;
                    else if (shearSpanRatio > 3) shearSpanRatio = 3;
                    break;
                case SectionType.ConcentratedLoad:
                    shearSpanRatio = a / h0;
                    if (shearSpanRatio < 1.5) shearSpanRatio = 1.5;
                    else if (shearSpanRatio > 3) shearSpanRatio = 3;
                    break;
                case SectionType.UniformLoad:
                    shearSpanRatio = 1.5;
                    break;
            }

            // For the clamped cases λ lies in 1..3, so acv runs from 0.875 down to 0.4375; λ = 3
            // gives 1.75/4 = 0.4375.
            acv = 1.75 / (shearSpanRatio + 1);
            double Ncmax = 0.3 * fc * A;
            // Nc is overwritten with the capped value, so the output tests Nc >= Ncmax to tell
            // that the cap acted.
            Nc = (Nc < Ncmax) ? Nc : Ncmax;
            // All three terms come out in N here; the next two lines turn the sum into kN and
            // apply γo.
            Vu = acv * ft * b * h0 + fyv * Asv * h0 / s + 0.07 * Nc;
            Vu /= 1000;
            Vu /= SafetyFactor;
        }

        public override List<string> simpleResultOutput()
        {
            List<string> output = new List<string>();
            // Vu is read as calculation left it, already in kN and divided by SafetyFactor.
            output.Add("∴抗剪承载力Vu=\n=" + MathTools.RoundStr(Vu, false) + "kN");
            return output;
        }

        public override List<string> resultOutput()
        {
            List<string> output = new List<string>();
            // The lines follow the order of the hand calculation, and the λ line is chosen by the
            // same sectionType switch that calculation uses.
            if (isSteelExceed) output.Add("取fyv=360Mpa");
            output.Add("A=b×h=" + MathTools.Round(A, 1) + "mm²");
            output.Add("ho=h-as=" + MathTools.Round(h0, 1) + "mm");

            output.Add("");
            switch (sectionType) //计算剪跨比
            {
                case SectionType.FrameColumn:
                    output.Add("λ=M/(V×h0)=" + MathTools.Round(shearSpanRatio, 3));
                    break;
                case SectionType.FrameColumnInLayer:
                    output.Add("当反弯点在层高范围内时，λ=Hn/(2×h0)=" + MathTools.Round(shearSpanRatio, 3));
                    break;
                case SectionType.ConcentratedLoad:
                    output.Add("当集中荷载作用75%以上时，λ=a/h0=" + MathTools.Round(shearSpanRatio, 3));
                    break;
                case SectionType.UniformLoad:
                    output.Add("当承受均布荷载时，λ=1.5");
                    break;
                case SectionType.UserDefine:
                    output.Add("λ=" + MathTools.Round(shearSpanRatio, 3));
                    break;
            }
            output.Add("取αcv=1.75/(λ+1)=" + MathTools.Round(acv, 3));
            double Ncmax = 0.3 * fc * A;
            if (Nc >= Ncmax)
                output.Add("取Nc=0.3×fc×A=" + MathTools.RoundStr(Nc/1000, false) + "kN");
            // Only the printed formula changes with SafetyFactor; Vu was already divided by it in
            // calculation.
            if (isSafetyFactorEqual1)
                output.Add("∴Vu=αcv×ft×b×ho+fyv×Asv/s×ho+0.07N");
            else
                output.Add("∴Vu=(αcv×ft×b×ho+fyv×Asv/s×ho+0.07N)/γo");
            output.Add("=" + MathTools.RoundStr(Vu, false) + "kN");
            return output;
        }
    }
}
