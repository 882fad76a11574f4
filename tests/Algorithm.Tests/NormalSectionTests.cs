/*
 * Checks the normal-section classes for eccentric compression, biaxial compression and eccentric
 * tension, covering both capacity checks and reinforcement design. Each case sets inputs, calls
 * calculation() and reads Ncu, Mu, x, steel areas, calculationType or report text. Cases are
 * chosen to force one branch each: large or small eccentricity, the x < 2a' fallback, the axial
 * cap or the minimum-steel rule. calculationType is asserted beside the value, so a change of
 * branch is caught even if numbers coincide. Unset fields keep class defaults, so the eccentric
 * capacity cases share one section with e = 930 mm, h0 − a' = 420 mm and fy = 360 N/mm².
 */
using Algorithm;
using Xunit;

namespace Algorithm.Tests
{
    public class NormalSectionTests
    {
        [Fact]
        public void EccentricCapacity_Mode1()
        {
            // Mode 1 is the default mode: e0 and the steel are given, and the axial capacity Ncu
            // is solved. Mode2 instead takes Ncu as an input and returns Mu.
            var c = new NormalSectionCapacityOfEccentricLoadedRectangularSection();
            c.calculation();
            // e = e0 + ea + h/2 − a = 930; x0 from the large-eccentricity equilibrium,
            // Ncu = α1·fc·b·x + fy'·As' − fy·As
            Assert.Equal(NormalSectionCapacityOfEccentricLoadedRectangularSection.CalculationType.LargeEccentricity1, c.calculationType);
            Assert.Equal(370.09, c.Ncu, 2);
        }

        [Fact]
        public void EccentricCapacity_Mode1Branches()
        {
            // Raising e0 to 2000 shrinks x0 to 24.84, below 2a'. Moments are then taken about the
            // compression steel, so only the tension steel counts.
            var far = new NormalSectionCapacityOfEccentricLoadedRectangularSection { e0 = 2000 };
            far.calculation();
            // x0 = 24.84 < 2a': Ncu = fy·As·(h0 − a')/(e − h0 + a')
            Assert.Equal(NormalSectionCapacityOfEccentricLoadedRectangularSection.CalculationType.LargeEccentricity2, far.calculationType);
            Assert.Equal(104.92, far.Ncu, 2);

            // With As' = 1256 above As = 628, the equilibrium quadratic has no positive root. The
            // case still falls into the x < 2a' branch, giving 360·628·420/510 = 186183 N = 186.18
            // kN.
            var moreCompressionSteel = new NormalSectionCapacityOfEccentricLoadedRectangularSection { As1 = 628, As2 = 1256 };
            moreCompressionSteel.calculation();
            // both roots negative, so x < 2a': Ncu = 360·628·420/(930 − 420)
            Assert.Equal(NormalSectionCapacityOfEccentricLoadedRectangularSection.CalculationType.LargeEccentricity2, moreCompressionSteel.calculationType);
            Assert.Equal(186.18, moreCompressionSteel.Ncu, 2);

            // At e0 = 120 the small-eccentricity cubic governs. The resulting σs = 91.10 is far
            // below fy = 360, so the tension steel does not yield.
            var near = new NormalSectionCapacityOfEccentricLoadedRectangularSection { e0 = 120 };
            near.calculation();
            // cubic in x with σs = Es·εcu·(β1·h0/x − 1): x = 323.37, σs = 91.10
            Assert.Equal(NormalSectionCapacityOfEccentricLoadedRectangularSection.CalculationType.SmallEccentricity, near.calculationType);
            Assert.Equal(323.37, near.x, 2);
            Assert.Equal(1724.99, near.Ncu, 2);

            // e0 = 0 is classed as axial compression. The result is the 0.9ψ cap, which later
            // bounds the Mode2 cases.
            var axial = new NormalSectionCapacityOfEccentricLoadedRectangularSection { e0 = 0 };
            axial.calculation();
            // capped at 0.9ψ(fc·A + fy'·As') = 2744.39 kN
            Assert.Equal(NormalSectionCapacityOfEccentricLoadedRectangularSection.CalculationType.AxialCompression, axial.calculationType);
            Assert.Equal(2744.39, axial.Ncu, 2);
        }

