/*
 * Checks axial compression, axial tension and spiral-column members, the strength conversion, and
 * the Concrete, SteelBar and MaterialTable lookups against hand-worked values. Each test builds an
 * object from public fields, runs calculation(), then reads result fields or report lines from
 * resultOutput(). Fields left unset fall back to class defaults, which give fc = 14.3 and fy = 360
 * in the traced formulas. Section sizes are in mm, while l0 is in m and A in m².
 * MathTools.SafetyFactor is static, so tests that raise it put 1 back in finally, and the assembly
 * attribute turns off parallel runs so no test sees another's value.
 */
using Algorithm;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Algorithm.Tests
{
    public class AxialAndMaterialTests
    {
        [Fact]
        public void AxialCompressionCapacity_CapsFyAt400()
        {
            // HRB500 has fy = 435 (see MaterialLookups), so this case exercises the 400 MPa
            // ceiling on fy' in compression; l0 = 6 m over b = 400 mm gives l0/b = 15.
            var c = new AxialCompressionMemberCapacity
            {
                concrete = new Concrete(ConcreteType.C35),
                steelBar = new SteelBar(SteelBarType.HRB500),
                a = 400, b = 400, l0 = 6, As = 3927,
            };
            c.calculation();
            // l0/b = 15 → ψ = (0.92 + 0.87)/2 = 0.895; 0.9·0.895·(16.7·160000 + 400·3927)/1000
            Assert.Equal(0.895, c.stabilityCoef, 3);
            // Expected true because 435 > 400; the report must then state that fy' = 400 was
            // taken.
            Assert.True(c.isSteelExceed);
            // 0.8055·(2 672 000 + 1 570 800) = 3 417 575 N, reported in kN.
            Assert.Equal(3417.58, c.Ncu, 2);
            Assert.Contains("取fy'=400Mpa", c.resultOutput());
        }

        [Fact]
        public void AxialCompressionCapacity_DeductsSteelAbove3PercentAndDividesByGammaO()
        {
            // γo is global state read by every calculation, so it is raised only inside try and
            // reset in finally.
            MathTools.SafetyFactor = 1.1;
            try
            {
                var c = new AxialCompressionMemberCapacity { a = 300, b = 300, l0 = 2.4, As = 3000 };
                c.calculation();
                // As/A = 3.33 % > 3 %; l0/b = 8 → ψ = 1; 0.9·(14.3·(90000−3000) + 360·3000)/1000/1.1
                Assert.True(c.ispMeet);
                // 0.9·(1 244 100 + 1 080 000) = 2 091 690 N, and dividing by 1.1 gives 1 901 536
                // N; the report must show the reduced-area formula ending in /γo.
                Assert.Equal(1901.54, c.Ncu, 2);
                Assert.Contains("=0.9ψ(fc(A-As')+fy'As')/γo", c.resultOutput());
            }
            finally { MathTools.SafetyFactor = 1; }
        }

        [Fact]
        public void AxialCompressionDesign_SolvesAs()
        {
            // Here Ncu is the load to carry and As is solved for; ψ = 0.895 again follows from
            // l0/b = 15.
            var d = new AxialCompressionMemberDesign { a = 400, b = 400, l0 = 6, Ncu = 3000 };
            d.calculation();
            // (3000000/(0.9·0.895) − 14.3·160000)/360
            Assert.Equal(3989.99, d.As, 2);
            // Expected true here, where the solved 3990 mm² is well above 880 mm²; the small case
            // below, where the 880 floor is used, expects false.
            Assert.True(d.ispMeet);
        }

        [Fact]
        public void AxialCompressionDesign_RatioAbove3PercentAndMinimumFloor()
        {
            // 3215.12 mm² exceeds 3 % of A = 2700, so As is solved again with the concrete area
            // reduced by As: 1 041 700/0.9/345.7 = 3348.12.
            var big = new AxialCompressionMemberDesign { a = 300, b = 300, l0 = 2.4, Ncu = 2200 };
            big.calculation();
            // (2200000/0.9 − 14.3·90000)/360 = 3215.12 > 3 % of 90000; (2200000 − 0.9·90000·14.3)/0.9/(360 − 14.3)
            Assert.True(big.ispExceed);
            Assert.Equal(3348.12, big.As, 2);

            // l0/b = 6 gives ψ = 1, and 1 111 111 − 2 288 000 is negative, so no steel is needed
            // for strength and the 0.55 % floor sets As.
            var small = new AxialCompressionMemberDesign { a = 400, b = 400, l0 = 2.4, Ncu = 1000 };
            small.calculation();
            // concrete alone carries the load: As = 0.55 % · 160000
            Assert.False(small.ispMeet);
            Assert.Equal(880, small.As, 2);

            // Same load and size as the small case; only the C60 grade changes, and it raises the
            // floor.
            var c60 = new AxialCompressionMemberDesign { a = 400, b = 400, l0 = 2.4, Ncu = 1000, concrete = new Concrete(ConcreteType.C60) };
            c60.calculation();
            // C60 and above add 0.1 %: (0.55 + 0.1) % · 160000
            Assert.Equal(1040, c60.As, 2);
        }

        [Fact]
        public void AxialTensionCapacity_TakesTheLargerOfCrackingAndYield()
        {
            // A = 0.09 m² is 90 000 mm²; C40 supplies Ec = 32 500 and ft = 1.71, and HPB300
            // supplies Es = 210 000 and fy = 270.
            var c = new AxialTensionMemberCapacity
            {
                A = 0.09, As = 452,
                concrete = new Concrete(ConcreteType.C40),
                steelBar = new SteelBar(SteelBarType.HPB300),
            };
            c.calculation();
            // Ntcr = (32500·90000 + 210000·452)·1.71/32500/1000 = 158.89 > Ntu = 270·452/1000 = 122.04
            Assert.Equal(158.89, c.Nt, 2);
            Assert.Equal(122.04, c.Ntu, 2);
        }

        [Fact]
        public void AxialTensionDesign_MinimumRatioAndYield()
        {
            // A = 0.16 m² is 160 000 mm², and Nt in kN is turned into N before dividing by fy =
            // 360.
            var d = new AxialTensionMemberDesign { A = 0.16, Nt = 50 };
            d.calculation();
            // 50000/360 = 138.89 < 0.2 % · 160000 = 320
            Assert.False(d.isPMeet);
            Assert.Equal(320.00, d.As, 2);

            // 500 000/360 = 1388.89 exceeds the 320 floor, so the yield result stands and isPMeet
            // is true.
            var e = new AxialTensionMemberDesign { A = 0.16, Nt = 500 };
            e.calculation();
            Assert.True(e.isPMeet);
            Assert.Equal(1388.89, e.As, 2);
        }

        [Fact]
        public void SpiralColumnCapacity_UsesIndirectSteel()
        {
            // l0/d = 4500/450 = 10 stays within 12, and Ass0 = 1972.9 exceeds 0.25·As = 804.25, so
            // the spiral term is counted.
            var c = new SpiralReinforcementColumnCapacity { d = 450, l0 = 4.5, As = 3217, dcor = 400, s = 50, Ass1 = 78.5 };
            c.calculation();
            // Ass0 = π·400·78.5/50, Acor = π·400²/4; 0.9·(14.3·Acor + 360·3217 + 2·1·270·Ass0)/1000
            Assert.Equal(3938.05, c.Ncu, 2);
        }

        [Fact]
        public void SpiralColumnCapacity_SlendernessThinSpiralAndCap()
        {
            var slender = new SpiralReinforcementColumnCapacity { d = 450, l0 = 6, As = 3217, dcor = 400, s = 50, Ass1 = 78.5 };
            slender.calculation();
            // l0/d = 13.3 > 12: the spiral is not counted, Ncu = 0.9ψ(fc·A + fy'·As') with ψ = 0.887
            Assert.True(slender.isSlenderExceed);
            Assert.Equal(2739.08, slender.Ncu, 2);

            // Same geometry as above, but Ass0 = 314 is under 804.25, so the spiral term is
            // dropped and a lower value results.
            var thin = new SpiralReinforcementColumnCapacity { d = 450, l0 = 4.5, As = 3217, dcor = 400, s = 80, Ass1 = 20 };
            thin.calculation();
            // Ass0 = π·dcor·Ass1/s = 314 < 0.25·As
            Assert.False(thin.isAss0Exceed);
            Assert.Equal(2957.90, thin.Ncu, 2);

            // The thin case above has the same geometry and gives the plain-column value, and
            // 1.5·2957.90 = 4436.85, so heavy.Ncu is exactly that cap.
            var heavy = new SpiralReinforcementColumnCapacity { d = 450, l0 = 4.5, As = 3217, dcor = 400, s = 40, Ass1 = 200 };
            heavy.calculation();
            // Ncu1 = 5713.23 > 1.5·Ncu0
            Assert.True(heavy.isNcuExceed15);
            Assert.Equal(4436.85, heavy.Ncu, 2);
        }

        [Fact]
        public void ConversionOfMaterialStrength_C30()
        {
            // Derives the design values straight from a cube strength of 30, with no grade given.
            var c = new ConversionOfMaterialStrength { fcuk = 30 };
            c.calculation();
            // fck = 0.88·0.76·1·30, ftk from the table, fc = fck/1.4, ft = ftk/1.4, Ec = 1e5/(2.2 + 34.7/30)
            Assert.Equal(20.06, c.fck, 2);
            Assert.Equal(2.01, c.ftk, 2);
            Assert.Equal(14.33, c.fc, 2);
            Assert.Equal(1.44, c.ft, 2);
            Assert.Equal(29791.46, c.Ec, 2);
        }

        [Fact]
        public void MaterialLookups()
        {
            var c35 = new Concrete(ConcreteType.C35);
            Assert.Equal(16.7, c35.fc, 2);
            Assert.Equal(1.57, c35.ft, 2);
            Assert.Equal(31500, c35.Ec, 2);
            // The double overload takes a cube strength and maps it to the matching grade.
            var c40 = new Concrete(40.0);
            Assert.Equal(ConcreteType.C40, c40.type);
            Assert.Equal(1.0, c40.alpha1, 4);
            Assert.Equal(0.8, c40.beta1, 4);
            Assert.Equal(0.0033, c40.e_cu, 6);
            var bar = new SteelBar(SteelBarType.HRB500);
            Assert.Equal(435, bar.fy);
            Assert.Equal(200000, bar.Es);
            Assert.Equal(210000, new SteelBar(0).Es);

            Assert.Equal(0.895, MaterialTable.getStabilityCoefOfColumn(15, SectionSize.Rectangle), 3);
            Assert.Equal(0.95, MaterialTable.getPhiOfColumn(4.2, 400), 2);
            Assert.Equal(0.9, MaterialTable.getBetacOfConcrete(65.0), 4);
            Assert.Equal(0.55, MaterialTable.getMinimumReinforcementRatio(ForceType.FullCompression, 360, 1.43), 4);
            Assert.Equal(0.7, MaterialTable.getMinimumReinforcementRatio(ForceType.FullCompression, 270, 2.09), 4);
            // The bending minimum is the larger of 0.2 % and 45·ft/fy %: 45·1.43/300 = 0.2145,
            // while 45·1.43/360 = 0.179 falls back to 0.2.
            Assert.Equal(0.2145, MaterialTable.getMinimumReinforcementRatio(ForceType.Bending, 300, 1.43), 4);
            Assert.Equal(0.2, MaterialTable.getMinimumReinforcementRatio(ForceType.Bending, 360, 1.43), 4);
            Assert.Equal(20, MaterialTable.getCOfConcrete(MemberType.Beam, EnvironmentGrade.First, 14.3));
            Assert.Equal(45, MaterialTable.getCOfConcrete(MemberType.Foundation, EnvironmentGrade.First, 11.9));
            // The bool argument selects a different spacing column for the same depth.
            Assert.Equal(200, MaterialTable.getSmaxOfBeam(300, false));
            Assert.Equal(250, MaterialTable.getSmaxOfBeam(600, true));
            Assert.Equal(400, MaterialTable.getSmaxOfBeam(900, false));
        }

        [Fact]
        public void ConcreteGrade_CarriesTheCubeStrength()
        {
            var c80 = new Concrete(ConcreteType.C80);
            Assert.Equal(80, c80.fcuk, 9);
            Assert.Equal(0.94, c80.alpha1, 4);
            Assert.Equal(0.74, c80.beta1, 4);
            Assert.Equal(0.0030, c80.e_cu, 6);
            // An int argument is not read as a strength: Concrete(9) gives fcuk = 60.
            Assert.Equal(60, new Concrete(9).fcuk, 9);

            // βc is 1.0 up to C50 and 0.8 at C80, and is linear between, which also gives the 0.9
            // for C65 in MaterialLookups.
            var shear = new InclinedSectionCapacityOfFlexuralMember { concrete = new Concrete(ConcreteType.C80) };
            shear.calculation();
            Assert.Equal(0.8, shear.betac, 4);
            var c60 = new InclinedSectionCapacityOfFlexuralMember { concrete = new Concrete(ConcreteType.C60) };
            c60.calculation();
            // 1 − 10/30·0.2
            Assert.Equal(0.933, c60.betac, 3);
        }

        [Fact]
        public void ConcreteSetOtherParas_MapsFcBackToTheGrade()
        {
            // With only fc set, setOtherParas recovers fcuk from the fc table and then the
            // grade-dependent α1, β1 and εcu; 35.9 is the C80 entry.
            var c = new Concrete { fc = 35.9 };
            c.setOtherParas();
            Assert.Equal(80, c.fcuk, 4);
            Assert.Equal(0.94, c.alpha1, 4);
            Assert.Equal(0.74, c.beta1, 4);
            Assert.Equal(0.0030, c.e_cu, 6);

            var c30 = new Concrete { fc = 14.3 };
            c30.setOtherParas();
            Assert.Equal(30, c30.fcuk, 4);
            // halfway between C30 (14.3) and C35 (16.7)
            var between = new Concrete { fc = 15.5 };
            between.setOtherParas();
            // Between table entries fcuk is linear in fc: (15.5 − 14.3)/(16.7 − 14.3) = 0.5, so 30
            // + 0.5·5 = 32.5.
            Assert.Equal(32.5, between.fcuk, 4);
        }

        [Fact]
        public void MaterialTable_GradeOverloadsFollowTheCubeStrength()
        {
            // The enum overloads must give the same values as the cube-strength overloads used
            // elsewhere.
            Assert.Equal(1.0, MaterialTable.getBetacOfConcrete(ConcreteType.C50), 4);
            Assert.Equal(0.9, MaterialTable.getBetacOfConcrete(ConcreteType.C65), 4);
            Assert.Equal(0.8, MaterialTable.getBetacOfConcrete(ConcreteType.C80), 4);

            Assert.Equal(0.0033, MaterialTable.getE_cuOfConcrete(ConcreteType.C30), 6);
            Assert.Equal(0.8, MaterialTable.getBeta1OfConcrete(ConcreteType.C30), 4);
            Assert.Equal(1.0, MaterialTable.getAlhpa1OfConcrete(ConcreteType.C30), 4);
            Assert.Equal(0.0030, MaterialTable.getE_cuOfConcrete(ConcreteType.C80), 6);
            Assert.Equal(0.74, MaterialTable.getBeta1OfConcrete(ConcreteType.C80), 4);
            Assert.Equal(0.94, MaterialTable.getAlhpa1OfConcrete(ConcreteType.C80), 4);
        }

        [Fact]
        public void MaterialTable_StirrupSpacingAt500()
        {
            // GB 50010 table 9.2.9: 300 < h ≤ 500
            Assert.Equal(300, MaterialTable.getSmaxOfBeam(500, false));
            // Depth 500 takes the 300 < h ≤ 500 row, so the upper bound of each row is inclusive.
            Assert.Equal(200, MaterialTable.getSmaxOfBeam(500, true));
        }
    }
}
