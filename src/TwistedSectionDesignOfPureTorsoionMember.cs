/*
 * Designs torsion reinforcement for a rectangular section under pure torque. calculation runs
 * parameterCalculate first, which derives h0, Acor, ucor, Wt and the minimum ratios, turns Tu from
 * kN·m into factored N·mm and may cap fyv at 360; it then compares Tu with an interpolated Tmax
 * and with Tmin and fills ratio (stirrup Ast1/s) and Astl. The moments are divided back to kN·m
 * before it returns, so Tu ends as the factored value. simpleResultOutput and resultOutput only
 * read these fields, so they must follow calculation.
 */
using System.Collections.Generic;
namespace Algorithm
{
    /// <summary>
    /// 矩形截面纯扭构件计算
    /// </summary>
    public class TwistedSectionDesignOfPureTorsoionMember : BasicClass
    {
       /// <summary>
       /// 角筋内表面面积
       /// </summary>
        public double Acor;
       /// <summary>
       /// 角筋内表面周长
       /// </summary>
        public double ucor;
       /// <summary>
       /// 截面有效高度
       /// </summary>
        public double h0;
        /// <summary>
        /// 砼影响系数
        /// </summary>
        public double betac;
        /// <summary>
        /// 受扭构件承载力要求限制的最大扭矩
        /// </summary>
        public double Tmax;
        /// <summary>
        /// 构造配箍的界限扭矩
        /// </summary>
        public double Tmin;
        /// <summary>
        /// 截面抵抗矩
        /// </summary>
        public double Wt;
        /// <summary>
        /// 最小配箍率构造配筋
        /// </summary>
        public double pmin_st;
        /// <summary>
        /// 最小配筋率构造配筋
        /// </summary>
        public double pmin_stl;

        /// <summary>
        /// Stirrup and longitudinal ratios in percent, compared with pmin_st and pmin_stl; they are
        /// set only when Tmin &lt; Tu ≤ Tmax.
        /// </summary>
        public double pst; public double pstl;
        /// <summary>
        /// ratio0 is the stirrup Ast1/s solved from the torque equation in mm²/mm; ratio is the
        /// adopted value after the minimum is applied, and it is the one the outputs print.
        /// </summary>
        public double ratio0; public double ratio;
        /// <summary>
        /// Set by parameterCalculate when fyv was above 360, so resultOutput can note the reduced
        /// stirrup strength.
        /// </summary>
        public bool isSteelExceed = false;
        /// <summary>
        /// These read-only properties pass through to concrete, steelBar and steelBar_v, so fyv
        /// follows the stirrup bar and fy the longitudinal bar at the moment of reading.
        /// </summary>
        public double alpha1
        {
            get { return concrete.alpha1; }
        }
        public double fc
        {
            get { return concrete.fc; }
        }

