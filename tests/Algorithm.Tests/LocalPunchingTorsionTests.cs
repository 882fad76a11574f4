/*
 * Checks the local compression, punching shear and pure torsion classes. Each case sets public
 * input fields, calls calculation() and then reads result fields or report text, so calculation()
 * must run before any result is read. Fields left unset keep the classes' built-in defaults. That
 * is why cases on one default section repeat the same figures, such as Tmax = 51.48 and 0.7·ft·Wt
 * = 18.02. Expected values are compared to two or more decimals, so any change in rounding or in a
 * coefficient inside the formulas fails here.
 */
using Algorithm;
using Xunit;

namespace Algorithm.Tests
{
    public class LocalPunchingTorsionTests
    {
        [Fact]
        public void LocalCompression_ReinforcedAndPlain()
        {
            // Ab/Al = 0.36/0.04 = 9, so βl = 3. The reinforced and plain cases differ only in the
            // leading factor: 3094.20/2062.80 = 1.5 = 1.35/0.9.
            var c = new LocalCompressionCapacityOfConcrete { concrete = new Concrete(ConcreteType.C40), Al = 0.04, Aln = 0.04, Ab = 0.36, isReinforced = true };
            c.calculation();
            // βl = √(Ab/Al) = 3; Fl = 1.35·βc·βl·fc·Aln
            Assert.Equal(3094.20, c.Fl, 2);

            var plain = new LocalCompressionCapacityOfConcrete { concrete = new Concrete(ConcreteType.C40), Al = 0.04, Aln = 0.04, Ab = 0.36, isReinforced = false };
            plain.calculation();
            // 0.9·βc·βl·fc·Aln
            Assert.Equal(2062.80, plain.Fl, 2);
        }

        [Fact]
        public void LocalCompression_SquareGrid()
        {
            // The expected 4.36 % follows from Acor read as 90000 mm². ρv = (5·78.5·300 +
            // 5·78.5·300)/(90000·60) = 235500/5400000 = 0.0436. βcor = √(0.09/0.04) = 1.5.
            var c = new LocalCompressionCapacityOfSquareGridReinforcedConcrete
            {
                concrete = new Concrete(ConcreteType.C50), steelBar_v = new SteelBar(SteelBarType.HRB400),
                Al = 0.04, Aln = 0.04, Ab = 0.36, Acor = 0.09, n1 = 5, n2 = 5, l1 = 300, l2 = 300, As1 = 78.5, As2 = 78.5, s = 60,
            };
            c.calculation();
            // ρv = (n1·As1·l1 + n2·As2·l2)/(Acor·s); βcor = √(Acor/Al);
            // Fl = 0.9·(βc·βl·fc + 2α·ρv·βcor·fyv)·Aln
            Assert.Equal(4.36, c.pv * 100, 2);
            Assert.Equal(1.5, c.betacor, 3);
            Assert.Equal(4190.40, c.Fl, 2);

            // Halving Acor to 0.045 puts it at or below 1.25·Al = 0.05, so βcor falls to 1. Fl
            // still rises because ρv doubles to 8.72 %, and 8.72·1 exceeds the earlier 4.36·1.5 =
            // 6.54.
            var smallCore = new LocalCompressionCapacityOfSquareGridReinforcedConcrete
            {
                concrete = new Concrete(ConcreteType.C50), steelBar_v = new SteelBar(SteelBarType.HRB400),
                Al = 0.04, Aln = 0.04, Ab = 0.36, Acor = 0.045, n1 = 5, n2 = 5, l1 = 300, l2 = 300, As1 = 78.5, As2 = 78.5, s = 60,
            };
            smallCore.calculation();
            // Acor ≤ 1.25·Al: βcor = 1
            Assert.Equal(1.0, smallCore.betacor, 3);
            Assert.Equal(4755.60, smallCore.Fl, 2);
        }

        [Fact]
        public void LocalCompression_Spiral()
        {
            // No input is set here, so the expected 869.92 pins the class defaults as well as the
            // spiral formula.
            var c = new LocalCompressionCapacityOfSpiralReinforcedConcrete();
            c.calculation();
            // ρv = 4·Ass1/(dcor·s), Acor = π·dcor²/4, βcor = √(Acor/Al)
            Assert.Equal(869.92, c.Fl, 2);
        }

