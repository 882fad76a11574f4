/*
 * Checks shear capacity and stirrup design on inclined sections of flexural members, slabs,
 * eccentrically compressed and tensioned columns, and biaxially loaded columns. Each test sets
 * geometry in mm, loads in kN and kN·m and Hn in m, runs calculation(), then reads Vu, stirrup
 * ratios, the chosen case or report lines. The cases cover the branches each class chooses
 * between: how λ is found for each section type, the 0.3·fc·A cap on axial force, stirrup and
 * capacity floors, the βc·fc·b·h0 section limit and γo. Tests that raise MathTools.SafetyFactor
 * restore 1 in finally.
 */
using Algorithm;
using Xunit;

namespace Algorithm.Tests
{
    public class InclinedSectionTests
    {
        /// <summary>
        /// Returns a new in-layer frame column on each call, so a test can change sectionType or
        /// rerun it under another γo without affecting the others.
        /// </summary>
        private static InclinedSectionCapacityOfEccentricLoadedMember ColumnCapacity()
        {
            return new InclinedSectionCapacityOfEccentricLoadedMember
            {
                sectionType = InclinedSectionCapacityOfEccentricLoadedMember.SectionType.FrameColumnInLayer,
                b = 400, h = 600, as1 = 40, Hn = 2.4, Nc = 3000, Mc = 200, Vc = 250, Asv = 157, s = 100,
            };
        }

        [Fact]
        public void EccentricLoadedCapacity_InLayerColumn()
        {
            // h0 = 600 − 40 = 560, and Nc = 3000 kN exceeds 0.3·14.3·240 000 = 1 029 600 N, so the
            // cap applies; the three terms are 178.36 + 237.39 + 72.07 = 487.82 kN.
            var c = ColumnCapacity();
            c.calculation();
            // λ = Hn/(2h0) = 2400/1120; Nc capped at 0.3·fc·A = 1029.6 kN;
            // Vu = 1.75/(λ+1)·ft·b·h0 + fyv·Asv/s·h0 + 0.07·Nc
            Assert.Equal(2.143, c.shearSpanRatio, 3);
            Assert.Equal(487.82, c.Vu, 2);
        }

        [Fact]
        public void EccentricLoadedCapacity_FrameColumnLambdaAndGammaO()
        {
            // FrameColumn takes λ from M/(V·h0) instead of Hn; the smaller λ raises the concrete
            // term to 230.79 kN, giving 540.27.
            var frame = ColumnCapacity();
            frame.sectionType = InclinedSectionCapacityOfEccentricLoadedMember.SectionType.FrameColumn;
            frame.calculation();
            // λ = M/(V·h0) = 200e6/(250e3·560)
            Assert.Equal(1.429, frame.shearSpanRatio, 3);
            Assert.Equal(540.27, frame.Vu, 2);

            MathTools.SafetyFactor = 1.1;
            try
            {
                var g = ColumnCapacity();
                g.calculation();
                // 487.82/1.1 = 443.47: the capacity is divided by γo.
                Assert.Equal(443.47, g.Vu, 2);
            }
            finally { MathTools.SafetyFactor = 1; }
        }

        [Fact]
        public void EccentricTensionedCapacity_AxialTensionReduces()
        {
            // C35 gives ft = 1.57 and λ = 1.786, so αcv = 1.75/2.786 = 0.628 and the concrete term
            // is 220.92 kN; with stirrups at 158.26 kN, 220.92 + 158.26 − 60 = 319.18.
            var c = new InclinedSectionCapacityOfEccentricTensionedMembe
            {
                sectionType = InclinedSectionCapacityOfEccentricTensionedMembe.SectionType.FrameColumnInLayer,
                concrete = new Concrete(ConcreteType.C35),
                b = 400, h = 600, as1 = 40, Hn = 2.0, N = 300, Asv = 157, s = 150,
            };
            c.calculation();
            // λ = 2000/1120; Vu = αcv·ft·b·h0 + fyv·Asv/s·h0 − 0.2N
            Assert.Equal(319.18, c.Vu, 2);
        }

