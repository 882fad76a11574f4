/*
 * Solves for the stirrup ratio Asv/s that lets an eccentrically loaded rectangular member carry a
 * given shear. calculation runs parameterCalculate, which converts the inputs to N, N·mm and mm
 * and scales the applied shear by γo. It then picks λ by sectionType, caps the axial force at
 * 0.3·fc·A, solves the shear equation for Asv/s, and finds Asv at the assumed spacing. A negative
 * ratio means the concrete and axial terms already carry the shear; both output methods branch on
 * that sign and must run after calculation.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 承受偏心荷载构件的斜截面受剪复合配筋设计
    /// </summary>
    public class InclinedSectionDesignOfEccentricLoadedMember : BasicClass
    {
        public enum SectionType { FrameColumn, FrameColumnInLayer, UniformLoad, ConcentratedLoad, UserDefine };
        public Concrete concrete = new Concrete();
        public SteelBar steelBar_v = new SteelBar(0);
        public double Nc = 100;
        public double Mc = 50;
        /// <summary>
        /// Vu is the applied shear, not a capacity: it is entered in kN and holds N times γo after
        /// parameterCalculate.
        /// </summary>
        public double Vu = 20;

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
        /// s is the assumed stirrup spacing in mm that turns ratio into Asv; acv, ratio and Asv are
        /// written by calculation.
        /// </summary>
        public double acv, ratio, Asv, s = 200;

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
            // Hn m→mm, Nc kN→N, Mc kN·m→N·mm. Mc and Vu, the applied shear in kN, are both
            // multiplied by γo, so λ = M/(V·h0) does not change with γo.
            Hn *= 1000;
            Nc *= 1000;
            Mc *= 1E6 * SafetyFactor;
            Vu = Vu * 1000 * SafetyFactor;
            if (fyv > 360)
            {
                isSteelExceed = true;
                steelBar_v.fy = 360;
            }
        }

        public override void calculation()
        {
            parameterCalculate();
            // UserDefine has no branch here, so λ keeps the value already in shearSpanRatio, which
            // is 1.5 by default.
            switch (sectionType) //计算剪跨比
            {
                case SectionType.FrameColumn:
                    // Example: Mc = 5e7 N·mm, Vu = 2e4 N with γo = 1, and h0 = 470 mm give λ ≈
                    // 5.32, which is clamped to 3.
                    shearSpanRatio = Mc / Vu / h0;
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

            // λ = 3 gives acv = 0.4375 and λ = 1.5 gives 0.7.
            acv = 1.75 / (shearSpanRatio + 1);
            double Ncmax = 0.3 * fc * A;
            // The axial force credited to shear is capped at 0.3·fc·A. The stored Nc is replaced,
            // so resultOutput tests Nc >= Ncmax to tell that the cap acted.
            Nc = (Nc < Ncmax) ? Nc : Ncmax;
            // This solves Vu = acv·ft·b·h0 + fyv·(Asv/s)·h0 + 0.07·Nc for Asv/s in mm²/mm; there
            // is no division by γo because the demand Vu already carries it.
            ratio = (Vu - acv * ft * b * h0 - 0.07 * Nc) / fyv / h0;
            // For example, ratio 0.5 with s = 200 gives Asv = 100 mm².
            Asv = s * ratio;
        }

        public override List<string> simpleResultOutput()
        {
            string VDesc = "V";
            if (!isSafetyFactorEqual1) VDesc = "γoV";
            List<string> output = new List<string>();
            // Only a strictly negative ratio is treated as needing no calculated stirrups; a ratio
            // of exactly 0 is reported as Asv/s = 0 with Asv = 0.
            if (ratio < 0) output.Add("∵经计算，" + VDesc + "≤αcv×ft×b×ho+0.07N\n∴按照构造配筋即可");
            else
            {
                output.Add("Asv/s=" + MathTools.RoundStr(ratio, false) + "mm");
                output.Add("若取箍筋间距s=" + MathTools.Round(s, 0) + "mm，\n得箍筋截面面积Asv=" + MathTools.RoundStr(Asv, false) + "mm²");
                output.Add("另，该配筋尚需满足11.4.17体积配箍率的规定");
            }
            return output;
        }

        public override List<string> resultOutput()
        {
            List<string> output = new List<string>();
            string VDesc = "V";
            if (!isSafetyFactorEqual1) VDesc = "γoV";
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
            // Nc holds the capped value, so this line prints when the cap acted or when Nc already
            // equalled the cap.
            if (Nc >= Ncmax)
                output.Add("取Nc=0.3×fc×A=" + MathTools.RoundStr(Nc/1000, false) + "kN");

            output.Add("由" + VDesc + "=αcv×ft×b×ho+fyv×Asv/s×ho+0.07N");
            // This is the same sign test as in simpleResultOutput, so the short and full outputs
            // reach the same conclusion.
            if (ratio < 0)
            {
                output.Add("解得Asv/s=" + MathTools.RoundStr(ratio, false) + "mm≤0");
                output.Add("∴按照构造配筋即可");
            }
            else
            {
                output.Add("解得Asv/s=" + MathTools.RoundStr(ratio, false) + "mm");
                output.Add("");
                output.Add("若取箍筋间距s=" + MathTools.Round(s, 0) + "mm，\n得箍筋截面面积Asv=" + MathTools.RoundStr(Asv, false) + "mm²");
                output.Add("另，该配筋尚需满足11.4.17体积配箍率的规定");
            }

            return output;
        }
    }
}