        public double fcuk
        {
            get { return concrete.fcuk; }
        }
        public double ft
        {
            get { return concrete.ft; }
        }
        public double Ec
        {
            get { return concrete.Ec; }
        }
        public double beta1
        {
            get { return concrete.beta1; }
        }
        public double e_cu
        {
            get { return concrete.e_cu; }
        }
        public double fyv
        {
            get { return steelBar_v.fy; }
        }
        public double fy
        {
            get { return steelBar.fy; }
        }
        public Concrete concrete = new Concrete();
        public SteelBar steelBar = new SteelBar();
        public SteelBar steelBar_v = new SteelBar(0);
        /// <summary>
        ///矩形截面宽度
        /// </summary>
        public double b = 300;
        /// <summary>
        /// 矩形截面高度
        /// </summary>
        public double h = 500;
        /// <summary>
        /// 混凝土核心截面宽度
        /// </summary>
        public double bcor = 250;
        /// <summary>
        /// 混凝土核心截面高度
        /// </summary>
        public double hcor = 450;
        /// <summary>
        /// 混凝土保护层厚度
        /// </summary>
        public double as1 = 30;
        /// <summary>
        /// 扭矩设计值
        /// </summary>
        public double Tu = 12;
        /// <summary>
        /// 纵筋截面积
        /// </summary>
        public double Astl0 = 314;
        /// <summary>
        /// Astl is the adopted longitudinal area; Astl0 holds the value from ζ = 1 before the
        /// minimum check.
        /// </summary>
        public double Astl = 314;
        /// <summary>
        /// Must run before the torque checks: with the defaults b = 300, h = 500, as1 = 30, bcor =
        /// 250, hcor = 450 it gives h0 = 470, Acor = 112500 mm², ucor = 1400 mm and Wt = 18,000,000
        /// mm³.
        /// </summary>
        public override void parameterCalculate()
        {
            h0 = h - as1;
            Acor = bcor * hcor;
            ucor = 2 * (bcor + hcor);
            Wt = (b * b / 6) * (3 * h - b);
            // Both minima are percentages: for example ft = 1.43 and fyv = 300 give pmin_st ≈
            // 0.133 %.
            pmin_st = 28 * ft / fyv;
            pmin_stl = 85 * ft / fy;
            //计算扭矩调整
            Tu *= 1e6 * BasicClass.SafetyFactor;
            
            // Tu has just been converted to N·mm and multiplied by the safety factor, so it is
            // compared with N·mm capacities below. The cap writes 360 into the shared steelBar_v,
            // so every later read of fyv, including those in ratio0 and Astl0, uses 360.
            if (fyv > 360)
            {
                isSteelExceed = true;
                steelBar_v.fy = 360;
            }
        }
        public override void calculation()
        {
            // Each call rescales Tu from its current value, so calculation takes Tu in kN·m and
            // leaves the factored kN·m value in it.
            parameterCalculate();
            ///β计算
            betac = MaterialTable.getBetacOfConcrete(fcuk);
            // y1 and y2, the limits 0.2 and 0.16 βc·fc·Wt in N·mm, are paired with h0/b values 4
            // and 6 for the interpolation that yields Tmax.
            double y1 = 0.2 * betac * fc * Wt;
            double y2 = 0.16 * betac * fc * Wt;
            //使用插值法计算
            InterpolationTools hwb = new InterpolationTools(2);
            hwb.setParas(new double[] { 4, 6 });
            hwb.setValues(new double[] { y1, y2 });
            //取（0.16~0.2）β*fc*Wt
            Tmax = hwb.getValue(h0 / b);
            // When Tu exceeds Tmax no reinforcement is computed: ratio and Astl keep their
            // previous values and Tmin is not set, so the outputs test Tu > Tmax first.
            if (Tu > Tmax)
            {
                Tu /= 1e6;
                Tmax /= 1e6;
            }
            else
            {
                // Example: ft = 1.43 and Wt = 18,000,000 mm³ give Tmin ≈ 18.02 kN·m, so the
                // default Tu of 12 kN·m with a factor of 1 falls into constructional
                // reinforcement.
                Tmin = 0.7 * ft * Wt;
                if (Tu <= Tmin)
                {
                    // Constructional stirrups use the stirrup minimum ratio: Ast1/s = ρst,min·b/2
                    // with ρ in percent, i.e. pmin_st/100·b/2.
                    ratio = pmin_st / 200 * b;
                    Astl = pmin_stl / 100 * b * h;
                    Tu /= 1e6;
                    Tmin /= 1e6;
                    Tmax /= 1e6;
                }
                else
                {
                    // Solves Tu = 0.35·ft·Wt + 1.2·√ζ·fyv·Ast1·Acor/s for Ast1/s with ζ = 1,
                    // giving mm²/mm.
                    ratio0 = (Tu - 0.35 * ft * Wt) / (1.2 * fyv * Acor);
                    // Turns Ast1/s back into the ratio 2·Ast1/(b·s) in percent so it can be
                    // compared with pmin_st.
                    pst = 2 * ratio0 / b * 100;
                    if (pst < pmin_st)
                        ratio = pmin_st * b / 200;
                    else ratio = ratio0;
                    //因为ζ=1.0
                    Astl0 = fyv * ratio * ucor / fy;
                    pstl = Astl0 / b / h * 100;
                    if (pstl < pmin_stl)
                        Astl = pmin_stl * b * h / 100;
                    else Astl = Astl0;
                  
                    Tu /= 1e6;
                    Tmin /= 1e6;
                    Tmax /= 1e6;
                }
            }
        }
        /// <summary>
        /// Gives the short result; the branch order matches calculation, and the label switches to
        /// γo×Tu when the global safety factor is not 1.
        /// </summary>
        public override List<string> simpleResultOutput()
        {
            List<string> output = new List<string>();
            string tu = "Tu";
            if (!BasicClass.isSafetyFactorEqual1)
                tu = "γo×Tu";
            if (Tu > Tmax)
            {
                output.Add("∵" + tu + "＞Tu,max");
                output.Add("∴为避免出现超筋破坏，请增大截面尺寸");
            }
            else if (Tu <= Tmin)
            {
                output.Add("∵" + tu + "≤Tmin");
                output.Add("∴按构造配筋即可");
                output.Add("∴受扭箍筋Ast1/s=" + MathTools.RoundStr(ratio, false) + "mm");
                output.Add("受扭纵筋Astl=" + MathTools.RoundStr(Astl, false) + "mm²");
            }
            else
            {
                output.Add("受扭箍筋Ast1/s");
                output.Add("=" + MathTools.RoundStr(ratio, false) + "mm");
                output.Add("取ζ=1，受扭纵筋Astl=");
                output.Add("=" + MathTools.RoundStr(Astl, false) + "mm²");
            }
            return output;
        }
        /// <summary>
        /// Gives the full derivation; the pst and pstl comparisons pick whether the minimum-ratio
        /// lines are shown, matching the choices made in calculation.
        /// </summary>
        public override List<string> resultOutput()
        {
            string tu = "Tu";
            if (!BasicClass.isSafetyFactorEqual1)
                tu = "γo×Tu";
            List<string> listExpression = new List<string>();
            if (isSteelExceed)
                listExpression.Add("取fyv=360Mpa");
            listExpression.Add("Acor=bcor×hcor=" + MathTools.Round(Acor, 1) + "mm²");
            listExpression.Add("Ucor=2×(bcor+hcor)=" + MathTools.Round(ucor, 1) + "mm");
            listExpression.Add("Wt=b²(3h-b)/6=" + MathTools.Round(Wt, 1) + "mm³");
            listExpression.Add("");
            listExpression.Add("hw=h0=" + MathTools.Round(h0, 1) + "mm");
            listExpression.Add("hw/b=" + MathTools.Round(h0 / b, 2));
            listExpression.Add("∴Tu,max=(0.16~0.2)βc×fc×Wt\n="
                + MathTools.RoundStr(Tmax, false) + "kN·m");
            if (Tu > Tmax)
            {
                listExpression.Add("∵" + tu + "＞Tu,max");
                listExpression.Add("∴为避免出现超筋破坏，请增大截面尺寸");
            }
            else
            {
                listExpression.Add("∴" + tu + "≤Tu,max");
                listExpression.Add("");
                listExpression.Add("Tmin=0.7×ft×Wt="
                    + MathTools.RoundStr(Tmin, false) + "kN·m");
                if (Tu <= Tmin)
                {
                    listExpression.Add("∵" + tu + "≤Tmin");
                    listExpression.Add("按构造配筋即可");
                    listExpression.Add("∴取Ast1/s=ρst,min×b/2="
                        + MathTools.RoundStr(ratio, false) + "mm (ρst,min=" + MathTools.Round(pmin_st, 3) + "%)");
                    listExpression.Add("取Astl=ρstl,min×b×h="
                        + MathTools.RoundStr(Astl, false) + "mm²");
                    listExpression.Add("其中，ρstl,min=" + MathTools.Round(pmin_stl, 3) + "%");
                }
                else
                {
                    listExpression.Add("∴" + tu + "＞Tmin");
                    listExpression.Add("");
                    listExpression.Add("根据" + tu + "=0.35×ft×Wt+1.2×√ζ×fyv×Ast1×Acor/s");
                    listExpression.Add("取ζ=1.0");
                    if (pst < pmin_st)
                    {
                        listExpression.Add("解得Ast1/s=" + MathTools.RoundStr(ratio0, false) + "mm＜ρmin_st×b/2");
                        listExpression.Add("∴Ast1/s=ρst,min×b/2=" + MathTools.RoundStr(ratio, false) + "mm");
                        listExpression.Add("其中，ρst,min=" + MathTools.Round(pmin_st, 3) + "%");
                    }
                    else
                    {
                        listExpression.Add("解得Ast1/s=" + MathTools.RoundStr(ratio0, false) + "mm≥ρmin_st×b/2");
                    }
                    listExpression.Add("由ζ=1.0，");
                    if (pstl < pmin_stl)
                    {
                        listExpression.Add("Astl=ζ×fyv×Ast1×Ucor/(fy×s)\n"
                            + "=" + MathTools.RoundStr(Astl0, false) + "mm²＜ρstl,min×b×h");
                        listExpression.Add("∴取Astl=ρstl,min×b×h="
                            + MathTools.RoundStr(Astl, false) + "mm²");
                        listExpression.Add("其中，ρstl,min=" + MathTools.Round(pmin_stl, 3) + "%");
                    }
                    else
                    {
                        listExpression.Add("Astl=ζ×fyv×Ast1×Ucor/(fy×s)\n"
                            + "=" + MathTools.RoundStr(Astl0, false) + "mm²≥ρstl,min×b×h");
                        listExpression.Add("其中，ρstl,min=" + MathTools.Round(pmin_stl, 3) + "%");
                    }
                }
            }
            return listExpression;
        }
    }
}