        [Fact]
        public void EccentricTensionedCapacity_StirrupFloorAndVuFloor()
        {
            // The light stirrups are replaced by the 126.60 kN floor, so Vu = 220.92 + 126.60 − 60
            // = 287.53.
            var light = new InclinedSectionCapacityOfEccentricTensionedMembe
            {
                sectionType = InclinedSectionCapacityOfEccentricTensionedMembe.SectionType.FrameColumnInLayer,
                concrete = new Concrete(ConcreteType.C35),
                b = 400, h = 600, as1 = 40, Hn = 2.0, N = 300, Asv = 50, s = 200,
            };
            light.calculation();
            // fyv·Asv/s·h0 = 37.8 kN < 0.36·ft·b·h0 = 126.60 kN
            Assert.Equal(126.60, light.Vsv / 1000, 2);
            Assert.Equal(287.53, light.Vu, 2);

            // N = 2000 makes 220.92 + 158.26 − 400 negative, so the lower bound Vu = Vsv governs.
            var heavy = new InclinedSectionCapacityOfEccentricTensionedMembe
            {
                sectionType = InclinedSectionCapacityOfEccentricTensionedMembe.SectionType.FrameColumnInLayer,
                concrete = new Concrete(ConcreteType.C35),
                b = 400, h = 600, as1 = 40, Hn = 2.0, N = 2000, Asv = 157, s = 150,
            };
            heavy.calculation();
            // a large tension leaves Vu = Vsv
            Assert.Equal(158.26, heavy.Vu, 2);
        }

        [Fact]
        public void FlexuralCapacity_Defaults()
        {
            var c = new InclinedSectionCapacityOfFlexuralMember();
            c.calculation();
            // 0.7·ft·b·h0 + fyv·Asv/s·h0 + 0.8·fy·Asb·sin45°
            Assert.Equal(403.10, c.Vu, 2);
        }

        [Fact]
        public void FlexuralCapacity_ConcentratedLoadAndSectionLimit()
        {
            var conc = new InclinedSectionCapacityOfFlexuralMember
            {
                sectionType = InclinedSectionCapacityOfFlexuralMember.SectionType.ConcentratedLoadAction,
            };
            conc.calculation();
            // λ = a/h0 = 1000/470, αcv = 1.75/(λ+1)
            Assert.Equal(374.77, conc.Vu, 2);

            // Heavy stirrups push the sum past the section limit, so Vu is cut to Vmax.
            var limited = new InclinedSectionCapacityOfFlexuralMember { Asv = 1000, s = 100 };
            limited.calculation();
            // Vmax = 0.25·βc·fc·b·h0 governs
            Assert.Equal(504.08, limited.Vu, 2);

            // HRB500 has fyv = 435, above the 360 used for stirrups, and the report notes the
            // value taken.
            var capped = new InclinedSectionCapacityOfFlexuralMember { steelBar_v = new SteelBar(SteelBarType.HRB500) };
            capped.calculation();
            // fyv = 435 is capped at 360
            Assert.Equal(469.51, capped.Vu, 2);
            Assert.Contains("取fyv=360Mpa", capped.resultOutput());

            // 0.225/0.25 = 0.9, so Vu = 0.9·504.08 = 453.67.
            var thin = new InclinedSectionCapacityOfFlexuralMember { Asv = 1000, s = 100, hw = 1500 };
            thin.calculation();
            // hw/b = 5: 0.225·βc·fc·b·h0
            Assert.Equal(453.67, thin.Vu, 2);
        }

        [Fact]
        public void SlabCapacity_BetaH()
        {
            // h0 = 1200 − 30 = 1170 is above 800, so βh < 1 reduces the slab's capacity.
            var c = new InclinedSectionCapacityOfSlabMember { h = 1200, a = 30 };
            c.calculation();
            // βh = (800/1170)^0.25, V = 0.7·βh·ft·b·h0
            Assert.Equal(0.909, c.betah, 3);
            Assert.Equal(1064.99, c.V, 2);
        }

        [Fact]
        public void BiEccentricDesign_MinimumStirrups()
        {
            // Both axes need less than ρmin, so ratio_x is based on b = 400 and ratio_y on h =
            // 600.
            var d = new InclinedSectionDesignOfBiEccentricLoadedMember
            {
                steelBar_v = new SteelBar(SteelBarType.HRB400),
                b = 400, h = 600, as_x = 40, as_y = 40, N = 1200, Mx = 300, My = 250, Vx = 300, Vy = 200,
            };
            d.calculation();
            // both axes below ρmin: 0.4 %·b and 0.4 %·h
            Assert.Equal(InclinedSectionDesignOfBiEccentricLoadedMember.CalculationType.HaveSolution, d.calculationType);
            Assert.Equal(1.60, d.ratio_x, 2);
            Assert.Equal(2.40, d.ratio_y, 2);
        }