        [Fact]
        public void EccentricCapacity_Mode2()
        {
            // In Mode2 the given Ncu = 600 fixes x directly as 139.86 mm. The section stays in the
            // large-eccentricity branch, where Mu follows by taking moments.
            var large = new NormalSectionCapacityOfEccentricLoadedRectangularSection
            {
                mode = NormalSectionCapacityOfEccentricLoadedRectangularSection.CalculationMode.Mode2, Ncu = 600,
            };
            large.calculation();
            // x = N/(α1·fc·b) = 139.86; Mu = α1·fc·b·x·(h0 − x/2) + fy'·As'·(h0 − a')
            Assert.Equal(NormalSectionCapacityOfEccentricLoadedRectangularSection.CalculationType.LargeEccentricity1, large.calculationType);
            Assert.Equal(423.95, large.Mu, 2);

            // Ncu = 1500 is heavy enough to force small eccentricity. x then comes from the
            // quadratic, in which the stress of the far steel depends on x.
            var small = new NormalSectionCapacityOfEccentricLoadedRectangularSection
            {
                mode = NormalSectionCapacityOfEccentricLoadedRectangularSection.CalculationMode.Mode2, Ncu = 1500,
            };
            small.calculation();
            // α1·fc·b·x² + (fy'·As' + Es·εcu·As − N)·x − Es·εcu·β1·h0·As = 0 → x = 293.39
            Assert.Equal(NormalSectionCapacityOfEccentricLoadedRectangularSection.CalculationType.SmallEccentricity, small.calculationType);
            Assert.Equal(293.39, small.x, 2);
            Assert.Equal(584.25, small.Mu, 2);

            // Ncu = 3000 exceeds the 2744.39 axial cap found with e0 = 0. The section is therefore
            // classed as axial compression and Mu is exactly 0.
            var over = new NormalSectionCapacityOfEccentricLoadedRectangularSection
            {
                mode = NormalSectionCapacityOfEccentricLoadedRectangularSection.CalculationMode.Mode2, Ncu = 3000,
            };
            over.calculation();
            Assert.Equal(NormalSectionCapacityOfEccentricLoadedRectangularSection.CalculationType.AxialCompression, over.calculationType);
            Assert.Equal(0, over.Mu);
        }

        [Fact]
        public void BiEccentricCapacity()
        {
            // Steel is given separately for each axis plus the total As. Nu is combined from the
            // single-axis capacities by the reciprocal rule.
            var c = new NormalSectionCapacityOfBiEccentricLoadedRectangularSection
            {
                b = 400, h = 600, e0x = 150, e0y = 60, As1x = 1140, As2x = 1140, As1y = 760, As2y = 760, As = 3040, L0 = 4,
            };
            c.calculation();
            // 1/Nu = 1/Nux + 1/Nuy − 1/Nu0, each axis from the eccentric capacity equations
            Assert.Equal(1656.01, c.Nu, 2);
        }

        [Fact]
        public void SmallEccentricTensionCapacity()
        {
            // Both covers are 35, so h/2 − a = 215. That gives e = 215 − 60 = 155 and e' = 215 +
            // 60 = 275 for the three-way minimum.
            var c = new NormalSectionCapacityOfSmallEccentricTensionedRectangularSection
            {
                b = 300, h = 500, a1 = 35, a2 = 35, As1 = 1520, As2 = 1520, e0 = 60,
            };
            c.calculation();
            // Min{fy·As + fy'·As', fy'·As'·(h0 − a')/e, fy·As·(h0' − a)/e'} with e = 155, e' = 275
            Assert.Equal(855.62, c.Ntu, 2);

            // Cutting As' to 400 makes the fy'·As' term the smallest of the three, so it governs.
            var thin = new NormalSectionCapacityOfSmallEccentricTensionedRectangularSection
            {
                b = 300, h = 500, a1 = 35, a2 = 35, As1 = 1520, As2 = 400, e0 = 60,
            };
            thin.calculation();
            // fy'·As'·(h0 − a')/e governs
            Assert.Equal(399.48, thin.Ntu, 2);
        }

