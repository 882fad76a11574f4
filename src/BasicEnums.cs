/*
 * Declares the enumerations that the calculation classes use to pick a force case, seismic grade,
 * environment class, member kind, concrete grade, reinforcing steel kind and section shape; the
 * concrete, steel and section lists each end with UserDefine.
 */
namespace Algorithm
{
    public enum ForceType
    {
        FullCompression, HalfCompression, Bending, SlabBending, EccentricTension, AxialTension, DeepBeamLongitudinalBar
    }
    public enum EarthquakeGrade
    {
        /// <summary>
        /// Null is an ordinary enum member with underlying value 4, not a C# null reference.
        /// </summary>
        First, Second, Third, Forth, Null
    }
    public enum EnvironmentGrade
    {
        First, Seconda,Secondb, Thirda,Thirdb
    }
    public enum MemberType { Slab, Beam, Column, Wall, Shell, Foundation }
    public enum ConcreteType
    {
        C15,
        C20,
        C25,
        C30,
        C35,
        C40,
        C45,
        C50,
        C55,
        C60,
        C65,
        C70,
        C75,
        C80,
        UserDefine,
    }
    public enum SteelBarType
    {
        HPB300,//300级，光圆钢筋，HPB300
        HRB335,//335级，热轧带肋钢筋，HRB335
        HRB400,//400级，热轧带肋钢筋，HRB400
        HRB500,//500级，热轧带肋钢筋，HRB500
        PrestressedReinforcedBar,//预应力螺纹钢筋，PSB500、PSB785、PSB830、PSB930
        StressSteelWire,//应力钢丝
        SteelStrand,//应力绞股
        UserDefine,
    }
    public enum SectionSize
    {
        Rectangle, Circle, UserDefine,
    }
}