        [Fact]
        public void EccentricLoadedDesign_SolvesAsv()
        {
            // λ = 200e6/(300e3·560) = 1.19; the concrete and axial terms carry almost all of V,
            // leaving Asv = 6.01 at s = 100.
            var d = new InclinedSectionDesignOfEccentricLoadedMember { b = 400, h = 600, as1 = 40, Nc = 500, Mc = 200, Vu = 300, s = 100 };
            d.calculation();
            // λ = 200e6/(300e3·560); Asv/s = (V − αcv·ft·b·h0 − 0.07N)/(fyv·h0)
            Assert.Equal(1.19, d.shearSpanRatio, 2);
            Assert.Equal(6.01, d.Asv, 2);
        }

        [Fact]
        public void EccentricLoadedDesign_ConcreteAloneCarries()
        {
            // V = 100 kN is below the concrete plus 0.07N term, so the ratio comes out negative
            // and the short report opens with that finding instead of a stirrup area.
            var d = new InclinedSectionDesignOfEccentricLoadedMember { b = 400, h = 600, as1 = 40, Nc = 500, Mc = 200, Vu = 100, s = 100 };
            d.calculation();
            Assert.True(d.ratio < 0);
            Assert.StartsWith("∵经计算，V≤αcv×ft×b×ho+0.07N", d.simpleResultOutput()[0]);
        }

        [Fact]
        public void FlexuralDesign_CalculatedStirrups()
        {
            // 0.86 is Asv/s from the formula, and Asv is that ratio times the spacing the class
            // uses.
            var d = new InclinedSectionDesignOfFlexuralMember { Vu = 250 };
            d.calculation();
            // Asv/s = (V − 0.7·ft·b·h0)/(fyv·h0)
            Assert.Equal(InclinedSectionDesignOfFlexuralMember.CalculationType.CalculationReinforcement, d.calculationType);
            Assert.Equal(0.86, d.ratio, 2);
            Assert.Equal(171.57, d.Asv, 2);
        }

        [Fact]
        public void FlexuralDesign_DetailingMinimumAndResize()
        {
            // The concrete term carries 100 kN, so detailing stirrups suffice: 24·1.43/270 = 0.127
            // %, times b = 300 gives 0.38.
            var detailing = new InclinedSectionDesignOfFlexuralMember { Vu = 100 };
            detailing.calculation();
            // ρsv,min = 24·ft/fyv %: Asv/s = 0.1271 %·300
            Assert.Equal(InclinedSectionDesignOfFlexuralMember.CalculationType.DetailingReinforcement, detailing.calculationType);
            Assert.Equal(0.38, detailing.ratio, 2);

            // At 150 kN the calculated stirrups fall under ρsv,min, so the minimum governs and Asv
            // is that minimum ratio times the spacing.
            var minimum = new InclinedSectionDesignOfFlexuralMember { Vu = 150 };
            minimum.calculation();
            Assert.Equal(InclinedSectionDesignOfFlexuralMember.CalculationType.MinimumReinforcement, minimum.calculationType);
            Assert.Equal(76.27, minimum.Asv, 2);

            // 600 kN exceeds the 504.08 kN section limit, so the case calls for a larger section.
            var resize = new InclinedSectionDesignOfFlexuralMember { Vu = 600 };
            resize.calculation();
            // Vmax = 0.25·βc·fc·b·h0 = 504.08 kN
            Assert.Equal(InclinedSectionDesignOfFlexuralMember.CalculationType.SectionResize, resize.calculationType);
            Assert.Equal(504.08, resize.Vmax, 2);
        }