        [Fact]
        public void SymmetricDesign_LargeEccentricity()
        {
            // Cm = 0.7 + 0.3·200/300 = 0.9. ξ stays below ξb, so the large-eccentricity As formula
            // is used.
            var d = new NormalSectionDesignOfEccentricLoadedRectangularSymmetricSection
            {
                b = 400, h = 600, a = 40, L0 = 6, Ncu = 1000, M1 = 200, M2 = 300,
            };
            d.calculation();
            // Cm = 0.7 + 0.3·M1/M2, ηs = 1 + (l0/h)²·ζc/(1300·(M2/N + ea)/h0); ξ = N/(α1·fc·b·h0);
            // As = (N·e − α1·fc·b·x·(h0 − x/2))/(fy'·(h0 − a'))
            Assert.Equal(NormalSectionDesignOfEccentricLoadedRectangularSymmetricSection.CalculationType.LargeEccentricity, d.calculationType);
            Assert.Equal(607.69, d.As, 2);
        }

        [Fact]
        public void SymmetricDesign_XBelow2aTakesMomentsAboutTheCompressionSteel()
        {
            // ξh0 falls below 2a', so x is reported as 2a' = 80. 100000·(1242.49 − 460 +
            // 40)/(360·420) = 543.97. The biaxial light case reuses these inputs.
            var d = new NormalSectionDesignOfEccentricLoadedRectangularSymmetricSection
            {
                b = 300, h = 500, a = 40, L0 = 3, Ncu = 100, M1 = 100, M2 = 100,
            };
            d.calculation();
            // ξh0 = 23.31 < 2a'; ηs = 1 + (3000/500)²/(1300·(1000 + 20)/460) = 1.0125,
            // e = 1012.49 + 20 + 250 − 40 = 1242.49; As = N·(e − h0 + a')/(fy·(h0 − a'))
            Assert.Equal(80, d.x, 2);
            Assert.Equal(543.97, d.As, 2);
        }

        [Fact]
        public void SymmetricDesign_SmallEccentricityAndMinimum()
        {
            // With equal end moments and Ncu = 2500, ξ exceeds ξb. The small-eccentricity ξ
            // formula then gives x = 394.07.
            var d = new NormalSectionDesignOfEccentricLoadedRectangularSymmetricSection
            {
                b = 400, h = 600, a = 40, L0 = 3, Ncu = 2500, M1 = 250, M2 = 250,
            };
            d.calculation();
            // ξ = ξb + (N − ξb·α1·fc·b·h0)/((N·e − 0.43·α1·fc·b·h0²)/((β1 − ξb)(h0 − a')) + α1·fc·b·h0)
            Assert.Equal(NormalSectionDesignOfEccentricLoadedRectangularSymmetricSection.CalculationType.SmallEccentricity, d.calculationType);
            Assert.Equal(394.07, d.x, 2);
            Assert.Equal(786.58, d.As, 2);

            // Lowering the moments to 100 drives the computed As negative, to −174.44. The minimum
            // 0.2 %·400·600 = 480 is taken instead.
            var light = new NormalSectionDesignOfEccentricLoadedRectangularSymmetricSection
            {
                b = 400, h = 600, a = 40, L0 = 3, Ncu = 2500, M1 = 100, M2 = 100,
            };
            light.calculation();
            // As = −174.44 < 0.2 %·A
            Assert.Equal(480, light.As, 2);
        }

