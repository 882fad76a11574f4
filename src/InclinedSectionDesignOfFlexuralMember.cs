/*
 * Designs the stirrups of a flexural member for a given shear force. It sorts the case into
 * detailing only, section too small, minimum reinforcement or calculated reinforcement, and
 * derives Asv/s and Asv to match. calculation first runs parameterCalculate, which converts Vu to
 * N including the safety factor, sets h0, turns alphas into radians, looks up the minimum stirrup
 * ratio and caps fyv. Comparisons are made in N, and the stored Vc and Vmax become kN only at the
 * end of each branch. The output methods switch on calculationType and read the stored fields, so
 * they follow calculation.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    ///     受剪承载力--受弯构件设计计算
    /// </summary>
    public class InclinedSectionDesignOfFlexuralMember : BasicClass
    {
        #region 受剪截面类型枚举

        /// <summary>
        ///     受剪截面类型枚举
        /// </summary>
        public enum SectionType
        {
            GeneralFlexuralMember = 0,
            ConcentratedLoadAction = 1
        }

        #endregion

        #region 计算结果类型枚举

        /// <summary>
        ///     计算结果类型枚举
        /// </summary>
        public enum CalculationType
        {
            DetailingReinforcement = 0,
            SectionResize = 1,
            CalculationReinforcement = 2,
            MinimumReinforcement = 3
        }

        #endregion

        #region 变量

        public Concrete concrete = new Concrete();
        public SteelBar steelBar = new SteelBar();
        public SteelBar steelBar_v = new SteelBar(0);

        public SectionType sectionType;

        public double a = 1000.0; //剪跨(集中荷载作用点到支座或者节点边缘的距离)
        public double b = 300.0; //截面宽度
        public double h = 500.0; //截面高度
        public double hw = 470.0; //截面腹板高度
        public double as1 = 30.0; //非预应力纵筋合力作用点至截面较近边缘的距离

        public double Asb = 0; //与剪力夹角α_s的弯起钢筋/斜拉钢筋的面积，α_s在30~60度之间
        public double alphas = 45; //弯起钢筋与构件纵轴线的夹角

        public EarthquakeGrade earthquakeGrade = EarthquakeGrade.Null;

        /// <summary>
        /// Entered as a shear force in kN; after parameterCalculate it holds γo·V in N.
        /// </summary>
        public double Vu = 100.0; //荷载计算值

        public bool isSteelExceed = false; //是否钢筋过度

        public double s = 200; //箍筋间距

        public double h0; //截面有效高度
        public double shearSpanRatio; //剪跨比
        public double acv; //系数
        public double betac;

        //结果
        public CalculationType calculationType;
        public double Vmax;
        public double Vc;

        /// <summary>
        /// ratio0 is the Asv/s the force demands, and ratio is the value adopted after the minimum
        /// check, both in mm²/mm.
        /// </summary>
        public double ratio0;
        public double ratio;
        public double Asv;
        /// <summary>
        /// The minimum stirrup ratio in percent, hence the /100 wherever it is used.
        /// </summary>
        public double pmin;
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
        public double fy => steelBar.fy;
        public double Es => steelBar.Es;
        #endregion

        #region 计算过程

        public override void parameterCalculate()
        {
            Vu *= 1000 * BasicClass.SafetyFactor;
            h0 = h - as1;
            alphas = alphas / 180 * Math.PI;
            // pmin is looked up with fyv as entered, before the 360 cap below is applied.
            pmin = MaterialTable.getMinimumReinforcementAreaRatio(earthquakeGrade, fyv, ft);
            if (fyv > 360)
            {
                isSteelExceed = true;
                steelBar_v.fy = 360;
            }
        }

        public override void calculation()
        {
            parameterCalculate();
            if (sectionType == SectionType.GeneralFlexuralMember)
                acv = 0.7;
            else
            {
                shearSpanRatio = a / h0;

                if (shearSpanRatio < 1.5)
                    shearSpanRatio = 1.5;
                else if (shearSpanRatio > 3)
                    shearSpanRatio = 3;

                acv = 1.75 / (shearSpanRatio + 1);
            }

            // Resistance without stirrups, in N; the bent-bar term is zero when Asb is 0.
            Vc = acv * ft * b * h0 + 0.8 * fy * Asb * Math.Sin(alphas);

            // When the demand is within Vc, only the minimum ratio is needed: pmin = 0.24 % and b
            // = 300 give Asv/s = 0.72 and, with s = 200, Asv = 144.
            if (Vu <= Vc)
            {
                calculationType = CalculationType.DetailingReinforcement;
                ratio0 = ratio = pmin / 100 * b;
                Asv = s * ratio;
                Vc /= 1000;
            }
            else
            {
                // The section limit is evaluated only when stirrups are needed; the hw/b points 4
                // and 6 are paired with 0.25 and 0.2 times βc·fc·b·h0.
                betac = MaterialTable.getBetacOfConcrete(fcuk);
                var hwtob = hw / b;
                var MaxLeft = 0.25 * betac * fc * b * h0;
                var MaxRight = 0.2 * betac * fc * b * h0;
                var it = new InterpolationTools(2);
                it.setParas(new double[] { 4, 6 });
                it.setValues(new double[] { MaxLeft, MaxRight });
                Vmax = it.getValue(hwtob);
                // A demand above Vmax cannot be met with stirrups, so no reinforcement is derived
                // and the output asks for a larger section.
                if (Vu > Vmax)
                {
                    calculationType = CalculationType.SectionResize;
                    Vc /= 1000;
                    Vmax /= 1000;
                }
                else
                {
                    // Stirrups carry the excess over Vc: for example Vu = 200000 N, Vc = 141141 N,
                    // fyv = 270 and h0 = 470 give 58859 / 126900 ≈ 0.464 mm²/mm.
                    ratio0 = (Vu - Vc) / (fyv * h0);
                    // ratio0/b is the stirrup ratio as a fraction; in the example 0.464/300 ≈
                    // 0.155 % is below a 0.24 % minimum, so the minimum 0.72 is adopted.
                    if (ratio0 / b < pmin / 100)
                    {
                        ratio = pmin / 100 * b;
                        calculationType = CalculationType.MinimumReinforcement;
                    }
                    else
                    {
                        ratio = ratio0;
                        calculationType = CalculationType.CalculationReinforcement;
                    }
                    Asv = s * ratio;
                    Vc /= 1000;
                    Vmax /= 1000;
                }
            }
        }
        #endregion
        #region 结果的输出

        public override List<string> simpleResultOutput()
        {
            var sr = new List<string>();
            // The label becomes γoV when the safety factor is not 1, since Vu was scaled by it.
            var str = "V";
            if (!BasicClass.isSafetyFactorEqual1)
                str = "γoV";
            switch (calculationType)
            {
                case CalculationType.DetailingReinforcement:
                    if (Asb == 0)
                    {

                        sr.Add("经计算，" + str + "≤αcv×ft×b×ho");
                    }
                    else
                    {
                        sr.Add("经计算，" + str + "≤αcv×ft×b×ho+0.8fy×Asb×sinαs");
                    }

                    // ratio is Asv/s in mm²/mm, printed with the unit text mm.
                    sr.Add("∴按构造配筋取Asv/s=b×ρsv,min=" + MathTools.RoundStr(ratio, false) + "mm");
                    sr.Add("若取箍筋间距s=" + MathTools.Round(s, 0) + "mm，\n得箍筋截面面积Asv=" + MathTools.RoundStr(Asv, false) + "mm²");

                    break;
                case CalculationType.SectionResize:
                    sr.Add("经计算，" + str + "＞Vmax=(0.25~0.2)βc×ft×b×ho");
                    sr.Add("请调整截面尺寸");
                    break;
                case CalculationType.MinimumReinforcement:
                    sr.Add("经计算，按照最小面积配筋率进行构造配筋即可");

                    sr.Add("∴按构造配筋取Asv/s=b×ρsv,min=" + MathTools.RoundStr(ratio, false) + "mm");
                    sr.Add("若取箍筋间距s=" + MathTools.Round(s, 0) + "mm，\n得箍筋截面面积Asv=" + MathTools.RoundStr(Asv, false) + "mm²"); break;
                case CalculationType.CalculationReinforcement:
                    sr.Add("Asv/s=" + MathTools.RoundStr(ratio, false) + "mm");
                    sr.Add("若取箍筋间距s=" + MathTools.Round(s, 0) + "mm，\n得箍筋截面面积Asv=" + MathTools.RoundStr(Asv, false) + "mm²"); break;
            }

            return sr;
        }

        public override List<string> resultOutput()
        {
            var str = "V";
            if (!BasicClass.isSafetyFactorEqual1)
                str = "γoV";
            var sr = new List<string>();
            if (isSteelExceed)
                sr.Add("取fyv=360Mpa");
            sr.Add("ho=h-as=" + MathTools.Round(h0, 1) + "mm");

            sr.Add("");
            // For SectionResize only the limit check is printed and the method returns early,
            // since that case has no stirrup values.
            if (calculationType == CalculationType.SectionResize)
            {
                sr.Add("hw/b=" + MathTools.Round(hw / b, 2));
                sr.Add("取βc=" + MathTools.Round(betac, 3));
                sr.Add("Vmax=(0.25~0.2)βc×ft×b×ho");
                sr.Add("=" + MathTools.RoundStr(Vmax, false) + "kN");
                sr.Add("经计算，" + str + "＞Vmax");
                sr.Add("∴请调整截面尺寸");
                return sr;
            }

            if (sectionType == SectionType.GeneralFlexuralMember)
            {
                sr.Add("该截面为一般受弯构件");
                sr.Add("取αcv=0.7");
            }
            else
            {
                sr.Add("该截面集中荷载作用占75%以上");
                sr.Add("λ=a/h0=" + MathTools.Round(shearSpanRatio, 2));
                sr.Add("取αcv=1.75/(λ+1)=" + MathTools.Round(acv, 3));
            }

            if (Asb == 0)
            {
                sr.Add("Vc=αcv×ft×b×ho");
            }
            else
            {
                sr.Add("Vc=αcv×ft×b×ho+0.8fy×Asb×sinαs");
            }

            sr.Add("=" + MathTools.RoundStr(Vc, false) + "kN");
            if (calculationType == CalculationType.DetailingReinforcement)
            {
                sr.Add("经计算，" + str + "≤Vc");
                sr.Add("∴按构造配筋取Asv/s=b×ρsv,min");
                // Prints pmin as a percent and b in mm, the product that gives ratio.
                sr.Add("=" + MathTools.Round(pmin, 3) + "%×" + MathTools.Round(b, 1));
                sr.Add("=" + MathTools.RoundStr(ratio, false));
            }
            else
            {
                sr.Add("经计算，" + str + "＞Vc");
                sr.Add("");
                sr.Add("hw/b=" + MathTools.Round(hw / b, 2));
                sr.Add("取βc=" + MathTools.Round(betac, 3));
                sr.Add("Vmax=(0.25~0.2)βc×ft×b×ho");
                sr.Add("=" + MathTools.RoundStr(Vmax, false) + "kN");
                sr.Add("经计算，V≤Vmax");

                if (Asb == 0)
                {
                    sr.Add("由" + str + "=αcv×ft×b×ho+fyv×Asv/s×ho");
                }
                else
                {
                    sr.Add("由" + str + "=αcv×ft×b×ho+fyv×Asv/s×ho+0.8fy×Asb×sinαs");
                }

                if (calculationType == CalculationType.MinimumReinforcement)
                {
                    sr.Add("得Asv/s=" + MathTools.RoundStr(ratio0, false) + "mm＜b×ρsv,min");
                    sr.Add("其中，ρsv,min=" + MathTools.Round(pmin, 3) + "%");
                    sr.Add("∴按构造配筋取Asv/s=b×ρsv,min=" + MathTools.RoundStr(ratio, false) + "mm");
                }
                else
                {
                    sr.Add("得Asv/s=" + MathTools.RoundStr(ratio0, false) + "mm≥b×ρsv,min");
                    sr.Add("其中，ρsv,min=" + MathTools.Round(pmin, 3) + "%");
                }
            }

            sr.Add("");
            // Every case except SectionResize reaches this line.
            sr.Add("若取箍筋间距s=" + MathTools.Round(s, 0) + "mm，\n得箍筋截面面积Asv=" + MathTools.RoundStr(Asv, false) + "mm²");
            return sr;
        }
        #endregion
    }
}