        [Fact]
        public void PunchingConcrete_CornerColumn()
        {
            // With h0 = 960, βh = 1 − 0.1·200/1200 ≈ 0.983. That lies on the straight line from
            // 1.0 at h = 800 to 0.9 at h = 2000. βs = 600/600 = 1.
            var c = new PunchingShearCapacityOfConcrete
            {
                columnType = PunchingShearCapacityOfConcrete.ColumnType.CornerColumn,
                h = 1000, as1 = 40, concrete = new Concrete(ConcreteType.C35), bs = 600, hs = 600, um = 6240,
            };
            c.calculation();
            // βh = 1 − 0.1·(1000 − 800)/1200; η = min(0.4 + 1.2/βs, 0.5 + αs·h0/(4um)) = 1.0;
            // Fl = 0.7·βh·ft·η·um·h0
            Assert.Equal(6473.73, c.Fl, 2);
        }

        [Fact]
        public void PunchingReinforced_SideColumnAndUpperLimit()
        {
            // Asvu and Asbu keep their defaults. alpha = 30 is the angle in the sinα term, so the
            // bent-bar term uses sin 30° = 0.5.
            var c = new PunchingShearCapacityOfReinforcedConcrete { columnType = PunchingShearCapacityOfReinforcedConcrete.ColumnType.SideColumn, alpha = 30, h = 250, um = 2700 };
            c.calculation();
            // Fl = 0.5·ft·η·um·h0 + 0.8·fyv·Asvu + 0.8·fy·Asbu·sinα
            Assert.Equal(542.87, c.Fl, 2);

            // Raising Asbu to 4000 pushes the sum above the cap. From then on Fl no longer depends
            // on the steel and equals 1.2·ft·η·um·h0.
            var heavy = new PunchingShearCapacityOfReinforcedConcrete { columnType = PunchingShearCapacityOfReinforcedConcrete.ColumnType.SideColumn, alpha = 30, h = 250, um = 2700, Asbu = 4000 };
            heavy.calculation();
            // capped at 1.2·ft·η·um·h0
            Assert.Equal(1042.47, heavy.Fl, 2);
        }

        [Fact]
        public void PunchingSteppedFoundation()
        {
            // h0 = 2200 − 50 = 2150, so bm = (800 + 800 + 2·2150)/2 = 2950.
            var c = new PunchingShearCapacityOfSteppedFoundation { h = 2200, as1 = 50, bt = 800, concrete = new Concrete(ConcreteType.C25) };
            c.calculation();
            // βh = 0.9 (h ≥ 2000); bm = (bt + bt + 2h0)/2; Fl = 0.7·βh·ft·bm·h0
            Assert.Equal(5074.63, c.Fl, 2);

            // No concrete is set here, so the grade comes from the default. βh = 1 − 0.1·(1400 −
            // 800)/1200 = 0.95, the same linear rule as in the corner column case.
            var mid = new PunchingShearCapacityOfSteppedFoundation { h = 1400, as1 = 35, bt = 1000 };
            mid.calculation();
            // βh interpolated: 0.95
            Assert.Equal(3069.88, mid.Fl, 2);
        }

        [Fact]
        public void TorsionDesign_CalculatedStirrups()
        {
            // Tu = 40 lies between 0.7·ft·Wt = 18.02 and Tmax = 51.48, so the stirrups are
            // computed rather than taken at the minimum. Tmax depends only on section and
            // concrete, which is why it matches the other default cases.
            var d = new TwistedSectionDesignOfPureTorsoionMember { Tu = 40 };
            d.calculation();
            // Wt = b²/6·(3h − b); Tmax = 0.2·βc·fc·Wt; Ast1/s = (T − 0.35·ft·Wt)/(1.2·fyv·Acor);
            // Astl = fyv·(Ast1/s)·ucor/fy
            Assert.Equal(51.48, d.Tmax, 2);
            Assert.Equal(0.85, d.ratio, 2);
            Assert.Equal(892.74, d.Astl, 2);
        }

        [Fact]
        public void TorsionDesign_MinimumLongitudinalAndSectionLimit()
        {
            var d = new TwistedSectionDesignOfPureTorsoionMember { Tu = 20 };
            d.calculation();
            // Astl0 = 316.61 < ρstl,min·b·h = 85·ft/fy %·b·h
            Assert.Equal(0.30, d.ratio, 2);
            Assert.Equal(316.61, d.Astl0, 2);
            Assert.Equal(506.46, d.Astl, 2);

            // Tu = 60 exceeds Tmax = 51.48, so the simple report must carry the warning to enlarge
            // the section to avoid over-reinforced failure.
            var over = new TwistedSectionDesignOfPureTorsoionMember { Tu = 60 };
            over.calculation();
            Assert.Contains("∴为避免出现超筋破坏，请增大截面尺寸", over.simpleResultOutput());
        }