        [Fact]
        public void BiEccentricSymmetricDesign()
        {
            // Ncu = 3500 puts both axes in small eccentricity. Each axis area carries the 1.51
            // factor used for biaxial design.
            var d = new NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection
            {
                b = 400, h = 600, L0 = 4, Ncu = 3500, M1x = 60, M2x = 80, M1y = 20, M2y = 30,
            };
            d.calculation();
            // ξ > ξb both ways: the small-eccentricity ξ formula per axis, As ×1.51
            Assert.Equal(1521.69, d.Asx, 2);
            Assert.Equal(1592.84, d.Asy, 2);
        }

        [Fact]
        public void BiEccentricSymmetricDesign_LargeEccentricityAndMinimum()
        {
            // The y-axis result is the minimum with the biaxial factor: 1.51·0.2 %·400·600 =
            // 1.51·480 = 724.80.
            var d = new NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection
            {
                b = 400, h = 600, L0 = 4, Ncu = 1000, M1x = 200, M2x = 300, M1y = 100, M2y = 150,
            };
            d.calculation();
            // x: ξ = N/(α1·fc·b·h0x) < ξb, As = 1.51·(N·e − α1·fc·b·x·(h0 − x/2))/(fy'·(h0 − a'))
            Assert.Equal(NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection.CalculationType.LargeEccentricity, d.calculationType_x);
            Assert.Equal(866.42, d.Asx, 2);
            // y: As = 306.13 < 0.2 %·A, so 1.51·0.2 %·A
            Assert.Equal(NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection.CalculationType.MinmimunReinforcenmentRatio, d.calculationType_y);
            Assert.Equal(724.80, d.Asy, 2);
        }

        [Fact]
        public void BiEccentricSymmetricDesign_SlenderAndLightLoads()
        {
            // l0/b = 9000/300 = 30 gives ψ = 0.52. The out-of-plane axial check then needs more
            // steel than bending, so calculationType_x becomes AxialCompression.
            var slender = new NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection
            {
                b = 300, h = 500, L0 = 9, Ncu = 1500, M1x = 20, M2x = 30, M1y = 20, M2y = 30,
            };
            slender.calculation();
            // 2·Asx falls short out of plane: l0/b = 30, ψ = 0.52, Asx = (N/(0.9ψ) − fc·A)/fy/2
            Assert.Equal(NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection.CalculationType.AxialCompression, slender.calculationType_x);
            Assert.Equal(1472.40, slender.Asx, 2);

            // The x-axis inputs match the symmetric case where x falls below 2a'. Asx is therefore
            // 1.51·543.97 = 821.40.
            var light = new NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection
            {
                b = 300, h = 500, L0 = 3, Ncu = 100, M1x = 100, M2x = 100, M1y = 60, M2y = 60,
            };
            light.calculation();
            // ξh0 < 2a' both ways: As = 1.51·N·(e − h0 + a')/(fy·(h0 − a')), e_x = 1242.49, e_y = 749.35
            Assert.Equal(821.40, light.Asx, 2);
            Assert.Equal(1009.25, light.Asy, 2);
        }

        [Fact]
        public void ISizeSymmetricDesign_FlangeDepthDecidesAgainst2a()
        {
            // The web-based ξh0 = 22.11 is below 2a' = 80. But x taken over the flange width is
            // 89.91, which is at least 80, so the flange-width x is kept rather than the 2a'
            // fallback.
            var flange = new NormalSectionDesignOfEccentricLoadedISizeSymmetricSection { Ncu = 450, M1 = 300, M2 = 300, L0 = 6 };
            flange.calculation();
            // web-based ξh0 = 22.11, but x = N/(α1·fc·bf) = 89.91 ≥ 2a', e = 1036.04;
            // As = (N·e − α1·fc·bf·x·(h0 − x/2))/(fy'·(h0 − a'))
            Assert.Equal(89.91, flange.x, 2);
            Assert.Equal(848.78, flange.As, 2);

            // At Ncu = 300 even the flange-width x is only 59.94, below 80. x is then fixed at 2a'
            // and moments are taken about the compression steel.
            var light = new NormalSectionDesignOfEccentricLoadedISizeSymmetricSection { Ncu = 300, M1 = 300, M2 = 300, L0 = 6 };
            light.calculation();
            // x = 59.94 < 2a', e = 1369.78: As = N·(e − h0 + a')/(fy·(h0 − a'))
            Assert.Equal(80, light.x, 2);
            Assert.Equal(1007.77, light.As, 2);
        }

