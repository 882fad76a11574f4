/*
 * Checks the static helpers: UnitTools conversion into the currently selected units, the MathTools
 * angle, equation-solving, rounding and string helpers, and InterpolationTools. The UnitTools unit
 * choices and MathTools.Decimal are static settings read by every calculation. Each test that
 * changes them therefore puts back mm for size, cm for area and section properties, kg for mass
 * and 2 decimals in finally.
 */
using Algorithm;
using Xunit;

namespace Algorithm.Tests
{
    public class HelperTests
    {
        [Fact]
        public void UnitTools_ConvertsIntoTheCurrentUnits()
        {
            try
            {
                // ConvertLength converts from the given unit into SectionSizeUnit; with no unit
                // the input is taken as mm, so 25.4 becomes 1 in.
                UnitTools.SectionSizeUnit = LengthUnit.mm;
                Assert.Equal(2500, UnitTools.ConvertLength(2.5, LengthUnit.m), 9);
                UnitTools.SectionSizeUnit = LengthUnit.inch;
                Assert.Equal(1, UnitTools.ConvertLength(25.4), 9);
                Assert.Equal("in", UnitTools.SectionSizeUnitStr);

                // Area conversion uses the square of the length factor: 1 cm² = 100 mm² and 1e6
                // mm² = 1 m².
                UnitTools.SectionAreaUnit = LengthUnit.mm;
                Assert.Equal(100, UnitTools.ConvertLength2(1, LengthUnit.cm), 9);
                UnitTools.SectionAreaUnit = LengthUnit.m;
                Assert.Equal(1, UnitTools.ConvertLength2(1e6, LengthUnit.mm), 9);

                UnitTools.SectionPropertyUnit = LengthUnit.mm;
                // cm to mm scales by 10 raised to the power of the dimension: 10³, 10⁴ and 10⁶.
                Assert.Equal(1000, UnitTools.ConvertLength3(1, LengthUnit.cm), 9);
                Assert.Equal(1e4, UnitTools.ConvertLength4(1, LengthUnit.cm), 9);
                Assert.Equal(1e6, UnitTools.ConvertLength6(1, LengthUnit.cm), 9);
                UnitTools.SectionPropertyUnit = LengthUnit.ft;
                Assert.Equal(1, UnitTools.ConvertLength_2(12, LengthUnit.inch), 9);
                Assert.Equal("ft", UnitTools.SectionPropertyUnitStr);

                // A long ton is 2240 lb and a short ton 907.18474 kg.
                UnitTools.MassUnit = MassUnit.lb;
                Assert.Equal(2240, UnitTools.ConvertMass(1, MassUnit.lt), 9);
                Assert.Equal("lb", UnitTools.MassUnitStr);
                UnitTools.MassUnit = MassUnit.kg;
                Assert.Equal(907.18474, UnitTools.ConvertMass(1, MassUnit.st), 9);
            }
            finally
            {
                UnitTools.SectionSizeUnit = LengthUnit.mm;
                UnitTools.SectionAreaUnit = LengthUnit.cm;
                UnitTools.SectionPropertyUnit = LengthUnit.cm;
                UnitTools.MassUnit = MassUnit.kg;
            }
        }

        [Fact]
        public void MathTools_Angles()
        {
            // 30°30′ = 30.5° = 0.53233 rad
            Assert.Equal(0.532325, MathTools.Deg2Rad(30, 30, 0), 6);
            // 1 rad = 57.29578° = 57°17′44.8″
            Assert.Equal("57°17′45″", MathTools.Rad2SexagesimalDegStr(1));
            // 10 + 30/60 + 36/3600 = 10.51.
            Assert.Equal(10.51, MathTools.Sexagesimal2Decimal(10, 30, 36), 9);
            // With zero degrees the sign rides on the minutes, and Decimal2Sexagesimal puts it
            // back there on the way out.
            Assert.Equal(-0.5, MathTools.Sexagesimal2Decimal(0, -30, 0), 9);
            Assert.Equal(new[] { 0, -30, 0 }, MathTools.Decimal2Sexagesimal(-0.5));
            // 59′59.9996″ rounds to 60″ and carries into the degree
            Assert.Equal(new[] { 2, 0, 0 }, MathTools.Decimal2Sexagesimal(1.9999999));
        }

