/*
 * Maps concrete grades, steel bar types, member kinds and environment classes to strength,
 * stiffness, cover and detailing values, either from fixed per-grade switch tables or from
 * formulas in the cube strength fcuk. Each enum overload reads a switch table and returns 0 for
 * any value it has no case for. Each double overload computes the same quantity for any fcuk,
 * mostly by interpolating through InterpolationTools between two end points. Several methods build
 * on each other: design strengths divide the standard values by 1.4, and the enum forms of ε_cu,
 * β1 and α1 turn the grade into fcuk and call the double forms. All methods are static and keep no
 * state.
 */
using System;
using System.Collections.Generic;
//材料强度数据库类
namespace Algorithm
{
    //钢筋混凝土材料强度计算类
    public static class MaterialTable
    {
        //根据混凝土强度标准值来查取对应的混凝土抗压强度标准值的数据库，GB50010-2010,P12表4.1.3
        public static double getFckOfConcrete(ConcreteType type)
        {
            // Any grade without a case leaves res at 0, so callers get 0 rather than an error.
            double res= 0;
            switch (type)
            {
                case ConcreteType.C15: res = 10.0; break;
                case ConcreteType.C20: res = 13.4; break;
                case ConcreteType.C25: res = 16.7; break;
                case ConcreteType.C30: res = 20.1; break;
                case ConcreteType.C35: res = 23.4; break;
                case ConcreteType.C40: res = 26.8; break;
                case ConcreteType.C45: res = 29.6; break;
                case ConcreteType.C50: res = 32.4; break;
                case ConcreteType.C55: res = 35.5; break;
                case ConcreteType.C60: res = 38.5; break;
                case ConcreteType.C65: res = 41.5; break;
                case ConcreteType.C70: res = 44.5; break;
                case ConcreteType.C75: res = 47.4; break;
                case ConcreteType.C80: res = 50.2; break;
            }
            return res;
        }
        //通过混凝土立方体抗压强度标准值来计算混凝土抗压单轴强度标准值，GB50010-2010，P12-P13第4.1节
        //αc1为混凝土轴心抗压强度与混凝土立方体抗压强度的比值，C50及以下取0.76，C80取0.82，中间按线性插值取用。
        //αc2为高强度混凝土的抗压强度系数，对于C40及以下取1.0，对于C80取0.87，对中间强度等级按线性插值取用。
        public static double getFckOfConcrete(double fcuk)
        {
            // αc1 is interpolated between 0.76 at fcuk 50 and 0.82 at fcuk 80; InterpolationTools
            // holds the end values below 50 and above 80.
            InterpolationTools cl1 = new InterpolationTools(2);
            cl1.setParas(new double[] { 50, 80 });
            cl1.setValues(new double[] { 0.76, 0.82 });
            double cl11= cl1.getValue(fcuk);
            InterpolationTools cl2 = new InterpolationTools(2);
            // αc2 runs from 1.0 at fcuk 40 down to 0.87 at 80; getFtkOfConcrete(double) uses the
            // same pair again.
            cl2.setParas(new double[] { 40, 80 });
            cl2.setValues(new double[] { 1, 0.87 });
            double cl22= cl2.getValue(fcuk);
            // Worked: fcuk 30 gives 0.88 × 0.76 × 1.0 × 30 ≈ 20.06, near the C30 table value 20.1.
            // For fcuk 60, αc1 = 0.76 + 10/30 × 0.06 = 0.78 and αc2 = 1 − 20/40 × 0.13 = 0.935, so
            // 0.88 × 0.78 × 0.935 × 60 ≈ 38.5, matching C60.
            return 0.88 * cl11 * cl22 * fcuk;
        }

