/*
 * Checks the flexural beam classes: singly and doubly reinforced rectangles, T sections and deep
 * members, each as capacity (steel given, Mu found) or design (Mu given, steel found). Every test
 * sets only the fields it needs over the class defaults, runs calculation(), then checks the
 * branch recorded in caseJudge, the results in mm and kN·m, and report lines. The under, proper
 * and over reinforced branches are each reached by the choice of As or Mu. Changes to
 * MathTools.SafetyFactor are undone in finally because it is shared static state.
 */
using Algorithm;
using Xunit;

namespace Algorithm.Tests
{
    public class BeamTests
    {
        [Fact]
        public void SingleCapacity_ProperlyReinforced()
        {
            // h0 = 600 − 35 = 565; fy·As = 452 160 N over α1·fc·b = 4290 gives x = 105.40, well
            // below ξb·h0, so the proper branch runs.
            var c = new SingleReinforcedBeamBendingCapacity { b = 300, h = 600, a = 35, As = 1256 };
            c.calculation();
            // x = 360·1256/(14.3·300); Mu = 360·1256·(565 − x/2)
            Assert.Equal(SingleReinforcedBeamBendingCapacity.CalculationType.ProperlyReinforcedBeam, c.caseJudge);
            Assert.Equal(105.40, c.x, 2);
            // 452 160·(565 − 52.70) = 231.64e6 N·mm, reported in kN·m.
            Assert.Equal(231.64, c.Mu, 2);
        }

        [Fact]
        public void SingleCapacity_UnderAndOverReinforced()
        {
            // Only As is set, so b = 300, h = 600 and a = 35 come from the defaults, as the ratio
            // in the next comment shows.
            var under = new SingleReinforcedBeamBendingCapacity { As = 300 };
            under.calculation();
            // ρ = 300/(300·565) = 0.18 % < 0.2 %: Mu = 0.292·(1 + 2.5·2·(Es/Ec)·As/(b·h))·ft·b·h²
            Assert.Equal(SingleReinforcedBeamBendingCapacity.CalculationType.UnderReinforcedBeam, under.caseJudge);
            Assert.Equal(47.60, under.Mu, 2);

            // As = 4000 pushes x past ξb·h0, so the steel stress σs stays below fy: 328.60 < 360.
            var over = new SingleReinforcedBeamBendingCapacity { As = 4000 };
            over.calculation();
            // x = 0.8·h0/(1 + α1·fc·b·h0·(0.8 − ξb)/(fy·As)), σs = fy·(x/h0 − 0.8)/(ξb − 0.8)
            Assert.Equal(SingleReinforcedBeamBendingCapacity.CalculationType.OverReinforcedBeam, over.caseJudge);
            Assert.Equal(306.39, over.x, 2);
            Assert.Equal(328.60, over.os, 2);
            Assert.Equal(541.28, over.Mu, 2);
        }

        [Fact]
        public void SingleDesign_SolvesAs()
        {
            // Solves α1·fc·b·x·(h0 − x/2) = Mu: x = 565 − √(319 225 − 2e8/4290) = 42.88, then As =
            // 4290·42.88/360 = 511.04.
            var d = new SingleReinforcedBeamBendingDesign { b = 300, h = 600, a = 35, Mu = 100 };
            d.calculation();
            Assert.Equal(42.88, d.x, 2);
            Assert.Equal(511.04, d.As, 2);
        }

        [Fact]
        public void SingleDesign_MinimumRatioSectionTooSmallAndGammaO()
        {
            // Mu = 50 needs less steel than the 0.2 % floor of 300·600, so As becomes 360 and the
            // case is marked under-reinforced.
            var under = new SingleReinforcedBeamBendingDesign { Mu = 50 };
            under.calculation();
            // As0 = 250.48 < 0.2 %·300·600
            Assert.Equal(SingleReinforcedBeamBendingDesign.CalculationType.UnderReinforcedBeam, under.caseJudge);
            Assert.Equal(360, under.As, 2);

            // 700 kN·m exceeds what a single layer can resist, so the report asks for a larger
            // section instead of giving As.
            var over = new SingleReinforcedBeamBendingDesign { Mu = 700 };
            over.calculation();
            // Mu,max = α1·fc·b·h0²·ξb·(1 − 0.5ξb)
            Assert.Equal(SingleReinforcedBeamBendingDesign.CalculationType.OverReinforcedBeam, over.caseJudge);
            // Mu_max is held in N·mm, hence the division by 1e6.
            Assert.Equal(525.42, over.Mu_max / 1e6, 2);
            Assert.Contains("∴请加大截面重新设计", over.resultOutput());

            MathTools.SafetyFactor = 1.1;
            try
            {
                // With γo = 1.1: x = 565 − √(319 225 − 2.2e8/4290) = 47.37 and As = 4290·47.37/360
                // ≈ 564.5.
                var g = new SingleReinforcedBeamBendingDesign { Mu = 100 };
                g.calculation();
                // designed for γo·M = 110 kN·m
                Assert.Equal(564.47, g.As, 2);
                Assert.Contains("Mu=γo×M=110kN·m", g.resultOutput());
            }
            finally { MathTools.SafetyFactor = 1; }
        }