        [Fact]
        public void MathTools_EquationSolvers()
        {
            // x² − 5x + 6 = 0
            Assert.Equal(new double[] { 3, 2 }, MathTools.solveOneVariableQuadraticEquation(1, -5, 6));
            // Roots come out larger first; a zero discriminant gives a single root, and a negative
            // one gives null.
            Assert.Equal(new double[] { 2 }, MathTools.solveOneVariableQuadraticEquation(1, -4, 4));
            Assert.Null(MathTools.solveOneVariableQuadraticEquation(1, 0, 1));
            // 7(x − 1.3)²: B² − 4AC rounds to −5.7e−14
            Assert.Equal(1.3, Assert.Single(MathTools.solveOneVariableQuadraticEquation(7, -18.2, 11.83)), 9);

            // A cubic with three roots returns them in no set order, so they are sorted before
            // checking.
            double[] three = MathTools.solveOneVariableCubicEquation(1, -6, 11, -6);
            System.Array.Sort(three);
            Assert.Equal(1, three[0], 6);
            Assert.Equal(2, three[1], 6);
            Assert.Equal(3, three[2], 6);
            // (x − 1)²(x − 2): T = 0 gives the simple root and the double root
            double[] two = MathTools.solveOneVariableCubicEquation(1, -4, 5, -2);
            Assert.Equal(2, two[0], 6);
            Assert.Equal(1, two[1], 6);
            // (x − 2)³
            Assert.Equal(new double[] { 2 }, MathTools.solveOneVariableCubicEquation(1, -6, 12, -8));
            // x³ + x + 10 = (x + 2)(x² − 2x + 5): one real root
            double[] one = MathTools.solveOneVariableCubicEquation(1, 0, 1, 10);
            Assert.Single(one);
            Assert.Equal(-2, one[0], 4);
        }

        [Fact]
        public void MathTools_RoundingAndStrings()
        {
            // At the default two decimals, 2.345 rounds up to 2.35.
            Assert.Equal(2.35, MathTools.Round(2.345));
            Assert.Equal("3.50", MathTools.RoundStr(3.5));
            Assert.Equal("3.5", MathTools.RoundStr(3.5, true));
            Assert.Equal("+1.25", MathTools.RoundStrWithSymbol(1.25));
            // 3.9 gives 1/3 rather than 1/4, so the denominator is truncated.
            Assert.Equal("1/3", MathTools.FractionStr(3.9));
            // limitNum clamps the first argument into [2, 5].
            Assert.Equal(5, MathTools.limitNum(7, 2, 5));
            Assert.Equal(2, MathTools.limitNum(1, 2, 5));
            Assert.Equal(4, MathTools.max(1, 4, 2));
            Assert.Equal(5, MathTools.SqrtSumOfSquares(3, 4), 9);
            try
            {
                // Decimal sets the precision of both Round and RoundStr.
                MathTools.Decimal = 1;
                Assert.Equal("3.5", MathTools.RoundStr(3.46));
                Assert.Equal(3.5, MathTools.Round(3.45));
            }
            finally { MathTools.Decimal = 2; }
        }

        [Fact]
        public void Interpolation_LinearAndEnds()
        {
            // Two sample points: setParas gives the x values and setValues the y values; 1400 lies
            // midway, and x outside [800, 2000] returns the nearer end value.
            var it = new InterpolationTools(2);
            it.setParas(800, 2000);
            it.setValues(1.0, 0.9);
            Assert.Equal(0.95, it.getValue(1400), 9);
            Assert.Equal(1.0, it.getValue(500), 9);
            Assert.Equal(0.9, it.getValue(2500), 9);
        }
    }
}
