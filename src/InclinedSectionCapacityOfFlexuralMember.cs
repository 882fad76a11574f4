/*
 * Computes the shear capacity of a flexural member from concrete, stirrup and bent-bar shares,
 * caps it by a section-size limit, and formats the steps as text. calculation runs
 * parameterCalculate first, which sets h0, converts alphas to radians in place and caps fyv at
 * 360. The results sit in public fields that the two output methods read, so those methods follow
 * calculation.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    ///     受剪承载力计算（受弯构件）的结果显示方式
    /// </summary>
    public class InclinedSectionCapacityOfFlexuralMember : BasicClass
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

        public double Asb = 308; //与剪力夹角α_s的弯起钢筋/斜拉钢筋的面积，α_s在30~60度之间
        public double alphas = 45; //弯起钢筋与构件纵轴线的夹角

        public double Asv = 314; //箍筋面积
        public double s = 200; //箍筋间距

        public bool isSteelExceed = false; //是否钢筋过度

        public double h0; //截面有效高度
        public double shearSpanRatio; //剪跨比
        public double acv; //系数
        public double betac;
        public double Vu;
        public double V; //荷载计算值
        public double Vmax; //荷载计算最大值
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
            h0 = h - as1;
            // alphas is overwritten in radians for Math.Sin; 45 becomes about 0.785.
            alphas = alphas / 180 * Math.PI;
            if (fyv > 360)
            {
                isSteelExceed = true;
                steelBar_v.fy = 360;
            }
        }

        public override void calculation()
        {
            parameterCalculate();
            // General members use a fixed αcv of 0.7; otherwise λ = a/h0 is clamped to [1.5, 3],
            // e.g. 1000/470 ≈ 2.13 gives αcv ≈ 0.559.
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

            // Concrete, stirrup and bent-bar terms summed in N and then converted to kN; with Asb
            // = 0 the bent-bar term drops out.
            V = acv * ft * b * h0 + fyv * Asv * h0 / s + 0.8 * fy * Asb * Math.Sin(alphas);
            V /= 1000;

            // The upper limit depends on hw/b: the points 4 and 6 are paired with 0.25 and 0.2
            // times βc·fc·b·h0 respectively.
            betac = MaterialTable.getBetacOfConcrete(fcuk);
            var hwtob = hw / b;
            var MaxLeft = 0.25 * betac * fc * b * h0;
            var MaxRight = 0.2 * betac * fc * b * h0;
            var it = new InterpolationTools(2);
            it.setParas(new double[] { 4, 6 });
            it.setValues(new double[] { MaxLeft, MaxRight });
            Vmax = it.getValue(hwtob);
            Vmax /= 1000;

            // Vu is the smaller of V and Vmax, both already in kN, then divided by the safety
            // factor.
            Vu = Vmax < V ? Vmax : V;
            Vu /= BasicClass.SafetyFactor;
        }
        #endregion
        #region 结果的输出
        public override List<string> simpleResultOutput()
        {
            var sr = new List<string>();
            sr.Add("∴抗剪承载力V=\n=" + MathTools.RoundStr(Vu, false) + "kN");
            return sr;
        }
        public override List<string> resultOutput()
        {
            var sr = new List<string>();
            if (isSteelExceed)
                sr.Add("取fyv=360Mpa");

            sr.Add("ho=h-as=" + MathTools.Round(h0, 1) + "mm");
            sr.Add("");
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
            sr.Add("V=αcv×ft×b×ho+fyv×Asv/s×ho+0.8fy×Asb×sinαs");
            sr.Add("=" + MathTools.RoundStr(V, false) + "kN");

            sr.Add("");
            // hw/b is recomputed from the inputs here, not taken from a stored field.
            sr.Add("hw/b=" + MathTools.Round(hw / b, 2));
            sr.Add("取βc=" + MathTools.Round(betac, 3));
            sr.Add("Vmax=(0.25~0.2)βc×ft×b×ho");
            sr.Add("=" + MathTools.RoundStr(Vmax, false) + "kN");
            sr.Add("");
            if (BasicClass.isSafetyFactorEqual1)
                sr.Add("∴Vu=min{V,Vmax}=" + MathTools.RoundStr(Vu, false) + "kN");
            else
                sr.Add("∴Vu=min{V,Vmax}/γo=" + MathTools.RoundStr(Vu, false) + "kN");

            return sr;
        }
        #endregion
    }
}
