/*
 * Base class for the calculation classes. Each one overrides parameterCalculate, calculation and
 * the output methods, and all of them share one safety factor γo read from MathTools.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 计算类,包含材料强度值
    /// </summary>
    public abstract class BasicClass
    {
        public static double SafetyFactor { get { return MathTools.SafetyFactor; } }
        public static bool isSafetyFactorEqual1 { get { return MathTools.SafetyFactor == 1.0; } }

        public virtual void parameterCalculate() { } 
        public virtual void calculation() { }

        public virtual string[] resultOutput000() { return null; }
        public virtual string[] simpleResultOutput000() { return null; }


        /// <summary>
        /// A class that has no detailed output prints its simple one.
        /// </summary>
        public virtual List<string> resultOutput() { return simpleResultOutput(); }
        public virtual List<string> simpleResultOutput() { return new List<string>(); }
    }
}