        [Fact]
        public void TorsionCapacity_Calculated()
        {
            // ζ = 1.524 is above the 0.6 bound tested in lowZeta, so the two-term formula with √ζ
            // applies.
            var c = new TwistedSectionCapacityOfPureTorsoionMember { Ast1 = 78.5, s = 100, Astl = 1256 };
            c.calculation();
            // ζ = fy·Astl·s/(fyv·Ast1·ucor); T = 0.35·ft·Wt + 1.2·√ζ·fyv·Ast1·Acor/s
            Assert.Equal(1.524, c.ex, 3);
            Assert.Equal(44.33, c.T, 2);
        }

        [Fact]
        public void TorsionCapacity_MinimumZetaAndSectionLimit()
        {
            // Ast1 = 28.3 at s = 200 gives a stirrup ratio below ρst,min. The steel term is then
            // dropped.
            var light = new TwistedSectionCapacityOfPureTorsoionMember { Ast1 = 28.3, s = 200, Astl = 1256 };
            light.calculation();
            // stirrups below ρst,min: T = 0.7·ft·Wt
            Assert.Equal(18.02, light.T, 2);

            var lowZeta = new TwistedSectionCapacityOfPureTorsoionMember { Ast1 = 113, s = 100, Astl = 628 };
            lowZeta.calculation();
            // ζ = 0.53 < 0.6: T = 0.7·ft·Wt
            Assert.Equal(18.02, lowZeta.T, 2);

            // The result equals the design class's Tmax = 51.48 for the same default section. This
            // shows the computed 132.54 is cut back to the section limit.
            var heavy = new TwistedSectionCapacityOfPureTorsoionMember { Ast1 = 201, s = 50, Astl = 3000 };
            heavy.calculation();
            // T0 = 132.54 > 0.2·βc·fc·Wt
            Assert.Equal(51.48, heavy.T, 2);
        }

        [Fact]
        public void Punching_BetaSIsTheLongerSideOverTheShorter()
        {
            // Both orientations must give βs = 1200/300 = 4 and identical Fl. This confirms βs is
            // always longer over shorter side, whatever order bs and hs are given in.
            foreach (var (bs, hs) in new[] { (1200.0, 300.0), (300.0, 1200.0) })
            {
                var c = new PunchingShearCapacityOfConcrete { bs = bs, hs = hs, h = 250, um = 3900 };
                c.calculation();
                // βs = 4, η1 = 0.4 + 1.2/4 = 0.7; Fl = 0.7·βh·ft·η·um·h0
                Assert.Equal(4, c.betas, 9);
                Assert.Equal(614.86, c.Fl, 2);

                var r = new PunchingShearCapacityOfReinforcedConcrete { bs = bs, hs = hs, h = 250, um = 3900 };
                r.calculation();
                // 0.5·ft·η·um·h0 + 0.8·fyv·Asvu + 0.8·fy·Asbu·sin45°
                Assert.Equal(574.65, r.Fl, 2);
            }
        }

        [Fact]
        public void TorsionDesign_LightTorqueReportsTmaxInKnMAndMinimumStirrup()
        {
            // Tu = 12 is at most 18.02, so only the minimum stirrup applies. The report must still
            // show Tmax converted to kN·m. 28·1.43/270 = 0.1483 %, and 0.1483 %·300/2 = 0.2224.
            var d = new TwistedSectionDesignOfPureTorsoionMember { Tu = 12 };
            d.calculation();
            // Tu ≤ 0.7·ft·Wt = 18.02; Tmax = 0.2·βc·fc·Wt
            Assert.Equal(51.48, d.Tmax, 2);
            Assert.Contains("∴Tu,max=(0.16~0.2)βc×fc×Wt\n=51.48kN·m", d.resultOutput());
            // Ast1/s = ρst,min·b/2 = (28·1.43/270) %·300/2
            Assert.Equal(0.2224, d.ratio, 4);
        }

        [Fact]
        public void TorsionDesign_MinimumStirrupIsHalfTheRatioTimesB()
        {
            // Here ρst is computed, not skipped, and is found to be 0.130 %. It is below 0.1483 %,
            // so the result is replaced by the same minimum ρst,min·b/2 ≈ 0.22 as in the
            // light-torque case.
            var d = new TwistedSectionDesignOfPureTorsoionMember { bcor = 300, hcor = 500, Tu = 18.5 };
            d.calculation();
            // ρst = 0.130 % < ρst,min = 28·ft/fyv %: Ast1/s = ρst,min·b/2
            Assert.Equal(0.22, d.ratio, 2);
        }
    }
}
