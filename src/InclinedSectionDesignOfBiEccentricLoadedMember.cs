/*
 * Designs stirrup ratios Asv/s for a rectangular member that is sheared in both directions.
 * parameterCalculate converts the inputs to N, N·mm and mm and scales the loads by γo. calculation
 * then checks each axis against its section limit, and only if both pass does it derive λ and acv
 * per axis, solve each axis's Asv/s from the resultant shear, raise it to the pmin floor, and
 * check the pair with the biaxial interaction formula. calculationType records which outcome was
 * reached and steers both output methods, which read the fields after they are converted back to
 * kN and degrees and so must run after calculation.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 承受双向偏心荷载构件的斜截面受剪复合配筋设计
    /// </summary>
    public class InclinedSectionDesignOfBiEccentricLoadedMember : BasicClass
    {
        public enum SectionType { FrameColumn, FrameColumnInLayer, UniformLoad, ConcentratedLoad, UserDefine };
        /// <summary>
        /// OverMax means a shear exceeds its section limit, OverMin means the chosen ratios fail
        /// the biaxial check, and HaveSolution means both checks pass.
        /// </summary>
        public enum CalculationType { HaveSolution, OverMax, OverMin };
        public Concrete concrete = new Concrete();
        public SteelBar steelBar_v = new SteelBar(0);
        public double N = 100;
        public double Mx = 50;
        public double My = 50;
        public double Vx = 20;
        public double Vy = 50;
        /// <summary>
        /// pmin is a percentage; the floor on Asv/s is pmin/100 times the width across each axis,
        /// so 0.4 gives 1.2 mm for b = 300 and 2.0 mm for h = 500.
        /// </summary>
        public double pmin = 0.4;//最小配筋率

        public SectionType sectionType = SectionType.FrameColumn;
        public double a = 1000;
        public double b = 300;
        public double h = 500;
        /// <summary>
        /// as_x is deducted from h for the X-axis depth and as_y from b for the Y-axis depth; in
        /// the Y direction the roles of b and h are swapped throughout.
        /// </summary>
        public double as_x = 30;
        public double as_y = 30;
        public double h0_x;
        public double h0_y;
        public double A;
        public double Hn = 3;
        public bool isSteelExceed = false;
        public double shearSpanRatio_x = 1.5;
        public double shearSpanRatio_y = 1.5;

        public CalculationType calculationType;
        /// <summary>
        /// angle is in radians during calculation and in degrees afterwards; Vmax_*, Vu* and Vmin_*
        /// end in kN.
        /// </summary>
        public double angle, betac, Vmax_x, Vmax_y, acv_x, acv_y, ratio0_x, ratio0_y;
        public double ratio_x, ratio_y, Vux, Vuy, Vmin_x, Vmin_y;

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
            h0_x = h - as_x;
            h0_y = b - as_y;
            A = b * h;
            // With the defaults Vy/Vx = 2.5, so angle ≈ 1.19 rad (about 68.2°); Vx of zero with
            // positive Vy makes the quotient infinite and angle π/2.
            angle = Math.Atan(Vy / Vx);
            Hn *= 1000;
            N *= 1000;
            Mx *= 1E6 * SafetyFactor;
            My *= 1E6 * SafetyFactor;
            // Moments and shears are multiplied by SafetyFactor here, so every later comparison
            // uses γo·V rather than the raw load, and λ = M/(V·h0) does not change with γo.
            Vx = Vx * 1000 * SafetyFactor;
            Vy = Vy * 1000 * SafetyFactor;
            if (fyv > 360)
            {
                isSteelExceed = true;
                steelBar_v.fy = 360;
            }
        }

        public override void calculation()
        {
            parameterCalculate();
            // betac is looked up from the concrete grade fcuk.
            betac = MaterialTable.getBetacOfConcrete(fcuk);
            // Each axis limit is the section cap scaled by that axis's share of the resultant,
            // cosθ for X and sinθ for Y, and the Y limit uses h as width and h0_y as depth.
            Vmax_x = 0.25 * betac * fc * b * h0_x * Math.Cos(angle);
            Vmax_y = 0.25 * betac * fc * h * h0_y * Math.Sin(angle);
            // If either axis exceeds its limit, the stirrup design is skipped; the kN and degree
            // conversions below run on both paths.
            if (Vx > Vmax_x || Vy > Vmax_y)
            {
                calculationType = CalculationType.OverMax;
            }
            else
            {
                switch (sectionType) //计算剪跨比
                {
                    case SectionType.FrameColumn:
                        // Each axis uses its own moment, shear and depth; because M and V both
                        // carry γo, the ratio equals the one from raw loads.
                        shearSpanRatio_x = Mx / Vx / h0_x;
                        if (shearSpanRatio_x < 1) shearSpanRatio_x = 1;
                        else if (shearSpanRatio_x > 3) shearSpanRatio_x = 3;
                        shearSpanRatio_y = My / Vy / h0_y;
                        if (shearSpanRatio_y < 1) shearSpanRatio_y = 1;
                        else if (shearSpanRatio_y > 3) shearSpanRatio_y = 3;
                        break;
                    case SectionType.FrameColumnInLayer:
                        // The same clear height serves both axes, so the ratios differ only
                        // through the depths: Hn = 3000 mm with h0_x = 470 and h0_y = 270 gives
                        // 3.19 and 5.56, both clamped to 3.
                        shearSpanRatio_x = Hn / (2 * h0_x);
                        if (shearSpanRatio_x < 1) shearSpanRatio_x = 1;
                        else if (shearSpanRatio_x > 3) shearSpanRatio_x = 3;
                        shearSpanRatio_y = Hn / (2 * h0_y);
                        if (shearSpanRatio_y < 1) shearSpanRatio_y = 1;
                        else if (shearSpanRatio_y > 3) shearSpanRatio_y = 3;
                        break;
                    case SectionType.ConcentratedLoad:
                        shearSpanRatio_x = a / h0_x;
                        if (shearSpanRatio_x < 1.5) shearSpanRatio_x = 1.5;
                        else if (shearSpanRatio_x > 3) shearSpanRatio_x = 3;
                        shearSpanRatio_y = a / h0_y;
                        if (shearSpanRatio_y < 1.5) shearSpanRatio_y = 1.5;
                        else if (shearSpanRatio_y > 3) shearSpanRatio_y = 3;
                        break;
                    case SectionType.UniformLoad:
                        shearSpanRatio_x = 1.5;
                        shearSpanRatio_y = shearSpanRatio_x;
                        break;
                }

                acv_x = 1.75 / (shearSpanRatio_x + 1);
                acv_y = 1.75 / (shearSpanRatio_y + 1);
                // The axial force credited to shear is capped at 0.3·fc·A. N is overwritten, so
                // resultOutput tests N >= Ncmax to tell that the cap acted.
                double Ncmax = 0.3 * fc * A;
                N = (N < Ncmax)? N : Ncmax;
                // tanAngle is taken from the scaled shears; γo cancels, so it equals tanθ.
                double tanAngle = Vy / Vx;
                double tanAngle2 = tanAngle * tanAngle;
                // Vx·√(1+tan²θ) equals Vx/cosθ, the resultant shear, so each axis is designed as
                // if it alone carried the full resultant; resultOutput prints this as the Vux/Vuy
                // ≈ 1 assumption.
                ratio0_x = (Vx * Math.Sqrt(1 + tanAngle2) - acv_x * ft * b * h0_x - 0.07 * N) / fyv / h0_x;
                // ratio0_x is kept so the raw solution can be printed beside the floor; a negative
                // ratio0_x also takes the floor.
                if (ratio0_x < pmin / 100 * b) ratio_x = pmin / 100 * b;
                else ratio_x = ratio0_x;
                // Vy·√(1+1/tan²θ) is Vy/sinθ, the same resultant, here with h as width and h0_y as
                // depth.
                ratio0_y = (Vy * Math.Sqrt(1 + 1 / tanAngle2) - acv_y * ft * h * h0_y - 0.07 * N) / fyv / h0_y;
                if (ratio0_y < pmin / 100 * h) ratio_y = pmin / 100 * h;
                else ratio_y = ratio0_y;
                // Capacities are recomputed from the chosen ratios, so an axis whose floor acted
                // ends up with more than the resultant used in the design.
                Vux = acv_x * ft * b * h0_x + fyv * ratio_x * h0_x + 0.07 * N;
                Vuy = acv_y * ft * h * h0_y + fyv * ratio_y * h0_y + 0.07 * N;
                // Vmin_x is the X share of the biaxial capacity; when Vux = Vuy it reduces to
                // Vux·cosθ. If neither floor acted, Vux = Vuy = the resultant, so Vmin_x comes out
                // equal to Vx.
                Vmin_x = Vux / Math.Sqrt(1 + Vux * tanAngle / Vuy * (Vux * tanAngle / Vuy));
                // The Y share mirrors the X one with 1/tanθ and reduces to Vuy·sinθ when Vux =
                // Vuy.
                Vmin_y = Vuy / Math.Sqrt(1 + Vuy / tanAngle / Vux * (Vuy / tanAngle / Vux));
                // A demand that exceeds its share by more than EPS on either axis marks OverMin,
                // so the exactly-equal values of the unfloored case still pass.
                if (Vx - Vmin_x > MathTools.EPS || Vy - Vmin_y > MathTools.EPS)
                {
                    calculationType = CalculationType.OverMin;
                }
                else
                {
                    calculationType = CalculationType.HaveSolution;
                }
            }
            // Results are converted back to kN on both paths, and angle to degrees for the
            // output and the 0–10° and 80–90° hints.
            Vmax_x /= 1000;
            Vux /= 1000;
            Vmin_x /= 1000;
            Vx /= 1000;
            Vmax_y /= 1000;
            Vuy /= 1000;
            Vmin_y /= 1000;
            Vy /= 1000;
            angle = MathTools.Rad2Deg(angle);
        }

        public override List<string> simpleResultOutput()
        {
            List<string> output = new List<string>();
            // OverMin still lists both ratios, followed by the notice that they fail the biaxial
            // check.
            switch (calculationType)
            {
                case CalculationType.OverMax:
                    output.Add("经计算，V＞0.25×βc×ft×b×ho");
                    output.Add("∴请调整截面尺寸");
                    break;
                case CalculationType.OverMin:
                    output.Add("Asvx/s=" + MathTools.RoundStr(ratio_x, false) + "mm");
                    output.Add("Asvy/s=" + MathTools.RoundStr(ratio_y, false) + "mm");
                    output.Add("但该配件不满足双向受剪验算");
                    break;
                default:
                    output.Add("Asvx/s=" + MathTools.RoundStr(ratio_x, false) + "mm");
                    output.Add("Asvy/s=" + MathTools.RoundStr(ratio_y, false) + "mm");
                    break;
            }
            return output;
        }

        public override List<string> resultOutput()
        {
            List<string> output = new List<string>();
            // The labels mention γo only when it is not 1, since Vx and Vy already include it.
            string VxDesc = "Vx";
            if (!isSafetyFactorEqual1) VxDesc = "γoVx";
            string VyDesc = "Vy";
            if (!isSafetyFactorEqual1) VyDesc = "γoVy";
            if (isSteelExceed) output.Add("取fyv=360Mpa");
            output.Add("ho=h-as=" + MathTools.Round(h0_x, 1) + "mm");
            output.Add("bo=b-as=" + MathTools.Round(h0_y, 1) + "mm");
            output.Add("θ=arctan(Vy/Vx)=" + MathTools.RoundStr(angle, false) + "°");
            // angle is in degrees by now; angles outside both ranges, negative ones included, get
            // no hint.
            if (angle >= 0 && angle <= 10) output.Add("当斜向剪力设计值V的作用方向与X轴的夹角在0°~10°时，建议按照单向受剪构件进行计算");
            else if (angle >= 80 && angle <= 90) output.Add("当斜向剪力设计值V的作用方向与X轴的夹角在80°~90°时，建议按照单向受剪构件进行计算");

            double Ncmax = 0.3 * fc * A;
            // On the OverMax path N was never capped, so the cap line is shown only on the other
            // paths.
            if (calculationType != CalculationType.OverMax && N >= Ncmax)
            {
                output.Add("A=b×h=" + MathTools.Round(A, 1) + "mm²");
                output.Add("取Nc=0.3×fc×A=" + MathTools.RoundStr(N/1000, false) + "kN");
            }

            output.Add("");
            output.Add("取βc=" + MathTools.Round(betac, 3));
            output.Add("计算X轴最大剪力：");
            output.Add("Vx,max=0.25×βc×ft×b×ho×cosθ=" + MathTools.RoundStr(Vmax_x, false) + "kN");
            // Both axis limits are printed before stopping, so the user can see which axis failed;
            // Vx and Vmax_x are both in kN at this point.
            if (Vx > Vmax_x)
            {
                output.Add(VxDesc + "＞Vx,max");
                output.Add("∴请调整截面尺寸");
            }
            else
            {
                output.Add("∴" + VxDesc + "≤Vx,max");
            } 
            output.Add("计算Y轴最大剪力：");
            output.Add("Vy,max=0.25×βc×ft×h×bo×sinθ=" + MathTools.RoundStr(Vmax_y, false) + "kN");
            if (Vy > Vmax_y)
            {
                output.Add(VyDesc + "＞Vy,max");
                output.Add("∴请调整截面尺寸");
            }
            else
            {
                output.Add("∴" + VyDesc + "≤Vy,max");
            }
            // λ, acv, the ratios and the capacities are only set on the non-OverMax paths, so the
            // rest of the printout needs this early return.
            if (calculationType == CalculationType.OverMax) return output;

            output.Add("");
            output.Add("计算X轴配筋：");
            output.Add("∵λx=" + MathTools.Round(shearSpanRatio_x, 3));
            output.Add("∴取αcvx=1.75/(λx+1)=" + MathTools.Round(acv_x, 3));
            output.Add("近似取Vux/Vuy≈1");
            output.Add("由" + VxDesc+ "×√(1+tan²θ)=αcvx×ft×b×ho+fyv×Asvx/s×ho+0.07N");
            // This is the same floor test as in calculation, which decides whether the floored
            // value is printed on a second line.
            if (ratio0_x < pmin / 100 * b)
            {
                output.Add("解得Asvx/s=" + MathTools.RoundStr(ratio0_x, false) + "mm＜ρmin×b");
                output.Add("∴取Asvx/s=" + MathTools.RoundStr(ratio_x, false) + "mm");
            }
            else
                output.Add("解得Asvx/s=" + MathTools.RoundStr(ratio0_x, false) + "mm≥ρmin×b");
            output.Add("(其中，ρmin=" + MathTools.RoundStr(pmin, false) + "%)");

            output.Add("");
            output.Add("计算Y轴配筋：");
            output.Add("∵λy=" + MathTools.Round(shearSpanRatio_y, 3));
            output.Add("∴取αcvy=1.75/(λy+1)=" + MathTools.Round(acv_y, 3));
            output.Add("近似取Vuy/Vux≈1");
            output.Add("由" + VyDesc + "×√(1+1/tan²θ)=αcv×ft×h×bo+fyv×Asvy/s×bo+0.07N");
            if (ratio0_y < pmin / 100 * h)
            {
                output.Add("解得Asvy/s=" + MathTools.RoundStr(ratio0_y, false) + "mm＜ρmin×h");
                output.Add("∴取Asvy/s=" + MathTools.RoundStr(ratio_y, false) + "mm");
            }
            else
                output.Add("解得Asvy/s=" + MathTools.RoundStr(ratio0_y, false) + "mm≥ρmin×h");
            
            output.Add("");
            output.Add("验算双向受剪时承载力：");
            output.Add("Vux=αcvx×ft×b×ho+fyv×Asvx/s×ho+0.07N=" + MathTools.RoundStr(Vux, false) + "kN");
            output.Add("Vcx=Vux/√(1+(Vux×tanθ/Vuy)²)");
            // The Y check is printed only when X passes and each branch returns, which matches
            // OverMin being set when either axis fails.
            if (Vx - Vmin_x > MathTools.EPS)
            {
                output.Add("=" + MathTools.RoundStr(Vmin_x, false) + "kN＜" + VxDesc);
                output.Add("∴此配筋无法满足验算");
                return output;
            }
            else
            {
                output.Add("=" + MathTools.RoundStr(Vmin_x, false) + "kN≥" + VxDesc);
                output.Add("Vuy=αcvy×ft×h×bo+fyv×Asvy/s×bo+0.07N=" + MathTools.RoundStr(Vuy, false) + "kN");
                output.Add("Vcy=Vuy/√(1+(Vuy/Vux×tanθ)²)");
                if (Vy - Vmin_y > MathTools.EPS)
                {
                    output.Add("=" + MathTools.RoundStr(Vmin_y, false) + "kN＜" + VyDesc);
                    output.Add("∴此配筋无法满足验算");
                    return output;
                }
                else
                {
                    output.Add("=" + MathTools.RoundStr(Vmin_y, false) + "kN≥" + VyDesc);
                    output.Add("∴此双向配筋满足验算");
                    return output;
                }
            }
        }
    }
}
