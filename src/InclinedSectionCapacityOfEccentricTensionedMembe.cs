/*
 * Computes the inclined-section shear capacity Vu of a member under axial tension, then formats
 * the working as text lines. calculation first runs parameterCalculate, which scales the inputs in
 * place and caps fyv. It then picks the shear span ratio by section type, adds the concrete and
 * stirrup shares, subtracts the tension term and divides by the safety factor. Both output methods
 * only read the public fields that calculation leaves behind, so they are meant to be called after
 * it.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    ///     受剪承载力计算（弯矩，剪力，拉力)的结果显示方式
    /// </summary>
    public class InclinedSectionCapacityOfEccentricTensionedMembe : BasicClass
    {
        #region 受剪截面类型枚举

        /// <summary>
        ///     受剪截面类型枚举
        /// </summary>
        public enum SectionType
        {
            FrameColumn = 0,
            FrameColumnInLayer = 1,
            UniformLoad = 2,
            ConcentratedLoad = 3,
            UserDefine = 4
        }

        #endregion

        #region 变量

        public Concrete concrete = new Concrete();
        public SteelBar steelBar_v = new SteelBar(0);

        /// <summary>
        /// With UserDefine no case in calculation's switch applies, so the caller-set
        /// shearSpanRatio is used unchanged.
        /// </summary>
        public SectionType sectionType;

        public double N = 100; //轴向拉力
        public double Mc = 50;
        public double Vc = 20;
        public double a = 1000; //集中力距离
        public double b = 300; //截面宽度
        public double h = 500; //截面高度
        public double as1 = 30; //非预应力纵筋合力作用点至截面较近边缘的距离
        public double Hn = 3; //柱净高

        public double Asv = 314; //箍筋面积
        public double s = 200; //箍筋间距

        public double h0; //截面有效高度

        public bool isSteelExceed = false; //是否钢筋过度

        public double shearSpanRatio = 1.5; //剪跨比
        public double acv; //系数
        public double Vsv_0; //Vsv
        public double Vsv; //箍筋部分受剪承载力
        public double Vu;

        #endregion

        #region 重要参数

        public double alpha1 => concrete.alpha1;
        public double fc => concrete.fc;
        public double fcuk => concrete.fcuk;
        public double ft => concrete.ft;
        public double Ec => concrete.Ec;
        public double beta1 => concrete.beta1;
        public double e_cu => concrete.e_cu;

        public double fyv => steelBar_v.fy;
        #endregion

        #region 计算过程
        public override void parameterCalculate()
        {
            // With the defaults h0 = 500 - 30 = 470; every capacity term below is proportional to
            // it.
            h0 = h - as1;
            // Scales the kN, kN·m and m inputs to N, N·mm and mm so they match the mm section
            // sizes; the fields are overwritten, so they hold the scaled values afterwards.
            N *= 1000;
            Mc *= 1E6;
            Vc *= 1000;
            Hn *= 1000;
            // Stirrup strength above 360 is limited to 360; the flag makes resultOutput print the
            // substituted value.
            if (fyv > 360)
            {
                isSteelExceed = true;
                steelBar_v.fy = 360;
            }
        }

        public override void calculation()
        {
            parameterCalculate();

            switch (sectionType)
            {
                case SectionType.FrameColumn:
                    // λ = M/(V·h0); the defaults give 50e6 / 20e3 / 470 ≈ 5.32, which is clamped
                    // down to 3.
                    shearSpanRatio = Mc / Vc / h0;
                    if (shearSpanRatio < 1)
                        shearSpanRatio = 1;
                    else if (shearSpanRatio > 3)
                        shearSpanRatio = 3;
                    break;
                case SectionType.FrameColumnInLayer:
                    // The defaults give 3000 / 940 ≈ 3.19, clamped to 3.
                    shearSpanRatio = Hn / (2 * h0);
                    if (shearSpanRatio < 1)
                        shearSpanRatio = 1;
                    else if (shearSpanRatio > 3)
                        shearSpanRatio = 3;
                    break;
                case SectionType.ConcentratedLoad:
                    // Unlike the two column cases, the lower clamp here is 1.5; a = 1000 over h0 =
                    // 470 gives λ ≈ 2.13.
                    shearSpanRatio = a / h0;
                    if (shearSpanRatio < 1.5)
                        shearSpanRatio = 1.5;
                    else if (shearSpanRatio > 3)
                        shearSpanRatio = 3;
                    break;
                case SectionType.UniformLoad:
                    shearSpanRatio = 1.5;
                    break;
            }

            // λ = 3 gives αcv = 0.4375, λ = 1 gives the largest value 0.875, and λ ≈ 2.13 gives
            // about 0.559.
            acv = 1.75 / (shearSpanRatio + 1);
            Vsv_0 = fyv * Asv * h0 / s;
            // Vsv is never taken below 0.36·ft·b·h0; for example ft = 1.43 with the default b and
            // h0 gives 72587 N, which replaces any smaller stirrup term.
            if (Vsv_0 < 0.36 * ft * b * h0)
                Vsv = 0.36 * ft * b * h0;
            else
                Vsv = Vsv_0;

            // The axial tension lowers capacity by 0.2N (20000 N for the default 100 kN), and Vu
            // is floored at Vsv so a large tension cannot push it below the stirrup share.
            Vu = acv * ft * b * h0 + Vsv - 0.2 * N;
            if (Vu < Vsv)
                Vu = Vsv;

            // Converts N to kN before the safety factor γo is applied.
            Vu /= 1000;
            Vu /= BasicClass.SafetyFactor;
        }
        #endregion
        #region 结果的输出
        public override List<string> simpleResultOutput()
        {
            var sr = new List<string>();
            sr.Add("∴抗剪承载力Vu=\n=" + MathTools.RoundStr(Vu, false) + "kN");
            return sr;
        }
        public override List<string> resultOutput()
        {
            var sr = new List<string>();
            if (isSteelExceed)
                sr.Add("取fyv=360Mpa");
            sr.Add("ho=h-as=" + MathTools.Round(h0, 1) + "mm");
            sr.Add("");

            switch (sectionType)
            {
                case SectionType.FrameColumn:
                    sr.Add("λ=M/(V×h0)=" + MathTools.Round(shearSpanRatio, 3));
                    break;
                case SectionType.FrameColumnInLayer:
                    sr.Add("当反弯点在层高范围内时，λ=Hn/(2×h0)=" + MathTools.Round(shearSpanRatio, 3));
                    break;
                case SectionType.ConcentratedLoad:
                    sr.Add("当集中荷载作用75%以上时，λ=a/h0=" + MathTools.Round(shearSpanRatio, 3));
                    break;
                case SectionType.UniformLoad:
                    sr.Add("当承受均布荷载时，λ=1.5");
                    break;
                case SectionType.UserDefine:
                    sr.Add("λ=" + MathTools.Round(shearSpanRatio, 3));
                    break;
            }

            sr.Add("取αcv=1.75/(λ+1)=" + MathTools.Round(acv, 3));
            sr.Add("Vsv=fyv×Asv/s×ho");
            // Repeats the comparison made in calculation so the printed branch matches the Vsv
            // actually chosen.
            if (Vsv_0 < 0.36 * ft * b * h0)
            {
                sr.Add("=" + MathTools.RoundStr(Vsv_0 / 1000, false) + "kN＜0.36×ft×b×ho");
                sr.Add("∴取Vsv=" + MathTools.RoundStr(Vsv / 1000, false) + "kN");
            }
            else
            {
                sr.Add("=" + MathTools.RoundStr(Vsv_0 / 1000, false) + "kN≥0.36×ft×b×ho");
            }

            sr.Add("");
            // The formula text drops /γo when the safety factor is 1; the number printed is the
            // same stored Vu either way.
            if (BasicClass.isSafetyFactorEqual1)
                sr.Add("∴Vu=Max{αcv×ft×b×ho+Vsv-0.2N,Vsv}");
            else
                sr.Add("∴Vu=Max{αcv×ft×b×ho+Vsv-0.2N,Vsv}/γo");
            sr.Add("=" + MathTools.RoundStr(Vu, false) + "kN");

            return sr;

        }
        #endregion
    }
}