        [Fact]
        public void ISizeSymmetricDesign()
        {
            // At Ncu = 700 the compression zone exceeds hf. The web and the flange overhangs are
            // then counted separately, which is LargeEccentricity2.
            var d = new NormalSectionDesignOfEccentricLoadedISizeSymmetricSection { Ncu = 700, M1 = 300, M2 = 350, L0 = 6 };
            d.calculation();
            // ξ = (N − α1·fc·(bf − b)·hf)/(α1·fc·b·h0) > hf/h0;
            // As = (N·e − α1·fc·b·x·(h0 − x/2) − α1·fc·(bf − b)·hf·(h0 − hf/2))/(fy'·(h0 − a'))
            Assert.Equal(NormalSectionDesignOfEccentricLoadedISizeSymmetricSection.CalculationType.LargeEccentricity2, d.calculationType);
            Assert.Equal(836.43, d.As, 2);
        }

        [Fact]
        public void ISizeSymmetricDesign_FlangeAndSmallEccentricity()
        {
            // At Ncu = 530, x = 105.89 falls between 2a' and hf. The section is treated as a
            // rectangle of width bf.
            var flange = new NormalSectionDesignOfEccentricLoadedISizeSymmetricSection { Ncu = 530, M1 = 300, M2 = 300, L0 = 6 };
            flange.calculation();
            // 2a' ≤ x0 ≤ hf: x = N/(α1·fc·bf) = 105.89 over the flange width
            Assert.Equal(NormalSectionDesignOfEccentricLoadedISizeSymmetricSection.CalculationType.LargeEccentricity1, flange.calculationType);
            Assert.Equal(105.89, flange.x, 2);
            Assert.Equal(779.19, flange.As, 2);

            // Ncu = 1000 with shorter L0 = 4 pushes the section into the first small-eccentricity
            // case, with x = 444.83.
            var small = new NormalSectionDesignOfEccentricLoadedISizeSymmetricSection { Ncu = 1000, M1 = 200, M2 = 200, L0 = 4 };
            small.calculation();
            Assert.Equal(NormalSectionDesignOfEccentricLoadedISizeSymmetricSection.CalculationType.SmallEccentricity1, small.calculationType);
            Assert.Equal(444.83, small.x, 2);
            Assert.Equal(295.48, small.As, 2);
        }

        [Fact]
        public void AsymmetricDesign_Mode1AndMode2()
        {
            // The result sets As2 as the compression steel As' and As1 as the tension steel As. x
            // is fixed at ξb·h0 before both are solved.
            var d = new NormalSectionDesignOfEccentricLoadedRectangularAsymmetricSection { b = 300, h = 500, L0 = 4, Ncu = 600, M1 = 300, M2 = 350 };
            d.calculation();
            // x = ξb·h0: As' = (N·e − α1·fc·b·x·(h0 − x/2))/(fy'·(h0 − a')),
            // As = (α1·fc·b·x + fy'·As' − N)/fy
            Assert.Equal(924.08, d.As2, 2);
            Assert.Equal(2094.98, d.As1, 2);

            // Mode2 takes the compression steel As2_0 = 1000 as given. It solves only x and then
            // the tension steel As1.
            var m2 = new NormalSectionDesignOfEccentricLoadedRectangularAsymmetricSection
            {
                mode = NormalSectionDesignOfEccentricLoadedRectangularAsymmetricSection.CalculationMode.Mode2, As2_0 = 1000, b = 300, h = 500, L0 = 4, Ncu = 400, M1 = 200, M2 = 250,
            };
            m2.calculation();
            // As' known: x from N·e = α1·fc·b·x·(h0 − x/2) + fy'·As'·(h0 − a')
            Assert.Equal(1197.19, m2.As1, 2);
        }