        //对应规范强度等级的混凝土抗拉强度标准值，GB50010-2010,P12表4.1.3
        public static double getFtkOfConcrete(ConcreteType type)
        {
            // res is a float, so each table value comes back as a double carrying float rounding;
            // for example 2.04f is not exactly 2.04. Comparisons against these values need a
            // tolerance.
            float res = 0;
            switch (type)
            {
                case ConcreteType.C15: res = 1.27f; break;
                case ConcreteType.C20: res = 1.54f; break;
                case ConcreteType.C25: res = 1.78f; break;
                case ConcreteType.C30: res = 2.01f; break;
                case ConcreteType.C35: res = 2.20f; break;
                case ConcreteType.C40: res = 2.39f; break;
                case ConcreteType.C45: res = 2.51f; break;
                case ConcreteType.C50: res = 2.64f; break;
                case ConcreteType.C55: res = 2.74f; break;
                case ConcreteType.C60: res = 2.85f; break;
                case ConcreteType.C65: res = 2.93f; break;
                case ConcreteType.C70: res = 2.99f; break;
                case ConcreteType.C75: res = 3.05f; break;
                case ConcreteType.C80: res = 3.11f; break;

            }
            return res;
        }
        //根据混凝土立方体强度标准值来求出混凝土轴心抗拉强度标准值，GB50010-2010，P13,4.1.4公式
        //αc2为高强度混凝土的抗压强度系数，对于C40及以下取1.0，对于C80取0.87，对中间强度等级按线性插值取用。
        public static double getFtkOfConcrete(double fcuk)
        {
            // αc2 is computed first but only enters the two formula branches; the middle branch
            // interpolates table values and ignores it.
            InterpolationTools cl = new InterpolationTools(2);
            cl.setParas(new double[] { 40, 80 });
            cl.setValues(new double[] { 1, 0.87 });
            double cl1 = cl.getValue(fcuk);
            double delta = 0;
            // Below 10 the formula runs with delta 0, so the factor (1 − 1.645 × delta)^0.45 is 1.
            if (fcuk < 10) { return 0.3476 * Math.Pow(fcuk, 0.55) * Math.Pow(1 - 1.645 * delta, 0.45) * cl1; }
            else if(fcuk>60)
            {
                // With delta 0.1 the factor is 0.8355^0.45 ≈ 0.922. At fcuk 70, where αc2 is
                // 0.9025, this gives 0.3476 × 10.35 × 0.922 × 0.9025 ≈ 2.99, the C70 table value.
                delta = 0.1;
                return 0.3476 * Math.Pow(fcuk, 0.55) * Math.Pow(1 - 1.645 * delta, 0.45) * cl1; 
            }
            else
            {
                // From 10 to 60 the C15 to C60 table values are interpolated by fcuk; fcuk 32
                // gives 2.01 + 0.4 × 0.19 ≈ 2.09. Between 10 and 15 the end value 1.27 applies.
                InterpolationTools v2tool=new InterpolationTools(10);
                //按规范表中的ftk进行插值
                v2tool.setParas(new double[] { 15, 20, 25, 30, 35, 40, 45, 50, 55, 60 });
                v2tool.setValues(new double[] { 1.27, 1.54, 1.78, 2.01, 2.20, 2.39, 2.51, 2.64, 2.74, 2.85 });
                return v2tool.getValue(fcuk);
            }
        }

