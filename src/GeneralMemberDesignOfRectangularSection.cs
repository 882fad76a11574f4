/*
 * Designs the reinforcement of a rectangular member under bending moment M, shear V and torsion T.
 * calculation first runs parameterCalculate to derive the section constants and minimum ratios. It
 * then hands the bending design to a DoubleReinforcedBeamBendingDesign, scales the loads and takes
 * one of five shear–torsion paths: section too small, minimum steel only, pure torsion through
 * TwistedSectionDesignOfPureTorsoionMember, shear only through
 * InclinedSectionDesignOfFlexuralMember, or a combined shear–torsion solution worked out here.
 * Both output methods read the fields left by calculation and re-test the same conditions, so they
 * must run after it.
 */
using System.Collections.Generic;



namespace Algorithm
{
    /// <summary>
    /// 矩形截面一般构件的配筋计算
    /// </summary>
    public class GeneralMemberDesignOfRectangularSection : BasicClass
    {
        public Concrete concrete = new Concrete();
        public SteelBar steelBar = new SteelBar();
        /// <summary>
        /// Stirrup steel, read through fyv. parameterCalculate may overwrite its fy with 360, so
        /// the object assigned here is itself changed.
        /// </summary>
        public SteelBar steelBar_v = new SteelBar(0);

        /// <summary>
        /// Divided by h0 to give the shear span ratio and passed on to the shear-only design. With
        /// the defaults, 1000/470 ≈ 2.13.
        /// </summary>
        public double a = 1000;
        public double b = 300, h = 500;
        /// <summary>
        /// Core dimensions inside the stirrups. They give Acor and ucor for the torsion steel
        /// terms.
        /// </summary>
        public double bcor = 250, hcor = 450;
        public double as1 = 30, as2 = 30;

        /// <summary>
        /// On entry these are in kN·m and kN. calculation multiplies them in place into N·mm and N
        /// with SafetyFactor applied, and resultOutput divides them back for display.
        /// </summary>
        public double M = 60;
        public double V = 100;
        public double T = 20;

        public EarthquakeGrade earthquakeGrade = EarthquakeGrade.Null;

        /// <summary>
        /// Set by parameterCalculate when the stirrup strength was capped at 360, so resultOutput
        /// can report it.
        /// </summary>
        public bool isSteelExceed = false;

        /// <summary>
        /// Chooses the shear formulas. ConcentratedLoadAction alone brings the shear span ratio
        /// into Vmin. GeneralFlexuralMember alone uses the 0.5 coefficient in betat, and any other
        /// type uses the shear-span form there.
        /// </summary>
        public InclinedSectionDesignOfFlexuralMember.SectionType sectionType;

        public double Acor, ucor, h0;

        /// <summary>
        /// isdfm and tsdptm are created only on the branch that needs them. resultOutput reads only
        /// the one that its matching branch created.
        /// </summary>
        public DoubleReinforcedBeamBendingDesign drbbd;
        public InclinedSectionDesignOfFlexuralMember isdfm;
        public TwistedSectionDesignOfPureTorsoionMember tsdptm;

        public double shearSpanRatio, Wt;

        public double alpha1 { get { return concrete.alpha1; } }
        public double fc { get { return concrete.fc; } }
        public double fcuk { get { return concrete.fcuk; } }
        public double ft { get { return concrete.ft; } }
        public double Ec { get { return concrete.Ec; } }
        public double beta1 { get { return concrete.beta1; } }
        public double e_cu { get { return concrete.e_cu; } }

        public double fyv { get { return steelBar_v.fy; } }
        public double fy { get { return steelBar.fy; } }