        [Fact]
        public void LargeEccentricTensionDesign()
        {
            // At x = ξb·h0 the compression steel comes out negative. As' is then set to the 0.2 %
            // minimum, 300 mm², and x is re-solved from the quadratic.
            var d = new NormalSectionDesignOfLargeEccentricTensionedRectangularSection { b = 300, h = 500, a1 = 40, a2 = 40, e0 = 600, Ntu = 800 };
            d.calculation();
            // x = ξb·h0 gives As' < 0, so As' = 0.2 %·A and x solves
            // α1·fc·b·x²/2 − α1·fc·b·h0·x + N·e − fy'·As'·(h0 − a') = 0; As = (N + α1·fc·b·x + fy'·As')/fy
            Assert.Equal(300, d.As2, 2);
            Assert.Equal(4483.08, d.As1, 2);

            // At Ntu = 200, x = 16.85 is below 2a' = 80. The tension steel then comes from moments
            // about the compression steel.
            var light = new NormalSectionDesignOfLargeEccentricTensionedRectangularSection { b = 300, h = 500, a1 = 40, a2 = 40, e0 = 600, Ntu = 200 };
            light.calculation();
            // x = 16.85 < 2a': As = N·e'/(fy·(h0' − a))
            Assert.Equal(1071.43, light.As1, 2);
        }

        [Fact]
        public void SmallEccentricTensionDesign()
        {
            var d = new NormalSectionDesignOfSmallEccentricTensionedRectangularSection { b = 300, h = 500, a1 = 35, a2 = 35, e0 = 60, Ntu = 800 };
            d.calculation();
            // As = N·e'/(fy·(h0' − a)), As' = N·e/(fy'·(h0 − a'))
            Assert.Equal(1421.19, d.As1, 2);
            Assert.Equal(801.03, d.As2, 2);

            var light = new NormalSectionDesignOfSmallEccentricTensionedRectangularSection { b = 300, h = 500, a1 = 35, a2 = 35, e0 = 60, Ntu = 100 };
            light.calculation();
            // both below 0.2 %·A
            Assert.Equal(300, light.As1, 2);
            Assert.Equal(300, light.As2, 2);
        }

        [Fact]
        public void EccentricCapacity_Mode2SmallXDependsOnN()
        {
            // The difference 231.91 − 189.91 = 42 kN·m equals N·(h0 − a') = 100 kN·420 mm. This
            // shows the x < 2a' moment grows with N.
            var light = new NormalSectionCapacityOfEccentricLoadedRectangularSection
            {
                mode = NormalSectionCapacityOfEccentricLoadedRectangularSection.CalculationMode.Mode2, Ncu = 100,
            };
            light.calculation();
            // x0 = 23.31 < 2a': Mu = (N + fy·As)·(h0 − a')
            Assert.Equal(NormalSectionCapacityOfEccentricLoadedRectangularSection.CalculationType.LargeEccentricity2, light.calculationType);
            Assert.Equal(231.91, light.Mu, 2);
            Assert.Contains("=231.91kN·m", light.resultOutput());

            // Ncu = 0.001 kN makes the N term negligible. Mu then reduces to fy·As·(h0 − a') =
            // 360·1256·420 ≈ 189.91 kN·m.
            var bare = new NormalSectionCapacityOfEccentricLoadedRectangularSection
            {
                mode = NormalSectionCapacityOfEccentricLoadedRectangularSection.CalculationMode.Mode2, Ncu = 0.001,
            };
            bare.calculation();
            // the pure-bending capacity fy·As·(h0 − a')
            Assert.Equal(189.91, bare.Mu, 2);
        }

