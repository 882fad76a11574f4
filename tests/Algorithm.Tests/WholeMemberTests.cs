/*
 * Checks the combined column and member designs, which run bending, shear and torsion on one
 * section. They expose intermediate values such as Tmin, βt and stirrup ratios together with
 * report text. Most cases keep the class defaults and change only N, V or T to steer the torsion
 * or shear branch. One case changes the shared static MathTools.SafetyFactor and restores it to 1
 * in a finally block, so other tests see the default.
 */
using Algorithm;
using Xunit;

namespace Algorithm.Tests
{
    public class WholeMemberTests
    {
        [Fact]
        public void ColumnDesign_BendingShearAndTorsion()
        {
            // Only default loads are used. Both bending areas include the 1.51 biaxial factor, and
            // each shear ratio is the minimum stirrup ratio times b or h.
            var c = new GeneralLoadedColumnDesignOfRectangularSection();
            c.calculation();
            // Bending, per axis: ηs = 1 + (l0/h)²·ζc/(1300·(M2/N + ea)/h0), M = max(M2, Cm·ηs·M2),
            // x = N/(α1·fc·b), As = 1.51·(N·e − α1·fc·b·x·(h0 − x/2))/(fy'·(h0 − a'))
            Assert.Equal(1717.17, c.Asx, 2);
            Assert.Equal(1320.66, c.Asy, 2);
            // Tmin = (0.175ft − 0.1N/A)·Wt < T; λ = 3 both ways; the shear stirrups fall below
            // ρsv,min = 24ft/fyv %: b·ρsv,min and h·ρsv,min
            Assert.Equal(0.51, c.ratio_vx, 2);
            Assert.Equal(0.64, c.ratio_vy, 2);
            // βt = 0.860, (T − βt(0.35ft + 0.07N/A)Wt) < 0: Ast1/s = ρst,min·b/2, Astl = ρstl,min·b·h
            Assert.Equal(0.860, c.betat, 3);
            Assert.Equal(0.30, c.ratio_t, 2);
            Assert.Equal(675.28, c.Astl, 2);
        }

        [Fact]
        public void ColumnDesign_TorsionThresholdTakesNInNewtons()
        {
            // Worked: 0.175·1.43 − 0.4 = −0.14975, and −0.14975·29333333 ≈ −4.39e6 N·mm. The
            // report rounds this to one decimal, −4.4 kN·m.
            var c = new GeneralLoadedColumnDesignOfRectangularSection();
            c.calculation();
            // (0.175·1.43 − 0.1·800000/200000)·29333333
            Assert.Equal(-4.39, c.Tmin / 1e6, 2);
            Assert.Contains("∵T＞(0.175ft-0.1N/A)Wt=-4.4kN·m", c.resultOutput());
        }

        [Fact]
        public void ColumnDesign_TorsionStirrupRatioComparedAsPercentages()
        {
            var c = new GeneralLoadedColumnDesignOfRectangularSection { T = 28 };
            c.calculation();
            // Ast1/s = 0.100 mm gives ρst = 0.050 % < ρst,min = 0.148 %
            Assert.Equal(0.10, c.ratio_t0, 2);
            Assert.Equal(0.30, c.ratio_t, 2);
        }

        [Fact]
        public void ColumnDesign_MinimumTorsionStirrupIsHalfTheRatioTimesB()
        {
            // 0.1483 %·400/2 = 0.2966, which rounds to the reported 0.30 mm.
            var c = new GeneralLoadedColumnDesignOfRectangularSection { T = 18 };
            c.calculation();
            // ρst,min·b/2 = 0.1483 %·400/2
            Assert.Equal(0.30, c.ratio_t, 2);
            Assert.Contains("∴取抗扭箍筋Ast1/s=ρst,min×b/2=0.30mm", c.resultOutput());
        }

        [Fact]
        public void ColumnDesign_GammaOLoadsOnEitherBranch()
        {
            // The two axial forces drive the two torsion branches. Each report must show the loads
            // times 1.1: 300→330 and 200→220 kN·m, 30→33 and 50→55 kN.
            MathTools.SafetyFactor = 1.1;
            try
            {
                // N = 100 keeps T ≤ Tmin; N = 800 takes the torsion branch
                foreach (double n in new[] { 100.0, 800.0 })
                {
                    var c = new GeneralLoadedColumnDesignOfRectangularSection { N = n, T = 2 };
                    c.calculation();
                    var report = c.resultOutput();
                    Assert.Contains("Mx=γo×Mx=330kN·m", report);
                    Assert.Contains("My=γo×My=220kN·m", report);
                    Assert.Contains("Vx=γo×Vx=33kN", report);
                    Assert.Contains("Vy=γo×Vy=55kN", report);
                }
            }
            finally { MathTools.SafetyFactor = 1; }
        }