        //对应规范强度等级的混凝土轴心抗压强度设计值
        public static double getFcOfConcrete(ConcreteType type)
        {
            float res = 0;
            switch (type)
            {
                case ConcreteType.C15: res = 7.2f; break;
                case ConcreteType.C20: res = 9.6f; break;
                case ConcreteType.C25: res = 11.9f; break;
                case ConcreteType.C30: res = 14.3f; break;
                case ConcreteType.C35: res = 16.7f; break;
                case ConcreteType.C40: res = 19.1f; break;
                case ConcreteType.C45: res = 21.1f; break;
                case ConcreteType.C50: res = 23.1f; break;
                case ConcreteType.C55: res = 25.3f; break;
                case ConcreteType.C60: res = 27.5f; break;
                case ConcreteType.C65: res = 29.7f; break;
                case ConcreteType.C70: res = 31.8f; break;
                case ConcreteType.C75: res = 33.8f; break;
                case ConcreteType.C80: res = 35.9f; break;
            }
            return res;
        }
        public static double getFcOfConcrete(double fcuk)
        {
            // Divides the formula-based fck by 1.4, so fcuk 30 gives about 20.06 / 1.4 ≈ 14.33,
            // near the C30 table value 14.3.
            return getFckOfConcrete(fcuk)/1.4;
        }
        public static double getFckAccordingToFc(double fc)
        {
            // Undoes the 1.4 division of getFcOfConcrete(double), so passing that method's result
            // here gives back getFckOfConcrete(fcuk).
            return fc * 1.4;
        }
        //对应规范强度等级的混凝土抗拉强度设计值
        public static double getFtOfConcrete(ConcreteType type)
        {
            float res = 0;
            switch (type)
            {
                case ConcreteType.C15: res = 0.91f; break;
                case ConcreteType.C20: res = 1.10f; break;
                case ConcreteType.C25: res = 1.27f; break;
                case ConcreteType.C30: res = 1.43f; break;
                case ConcreteType.C35: res = 1.57f; break;
                case ConcreteType.C40: res = 1.71f; break;
                case ConcreteType.C45: res = 1.80f; break;
                case ConcreteType.C50: res = 1.89f; break;
                case ConcreteType.C55: res = 1.96f; break;
                case ConcreteType.C60: res = 2.04f; break;
                case ConcreteType.C65: res = 2.09f; break;
                case ConcreteType.C70: res = 2.14f; break;
                case ConcreteType.C75: res = 2.18f; break;
                case ConcreteType.C80: res = 2.22f; break;
            }
            return res;
        }
        public static double getFtOfConcrete(double fcuk)
        {
            // Divides the interpolated or formula ftk by 1.4; fcuk 30 gives 2.01 / 1.4 ≈ 1.44,
            // near the C30 table value 1.43.
            return getFtkOfConcrete(fcuk)/1.4;
        }
        //规范中特定强度等级的混凝土弹性模量,GB50010-2010,表4.1.5
        public static double getEcOfConcrete(ConcreteType type)
        {
            float res = 0;
            switch(type)
            {
                case ConcreteType.C15: res = (float)2.2e4; break;
                case ConcreteType.C20: res = (float)2.55e4; break;
                case ConcreteType.C25: res = (float)2.8e4; break;
                case ConcreteType.C30: res = (float)3.0e4; break;
                case ConcreteType.C35: res = (float)3.15e4; break;
                case ConcreteType.C40: res = (float)3.25e4; break;
                case ConcreteType.C45: res = (float)3.35e4; break;
                case ConcreteType.C50: res = (float)3.45e4; break;
                case ConcreteType.C55: res = (float)3.55e4; break;
                case ConcreteType.C60: res = (float)3.60e4; break;
                case ConcreteType.C65: res = (float)3.65e4; break;
                case ConcreteType.C70: res = (float)3.70e4; break;
                case ConcreteType.C75: res = (float)3.75e4; break;
                case ConcreteType.C80: res = (float)3.80e4; break;
                
            }
            return res;
        }
        //规范中特定强度等级立方体抗压强度的混凝土弹性模量,数值单位换算
        public static double getEcOfConcrete(double fcuk)
        {
            // Worked: fcuk 30 gives 1e5 / (2.2 + 1.157) ≈ 2.98e4, close to the C30 table value
            // 3.0e4. An fcuk of 0 makes 34.7 / fcuk infinite and the result 0.
            return 1e5 / (2.2 + 34.7 / fcuk);
        }
        //规范中特定强度等级的混凝土轴心抗压强度化的混凝土弹性模量,GB50010-2010,表6.2.3
        //强度等级区间：[C30,C80]
        public static double getEcfOfConcrete(ConcreteType type)
        {
            // Only C30 to C80 have cases, so C15, C20 and C25 return 0.
            float res = 0;
            switch (type)
            {
                case ConcreteType.C30: res = (float)1.3e4; break;
                case ConcreteType.C35: res = (float)1.4e4; break;
                case ConcreteType.C40: res = (float)1.5e4; break;
                case ConcreteType.C45: res = (float)1.55e4; break;
                case ConcreteType.C50: res = (float)1.60e4; break;
                case ConcreteType.C55: res = (float)1.65e4; break;
                case ConcreteType.C60: res = (float)1.7e4; break;
                case ConcreteType.C65: res = (float)1.75e4; break;
                case ConcreteType.C70: res = (float)1.8e4; break;
                case ConcreteType.C75: res = (float)1.85e4; break;
                case ConcreteType.C80: res = (float)1.9e4; break;
            }
            return res;
        }

