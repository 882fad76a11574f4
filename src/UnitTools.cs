/*
 * Keeps program-wide unit settings for section sizes, areas, section properties and mass in static
 * fields, and converts values into them. Every length conversion goes through millimetres: the
 * input is multiplied into mm and then divided by the target unit's factor, and a quantity of
 * power N applies the linear factor N times in each direction, so an area uses the factor squared
 * and a sixth-power property the factor to the sixth. Mass conversions pivot on grams the same
 * way. Display strings come from the enum names, except that inch is shown as "in". Changing a
 * field affects all later conversions and labels.
 */
namespace Algorithm
{
    /// <summary>
    /// 长度单位，支持毫米，厘米，分米，米，英寸，英尺
    /// </summary>
    public enum LengthUnit
    {
        /// <summary>
        /// Each member's millimetre factor lives in ConvertLengthIntomm; mm has none and acts as
        /// the pivot.
        /// </summary>
        mm,
        cm,
        dm,
        m,
        inch,
        /// <summary>
        /// ft is a length unit here, worth 304.8 mm.
        /// </summary>
        ft,
    }
    /// <summary>
    /// 质量单位
    /// </summary>
    public enum MassUnit
    {
        /// <summary>
        /// g is the pivot for mass conversions and has no factor; the others are converted through
        /// grams in ConvertMassIntog.
        /// </summary>
        g, kg, t, lb, lt, st,
    }
    /// <summary>
    /// 单位换算
    /// </summary>
    public static class UnitTools
    {
        /// <summary>
        /// 当前尺寸输入应采用的单位
        /// </summary>
        public static LengthUnit SectionSizeUnit = LengthUnit.mm;
        /// <summary>
        /// 当前面积输入应采用的单位
        /// </summary>
        public static LengthUnit SectionAreaUnit = LengthUnit.cm;
        /// <summary>
        /// 当前截面特性输入应采用的单位
        /// </summary>
        public static LengthUnit SectionPropertyUnit = LengthUnit.cm;
        /// <summary>
        /// 当前质量单位
        /// </summary>
        public static MassUnit MassUnit = MassUnit.kg;
        /// <summary>
        /// 当前尺寸单位的显示文本
        /// </summary>
        public static string SectionSizeUnitStr
        {
            // Returns the enum name, so mm gives "mm" and m gives "m"; only inch is shortened to
            // "in", and ft stays "ft".
            get
            {
                if (SectionSizeUnit == LengthUnit.inch)
                {
                    return "in";
                }
                else return SectionSizeUnit.ToString();
            }
        }
        /// <summary>
        /// Shows only the length unit name, e.g. "cm", without any exponent.
        /// </summary>
        public static string SectionAreaUnitStr
        {
            get
            {
                if (SectionAreaUnit == LengthUnit.inch)
                {
                    return "in";
                }
                else return SectionAreaUnit.ToString();
            }
        }
        public static string SectionPropertyUnitStr
        {
            get
            {
                if (SectionPropertyUnit == LengthUnit.inch)
                {
                    return "in";
                }
                else return SectionPropertyUnit.ToString();
            }
        }
        /// <summary>
        /// Uses the MassUnit name as is, so lt and st are shown as those letters.
        /// </summary>
        public static string MassUnitStr
        {
            get
            {
                return MassUnit.ToString();
            }
        }
        /// <summary>
        /// 将其单位转换到当前尺寸单位
        /// </summary>
        public static double ConvertLength(double value, LengthUnit originalUnit = LengthUnit.mm)
        {
            // Example: ConvertLength(5, LengthUnit.cm) gives 50 mm, which stays 50 with
            // SectionSizeUnit = mm and becomes 0.05 with m.
            return ConvertLengthmmIntoSizeUnit(ConvertLengthIntomm(value, originalUnit));
        }
        /// <summary>
        /// A linear conversion like ConvertLength, but into SectionPropertyUnit rather than
        /// SectionSizeUnit, with cm as the default source.
        /// </summary>
        public static double ConvertLength_2(double value, LengthUnit originalUnit = LengthUnit.cm)
        {
            return ConvertLengthmmIntoSizeUnit_2(ConvertLengthIntomm(value, originalUnit));
        }
        public static double ConvertLength2(double value, LengthUnit originalUnit = LengthUnit.cm)
        {
            // Area: 1 cm² becomes 100 mm² after two ×10 steps, then 1 again if SectionAreaUnit is
            // cm, or 0.0001 if it is m.
            return ConvertLength2mmIntoAreaUnit(ConvertLength2Intomm(value, originalUnit));
        }
        public static double ConvertLength3(double value, LengthUnit originalUnit = LengthUnit.cm)
        {
            // Volume into SectionPropertyUnit: 1 m³ becomes 1e9 mm³ and, with the property unit
            // cm, 1e6.
            return ConvertLength3mmIntoPropertyUnit(ConvertLength3Intomm(value, originalUnit));
        }
        public static double ConvertLength4(double value, LengthUnit originalUnit = LengthUnit.cm)
        {
            // Fourth power: 1 cm⁴ is 10,000 mm⁴, shown as 1 when the property unit is cm.
            return ConvertLength4mmIntoPropertyUnit(ConvertLength4Intomm(value, originalUnit));
        }
        public static double ConvertLength6(double value, LengthUnit originalUnit = LengthUnit.cm)
        {
            // Sixth power: the factor is applied six times each way, so inch to mm multiplies by
            // 25.4 six times, about 2.7e8.
            return ConvertLength6mmIntoPropertyUnit(ConvertLength6Intomm(value, originalUnit));
        }
        private static double ConvertLengthIntomm(double value, LengthUnit originalUnit)
        {
            // mm has no case, so mm input returns unchanged.
            switch (originalUnit)
            {
                case LengthUnit.cm:
                    value *= 10;
                    break;
                case LengthUnit.dm:
                    value *= 100;
                    break;
                case LengthUnit.m:
                    value *= 1000;
                    break;
                case LengthUnit.inch:
                    // Inch and foot use the exact factors 25.4 and 304.8 mm.
                    value *= 25.4;
                    break;
                case LengthUnit.ft:
                    value *= 304.8;
                    break;
            }
            return value;
        }
        private static double ConvertLength2Intomm(double value, LengthUnit originalUnit)
        {
            // Applying the linear factor twice squares it: 3 cm² gives 3 × 10 × 10 = 300 mm².
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            return value;
        }
        private static double ConvertLength3Intomm(double value, LengthUnit originalUnit)
        {
            // Three steps cube the factor: 1 dm³ gives 1 × 100³ = 1,000,000 mm³.
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            return value;
        }
        private static double ConvertLength4Intomm(double value, LengthUnit originalUnit)
        {
            // Four steps give the fourth power, e.g. 1 m⁴ = 1e12 mm⁴.
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            return value;
        }
        private static double ConvertLength6Intomm(double value, LengthUnit originalUnit)
        {
            // Six steps give the sixth power; 1 cm⁶ becomes 1e6 mm⁶. Repeated multiplication may
            // differ from a single power in the last bits of the double.
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            value = ConvertLengthIntomm(value, originalUnit);
            return value;
        }
        /// <summary>
        /// 将毫米单位转换到LengthUnit
        /// </summary>
        private static double ConvertLengthmmIntoSizeUnit(double value)
        {
            // Reverse of ConvertLengthIntomm for SectionSizeUnit; mm has no case, so the value
            // stays in mm.
            switch (SectionSizeUnit)
            {
                case LengthUnit.cm:
                    value /= 10;
                    break;
                case LengthUnit.dm:
                    value /= 100;
                    break;
                case LengthUnit.m:
                    value /= 1000;
                    break;
                case LengthUnit.inch:
                    value /= 25.4;
                    break;
                case LengthUnit.ft:
                    value /= 304.8;
                    break;
            }
            return value;
        }
        private static double ConvertLengthmmIntoSizeUnit_2(double value)
        {
            // Reads SectionPropertyUnit, not SectionSizeUnit, and therefore divides by the same
            // factor as ConvertLengthmmIntoPropertyUnit.
            switch (SectionPropertyUnit)
            {
                case LengthUnit.cm:
                    value /= 10;
                    break;
                case LengthUnit.dm:
                    value /= 100;
                    break;
                case LengthUnit.m:
                    value /= 1000;
                    break;
                case LengthUnit.inch:
                    value /= 25.4;
                    break;
                case LengthUnit.ft:
                    value /= 304.8;
                    break;
            }
            return value;
        }
        private static double ConvertLengthmmIntoPropertyUnit(double value)
        {
            // Divides once by the SectionPropertyUnit factor; the 3-, 4- and 6-power helpers call
            // it repeatedly.
            switch (SectionPropertyUnit)
            {
                case LengthUnit.cm:
                    value /= 10;
                    break;
                case LengthUnit.dm:
                    value /= 100;
                    break;
                case LengthUnit.m:
                    value /= 1000;
                    break;
                case LengthUnit.inch:
                    value /= 25.4;
                    break;
                case LengthUnit.ft:
                    value /= 304.8;
                    break;
            }
            return value;
        }
        private static double ConvertLength2mmIntoPropertyUnit(double value)
        {
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            return value;
        }
        private static double ConvertLength2mmIntoAreaUnit(double value)
        {
            // The two identical switches divide by the SectionAreaUnit factor twice, i.e. by its
            // square: with cm, 300 mm² becomes 3.
            switch (SectionAreaUnit)
            {
                case LengthUnit.cm:
                    value /= 10;
                    break;
                case LengthUnit.dm:
                    value /= 100;
                    break;
                case LengthUnit.m:
                    value /= 1000;
                    break;
                case LengthUnit.inch:
                    value /= 25.4;
                    break;
                case LengthUnit.ft:
                    value /= 304.8;
                    break;
            }
            switch (SectionAreaUnit)
            {
                case LengthUnit.cm:
                    value /= 10;
                    break;
                case LengthUnit.dm:
                    value /= 100;
                    break;
                case LengthUnit.m:
                    value /= 1000;
                    break;
                case LengthUnit.inch:
                    value /= 25.4;
                    break;
                case LengthUnit.ft:
                    value /= 304.8;
                    break;
            }
            return value;
        }
        private static double ConvertLength3mmIntoPropertyUnit(double value)
        {
            // With the property unit inch, 16387.064 mm³ becomes 1, since 25.4³ = 16387.064.
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            return value;
        }
        private static double ConvertLength4mmIntoPropertyUnit(double value)
        {
            // With the property unit m, 1e12 mm⁴ becomes 1.
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            return value;
        }
        private static double ConvertLength6mmIntoPropertyUnit(double value)
        {
            // With the property unit dm, 1e12 mm⁶ becomes 1.
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            value = ConvertLengthmmIntoPropertyUnit(value);
            return value;
        }
        /// <summary>
        /// 将其单位转换到当前质量单位
        /// </summary>
        public static double ConvertMass(double value, MassUnit originalUnit = MassUnit.kg)
        {
            // Example: ConvertMass(2, MassUnit.t) gives 2,000,000 g, then 2000 with MassUnit = kg;
            // kg is the default source unit.
            return ConvertMassgIntoMassUnit(ConvertMassIntog(value, originalUnit));
        }
        private static double ConvertMassIntog(double value, MassUnit originalUnit)
        {
            // g has no case and is returned unchanged; lb uses 453.59237 g per unit.
            switch (originalUnit)
            {
                case MassUnit.kg:
                    value *= 1000;
                    break;
                case MassUnit.t:
                    value *= 1000000;
                    break;
                case MassUnit.lb:
                    value *= 453.59237;
                    break;
                case MassUnit.lt:
                    value *= 1016046.9088;
                    break;
                case MassUnit.st:
                    value *= 907184.74;
                    break;
            }
            return value;
        }
        private static double ConvertMassgIntoMassUnit(double value)
        {
            // Divides by the same factors ConvertMassIntog multiplies by, so converting into the
            // current unit and back restores the value up to rounding.
            switch (MassUnit)
            {
                case MassUnit.kg:
                    value /= 1000;
                    break;
                case MassUnit.t:
                    value /= 1000000;
                    break;
                case MassUnit.lb:
                    value /= 453.59237;
                    break;
                case MassUnit.lt:
                    value /= 1016046.9088;
                    break;
                case MassUnit.st:
                    value /= 907184.74;
                    break;
            }
            return value;
        }
    }
}