        [Fact]
        public void DoubleCapacity_CompressionSteelYields()
        {
            // As1 is the tension steel and As2 the compression steel, with as1 and as2 their
            // distances to the faces.
            var c = new DoubleReinforcedBeamBendingCapacity { b = 300, h = 600, as1 = 35, as2 = 35, As1 = 2945, As2 = 628 };
            c.calculation();
            // x = 360·(2945 − 628)/(14.3·300); Mu = fy·As_1·(h0 − x/2) + fy'·As2·(h0 − as')
            Assert.Equal(DoubleReinforcedBeamBendingCapacity.CalculationType.ProperlyReinforcedBeamYielding, c.caseJudge);
            Assert.Equal(194.43, c.x, 2);
            // x = 194.43 lies between 2as' = 70 and ξb·h0, so both layers yield: 360·2317·467.79 +
            // 360·628·530 = 510.01e6 N·mm.
            Assert.Equal(510.01, c.Mu, 2);
        }

        [Fact]
        public void DoubleCapacity_SmallXAndOverReinforced()
        {
            // Equal areas cancel in the force balance, giving x0 = 0 and the unyielding branch:
            // 360·628·530 = 119.82e6 N·mm.
            var small = new DoubleReinforcedBeamBendingCapacity { As1 = 628, As2 = 628 };
            small.calculation();
            // x0 = 0 < 2as': Mu = fy·As·(h0 − as')
            Assert.Equal(DoubleReinforcedBeamBendingCapacity.CalculationType.ProperlyReinforcedBeamUnyielding, small.caseJudge);
            Assert.Equal(119.82, small.Mu, 2);

            // With As1 = 6000 the tension steel cannot yield, so x and Mu come from the
            // over-reinforced branch.
            var over = new DoubleReinforcedBeamBendingCapacity { As1 = 6000, As2 = 628 };
            over.calculation();
            Assert.Equal(DoubleReinforcedBeamBendingCapacity.CalculationType.OverReinforcedBeam, over.caseJudge);
            Assert.Equal(333.85, over.x, 2);
            Assert.Equal(689.96, over.Mu, 2);
        }

        [Fact]
        public void DoubleDesign_AboveBalancedMoment()
        {
            // Mu is above what the concrete alone can take at x = ξb·h0; As1 − As2 = 1634.68 is
            // the steel balancing that concrete block, and As2 carries the rest of the moment.
            var d = new DoubleReinforcedBeamBendingDesign { Mu = 200 };
            d.calculation();
            // x = ξb·h0, As1 = α1·fc·b·x/fy + As2; As2 = (Mu − Mu1)/((h0 − as')·fy')
            Assert.Equal(2654.18, d.As1, 2);
            Assert.Equal(1019.50, d.As2, 2);
        }

        [Fact]
        public void DoubleDesign_ConcreteAloneCarriesASmallMoment()
        {
            // When concrete alone carries Mu, the share left for As2 is zero, As2 falls to its 0.2
            // % minimum, and both moments still appear in the report.
            var d = new DoubleReinforcedBeamBendingDesign { Mu = 70 };
            d.calculation();
            // α1·fc·b·x·(h0 − x/2) = Mu → x = 71.12; As = α1·fc·b·x/fy; As' = 0.2 %·b·h
            Assert.Equal(71.12, d.x, 2);
            Assert.Equal(847.47, d.As1, 2);
            Assert.Equal(180, d.As2, 2);
            Assert.Contains("As2和As'形成的截面抵抗弯矩Mu'\n=Mu-Mu1=0.00kN·m", d.resultOutput());
            Assert.Contains("As1和压区混凝土形成的截面抵抗弯矩Mu1\n=As1×fy×(ho-0.5x)\n=70.00kN·m", d.resultOutput());
        }