        [Fact]
        public void LargeEccentricTensionDesign_LightLoadGoesToSmallX()
        {
            // All inputs except Ntu are defaults. 100e3·960/(360·320) = 96e6/115200 = 833.33, and
            // As2 takes the 0.2 % minimum of 800.
            var d = new NormalSectionDesignOfLargeEccentricTensionedRectangularSection { Ntu = 100 };
            d.calculation();
            // x ≤ 0: As = N·e'/(fy·(h0' − a)) = 100e3·960/(360·320); As' = 0.2 %·b·h
            Assert.Equal(NormalSectionDesignOfLargeEccentricTensionedRectangularSection.CalculationType.Solved, d.calculationType);
            Assert.Equal(833.33, d.As1, 2);
            Assert.Equal(800, d.As2, 2);
        }

        [Fact]
        public void TensionDesigns_NameTheNearAndFarSteel()
        {
            // The simple reports must label As as the steel on the side near the axial force and
            // As' as the far side. The values must match the areas asserted in the tension design
            // cases.
            var small = new NormalSectionDesignOfSmallEccentricTensionedRectangularSection { b = 300, h = 500, a1 = 35, a2 = 35, e0 = 60, Ntu = 800 };
            small.calculation();
            Assert.Contains("靠近轴力一侧钢筋面积As=1421.19mm²", small.simpleResultOutput());
            Assert.Contains("远离轴力一侧钢筋面积As'=801.03mm²", small.simpleResultOutput());

            var large = new NormalSectionDesignOfLargeEccentricTensionedRectangularSection { b = 300, h = 500, a1 = 40, a2 = 40, e0 = 600, Ntu = 800 };
            large.calculation();
            Assert.Contains("靠近轴力一侧钢筋面积As=4483.08mm²", large.simpleResultOutput());
            Assert.Contains("远离轴力一侧钢筋面积As'=300.00mm²", large.simpleResultOutput());
        }

        [Fact]
        public void AsymmetricDesign_LightLoadTakesXAt2a()
        {
            // With small loads, As' takes its minimum of 300 and the quadratic root for x is not
            // positive. x is then set to 2a' = 80, which is reported as LargeEccentricityToMode2.
            var d = new NormalSectionDesignOfEccentricLoadedRectangularAsymmetricSection { Ncu = 100, M1 = 20, M2 = 20 };
            d.calculation();
            // As' = 0.2 %·A; the root x ≤ 0 gives x = 2a'; As = (α1·fc·b·x + fy'·As' − N)/fy
            Assert.Equal(NormalSectionDesignOfEccentricLoadedRectangularAsymmetricSection.CalculationType.LargeEccentricityToMode2, d.calculationType);
            Assert.Equal(80, d.x, 2);
            Assert.Equal(300, d.As2, 2);
            Assert.Equal(975.56, d.As1, 2);
        }

        [Fact]
        public void AsymmetricDesign_SmallToLargeRaisesAsToItsMinimum()
        {
            // Worked: (14.3·400·80 + 360·480 − 400000)/360 = (457600 + 172800 − 400000)/360 =
            // 230400/360 = 640. The report lines must show x = 2as' and this As.
            var d = new NormalSectionDesignOfEccentricLoadedRectangularAsymmetricSection { b = 400, h = 600, L0 = 4, Ncu = 400, M1 = 30, M2 = 40 };
            d.calculation();
            // As' = 0.2 %·400·600; x = 2a' = 80; As = (14.3·400·80 + 360·480 − 400000)/360
            Assert.Equal(NormalSectionDesignOfEccentricLoadedRectangularAsymmetricSection.CalculationType.SmallToLargeEccentricity, d.calculationType);
            Assert.Equal(480, d.As2, 2);
            Assert.Equal(80, d.x, 2);
            Assert.Equal(640.00, d.As1, 2);
            var report = d.resultOutput();
            Assert.Contains("∴取x=2as'=80.00mm", report);
            Assert.Contains("∴As=(α1×fc×b×x+fy'×As'-Ncu)/fy=640mm²≥pmin×A", report);
        }
    }
}