        /// <summary>
        /// Must run before any design step, because h0, Wt, the clamped shear span ratio and the
        /// minimum ratios all come from here.
        /// </summary>
        public override void parameterCalculate()
        {
            h0 = h - as1;
            Acor = bcor * hcor;
            ucor = 2 * (bcor + hcor);

            // Torsional section modulus b²(3h−b)/6. With the defaults, 300²/6 × 1200 = 18,000,000
            // mm³.
            Wt = b * b / 6 * (3 * h - b);
            // The shear span ratio is clamped to [1.5, 3.0]. The default 1000/470 ≈ 2.13 is left
            // unchanged.
            shearSpanRatio = a / h0;
            if (shearSpanRatio < 1.5)
                shearSpanRatio = 1.5;
            else if (shearSpanRatio > 3.0)
                shearSpanRatio = 3.0;

            // The cap is applied before the minimum ratios below, so they use the capped fyv.
            if (fyv > 360.0)
            {
                isSteelExceed = true;
                steelBar_v.fy = 360;
            }

            // The minimum ratios are percentages and are divided by 100 wherever they are used.
            // For example, ft = 1.43 and fyv = 270 give pmin_st = 28 × 1.43 / 270 ≈ 0.148%.
            pmin_st = 28 * ft / fyv;
            pmin_stl = 85 * ft / fy;
            pmin_sv = MaterialTable.getMinimumReinforcementAreaRatio(earthquakeGrade, fyv, ft);
            
        }

