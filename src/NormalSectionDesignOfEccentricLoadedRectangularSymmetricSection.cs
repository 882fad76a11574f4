/*
 * Designs symmetric longitudinal reinforcement (As = As') for a rectangular column carrying an
 * axial force Ncu and end moments, then checks the reinforced section against an axial compression
 * capacity. parameterCalculate converts inputs in place (L0 from m to mm, Ncu from kN to N,
 * moments from kN·m to N·mm). It also amplifies the moment according to structureType and derives
 * the eccentricity e. calculation classifies the case by comparing ζ with ζb, solves for As,
 * raises As to the minimum ratio and runs AxialCompressionMemberCapacity on the result. Because
 * the conversions multiply the stored inputs, a second calculation on the same instance rescales
 * them again.
 */
using System.Collections.Generic;

namespace Algorithm
{
    public class NormalSectionDesignOfEccentricLoadedRectangularSymmetricSection : BasicClass
    {
        /// <summary>
        /// Selects the moment amplification branch in parameterCalculate. UserDefine1 skips
        /// amplification and uses the entered e0 and eta_s directly, and UserDefine2 multiplies M2
        /// by the entered eta_s.
        /// </summary>
        public enum StructureType
        {
            Others,//其他结构
            BentStructureColumn,//框架结构的柱
            UserDefine1,//用户自定义条件1
            UserDefine2,//用户自定义条件2
        }
        /// <summary>
        /// calculation sets LargeEccentricity or SmallEccentricity, then overrides the result with
        /// AxialCompression when the axial check fails. Both output methods stop early for
        /// AxialCompression and NoSolution.
        /// </summary>
        public enum CalculationType
        {
            LargeEccentricity,
            SmallEccentricity,
            NoSolution,
            AxialCompression
        }
        public double alpha1 { get { return concrete.alpha1; } }
        public double fc { get { return concrete.fc; } }
        public double ft { get { return concrete.ft; } }
        public double Ec { get { return concrete.Ec; } }
        public double beta1 { get { return concrete.beta1; } }
        public double e_cu { get { return concrete.e_cu; } }
        public double fy { get { return steelBar.fy; } }
        public double Es { get { return steelBar.Es; } }
        public StructureType structureType = StructureType.Others;
        public Concrete concrete = new Concrete();
        public SteelBar steelBar = new SteelBar();
        public double L0 = 1;//柱的计算长度
        public double b = 300;//矩形截面宽度
        public double h = 500;//矩形截面高度
        public double a = 40;//钢筋合力距离混凝土截面受压侧距离
        public double Ncu = 400;//中心抗压极限承载力
        public double M1 = 100;//近端较小弯矩值
        public double M2 = 400;//近端较大弯矩值
        public bool isPDelta = true;//是否需要考虑P-Δ效应
        public double ex_b;
        public double zeta_c;
        public double e0 = 700;//初始偏心距
        /// <summary>
        /// This is an input for UserDefine1 and UserDefine2. When isPDelta is true, the
        /// BentStructureColumn and Others branches overwrite it.
        /// </summary>
        public double eta_s = 1;//考虑轴向力在挠曲建重影响的偏心距增大系数
        public double h0;//截面有效高度
        public double A;//截面面积
        public double M = 10;//设计弯矩
        public double e;//轴向力作用点到受拉边或较小受压边纵向普通钢筋合力点的距离
        public double ei = 1;//初始偏心距
        public double Cm;
        public double p_min;//钢筋的最小配筋率
        public CalculationType calculationType;
        public double As_0;//单侧钢筋计算面积
        public double As;//单侧钢筋实配面积
        private AxialCompressionMemberCapacity acmc;
        public double os;
        public double x0;
        public double x;
        public double ea = 1;
        public double ex;
        public double p;
        public override void parameterCalculate()
        {
            L0 *= 1000;
            h0 = h - a;
            A = b * h;
            // ζb = β1/(1+fy/(Es·εcu)) is the limiting relative compression depth, and calculation
            // compares ζ against it to choose the branch.
            ex_b = beta1 / (1.0 + fy / e_cu / Es);
            // ea is the larger of h/30 and 20 mm. The default h=500 gives 16.7, so ea=20.
            if (h / 30 >= 20)
            {
                ea = h / 30;
            }
            else
            {
                ea = 20;
            }
            Ncu *= 1000;
            // The UserDefine1 path never converts M1 or M2 and applies the entered eta_s to ei.
            // The other paths fold amplification into M instead.
            if (structureType == StructureType.UserDefine1)
            {
                ei = e0 + ea;
                e = eta_s * ei + h / 2 - a;
            }
            else
            {
                if (isPDelta)
                {
                    M2 *= 1000000;
                    M1 *= 1000000;
                    switch (structureType)
                    {
                        case StructureType.BentStructureColumn:
                            // In this branch ei is based on M2/Ncu plus ea, not on the entered e0.
                            ei = M2 / Ncu + ea;
                            zeta_c = 0.5 * fc * A / Ncu;
                            if (zeta_c > 1) zeta_c = 1;
                            eta_s = 1 + 1 / (1500 * ei / h0) * L0 / h * L0 / h * zeta_c;
                            M = eta_s * M2;
                            break;
                        case StructureType.Others:
                            // With the defaults M1=100 and M2=400, Cm = 0.7+0.3×0.25 = 0.775.
                            Cm = 0.7 + 0.3 * M1 / M2;
                            if (Cm < 0.7) Cm = 0.7;//规范要求，当需要考虑侧移影响时，如按公式（6.7.3-5）计算，弯矩调整系数小于0.7时取0.7。
                            zeta_c = 0.5 * fc * A / Ncu;
                            if (zeta_c > 1) zeta_c = 1;
                            // With the defaults L0=1000 mm, h=500, h0=460 and M2/Ncu=1000 mm, the
                            // denominator is 1300×1020/460 ≈ 2883. That gives eta_s = 1+4·ζc/2883,
                            // which is at most about 1.0014 because ζc is capped at 1.
                            eta_s = 1 + 1 / (1300 * (M2 / Ncu + ea) / h0) * L0 / h * L0 / h * zeta_c;
                            M = Cm * eta_s * M2;
                            break;
                        case StructureType.UserDefine2:
                            M = eta_s * M2;
                            break;
                    }
                    // M is never taken below M2. With the defaults, Cm·eta_s·M2 is about 310 kN·m,
                    // so M stays at 400 kN·m and e0 becomes 1000 mm.
                    if (M2 > M) M = M2;
                    e0 = M / Ncu;
                }
                if (h / 30 >= 20)
                {
                    ea = h / 30;
                }
                else
                {
                    ea = 20;
                }
                // When isPDelta is false, e0 keeps its entered value in mm. With the defaults and
                // P-Δ, ei=1020 and e = 1020+250−40 = 1230 mm.
                ei = e0 + ea;
                e = ei + 0.5 * h - a;
            }
            // p_min is a percentage, matching the As/A·100 ratios it is later compared with.
            p_min = MaterialTable.getMinimumReinforcementRatio(ForceType.HalfCompression, fy, ft);//获取计算钢筋的最小配筋率
        }
        public override void calculation()
        {
            parameterCalculate();//参数统一化
            // With As = As' and both faces yielding, the two steel forces cancel, so N = α1·fc·b·x
            // alone gives ζ.
            ex = Ncu / alpha1 / fc / b / h0;//计算相对受压区高度
            if (ex < ex_b)//大偏心受压
            {
                calculationType = CalculationType.LargeEccentricity;
                x0 = ex * h0;
                // Taking moments about the tension steel gives As = (N·e − α1·fc·b·x(h0−x/2)) /
                // (fy·(h0−a)); with x = 2a' they are taken about the compression steel, As =
                // N·(e − h0 + a')/(fy·(h0−a')). A negative result falls below the minimum ratio
                // and is replaced by it.
                if (x0 > 2 * a)
                {
                    x = x0;
                    As_0 = (Ncu * e - alpha1 * fc * b * x0 * (h0 - x0 / 2)) / fy / (h0 - a);
                }
                else
                {
                    x = 2 * a;
                    As_0 = Ncu * (e - h0 + a) / fy / (h0 - a);
                }
                // p is in percent. As becomes the larger of As_0 and p_min percent of the gross
                // area A.
                p = As_0 / A * 100;
                if (p >= p_min) As = As_0; else As = p_min / 100 * A;
            }
            else//小偏心受压
            {
                calculationType = CalculationType.SmallEccentricity;
                //计算该截面的钢筋配筋率
                As_0 = p_min / 100 * A;
                //计算相对受压区高度
                x0 = ex_b + (Ncu - ex_b * alpha1 * fc * b * h0) / ((Ncu * e - 0.43 * alpha1 * fc * b * h0 * h0) / (beta1 - ex_b) / (h0 - a) + alpha1 * fc * b * h0);
                x0 *= h0;
                x = x0;
                // σs follows strain compatibility, Es·εcu·(β1/ζ−1) with ζ = x/h0.
                os = Es * e_cu * (beta1 * h0 / x - 1);
                // As_0 comes from moment equilibrium about the tension steel, the same form as the
                // large eccentricity case.
                As_0 = (Ncu * e - alpha1 * fc * b * x0 * (h0 - x0 / 2)) / fy / (h0 - a);
                p = As_0 / A * 100;
                if (p >= p_min) As = As_0; else As = p_min / 100 * A;
            }
            // The check treats h as the side a and converts l0 back to metres. It builds new
            // Concrete and SteelBar objects from this instance's objects and passes 2·As because
            // both faces carry As.
            acmc = new Algorithm.AxialCompressionMemberCapacity();
            acmc.a = h;
            acmc.b = b;
            acmc.l0 = L0 / 1000;
            acmc.concrete = new Concrete(concrete);
            acmc.steelBar = new SteelBar(steelBar);
            acmc.As = As * 2;
            acmc.steelBar.fy = fy;
            acmc.calculation();
            // acmc.Ncu is compared with Ncu/1000, i.e. in kN. A lower capacity replaces the
            // eccentricity classification.
            if (acmc.Ncu < Ncu / 1000) calculationType = CalculationType.AxialCompression;
        }
        public override List<string> simpleResultOutput()
        {
            List<string> lst = new List<string>();
            switch (calculationType)
            {
                case CalculationType.NoSolution:
                    lst.Add("无法求解该截面\n请检查数据后重新输入");
                    return lst;
                case CalculationType.AxialCompression:
                    lst.Add("配筋后，Ncu＜平面外轴压的承载力");
                    lst.Add("请检查数据后重新输入");
                    return lst;
                case CalculationType.LargeEccentricity:
                    lst.Add("此柱为大偏心受压");
                    break;
                case CalculationType.SmallEccentricity:
                    lst.Add("此柱为小偏心受压");
                    break;
            }
            // Both faces print the same As because the design is symmetric.
            lst.Add("远离轴力一侧钢筋面积As=" + MathTools.RoundStr(As) + "mm²");
            lst.Add("靠近轴力一侧钢筋面积As'=" + MathTools.RoundStr(As) + "mm²");
            return lst;
        }
        public override List<string> resultOutput()
        {
            List<string> lst = new List<string>();
            lst.Add("ea=min{h/30,20}=" + MathTools.Round(ea, 1) + "mm");
            // This mirrors parameterCalculate: UserDefine1, or any type without P-Δ, takes the
            // else branch.
            if (isPDelta && structureType != StructureType.UserDefine1)
            {
                switch (structureType)
                {
                    case StructureType.BentStructureColumn:
                        // M2 and Ncu are already in N·mm and N here, so their ratio is in mm.
                        lst.Add("e0=M2/Ncu=" + MathTools.Round(M2 / Ncu, 1) + "mm");
                        lst.Add("ei=e0+ea=" + MathTools.Round(M2 / Ncu + ea, 1) + "mm");
                        lst.Add("ζc=Min{0.5fcA/N,1}=" + MathTools.Round(zeta_c, 3));
                        lst.Add("∴ηs=1+1/(1500ei/ho)×(lo/h)²×ζc=" + MathTools.Round(eta_s, 3));
                        lst.Add("M=Max{M2,ηs×M2}=" + MathTools.Round(M / 1000000, 1) + "kN·m");
                        break;
                    case StructureType.Others:
                        lst.Add("Cm=Max{0.7d + 0.3d × M1 / M2,0.7}=" + MathTools.Round(Cm, 3));
                        lst.Add("ζc=Min{0.5fcA/N,1}=" + MathTools.Round(zeta_c, 3));
                        lst.Add("∴ηns=1+1/[(1300M2/N+ea)/ho]×(lo/h)²×ζc=" + MathTools.Round(eta_s, 3));
                        lst.Add("M=Max{M2,Cm×ηns×M2}="+ MathTools.Round(M / 1000000, 1) + "kN·m");
                        break;
                    case StructureType.UserDefine2:
                        lst.Add("M=Max{Mu,ηs×Mu}=" + MathTools.Round(M / 1000000, 1) + "kN·m");
                        break;
                }
                lst.Add("e0=M/Ncu=" + MathTools.Round(e0, 1) + "mm");
                lst.Add("ei=e0+ea=" + MathTools.Round(ei, 1) + "mm");
                lst.Add("∴e=ei+h/2-as=" + MathTools.Round(e, 1) + "mm");
            }
            else
            {
                lst.Add("ei=e0+ea=" + MathTools.Round(ei, 1) + "mm");
                lst.Add("e=ηs×ei+h/2-as=" + MathTools.Round(e, 1) + "mm");
            }
            
            lst.Add("");
            double ex_b = this.ex_b;
            lst.Add("计算相对受压区高度：ζb\n=β1/(1+fy/(εcu×Es))=" + MathTools.Round(ex_b, 3));
            lst.Add("");
            
            // Both failure states still print the ea and ζb lines above before returning.
            if (calculationType == CalculationType.NoSolution)
            {
                lst.Add("无法求解该截面\n请检查数据后重新输入");
                return lst;
            }
            if (calculationType == CalculationType.AxialCompression)
            {
                lst.Add("为该截面配筋后，平面外轴压承载力N\n=0.9ψ(fcA+fy'As')=" + MathTools.RoundStr(acmc.Ncu) + "kN＜Ncu");
                lst.Add("∴请检查数据后重新输入");
                return lst;
            }
            lst.Add("ζ=Nc/(α1×fc×b×ho)=" + MathTools.Round(ex, 3));
            if (calculationType == CalculationType.LargeEccentricity)
            {
                lst.Add("∵ζ≤ζb");
                lst.Add("∴判定为大偏心受压");
                if (x0>2*a)
                {
                    lst.Add("∵ζh0≥2as'");
                    lst.Add("∴x=ζh0="+MathTools.RoundStr(x) + "mm");
                    lst.Add("由Ncu×e=α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')");
                }
                else
                {
                    lst.Add("∵ζh0＜2as'");
                    lst.Add("∴取x=2as'="+MathTools.RoundStr(x)+"mm");
                    lst.Add("由Ncu×(e-h0+as')=fy×As×(h0-as')");
                }
                // The ratio is recomputed from the unrounded As_0 to choose the same branch that
                // calculation took.
                double p = As_0 / A * 100;
                if (p >= p_min)
                { 
                    lst.Add("∴解得As=As'=" + MathTools.RoundStr(As) + "mm²≥p'min×A");
                }
                else
                {
                    lst.Add("解得As=As'=" + MathTools.RoundStr(As_0) + "mm²＜pmin×A");
                    lst.Add("∴As=As'=pmin×A=" + MathTools.Round(p_min, 2) + "%×A=" + MathTools.Round(As) + "mm²");
                }
            }
            else
            {
                lst.Add("∵ζ＞ζb");
                lst.Add("∴判定为小偏心受压");
                lst.Add("由Ncu=α1×fc×b×x+fy'×As'-σs×As");
                lst.Add("Ncu×e=α1×fc×b×x×(h0-x/2)+fy'×As'×(h0-as')");
                lst.Add("和σs=Es×εcu×(β1/ζ-1)");
                // x/h0 reproduces the ζ computed from the approximate formula.
                lst.Add("可根据相对受压区高度ζ的近似公式，解得：ζ=" + MathTools.Round(x / h0, 3));
                lst.Add("∴x=ζho=" + MathTools.RoundStr(x) + "mm");
                double p = As_0 / A * 100;
                if (p >= p_min)
                {
                    lst.Add("∴解得As=As'=" + MathTools.RoundStr(As) + "mm²≥p'min×A");
                }
                else
                {
                    lst.Add("As=As'=" + MathTools.RoundStr(As_0) + "mm²＜pmin×A");
                    lst.Add("∴As=As'=pmin×A=" + MathTools.Round(p_min, 2) + "%×A=" + MathTools.Round(As) + "mm²");
                }
            }
            
            
            lst.Add("");
            if (isSafetyFactorEqual1)
                lst.Add("平面外轴压承载力N\n=0.9ψ(fcA+fy'As')=" + MathTools.RoundStr(acmc.Ncu) + "kN");
            else
                lst.Add("平面外轴压承载力N\n=0.9ψ(fcA+fy'As')/γo=" + MathTools.RoundStr(acmc.Ncu) + "kN");
            // This line is reached only when the axial check passed, because AxialCompression
            // returns earlier.
            lst.Add("经验算，Ncu≤N");
            return lst;
        }
    }
}