        [Fact]
        public void ColumnDesign_ShearAboveTheSectionLimit()
        {
            foreach (double n in new[] { 100.0, 800.0 })
            {
                // Vx = 1500 exceeds the 657.4 kN limit. The report must carry the enlarge-section
                // warning and no X-axis calculation line other than the maximum-shear check, for
                // both axial forces.
                var c = new GeneralLoadedColumnDesignOfRectangularSection { N = n, Vx = 1500, T = 2 };
                c.calculation();
                // Vx,max = 0.25·βc·fc·b·h0·cosθ = 657.4 kN < 1500 kN
                Assert.Contains("剪力超出限制，请增大截面尺寸，重新计算", c.simpleResultOutput());
                var report = c.resultOutput();
                Assert.Contains("∴剪力超出限制，请增大截面尺寸，重新计算", report);
                Assert.DoesNotContain(report, line => line.StartsWith("计算X轴") && !line.StartsWith("计算X轴最大"));
            }
        }

        [Fact]
        public void ColumnDesign_ShortReportShowsBothAreas()
        {
            var c = new GeneralLoadedColumnDesignOfRectangularSection();
            c.calculation();
            Assert.Contains("单边配筋面积Asx=1717.17mm²；Asy=1320.66mm²", c.simpleResultOutput());
        }

        [Fact]
        public void ColumnDesign_ShearReportFollowsTheAdoptedMinimum()
        {
            // The report must print the adopted minimum stirrup areas, not the computed 1.48 and
            // 1.62.
            var c = new GeneralLoadedColumnDesignOfRectangularSection { N = 100, Vx = 170, Vy = 255, T = 2 };
            c.calculation();
            // Asvx/s = 1.48 mm < 0.4 %·400 and Asvy/s = 1.62 mm < 0.4 %·500
            var report = c.resultOutput();
            Assert.Contains("∴取Asvx/s=1.60mm", report);
            Assert.Contains("∴取Asvy/s=2.00mm", report);
        }

        [Fact]
        public void MemberDesign_BendingShearAndTorsion()
        {
            // Only default inputs are used. βt is capped at 1, the shear stirrups fall below
            // ρsv,min·b, and Astl is raised from 316.61 to the minimum 506.46.
            var m = new GeneralMemberDesignOfRectangularSection();
            m.calculation();
            // Bending: α1·fc·b·x·(h0 − x/2) = M → x = 30.76, As = α1·fc·b·x/fy, As' = 0.2 %·b·h
            Assert.Equal(366.61, m.As1, 2);
            Assert.Equal(300, m.As2, 2);
            // βt = 1.5/(1 + 0.5·V·Wt/(T·b·h0)) → 1; Asv/s = (V − 0.5·0.7ft·b·h0)/(fyv·h0) = 0.23
            // < ρsv,min·b = 0.38; Ast1/s = (T − 0.35ft·Wt)/(1.2fyv·Acor); Astl = ρstl,min·b·h
            Assert.Equal(1.0, m.betat, 3);
            Assert.Equal(0.38, m.ratio_v, 2);
            Assert.Equal(0.30, m.ratio_t, 2);
            Assert.Equal(316.61, m.Astl0, 2);
            Assert.Equal(506.46, m.Astl, 2);
        }

        [Fact]
        public void MemberDesign_PureTorsionReportReadsTheTorsionDesign()
        {
            // V = 50 is low enough that shear is ignored and pure torsion design applies. Astl =
            // 748.71 is above the minimum, so it stands as computed.
            var m = new GeneralMemberDesignOfRectangularSection { V = 50, T = 35 };
            m.calculation();
            // V ≤ 0.35ft·b·h0: Ast1/s = 0.713 mm, Astl = fyv·(Ast1/s)·ucor/fy = 748.71 ≥ ρstl,min·b·h
            Assert.Equal(748.71, m.Astl, 2);
            var report = m.resultOutput();
            Assert.Contains("抗扭纵筋Astl=ζ×fyv×Ast1×Ucor/(fy×s)\n=748.71mm²≥ρstl,min×b×h", report);
            Assert.Contains("解得Ast1/s=0.71mm≥ρst,min×b/2", report);
        }

        [Fact]
        public void MemberDesign_MinimumTorsionStirrupIsHalfTheRatioTimesB()
        {
            // T = 17 gives the minimum 0.222 and T = 17.2 a computed 0.225. Both round to 0.22, so
            // the check holds on either side of the switch to the minimum.
            foreach (double t in new[] { 17.0, 17.2 })
            {
                var m = new GeneralMemberDesignOfRectangularSection { T = t };
                m.calculation();
                // T = 17: ρst = 0.146 % < ρst,min → ρst,min·b/2 = 0.222; T = 17.2: 0.225 computed
                Assert.Equal(0.22, m.ratio_t, 2);
            }
        }
    }
}