        /// <summary>
        /// ratio_* are stirrup area per spacing in mm (Asv/s, Ast1/s), Astl is torsion longitudinal
        /// area in mm², and pmin_*, pst and pstl are percentages.
        /// </summary>
        public double As1, As2;
        public double ratio_v0, ratio_v;
        public double betac, VT_max_c, VTmax;
        public double VT_min_c, Vmin, Tmin;
        public double Astl0, Astl, ratio_t0, ratio_t, betat;
        public double pmin_sv, pmin_st, pmin_stl, pst, pstl;
        public override void calculation()
        {
            // Recomputed here so the derived values match the current inputs before anything is
            // designed.
            parameterCalculate();          

            // Bending is designed with copies of the materials and with M still in kN·m, because
            // the in-place scaling comes after this call.
            drbbd = new DoubleReinforcedBeamBendingDesign();

            drbbd.concrete = new Concrete(concrete);
            drbbd.steelBar1 = new SteelBar(steelBar);
            drbbd.steelBar2 = new SteelBar(steelBar);
            drbbd.b = b;
            drbbd.h = h;
            drbbd.as1 = as1;
            drbbd.as2 = as2;
            drbbd.Mu = M;
            drbbd.calculation();

            As1 = drbbd.As1;
            As2 = drbbd.As2;

            // Scales the loads in place. With SafetyFactor = 1, T = 20 becomes 2e7 N·mm and V =
            // 100 becomes 1e5 N. All comparisons below work in these units.
            T *= 1e6 * SafetyFactor;
            M *= 1e6 * SafetyFactor;
            V *= 1000.0 * SafetyFactor;

            // The limit on combined stress is interpolated on h0/b between 0.25βc·fc (at 4) and
            // 0.20βc·fc (at 6). The defaults give h0/b ≈ 1.57.
            betac = MaterialTable.getBetacOfConcrete(fcuk);
            double p1 = 0.25 * betac * fc;
            double p2 = 0.20 * betac * fc;
            InterpolationTools it = new InterpolationTools(2);
            it.setParas(new double[] { 4, 6 });
            it.setValues(new double[] { p1, p2 });
            VTmax = it.getValue(h0 / b);
            // With the defaults, 1e5/(300·470) = 0.709 plus 2e7/(0.8·1.8e7) = 1.389 gives about
            // 2.10 N/mm².
            VT_max_c = V / b / h0 + T / 0.8 / Wt;

            // When the limit is exceeded, no reinforcement is computed. Both output methods test
            // the same condition and ask for a larger section instead.
            if (VT_max_c > VTmax)
            { }
            else
            {
                // Same stress, but with the full Wt. The defaults give 0.709 + 1.111 ≈ 1.82. At or
                // below 0.7·ft only minimum steel is placed.
                VT_min_c = V / b / h0 + T / Wt;
                if (VT_min_c <= 0.7 * ft)
                {
                    // Minimum values: per-spacing ratios are percentage × b / 100, and Astl is
                    // percentage × b·h / 100.
                    Astl = pmin_stl * b * h / 100;
                    ratio_t = pmin_st * b / 100;
                    ratio_v = pmin_sv * b / 100;
                }
                else
                {
                    // Tmin (N·mm) and Vmin (N) are compared with the scaled loads. Shear is tested
                    // first, so when both are small the pure torsion path is taken.
                    Tmin = 0.175 * ft * Wt;

                    Vmin = 0.35 * ft * b * h0;
                    if (sectionType == InclinedSectionDesignOfFlexuralMember.SectionType.ConcentratedLoadAction)
                        Vmin = 0.875 * ft * b * h0 / (shearSpanRatio + 1);

                    if (V <= Vmin)
                    {
                        // Pure torsion design. Tu converts T back to kN·m without the factor,
                        // undoing the scaling above. The shear stirrups stay at the minimum.
                        tsdptm = new TwistedSectionDesignOfPureTorsoionMember();

                        tsdptm.concrete = new Concrete(concrete);
                        tsdptm.steelBar = new SteelBar(steelBar);
                        tsdptm.steelBar_v = new SteelBar(steelBar_v);
                        tsdptm.b = b;
                        tsdptm.h = h;
                        tsdptm.bcor = bcor;
                        tsdptm.hcor = hcor;
                        tsdptm.as1 = as1;
                        tsdptm.Tu = T / 1e6 / SafetyFactor;
                        tsdptm.calculation();

                        ratio_t = tsdptm.ratio;
                        Astl = tsdptm.Astl;
                        ratio_v = pmin_sv * b / 100;
                    }
                    else if (T <= Tmin)
                    {
                        // Shear-only design. hw is set to h0 and Vu is converted back to kN
                        // without the factor. The torsion steel takes minimum values.
                        isdfm = new InclinedSectionDesignOfFlexuralMember();

                        isdfm.concrete = new Concrete(concrete);
                        isdfm.steelBar = new SteelBar(steelBar);
                        isdfm.steelBar_v = new SteelBar(steelBar_v);

                        isdfm.sectionType = sectionType;
                        isdfm.a = a;
                        isdfm.b = b;
                        isdfm.h = h;
                        isdfm.hw = h0;
                        isdfm.as1 = as1;
                        isdfm.Asb = 0;
                        isdfm.Vu = V / 1000.0 / SafetyFactor;
                        isdfm.earthquakeGrade = earthquakeGrade;
                        isdfm.calculation();
                        ratio_v = isdfm.ratio;
                        Astl = pmin_stl * b * h / 100;
                        ratio_t = pmin_st * b / 100;
                    }
                    else
                    {
                        // c is the concrete shear coefficient: 0.7 by default, or 1.75/(λ+1) in
                        // the second branch.
                        double c = 0.7;
                        // βt is the torsion share factor. With the defaults, V·Wt/(T·b·h0) =
                        // 1e5·1.8e7/(2e7·141000) ≈ 0.638, so the general formula gives 1.5/1.319 ≈
                        // 1.137.
                        if (sectionType == InclinedSectionDesignOfFlexuralMember.SectionType.GeneralFlexuralMember)
                            betat = 1.5 / (1.0 + 0.5 * V * Wt / (T * b * h0));
                        else
                        {
                            betat = 1.5 / (1.0 + 0.2 * (shearSpanRatio + 1) * V * Wt / (T * b * h0));
                            c = 1.75 / (shearSpanRatio + 1);
                        }

                        // βt is clamped to [0.5, 1.0], so the 1.137 above becomes 1.0.
                        if (betat < 0.5)
                            betat = 0.5;
                        else if (betat > 1.0)
                            betat = 1.0;

                        // Solves the shear equation for Asv/s. Dividing by b gives a fraction,
                        // which is compared with pmin_sv/100.
                        ratio_v0 = (V - (1.5 - betat) * c * ft * b * h0) / fyv / h0;
                        if (ratio_v0 / b < pmin_sv / 100)
                        {
                            ratio_v = pmin_sv / 100 * b;
                        }
                        else
                        {
                            ratio_v = ratio_v0;
                        }

                        // Solves the torsion equation with ζ = 1 for Ast1/s. pst is 2·Ast1/s over
                        // b as a percentage, so the minimum per-spacing value is pmin_st·b/200.
                        ratio_t0 = (T - betat * 0.35 * ft * Wt) / (1.2 * fyv * Acor);
                        pst = 2 * ratio_t0 / b * 100;
                        if (pst < pmin_st)
                        {
                            ratio_t = pmin_st / 200 * b;
                        }
                        else
                        {
                            ratio_t = ratio_t0;
                        }

                        // Longitudinal steel comes from the ζ = 1 relation using the final
                        // ratio_t. It is then checked as a percentage of b·h against pmin_stl.
                        Astl0 = fyv * ratio_t * ucor / fy;
                        pstl = Astl0 / b / h * 100;
                        if (pstl < pmin_stl)
                            Astl = pmin_stl * b * h / 100;
                        else
                            Astl = Astl0;
                    }
                }
            }
        }