        [Fact]
        public void BiEccentricDesign_OverMaxReportsKnAndDegrees()
        {
            // arctan(600/500) = 50.19°; both shears exceed their limits, so the report ends with a
            // request to adjust the section and never reaches the X-axis reinforcement step.
            var d = new InclinedSectionDesignOfBiEccentricLoadedMember { b = 300, h = 500, Vx = 500, Vy = 600 };
            d.calculation();
            // θ = arctan(600/500); Vx,max = 0.25·βc·fc·b·h0·cosθ, Vy,max = 0.25·βc·fc·h·b0·sinθ
            Assert.Equal(InclinedSectionDesignOfBiEccentricLoadedMember.CalculationType.OverMax, d.calculationType);
            Assert.Equal(50.19, d.angle, 2);
            Assert.Equal(322.70, d.Vmax_x, 2);
            Assert.Equal(370.76, d.Vmax_y, 2);
            var report = d.resultOutput();
            Assert.Contains("θ=arctan(Vy/Vx)=50.19°", report);
            Assert.Contains("Vx,max=0.25×βc×ft×b×ho×cosθ=322.70kN", report);
            Assert.Equal("∴请调整截面尺寸", report[report.Count - 1]);
            Assert.DoesNotContain("计算X轴配筋：", report);
        }

        [Fact]
        public void BiEccentricDesign_ExactInteractionIsASolution()
        {
            // pmin = 0.05 keeps the minimum from raising the stirrups, so the shares used equal
            // the applied Vx and Vy exactly, and the check must accept that boundary as a pass.
            var d = new InclinedSectionDesignOfBiEccentricLoadedMember
            {
                steelBar_v = new SteelBar(SteelBarType.HRB400), pmin = 0.05,
                b = 400, h = 600, as_x = 40, as_y = 40, N = 1200, Mx = 300, My = 250, Vx = 450, Vy = 300,
            };
            d.calculation();
            // no minimum acts, so Vcx = Vx and Vcy = Vy exactly
            Assert.Equal(InclinedSectionDesignOfBiEccentricLoadedMember.CalculationType.HaveSolution, d.calculationType);
            Assert.Contains("∴此双向配筋满足验算", d.resultOutput());
        }

        [Fact]
        public void ShearSpanRatio_DoesNotChangeWithGammaO()
        {
            MathTools.SafetyFactor = 1.1;
            try
            {
                // λ uses the scaled M and V, so γo cancels and λ stays 1.190, while Asv rises from
                // 6.01 to 25.85 because γo·V = 330 kN.
                var d = new InclinedSectionDesignOfEccentricLoadedMember { b = 400, h = 600, as1 = 40, Nc = 500, Mc = 200, Vu = 300, s = 100 };
                d.calculation();
                // λ = γo·M/(γo·V·h0) = 1.190; Asv = s·(γo·V − αcv·ft·b·h0 − 0.07N)/(fyv·h0)
                Assert.Equal(1.190, d.shearSpanRatio, 3);
                Assert.Equal(25.85, d.Asv, 2);

                var bi = new InclinedSectionDesignOfBiEccentricLoadedMember
                {
                    steelBar_v = new SteelBar(SteelBarType.HRB400),
                    b = 400, h = 600, as_x = 40, as_y = 40, N = 1200, Mx = 300, My = 250, Vx = 300, Vy = 200,
                };
                bi.calculation();
                // λx = 300e6/(300e3·560), λy = 250e6/(200e3·360)
                Assert.Equal(1.786, bi.shearSpanRatio_x, 3);
                Assert.Equal(3.0, bi.shearSpanRatio_y, 3);
            }
            finally { MathTools.SafetyFactor = 1; }
        }

        [Fact]
        public void AxialForceCap_IsReported()
        {
            // The cap line must appear in both the capacity report and the design report when Nc
            // exceeds 0.3·fc·A.
            var c = ColumnCapacity();
            c.calculation();
            Assert.Contains("取Nc=0.3×fc×A=1029.60kN", c.resultOutput());

            var d = new InclinedSectionDesignOfEccentricLoadedMember { b = 400, h = 600, as1 = 40, Nc = 3000, Mc = 200, Vu = 300, s = 100 };
            d.calculation();
            Assert.Contains("取Nc=0.3×fc×A=1029.60kN", d.resultOutput());

            // A biaxial case that stops at the section limit must print no capped Nc line.
            var over = new InclinedSectionDesignOfBiEccentricLoadedMember { b = 300, h = 500, N = 3000, Vx = 500, Vy = 600 };
            over.calculation();
            Assert.DoesNotContain(over.resultOutput(), line => line.StartsWith("取Nc="));
        }
    }
}
