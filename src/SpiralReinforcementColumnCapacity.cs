/*
 * Computes the axial compressive capacity of a circular column with spiral hoops and decides
 * whether the hoops may be counted. parameterCalculate builds an AxialCompressionMemberCapacity
 * for the same section, sharing this column's concrete and steelBar objects. calculation runs it
 * to get the ordinary-tie capacity Ncu0, which includes ψ. It then computes the spiral capacity
 * Ncu1 and walks a fixed chain of checks that chooses Ncu0, Ncu1 or 1.5·Ncu0. The flags record
 * which check ended the chain, and resultOutput tests them in the same order.
 */
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 计算配有钢筋螺旋箍筋轴心受压构件承载力
    /// </summary>
    public class SpiralReinforcementColumnCapacity:BasicClass
    {
        //混凝土属性
        public Concrete concrete = new Concrete();
        public double alpha1 { get { return concrete.alpha1; } } //《混凝土规范》第6.1.1条
        public double fc { get { return concrete.fc; } }
        public double ft { get { return concrete.ft; } }
        public double Ec { get { return concrete.Ec; } }
        public double beta1 { get { return concrete.beta1; } }
        public double e_cu { get { return concrete.e_cu; } }
        //钢筋属性
        public SteelBar steelBar = new SteelBar();
        //螺旋箍筋属性
        public SteelBar steelBar_sr = new SteelBar();
        public double fy { get { return steelBar.fy; } }
        public double Es { get { return steelBar.Es; } }

        //构件可变化属性
        public double d = 500;//柱子外表面的直径，mm
        public double l0 = 2; //柱子长度，m
        public double As = 1256; //纵向配筋面积,mm²
        public double dcor = 360;//柱子核心直径，mm 
        public double s = 50; //螺旋箍筋的螺距，mm
        public double Ass1 = 50.2;//螺旋箍筋的截面积，mm²
        //计算值
        public AxialCompressionMemberCapacity acmc;
        public double fyv { get { return steelBar_sr.fy; } }
        /// <summary>
        /// Reads acmc, so it is valid only after calculation has built and run it.
        /// </summary>
        public double Ncu0 { get { return acmc.Ncu; } }
        public double alpha; //混凝土强度等级折减系数
        public double Acor; //构件核心截面面积
        public double Ass0; //间接钢筋的换算截面面积
        public bool isSlenderExceed,isAss0Exceed;
        public double Ncu1, Ncu;
        public bool isNcuExceed,isNcuExceed15;//计算结果

        public override void parameterCalculate()
        {
            acmc = new AxialCompressionMemberCapacity();
            acmc.sectionSize = SectionSize.Circle;
            acmc.d = d;
            acmc.l0 = l0;
            // These are references, not copies. The 400 cap on fy inside acmc.calculation
            // therefore changes steelBar.fy here as well, and that capped value is the fy used in
            // Ncu1.
            acmc.concrete = concrete;
            acmc.steelBar = steelBar;
            acmc.As = As;
            
        }
        /// <summary>
        /// 计算过程
        /// </summary>
        public override void calculation()
        {
            parameterCalculate();
            acmc.calculation();
            // With the defaults, Ass0=MathTools.PI·360·50.2/50≈1135.5 mm² and Acor≈101788 mm².
            // That makes Ass0/As≈0.90, so the 25% check passes.
            Ass0 = MathTools.PI * dcor * Ass1 / s;
            Acor = MathTools.PI * dcor * dcor / 4;
            alpha = MaterialTable.getaAlphafConcrete(fc);
            // Unlike Ncu0, this formula has no ψ. Like Ncu0, it divides by 1000 to get kN and by
            // γo.
            Ncu1 = 0.9 * (fc * Acor + fy * As + 2 * alpha * fyv * Ass0)/1000/SafetyFactor;
            if (Ass0 / As < 0.25) {
                isAss0Exceed = false;
                Ncu = Ncu0;
            }
            else  { 
                isAss0Exceed = true;
                Ncu = Ncu1;
                // With the defaults, slender is 2/0.5=4, so this check passes.
                if (acmc.slender <= 12) {
                    isSlenderExceed = false;
                    Ncu = Ncu1;
                }
                else{ isSlenderExceed = true;
                    Ncu = Ncu0;
                    return;
                }
               
                if (Ncu<= Ncu0) { isNcuExceed = false;
                    Ncu = Ncu0;
                }
                else { isNcuExceed = true;
                    Ncu = Ncu1;                   
                    // Ncu1 is used only when it lies in (Ncu0, 1.5·Ncu0]. Above that range, Ncu is
                    // capped at 1.5·Ncu0.
                    if (Ncu <= 1.5 * Ncu0) { isNcuExceed15 = false;
                        Ncu = Ncu1;
                    }
                    else { isNcuExceed15 = true;
                        Ncu = 1.5 * Ncu0;
                    }
                }
            }
            }

        public override List<string> simpleResultOutput()
        {
            List<string> result = new List<string>();
            result.Add("极限受压承载力Ncu=");
            result.Add("=" + MathTools.RoundStr(Ncu) + "kN");
            return result;
        }

        public override List<string> resultOutput()
        {
            List<string> result = new List<string>();
            result.Add("lo/d=" + MathTools.RoundStr(acmc.slender));
            result.Add("查表得ψ=" + MathTools.Round(acmc.stabilityCoef,3));
            if (acmc.isSteelExceed)
            {
                result.Add("");
                result.Add("取fy'=400Mpa");
            }
            result.Add("");
            result.Add("若按普通箍筋柱计算，其极限受压承载力Ncuo=");
            result.Add("=" + MathTools.RoundStr(Ncu0) + "kN");
            result.Add("若按螺旋筋柱计算，其极限受压承载力Ncu1=");
            if (isSafetyFactorEqual1) result.Add("0.9(fc×Acor+fy'×As'+2×α×fyv×Asso)");
            else result.Add("0.9(fc×Acor+fy'×As'+2×α×fyv×Asso)/γo");
            result.Add("=" + MathTools.RoundStr(Ncu1) + "kN");
            result.Add("其中，由fc=" + MathTools.Round(fc, 2) + "MPa,取折减系数α=" + MathTools.Round(alpha,2));
            result.Add("");
            // This else-if chain must keep the order of the checks in calculation, because a later
            // flag is meaningful only when the earlier checks let the chain reach it.
            if (!isAss0Exceed)
            {
                result.Add("∵Asso/As=" + MathTools.Round(Ass0/As*100,2) + "%<25%"); result.Add("∴不计入间接钢筋的影响\nNcu=Ncuo=" + MathTools.RoundStr(Ncu) + "kN");
                return result;
            }
            else if (isSlenderExceed)
            {
                result.Add("∵lo/d=" + MathTools.Round(acmc.slender, 2) + "＞12"); result.Add("∴不计入间接钢筋的影响\nNcu=Ncuo=" + MathTools.RoundStr(Ncu) + "kN");
                return result;
            }
            else if (!isNcuExceed)
            {
                result.Add("∵Ncu1＜Ncuo"); result.Add("∴不计入间接钢筋的影响\nNcu=Ncuo=" + MathTools.RoundStr(Ncu) + "kN");
                return result;
            }
            else if (isNcuExceed15)
            {
                result.Add("∵Ncu1＞1.5Ncuo"); result.Add("∴Ncu=1.5Ncuo=" + MathTools.RoundStr(Ncu) + "kN");
                return result;
            }
            else
            {
                result.Add("∵Ncu1≤1.5Ncuo"); result.Add("∴Ncu=Ncu1=" + MathTools.RoundStr(Ncu) + "kN");
                return result;
            }
        }
    }   
}