        /// <summary>
        /// The bending areas always come first. If the section is too small, the list stops after
        /// the request to enlarge it.
        /// </summary>
        public override List<string> simpleResultOutput()
        {
            List<string> resultStr = new List<string>();            

            resultStr.Add(@"受拉纵筋As=" + MathTools.RoundStr(As1, false) + @"mm²");
            resultStr.Add(@"受压纵筋As'=" + MathTools.RoundStr(As2, false) + @"mm²");

            if (VT_max_c > VTmax)
            {
                resultStr.Add(@"经计算，V/bho+T/0.8Wt＞(0.25~0.2)βcfc");
                resultStr.Add(@"∴请增大截面尺寸，重新计算");
                return resultStr;
            }
            else
            {
                resultStr.Add(@"抗剪箍筋Asv/s=" + MathTools.RoundStr(ratio_v, false) 
                    + "mm；抗扭箍筋Ast1/s=" + MathTools.RoundStr(ratio_t, false) + "mm");
                resultStr.Add(@"受扭纵筋Astl=" + MathTools.RoundStr(Astl, false) + "mm²");
                return resultStr;
            }
        }

        /// <summary>
        /// Must be called after calculation, because it reads drbbd and the sub-calculator created
        /// on the branch that ran. Its branch tests repeat those of calculation in the same order.
        /// </summary>
        public override List<string> resultOutput()
        {
            List<string> resultStr = new List<string>();

            if (isSteelExceed)
                resultStr.Add(@"取fyv=360Mpa");
            if (!isSafetyFactorEqual1)
            {
                // Shows the scaled loads divided back to kN·m and kN, so these values include the
                // safety factor.
                resultStr.Add("M=γo×M=" + MathTools.Round(M / 1e6, 1) + "kN·m");
                resultStr.Add("T=γo×T=" + MathTools.Round(T / 1e6, 1) + "kN·m");
                resultStr.Add("V=γo×V=" + MathTools.Round(V / 1000, 1) + "kN");
                resultStr.Add(@"");
            }

            resultStr.Add(@"抗弯计算：");
            resultStr.Add(@"相对受压区高度：ζb=β1/(1 + fy/(εcu×Es))=" + MathTools.Round(drbbd.ex_b, 3));
            resultStr.Add(@"充分利用混凝土抗压，设x=ζb×ho=" + MathTools.Round(drbbd.x, 1) + "mm");
            resultStr.Add(@"As1=α×fc×b×x/fy=" + MathTools.RoundStr(drbbd.As_1, false) + "mm²");
            resultStr.Add(@"Mu1=As1×fy×(ho-0.5x)=" + MathTools.RoundStr(drbbd.M1, false) + "kN·m");
            resultStr.Add(@"Mu'=Mu-Mu1=" + MathTools.RoundStr(drbbd.M2, false) + "kN·m");
            resultStr.Add(@"As2=Mu'/(ho-as')fy=" + MathTools.RoundStr(drbbd.As_2, false) + "mm²");
            // Each bending branch compares drbbd's unadjusted area against its minimum ratio to
            // choose the message. The final area comes from drbbd.
            if (drbbd.As2_origin / (b * h) < drbbd.p2_min / 100.0)
            {
                resultStr.Add(@"∵受压纵筋面积As'=As2×fy/fy'=" + MathTools.RoundStr(drbbd.As2_origin, false) + @"mm²＜ρmin'bh");
                resultStr.Add(@"∴取受压纵筋面积As'=ρmin'bh=" + MathTools.RoundStr(drbbd.As2, false) + "mm²");
            }
            else
            {
                resultStr.Add(@"∴受压纵筋面积As'=As2×fy/fy'=" + MathTools.RoundStr(drbbd.As2_origin, false) + @"mm²≥ρmin'bh");
            }

            if (drbbd.As1_origin / (b * h) < drbbd.p1_min / 100.0)
            {
                resultStr.Add(@"∵受拉纵筋面积As=As1+As2=" + MathTools.RoundStr(drbbd.As1_origin, false) + @"mm²＜ρminbh");
                resultStr.Add(@"∴取受拉纵筋面积As=ρminbh=" + MathTools.RoundStr(drbbd.As1, false) + "mm²");
            }
            else
            {
                resultStr.Add(@"∴受拉纵筋面积As=As1+As2="
                    + MathTools.RoundStr(drbbd.As1_origin, false) + @"mm²≥ρminbh");
            }
            resultStr.Add(@"");
            resultStr.Add(@"抗剪扭计算：");
            resultStr.Add(@"∵hw/b=" + MathTools.Round(h0 / b, 2));
            if (VT_max_c > VTmax)
            {
                resultStr.Add(@"∴V/bho+T/0.8Wt=" + MathTools.Round(VT_max_c, 2) + @"＞(0.25~0.2)βcfc=" + MathTools.Round(VTmax, 2));
                resultStr.Add(@"∴请增大截面尺寸，重新计算");
                return resultStr;
            }
            else
            {
                resultStr.Add(@"∴V/bho+T/0.8Wt=" + MathTools.Round(VT_max_c, 2) + @"≤(0.25~0.2)βcfc=" + MathTools.Round(VTmax, 2));
                resultStr.Add(@"∴截面尺寸符合要求");

                
                // Same threshold as calculation, so the text matches the minimum-steel values
                // computed there.
                if (VT_min_c <= 0.7 * ft)
                {
                    resultStr.Add(@"∵V/bho+T/Wt=" + MathTools.Round(VT_min_c) + @"≤0.7ft=" + MathTools.Round(0.7 * ft, 2));
                    resultStr.Add(@"∴按构造配筋即可");
                    resultStr.Add(@"抗剪箍筋Asv/s=ρsv,min×b=" + MathTools.Round(pmin_sv, 2) + @"%×" + b + @"=" + MathTools.RoundStr(ratio_v, false) + @"mm");
                    resultStr.Add(@"抗扭箍筋Ast1/s=ρst,min×b=" + MathTools.Round(pmin_st, 2) + @"%×" + b + @"=" + MathTools.RoundStr(ratio_t, false) + @"mm");
                    resultStr.Add(@"受扭纵筋Astl=ρstl,min×bh=" + MathTools.Round(pmin_stl, 2) + "%×" + b + "×" + h + @"=" + MathTools.RoundStr(Astl, false) + @"mm²");
                    return resultStr;
                }
                else
                {
                    resultStr.Add(@"∵V/bho+T/Wt=" + MathTools.Round(VT_min_c) + @"＞0.7ft=" + MathTools.Round(0.7 * ft, 2));
                    resultStr.Add(@"∴构件需进行剪扭承载力计算");

                    if (V <= Vmin)
                    {
                        if (sectionType == InclinedSectionDesignOfFlexuralMember.SectionType.ConcentratedLoadAction)
                            resultStr.Add(@"∵V≤0.875ftbho/(λ+1)=" + MathTools.Round(Vmin / 1000, 1) + "kN  (其中，λ=" + MathTools.Round(shearSpanRatio, 2) + ")");
                        else
                            resultStr.Add(@"∵V≤0.35ftbho=" + MathTools.Round(Vmin / 1000, 1) + "kN");

                        resultStr.Add(@"∴可仅计算纯扭构件的受扭承载力");

                        resultStr.Add(@"");
                        resultStr.Add(@"纯扭计算：");
                        // The pure-torsion explanation reads tsdptm's own fields, including its
                        // own minimum ratios and ζ = 1 results.
                        if (tsdptm.Tu <= tsdptm.Tmin)
                        {
                            resultStr.Add(@"Tmin=0.7×ft×Wt=" + MathTools.RoundStr(tsdptm.Tmin, false) + "kN·m");
                            resultStr.Add(@"∵T≤Tmin");
                            resultStr.Add(@"按构造配筋即可");
                            
                            resultStr.Add(@"∴取Ast1/s=ρst,min×b/2=" + MathTools.RoundStr(tsdptm.ratio, false) + "mm (ρst,min=" + MathTools.Round(pmin_st, 2) + "%)");
                            resultStr.Add(@"取Astl=ρstl,min×bh=" + MathTools.RoundStr(tsdptm.Astl, false) + "mm² (ρstl,min=" + MathTools.Round(pmin_stl, 2) + "%)");
                            return resultStr;
                        }
                        else
                        {
                            resultStr.Add(@"根据T=0.35×ft×Wt+1.2×√ζ×fyv×Ast1×Acor/s");
                            resultStr.Add(@"取ζ=1.0");
                            if (tsdptm.pst < tsdptm.pmin_st)
                            {
                                resultStr.Add(@"解得Ast1/s=" + MathTools.RoundStr(tsdptm.ratio0, false) + "mm＜ρst,min×b/2");
                                resultStr.Add("∴Ast1/s=ρst,min×b/2=" + MathTools.RoundStr(tsdptm.ratio, false) + "mm (ρst,min=" + MathTools.Round(pmin_st, 2) + "%)");
                            }
                            else
                            {
                                resultStr.Add(@"解得Ast1/s=" + MathTools.RoundStr(tsdptm.ratio0, false) + "mm≥ρst,min×b/2");
                            }

                            resultStr.Add("由ζ=1.0，");

                            if (tsdptm.pstl < tsdptm.pmin_stl)
                            {
                                resultStr.Add(@"Astl=ζ×fyv×Ast1×Ucor/(fy×s)" + "\n" +
                                    "=" + MathTools.RoundStr(tsdptm.Astl0, false) + "mm²＜ρstl,min×b×h");
                                resultStr.Add("∴取抗扭箍筋Astl=ρstl,min×b×h=" + MathTools.RoundStr(tsdptm.Astl, false) + "mm²(ρstl,min=" + MathTools.Round(pmin_stl, 2) + "%)");
                            }
                            else
                            {
                                resultStr.Add(@"抗扭纵筋Astl=ζ×fyv×Ast1×Ucor/(fy×s)" + "\n" +
                                    "=" + MathTools.RoundStr(tsdptm.Astl0, false) + "mm²≥ρstl,min×b×h");
                            }
                            return resultStr;
                        }
                    }
                    else if (T <= Tmin)
                    {
                        // Tmin is stored in N·mm and divided by 1e6 to show kN·m.
                        resultStr.Add(@"∵T≤0.175ftWt=" + MathTools.Round(Tmin / 1e6) + "kN·m");
                        resultStr.Add(@"∴可仅计算斜截面受剪承载力");

                        resultStr.Add(@"");
                        resultStr.Add(@"抗剪计算：");
                        resultStr.Add(@"由V=αcv×ft×b×ho+fyv×Asv/s×ho");
                        // isdfm reports whether minimum reinforcement governed, and that choice
                        // selects the message.
                        if (isdfm.calculationType == InclinedSectionDesignOfFlexuralMember.CalculationType.MinimumReinforcement)
                        {
                            resultStr.Add(@"得Asv/s=" + MathTools.RoundStr(isdfm.ratio0, false) + "mm＜b×ρsv,min");
                            resultStr.Add(@"其中，ρsv,min=" + MathTools.Round(isdfm.pmin, 3) + "%");
                            resultStr.Add(@"∴按构造配筋取Asv/s=b×ρsv,min=" + MathTools.RoundStr(isdfm.ratio, false) + "mm");
                        }
                        else
                        {
                            resultStr.Add(@"得Asv/s=" + MathTools.RoundStr(isdfm.ratio0, false) + "mm≥b×ρsv,min");
                            resultStr.Add(@"其中，ρsv,min=" + MathTools.Round(isdfm.pmin, 3) + "%");
                        }

                        return resultStr;
                    }
                    else
                    {
                        if (sectionType == InclinedSectionDesignOfFlexuralMember.SectionType.GeneralFlexuralMember)
                            resultStr.Add(@"∵V＞0.35ftbho且T＞0.175ftWt");
                        else
                            resultStr.Add(@"∵V＞0.875ftbho/(λ+1)且T＞0.175ftWt");
                        resultStr.Add(@"∴需进行剪扭共同作用下的计算");

                        resultStr.Add(@"");
                        resultStr.Add(@"剪扭计算：");
                        resultStr.Add(@"经计算，βt=" + MathTools.Round(betat, 3));

                        if (sectionType == InclinedSectionDesignOfFlexuralMember.SectionType.GeneralFlexuralMember)
                        {
                            resultStr.Add(@"由V≤(1.5-βt)(0.7ftbho)+fyvhoAsv/s");
                        }
                        else
                        {
                            resultStr.Add(@"由V≤(1.5-βt)(1.75ftbho)/(λ+1)+fyvhoAsv/s");
                        }
                        resultStr.Add(@"由T≤βt(0.35ftWt)+1.2√ζfyvAst1Acor/s (取ζ=1)");

                        // Repeats the combined-branch tests from calculation, so each message
                        // matches the value that was kept.
                        if (ratio_v0 / b < pmin_sv / 100)
                        {
                            resultStr.Add("抗剪箍筋Asv/s=" + MathTools.RoundStr(ratio_v0, false) + "mm＜ρsv,min×b=" + MathTools.Round(pmin_sv, 2) + "%×" + b);
                            resultStr.Add("∴取抗剪箍筋Asv/s=ρsv,min×b=" + MathTools.RoundStr(ratio_v, false) + "mm");
                        }
                        else
                        {
                            resultStr.Add(@"∴抗剪箍筋Asv/s=" + MathTools.RoundStr(ratio_v0, false) + "mm≥ρsv,min×b");
                        }

                        if (pst < pmin_st)
                        {
                            resultStr.Add(@"抗扭箍筋Ast1/s=" + MathTools.RoundStr(ratio_t0, false) + "mm＜ρst,min×b/2=" + MathTools.Round(pmin_st, 2) + "%×" + b + "/2");
                            resultStr.Add(@"∴取抗扭箍筋Ast1/s=ρst,min×b/2=" + MathTools.RoundStr(ratio_t, false) + "mm");
                        }
                        else
                        {
                            resultStr.Add(@"∴抗扭箍筋Ast1/s=" + MathTools.RoundStr(ratio_t, false) + "mm≥ρst,min×b/2");
                        }

                        if (pstl < pmin_stl)
                        {
                            resultStr.Add(@"受扭纵筋Astl=" + MathTools.RoundStr(Astl0, false) + "mm²＜ρstl,min×bh=" +
                                MathTools.Round(pmin_stl, 2) + "%×" + b + "×" + h);
                            resultStr.Add("∴取Astl=ρstl,min×bh=" + MathTools.RoundStr(Astl, false) + "mm²");
                        }
                        else
                        {
                            resultStr.Add("受扭纵筋Astl=" + MathTools.RoundStr(Astl0, false) + "mm²≥ρstl,min×bh");
                        }

                        return resultStr;
                    }
                }
            }
        }
    }



}
