/*
 * Checks the torsional capacity of a rectangular section with stirrups Ast1 at spacing s and
 * longitudinal bars Astl. calculation runs parameterCalculate and then uses 0.7·ft·Wt when either
 * reinforcement ratio is below its minimum or ζ is below 0.6. Otherwise it takes the smaller of
 * the reinforced capacity and an upper limit interpolated on h0/b. T always ends in kN·m divided
 * by SafetyFactor. resultOutput replays the same tests in the same order to explain the result.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 矩形截面纯扭构件的剪扭承载力计算
    /// </summary>
    public class TwistedSectionCapacityOfPureTorsoionMember : BasicClass
    {
        public Concrete concrete = new Concrete();
        public SteelBar steelBar = new SteelBar();
        public SteelBar steelBar_v = new SteelBar(0);       

        public double b = 300, h = 500;
        public double bcor = 250, hcor = 450;
        public double as1 = 30;
        /// <summary>
        /// Given reinforcement: stirrup leg area Ast1 in mm², spacing s in mm, total longitudinal
        /// area Astl in mm².
        /// </summary>
        public double Ast1 = 314, s = 200, Astl = 314;

        public bool isSteelExceed = false;

        public double Acor, ucor, h0;
        public double T0, T;
        public double betac, Tmax;

        public double Wt;
        public double pmin_st, pmin_stl;
        public double pst, pstl;
        public double ex;

        public double alpha1 { get { return concrete.alpha1; } }
        public double fc { get { return concrete.fc; } }
        public double fcuk { get { return concrete.fcuk; } }
        public double ft { get { return concrete.ft; } }
        public double Ec { get { return concrete.Ec; } }
        public double beta1 { get { return concrete.beta1; } }
        public double e_cu { get { return concrete.e_cu; } }

        public double fyv { get { return steelBar_v.fy; } }
        public double fy { get { return steelBar.fy; } }

        public override void parameterCalculate()
        {
            h0 = h - as1;
            Acor = bcor * hcor;
            ucor = 2 * (bcor + hcor);

            Wt = b * b / 6 * (3 * h - b);

            // These minimums are computed from fyv before the cap below, while the later capacity
            // terms read the capped value.
            pmin_st = 28 * ft / fyv;
            pmin_stl = 85 * ft / fy;

            if (fyv > 360.0)
            {
                isSteelExceed = true;
                steelBar_v.fy = 360;
            }
        }

        public override void calculation()
        {
            parameterCalculate();

            // Both ratios are percentages. The defaults give pst = 2·314/(300·200)·100 ≈ 1.05% and
            // pstl = 314/(300·500)·100 ≈ 0.21%.
            pst = 2 * Ast1 / (b * s) * 100;
            pstl = Astl / (b * h) * 100;
            if (pst < pmin_st || pstl < pmin_stl)
            {
                // Computed in N·mm, then converted to kN·m and divided by SafetyFactor.
                T = 0.7 * ft * Wt;
                T = T / 1e6 / SafetyFactor;
            }
            else
            {
                // ζ is the strength ratio of longitudinal to stirrup steel. With the defaults and
                // fy equal to fyv, ζ = 200/1400 ≈ 0.143, which is below 0.6, so the 0.7·ft·Wt
                // value is used.
                ex = fy * Astl * s / (fyv * Ast1 * ucor);
                if (ex < 0.6)
                {
                    T = 0.7 * ft * Wt;
                    T = T / 1e6 / SafetyFactor;
                }
                else
                {
                    // ζ is capped at 1.7 before its square root enters T0. resultOutput prints
                    // this capped value.
                    if (ex > 1.7)
                        ex = 1.7;
                    // The reinforced capacity is found in N·mm and converted to kN·m on the next
                    // line.
                    T0 = 0.35 * ft * Wt + 1.2 * Math.Sqrt(ex) * fyv * Ast1 * Acor / s;

                    T0 /= 1e6;
                    // The upper limit is interpolated between 0.2βc·fc·Wt (at h0/b = 4) and
                    // 0.16βc·fc·Wt (at 6), then converted to kN·m.
                    betac = MaterialTable.getBetacOfConcrete(fcuk);
                    double  p1 = 0.2 * betac * fc * Wt;
                    double  p2 = 0.16 * betac * fc * Wt;
                    InterpolationTools it = new InterpolationTools(2);
                    it.setParas(new double[] { 4, 6 });
                    it.setValues(new double[] { p1, p2 });
                    Tmax = it.getValue(h0 / b) / 1e6;

                    // Takes the smaller of the two capacities. When they are equal, Tmax is used,
                    // which has the same value.
                    if (T0 < Tmax)
                    {
                        T = T0 / SafetyFactor;
                    }
                    else
                    {
                        T = Tmax / SafetyFactor;
                    }
                }
            }
        }

        public override List<string> simpleResultOutput()
        {
            List<string> resultStr = new List<string>();
            resultStr.Add(@"抗扭承载力");
            resultStr.Add(@"=" + MathTools.RoundStr(T, false) + "kN·m");
            return resultStr;
        }

        /// <summary>
        /// Tests pst before pstl, so when both are low only the stirrup message appears. The result
        /// is still the same 0.7·ft·Wt value.
        /// </summary>
        public override List<string> resultOutput()
        {
            List<string> resultStr = new List<string>();
            if (isSteelExceed)
                resultStr.Add(@"取fyv=360Mpa");
            resultStr.Add(@"Acor=bcor×hcor=" + MathTools.Round(Acor, 1) + "mm²");
            resultStr.Add(@"Ucor=2×(bcor+hcor)=" + MathTools.Round(ucor, 1) + "mm");
            resultStr.Add(@"Wt=b²(3h-b)/6=" + MathTools.Round(Wt, 1) + "mm³");
            resultStr.Add(@"");
            if (pst < pmin_st)
            {
                resultStr.Add(@"∵pst=2Ast1/bs=" + MathTools.Round(pst, 2) + "%＜pst,min=" + MathTools.Round(pmin_st, 2) + "%");
                resultStr.Add(@"∴抗扭箍筋不满足最小配筋率");
                if (isSafetyFactorEqual1)
                    resultStr.Add("∴取T=0.7ftWt=" + MathTools.RoundStr(T,false) + "kN·m");
                else
                    resultStr.Add("∴取T=0.7ftWt/γo=" + MathTools.RoundStr(T, false) + "kN·m");
                return resultStr;
            }
            else if (pstl < pmin_stl)
            {
                resultStr.Add(@"∵pstl=Astl/bh=" + MathTools.Round(pstl, 2) + "%＜pstl,min=" + MathTools.Round(pmin_stl, 2) + "%");
                resultStr.Add(@"∴抗扭纵筋不满足最小配筋率");
                if (isSafetyFactorEqual1)
                    resultStr.Add("∴取T=0.7ftWt=" + MathTools.RoundStr(T,false) + "kN·m");
                else
                    resultStr.Add("∴取T=0.7ftWt/γo=" + MathTools.RoundStr(T, false) + "kN·m");
                return resultStr;
            }
            else
            {
                resultStr.Add("ζ=fy×Astl×s/(fyv×Ast1×ucor)=" + MathTools.Round(ex, 3));

                if (ex < 0.6)
                {
                    resultStr.Add(@"∵ζ＜0.6");
                    if (isSafetyFactorEqual1)
                        resultStr.Add("∴取T=0.7ftWt=" + MathTools.RoundStr(T, false) + "kN·m");
                    else
                        resultStr.Add("∴取T=0.7ftWt/γo=" + MathTools.RoundStr(T, false) + "kN·m");
                    return resultStr;
                }
                else
                {
                    resultStr.Add(@"∴Tc=0.35×ft×Wt+1.2×√ζ×fyv×Ast1×Acor/s" + "\n=" + MathTools.RoundStr(T0, false) + "kN·m");
                    resultStr.Add("");
                    resultStr.Add(@"hw=h0=" + MathTools.Round(h0, 1) + "mm");
                    resultStr.Add(@"hw/b=" + MathTools.Round(h0 / b, 2));
                    resultStr.Add(@"∴Tu,max=(0.16~0.2)βc×fc×Wt" + "\n=" + MathTools.RoundStr(Tmax, false) + "kN·m");
                    resultStr.Add("");
                    if (isSafetyFactorEqual1)
                        resultStr.Add(@"∴Tu=min{Tc,Tu,max}=" + MathTools.RoundStr(T, false) + "kN·m");
                    else
                        resultStr.Add(@"∴Tu=min{Tc,Tu,max}/γo=" + MathTools.RoundStr(T, false) + "kN·m");
                    return resultStr;
                }
            }
        }
    }
}