        //对应规范强度等级的钢筋屈服强度设计值,GB50010-2010，P24，表4.2.3-1
        public static double getFyOfSteelBar(SteelBarType type)
        {
            // Only the four ordinary bar types have cases. Prestressing types such as SteelStrand
            // return 0 here, although getEsOfSteelBar covers them.
            float res = 0;
            switch (type)
            {
                case SteelBarType.HPB300: res = 270; break;
                case SteelBarType.HRB335: res = 300; break;
                case SteelBarType.HRB400: res = 360; break;
                case SteelBarType.HRB500: res = 435; break;
            }
            return res;
        }
        //BC 混凝土保护层厚度
        //梁，柱：最终保护层厚度和处于二a,二b,三a环境修正取第二档,GB50010-2010,P262
        //板，墙：处于三a,三b环境修正取第二档,GB50010-2010,P262
        public static double getCOfConcrete(MemberType memberType, EnvironmentGrade environmentGrade, double fc = 100)
        {
            double res = 0;
            // Slabs, walls and shells take the thinner first set of covers. Foundations take 40
            // whatever the environment. Every other member type falls to the beam and column set.
            if (memberType == MemberType.Slab || memberType == MemberType.Wall || memberType == MemberType.Shell)
            {
                switch (environmentGrade)
                {
                    case EnvironmentGrade.First: res = 15; break;
                    case EnvironmentGrade.Seconda: res = 20; break;
                    case EnvironmentGrade.Secondb: res = 25; break;
                    case EnvironmentGrade.Thirda: res = 30; break;
                    case EnvironmentGrade.Thirdb: res = 40; break;
                }
            }
            else if (memberType == MemberType.Foundation)
            {
                res = 40;
            }
            else
            {
                switch (environmentGrade)
                {
                    case EnvironmentGrade.First: res = 20; break;
                    case EnvironmentGrade.Seconda: res = 25; break;
                    case EnvironmentGrade.Secondb: res = 35; break;
                    case EnvironmentGrade.Thirda: res = 40; break;
                    case EnvironmentGrade.Thirdb: res = 50; break;
                }
            }
            // An fc at or below 11.9, the C25 value in getFcOfConcrete's table, adds 5: a beam in
            // environment Seconda with fc 11.9 gets 25 + 5 = 30. The default fc of 100 never adds
            // it. An environment without a case leaves the base at 0.
            if (fc <= 11.9)
                res += 5;
            return res;
        }
        //规范得到αf与事实的拟合公式,GB50010-2010,P270
        public static double getaAlphafConcrete(double fc)
        {
            // 23.1 and 35.9 are the C50 and C80 values of getFcOfConcrete's table, so αf falls
            // from 1.00 to 0.85 across that range. For example, fc 29.5 gives 1.00 − 0.5 × 0.15 =
            // 0.925.
            InterpolationTools cl_tool = new InterpolationTools(2);
            cl_tool.setParas(new double[] { 23.1, 35.9 });
            cl_tool.setValues(new double[] { 1.00, 0.85 });
            return cl_tool.getValue(fc);
        }
        //规范中特定等级及预应力钢筋的弹性模量，GB50010-2010,表4.2.5
        public static double getEsOfSteelBar(SteelBarType type)
        {
            double res = 0;
            switch (type)
            {
                case SteelBarType.HPB300:
                    res = 2.1e5; break;
                case SteelBarType.HRB335:
                    res = 2.0e5; break;
                case SteelBarType.HRB400:
                    res = 2.0e5; break;
                case SteelBarType.HRB500:
                    res = 2.0e5; break;
                case SteelBarType.PrestressedReinforcedBar:
                    res = 2.0e5; break;
                case SteelBarType.StressSteelWire:
                    res = 2.05e5; break;
                case SteelBarType.SteelStrand:
                    res = 1.95e5; break;
            }
            return res;
        }
        //受压区混凝土极限压应变计算,GB50010-2010，P125,公式(6.2.5-6)
        public static double getEcuOfConcrete(double fcuk)
        {
            // Worked: fcuk 60 gives 0.0033 − 10/100000 = 0.0032, and fcuk 80 gives 0.0030. Below
            // 50 the subtraction would raise the value, so it is capped at 0.0033.
            double res = 0.0033 - (fcuk - 50) / 100000;
            if (res > 0.0033)
                res = 0.0033;
            return res;
        }
        //矩形应力图系数β1和等效矩形截面应力图系数α1,GB50010-2010，P124,公式(6.2.6-1)
        //αc1fc_α1的αc1，一直表示1，与混凝土等级无关，α1只与混凝土等级有关
        public static double getE_cuOfConcrete(ConcreteType type)
        {
            // The enum index becomes the grade number 5 × (index + 3) and is passed as fcuk, so
            // this and the next two methods depend on ConcreteType keeping its declared order.
            return getEcuOfConcrete(5 * ((int)type + 3)); 
        }
        public static double getBeta1OfConcrete(ConcreteType type)
        {
            // Worked: C65 gives β1 = 0.8 − 15/30 × 0.06 = 0.77; grades up to C50 give 0.8.
            return getBeta1OfConcrete(5 * ((int)type + 3));
        }
        public static double getAlhpa1OfConcrete(ConcreteType type)
        {
            // Worked: C65 gives α1 = 1.0 − 15/30 × 0.06 = 0.97; grades up to C50 give 1.0.
            return getAlhpa1OfConcrete(5 * ((int)type + 3));
        }
        //更为准确的α1和β1的计算结果
        //GB50010-2010，P167公式(6.2.8)
        public static double getBeta1OfConcrete(double fcuk)
        {
            InterpolationTools cl_tool = new InterpolationTools(2);
            cl_tool.setParas(new double[] { 50, 80 });
            cl_tool.setValues(new double[] { 0.8, 0.74 });
            return cl_tool.getValue(fcuk);
        }
        //规范P124注2，αc1取1.0；此后并无对αc1的计算。
        public static double getAlhpa1OfConcrete(double fcuk)
        {
            InterpolationTools cl_tool = new InterpolationTools(2);
            cl_tool.setParas(new double[] { 50, 80 });
            cl_tool.setValues(new double[] { 1.0, 0.94 });
            return cl_tool.getValue(fcuk);
        }
        //混凝土受弯塑性调整系数βc
        //GB50010-2010,P161-P162,第二部分
        //只与fcuk有关
        public static double getBetacOfConcrete(double fcuk)
        {
            InterpolationTools cl_tool = new InterpolationTools(2);
            cl_tool.setParas(new double[]{50, 80});
            cl_tool.setValues(new double[]{ 1.0, 0.8 });
            // Falls from 1.0 at fcuk 50 to 0.8 at 80; the enum overload below computes the same
            // line with explicit arithmetic.
            return cl_tool.getValue(fcuk);
        }
        public static double getBetacOfConcrete(ConcreteType type)
        {
            double res = 0;
            // The grade number is 5 × (index + 3), so C15 is 15 and C80 is 80. For C65,
            // 1 - 15/30 × 0.2 = 0.9.
            int grade = 5 * ((int)type + 3);
            // The C80 branch returns 0.8, the same value the formula gives at grade 80.
            if (grade <= 50)
                res = 1.0;
            else if (type==ConcreteType.C80)
                res = 0.8;
            else
                res = 1.0 - (grade - 50) / 30.0 * 0.2;
            return res;
        }
        //基于fy和ft得到最小配筋率,GB50010-2010，P145,表8.5.1
        public static double getMinimumReinforcementRatio(ForceType forceType, double fy, double ft)
        {
            double res = 0;
            double res2;
            switch (forceType)
            {
                case ForceType.FullCompression:
                    // Bars with fy ≥ 435 take 0.5, bars with fy ≥ 360 take 0.55, and the rest take
                    // 0.6. All these values are on the same scale as the 45 × ft / fy used in the
                    // other cases.
                    if (fy >= 435) res = 0.5; else if (fy >= 360) res = 0.55; else res = 0.6;
                    //为了求得最终的允许配筋率，还可以考虑到以下情况：
                    // C60 and above (ft ≥ 2.04, C60's table value stored as a float) add 0.1.
                    if (ft >= 2.04 - MathTools.EPS)
                    {
                        res = res + 0.1;
                    }
                    break;
                case ForceType.HalfCompression: res = 0.2;
                    break;
                case ForceType.SlabBending:
                    // Worked: ft 1.43 and fy 360 give 45 × 1.43 / 360 ≈ 0.179. A slab takes 0.179
                    // because it is above the 0.15 floor, while the default case takes 0.2.
                    res2 = 45 * ft / fy;
                    if (fy >= 360)
                    {
                        res = 0.15 > res2 ? 0.15 : res2;
                    }
                    else
                    {
                        res = 0.2 > res2 ? 0.2 : res2;
                    }
                    break;
                case ForceType.DeepBeamLongitudinalBar:
                    // Deep-beam longitudinal bars depend on fy only; ft is not used.
                    if (fy <= 270) res = 0.25; else if (fy <= 360) res = 0.2; else res = 0.15;
                    break;
                default:
                    res2 = 45 * ft / fy;
                    res = 0.2 > res2 ? 0.2 : res2;
                    break;
            }
            return res;

        }
        //GB50010-2010 , P145,第一段;该配箍率是根据抗震等级得到的，但此性质的书写不便使用枚举类
        public static double getMinimumReinforcementAreaRatio(EarthquakeGrade grade, double fyv, double ft)
        {
            double res = 0;
            switch (grade)
            {
                // Worked: ft 1.43 and fyv 270 give 30 × 1.43 / 270 ≈ 0.159 for grade First. Third
                // and Forth share the factor 26, and any other grade uses 24.
                case EarthquakeGrade.First: res = 30 * ft / fyv; break;
                case EarthquakeGrade.Second: res = 28 * ft / fyv; break;
                case EarthquakeGrade.Third:
                case EarthquakeGrade.Forth: res = 26 * ft / fyv; break;
                default: res = 24 * ft / fyv; break;
            }
            return res;
        }
        //轴心受压构件的稳定系数,GB50010-2010，P160,附表D.0.2
        public static double getStabilityCoefOfColumn(double slender, SectionSize sectionSize)
        {
            // setParas and setValues replace the arrays made for size 11, so all 22 breakpoints
            // below are used.
            InterpolationTools interpolationTools = new InterpolationTools(11);
            // Only the three listed section kinds set breakpoints. Each set of 22 is paired by
            // position with the 22 coefficients set below.
            switch (sectionSize)
            {
                case SectionSize.Rectangle: interpolationTools.setParas(new double[] { 8, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28, 30, 32, 34, 36, 38, 40, 42, 44, 46, 48, 50 }); break;
                case SectionSize.Circle: interpolationTools.setParas(new double[] { 7, 8.5, 10.5, 12, 14, 15.5, 17, 19, 21, 22.5, 24, 26, 28, 29.5, 31, 33, 34.5, 36.5, 38, 40, 41.5, 43 }); break;
                case SectionSize.UserDefine: interpolationTools.setParas(new double[] { 28, 35, 42, 48, 55, 62, 69, 76, 83, 90, 97, 104, 111, 118, 125, 132, 139, 146, 153, 160, 167, 174 }); break;
            }
            interpolationTools.setValues(new double[] { 1.0, 0.98, 0.95, 0.92, 0.87, 0.81, 0.75, 0.70, 0.65, 0.60, 0.56, 0.52, 0.48, 0.44, 0.40, 0.36, 0.32, 0.29, 0.26, 0.23, 0.21, 0.19 });
            // This interpolates between table bounds, while getPhiOfColumn steps to the value at
            // the next bound. For a rectangle, slenderness 9 gives 0.99 here but 0.98 there.
            return interpolationTools.getValue(slender);
        }
        //梁中箍筋的最大间距,GB500010-2010,P220，第3行
        public static double getSmaxOfBeam(double h, bool isBigLoad)
        {
            double res = 0;
            // Each band includes its upper limit, so h 500 falls in the second band. For example,
            // h 450 gives 200 when isBigLoad is true and 300 otherwise.
            if (h <= 300)
            {
                if (isBigLoad)
                    res = 150;
                else
                    res = 200;
            }
            else if (h <= 500)
            {
                if (isBigLoad)
                    res = 200;
                else
                    res = 300;
            }
            else if (h <= 800)
            {
                if (isBigLoad)
                    res = 250;
                else
                    res = 350;
            }
            else
            {
                if (isBigLoad)
                    res = 300;
                else
                    res = 400;
            }
            return res;
        }
        //求出φ稳定系数,GB500010-2010,P160，表6.2.15-1
        //l0的单位是m,换算为mm.b的单位是mm,无需换算，长细比无单位。
        public static double getPhiOfColumn(double L0, double b)
        {
            double res = 0;
            // L0 is scaled from metres to millimetres so it can be divided by b in millimetres.
            // For example, L0 4.2 and b 400 give 10.5, which falls in the ≤ 12 band and returns
            // 0.95.
            L0 = 1000 * L0;
            if (L0 / b <= 8) res = 1.00;
            else if (L0 / b <= 10) res = 0.98;
            else if (L0 / b <= 12) res = 0.95;
            else if (L0 / b <= 14) res = 0.92;
            else if (L0 / b <= 16) res = 0.87;
            else if (L0 / b <= 18) res = 0.81;
            else if (L0 / b <= 20) res = 0.75;
            else if (L0 / b <= 22) res = 0.7;
            else if (L0 / b <= 24) res = 0.65;
            else if (L0 / b <= 26) res = 0.60;
            else if (L0 / b <= 28) res = 0.56;
            else if (L0 / b <= 30) res = 0.52;
            else if (L0 / b <= 32) res = 0.48;
            else if (L0 / b <= 34) res = 0.44;
            else if (L0 / b <= 36) res = 0.40;
            else if (L0 / b <= 38) res = 0.36;
            else if (L0 / b <= 40) res = 0.32;
            else if (L0 / b <= 42) res = 0.29;
            else if (L0 / b <= 44) res = 0.26;
            else if (L0 / b <= 46) res = 0.23;
            else if (L0 / b <= 48) res = 0.21;
            else if (L0 / b <= 50) res = 0.19;
            else res = 0;


            // A ratio above 50 leaves res at 0, so callers get 0 for very slender members.
            return res;
        }
        //将第二个字符串列表追加到第一个列表中
        public static void MergeStrList(List<String> strList1,List<String> strList2)
        {
            // Items are appended in strList2's order, and strList2 itself is not changed. Passing
            // the same list twice makes Add modify it during enumeration, which List<T> rejects
            // with InvalidOperationException.
            foreach(String str in strList2)
            {
                strList1.Add(str);
            }
        }
    }
}