        [Fact]
        public void TSizeCapacity_FlangeAndWeb()
        {
            // fy·As = 1 440 000 N exceeds the flange force α1·fc·bf·hf = 1 029 600 N, so x enters
            // the web: (100 699 − 42 000)/250 = 234.80.
            var web = new TSizeReinforcedBeamBendingCapacity { b = 250, bf = 600, h = 800, hf = 120, As1 = 4000, As2 = 0 };
            web.calculation();
            // x = (fy·As/(α1·fc) − (bf − b)·hf)/b
            Assert.Equal(TSizeReinforcedBeamBendingCapacity.CalculationType.SecondSection, web.caseJudge);
            Assert.Equal(234.80, web.x, 2);
            Assert.Equal(967.02, web.Mu, 2);

            // With the defaults and As1 = 1256, 452 160 ≤ 1 029 600 keeps x inside the flange.
            var flange = new TSizeReinforcedBeamBendingCapacity { As1 = 1256, As2 = 0 };
            flange.calculation();
            // a rectangle of width bf: x = 360·1256/(14.3·600), Mu = fy·As·(h0 − x/2)
            Assert.Equal(TSizeReinforcedBeamBendingCapacity.CalculationType.FirstSection, flange.caseJudge);
            Assert.Equal(333.99, flange.Mu, 2);
        }

        [Fact]
        public void TSizeCapacity_OverReinforcedWeb()
        {
            // 7000 mm² puts x above ξb·h0 in the web, so the steel stress is solved together with
            // x and ends below fy.
            var over = new TSizeReinforcedBeamBendingCapacity { b = 250, bf = 600, h = 800, hf = 120, As1 = 7000, As2 = 0 };
            over.calculation();
            // α1·fc·(bf − b)·hf + α1·fc·b·x = σs·As, σs = fy·(x/h0 − 0.8)/(ξb − 0.8);
            // Mu = α1·fc·b·x·(h0 − x/2) + α1·fc·(bf − b)·hf·(h0 − hf/2)
            Assert.Equal(TSizeReinforcedBeamBendingCapacity.CalculationType.SecondSectionOverReinforcedBeam, over.caseJudge);
            Assert.Equal(429.05, over.x, 2);
            Assert.Equal(304.92, over.os1, 2);
            Assert.Equal(1267.77, over.Mu, 2);
        }

        [Fact]
        public void DeepFlexuralCapacity_DeepBeam()
        {
            // The defaults take the deep-beam branch, where the lever arm is reduced by αd.
            var d = new DeepFlexuralMemberBendingCapacity();
            d.calculation();
            // as = 0.1h, αd = 0.8 + 0.04·1.5, z = αd·(h0 − x/2)
            Assert.Equal(DeepFlexuralMemberBendingCapacity.CalculationType.DeepBeam, d.caseJudge);
            Assert.Equal(6592.86, d.Mu, 2);
        }

        [Fact]
        public void DeepFlexuralCapacity_ShortBeamSmallSpanAndMinimum()
        {
            // Raising h to 2000 moves the same member into the short-beam branch.
            var shortBeam = new DeepFlexuralMemberBendingCapacity { h = 2000 };
            shortBeam.calculation();
            Assert.Equal(DeepFlexuralMemberBendingCapacity.CalculationType.ShortBeam, shortBeam.caseJudge);
            Assert.Equal(2614.74, shortBeam.Mu, 2);

            // Shortening the span to 3 m brings l0/h under 1, where the span sets the lever arm.
            var squat = new DeepFlexuralMemberBendingCapacity { l0 = 3 };
            squat.calculation();
            // l0/h < 1: z = 0.6·l0
            Assert.Equal(4341.60, squat.Mu, 2);

            // As = 1000 is below the minimum for the default section, so caseJudge reports
            // under-reinforcement.
            var under = new DeepFlexuralMemberBendingCapacity { As = 1000 };
            under.calculation();
            Assert.Equal(DeepFlexuralMemberBendingCapacity.CalculationType.UnderReinforcedBeam, under.caseJudge);
        }
    }
}
