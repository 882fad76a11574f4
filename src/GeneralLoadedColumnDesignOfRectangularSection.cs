/*
 * Designs a rectangular column under axial force, biaxial bending, biaxial shear and torsion. It
 * reports the one-side longitudinal steel, the shear and torsion stirrups per unit spacing, and
 * the torsion longitudinal steel. calculation() first runs parameterCalculate(), then hands the
 * loads, still unscaled, to a biaxial normal-section design for Asx and Asy and to an
 * inclined-section shear design for shear limits, angle and shear-only stirrups. It then scales
 * the load fields in place and chooses between two branches by comparing T with Tmin. Both output
 * methods read these fields and the two helper objects, so calculation() must run before either of
 * them.
 */
using System.Collections.Generic;
using Algorithm;


namespace Algorithm
{
    /// <summary>
    /// 双向偏压柱双向偏压剪扭计算
    /// </summary>
    public class GeneralLoadedColumnDesignOfRectangularSection : BasicClass
    {
        /*计算思路参考《钢筋混凝土剪力、扭矩、双向弯矩和轴力共同作用下截面承载力计算思路.pdf》
         * 这份文件。主要思路为：
         * （1）用公算103计算出截面单边配筋面积。
         * （2）判断T与Tmin的大小，如果T小于Tmin，那么就根据公式24计算出抗剪箍筋。
         * （3）如果T大于Tmin，那么就按公式23计算出抗剪、抗扭箍筋以及抗扭
         * 纵筋。*/
        //仅计算偏压柱剪扭相关的结果。

        #region 由材料属性控件传来数据

        public double alpha1
        {
            // Each of these read-through properties returns the current member of concrete,
            // steelBar or steelBar_v, so changing or replacing those objects changes what the
            // properties return.
            get { return concrete.alpha1; }
        }
        public double fc
        {
            get { return concrete.fc; }
        }
        public double fcuk
        {
            get { return concrete.fcuk; }
        }
        public double ft
        {
            get { return concrete.ft; }
        }
        public double Ec
        {
            get { return concrete.Ec; }
        }
        public double beta1
        {
            get { return concrete.beta1; }
        }
        public double e_cu
        {
            get { return concrete.e_cu; }
        }
        /// <summary>
        /// fyv is read from steelBar_v, so the cap to 360 in parameterCalculate() lowers it for
        /// every later formula here, while fy comes from steelBar and is never capped.
        /// </summary>
        public double fyv
        {
            get { return steelBar_v.fy; }
        }
        public double fy
        {
            get { return steelBar.fy; }
        }
        //材料
        public Concrete concrete = new Concrete();
        public SteelBar steelBar = new SteelBar();
        public SteelBar steelBar_v = new SteelBar(0);
        #endregion

        #region 计算条件

        /// <summary>
        /// Section sizes are in millimetres, since they are multiplied by ft in N/mm² and set
        /// against forces in N. ax and ay are subtracted from h and b to give the effective depths.
        /// </summary>
        public double L0 = 1;
        public double b = 400;
        public double h = 500;
        public double bcor = 350;
        public double hcor = 450;
        public double ax = 40, ay = 40;
        public InclinedSectionDesignOfBiEccentricLoadedMember.SectionType sectionType = InclinedSectionDesignOfBiEccentricLoadedMember.SectionType.FrameColumn;
        /// <summary>
        /// a and Hn are only passed on to isdbelm; no formula in this class uses them.
        /// </summary>
        public double a = 1000;
        public double Hn = 3;
        /// <summary>
        /// N, Vx and Vy are entered in kN, and the moments and T in kN·m. calculation() overwrites
        /// T, Vx, Vy and the four moments in place with values in N and N·mm times SafetyFactor, so
        /// after a run they hold the scaled values. N keeps its kN value and is multiplied by 1e3
        /// wherever it is used.
        /// </summary>
        public double N = 800;
        public double M1x = 200;
        public double M2x = 300;
        public double M1y = 100;
        public double M2y = 200;
        public double Vx = 30;
        public double Vy = 50;
        public double T = 10;
        /// <summary>
        /// earthquakeGrade only selects the minimum shear stirrup ratio pmin_sv from MaterialTable.
        /// </summary>
        public EarthquakeGrade earthquakeGrade = EarthquakeGrade.Null;
        //存储是否需要使用箍筋取360的标志
        public bool isSteelExceed = false;
        //剪跨比，默认取1.5
        public double shearSpanRatio_x = 1.5;
        /// <summary>
        /// In the torsion branch both ratios are replaced by the values isdbelm settled on, so
        /// after a run they may differ from what was entered.
        /// </summary>
        public double shearSpanRatio_y = 1.5;
        #endregion

        #region 本类内使用的参数
        //核心面积，核心周长
        public double Acor, ucor;
        //截面有效高度
        public double h0x, h0y;
        //截面面积
        public double A;
        //双向偏压计算
        public NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection nsdbelrss;
        //受扭计算条件判断
        public InclinedSectionDesignOfBiEccentricLoadedMember isdbelm;
        //受扭构件截面塑性抵抗矩
        public double Wt;
        //剪力
        public double V;
        //单边配筋面积
        public double Asx, Asy;
        //剪扭计算的条件判断，Tmin
        public double Vxmax, Vymax, Tmin;
        //纵筋配筋面积
        public double Astl0, Astl;
        //计算V与x轴的夹角θ
        public double angle;
        //剪扭计算结果
        public double ratio_vx0, ratio_vx, ratio_vy0, ratio_vy, ratio_t0, ratio_t;
        //中间参数
        public double betat_x, betat_y, betat;
        //最小配箍率
        public double pmin_sv, pmin_st, pmin_stl;
        //实配
        public double pst, pstl;
        #endregion

        /// <summary>
        /// 各种参数的计算
        /// </summary>
        public override void parameterCalculate()
        {
            //计数
            h0x = h - ax; h0y = b - ay; A = b * h;
            // Acor and ucor are the area and perimeter of the bcor×hcor core. With the defaults of
            // 350 and 450 they are 157500 mm² and 1600 mm.
            Acor = bcor * hcor;
            ucor = 2 * (bcor + hcor);
            // Wt squares b. With the defaults, 400²×(3×500−400)/6 ≈ 2.93e7 mm³.
            Wt = b * b / 6.0 * (3 * h - b);
            //钢筋用量
            if(fyv>360)
            {
                // Both the flag and the lowered fy persist on the object. resultOutput() prints a
                // note when the flag is set, and isdbelm later receives a SteelBar built from this
                // capped steelBar_v.
                isSteelExceed = true;
                steelBar_v.fy = 360;
            }
            // pmin_st and pmin_stl are percentages, as every comparison below shows by dividing by
            // 100 or by scaling its own ratio by 100. For example, ft=1.43 and fy=360 give
            // pmin_stl = 85×1.43/360 ≈ 0.34%.
            pmin_st = 28 * ft / fyv;
            pmin_stl = 85 * ft / fy;
            // pmin_sv is also used as a percentage, and is divided by 100 before it is compared
            // with a steel ratio.
            pmin_sv = MaterialTable.getMinimumReinforcementAreaRatio(earthquakeGrade, fyv, ft);
        }

        public override void calculation()
        {
            // This must run first so that Wt, Acor, ucor, h0x, h0y, A and the minimum ratios
            // exist, and so that the fyv cap is in place before isdbelm receives its stirrup
            // steel.
            parameterCalculate();
            //计算双向偏压条件
            //此时使用的safetyfactor为1.51,比规定的小，因为需要单边配筋面积*n（构件根数）
            nsdbelrss = new NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection();
            // This runs before the load fields are scaled below, so nsdbelrss receives N and the
            // moments in kN and kN·m as entered.
            nsdbelrss.L0 = L0;
            nsdbelrss.structureType = NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection.StructureType.Others;
            nsdbelrss.b = b; nsdbelrss.h = h; nsdbelrss.ax = ax; nsdbelrss.ay = ay;
            nsdbelrss.concrete = new Concrete(concrete);
            nsdbelrss.steelBar = new SteelBar(steelBar);
            nsdbelrss.Ncu = N;
            nsdbelrss.M1x = M1x;
            nsdbelrss.M2x = M2x;
            nsdbelrss.M1y = M1y;
            nsdbelrss.M2y = M2y;
            nsdbelrss.isPDelta = true;
            nsdbelrss.calculation();
            // Nothing later in this class changes Asx and Asy, and both output methods print them
            // on every path.
            Asx = nsdbelrss.Asx;
            Asy = nsdbelrss.Asy;
            //简化计算条件
            T = T * 1e6 * SafetyFactor;
            // Tmin is the torsion threshold (0.175·ft − 0.1·N/A)·Wt, in N·mm, the same unit T has
            // just been converted to, with N (kN) taken in N. It can go negative when N/A exceeds
            // 1.75·ft, and then any positive T takes the torsion branch.
            Tmin = (0.175 * ft - 0.1 * N * 1e3 / A) * Wt;
            //协调扭转
            isdbelm = new InclinedSectionDesignOfBiEccentricLoadedMember();
            // isdbelm also receives the unscaled loads. It supplies Vmax_x, Vmax_y, angle and the
            // settled shear-span ratios, and for the no-torsion branch the shear stirrups ratio_x
            // and ratio_y.
            isdbelm.N = N;
            isdbelm.Mx = M2x;
            isdbelm.My = M2y;
            isdbelm.Vx = Vx;
            isdbelm.Vy = Vy;
            isdbelm.a = a;
            isdbelm.sectionType = sectionType;
            isdbelm.Hn = Hn;
            isdbelm.shearSpanRatio_x = shearSpanRatio_x;
            isdbelm.shearSpanRatio_y = shearSpanRatio_y;
            isdbelm.b = b;
            isdbelm.h = h;
            isdbelm.as_x = ax;
            isdbelm.as_y = ay;
            isdbelm.concrete = new Concrete(concrete);
            isdbelm.steelBar_v = new SteelBar(steelBar_v);
            isdbelm.calculation();
            // isdbelm reports Vmax in kN. Multiplying by 1000 converts it to N, to match Vx and Vy
            // after they are scaled below, on both branches.
            Vxmax = isdbelm.Vmax_x * 1000;
            Vymax = isdbelm.Vmax_y * 1000;
            //转换单位
            Vx = Vx * 1e3 * SafetyFactor;
            Vy = Vy * 1e3 * SafetyFactor;
            // The scaled moments enter no later formula in this class. Only M2x and M2y are
            // printed, by resultOutput().
            M1x = M1x * 1e6 * SafetyFactor;
            M2x = M2x * 1e6 * SafetyFactor;
            M1y = M1y * 1e6 * SafetyFactor;
            M2y = M2y * 1e6 * SafetyFactor;
            // When T is at or below the threshold, torsion is not calculated. The shear stirrups
            // come straight from isdbelm, and torsion steel takes only its minimum values.
            if (T <= Tmin)
            {
                //可不计算抗扭剪扭配筋
                ratio_vx = isdbelm.ratio_x;
                // No shear limit stops this branch. The Vx>Vxmax and Vy>Vymax test is made only in
                // the torsion branch of calculation() and again in the output methods.
                ratio_vy = isdbelm.ratio_y;
                ratio_t = pmin_st* b/100.0 ;
                Astl = pmin_stl * b * h / 100.0;
            }
            else
            {
                //记录协调扭转的结果
                shearSpanRatio_x = isdbelm.shearSpanRatio_x;
                shearSpanRatio_y = isdbelm.shearSpanRatio_y;
                angle = isdbelm.angle;
                //Vux
                if (Vx > Vxmax || Vy > Vymax)
                {
                    // Returning here skips every later result, so the ratio, βt and steel fields
                    // keep their earlier values. Both output methods repeat this test and print
                    // the overload message in place of those fields.
                    return;
                }
                //协调配筋
                betat_x = 1.5 / (1 + 0.2 * (shearSpanRatio_x + 1) * Vx * Wt / (T * b * h0x));
                betat_x = MathTools.limitNum(betat_x, 0.5, 1);
                // temp is the share of x shear carried by concrete and axial force, reduced by
                // (1.5−βtx). It is floored at zero so that a negative value cannot raise the steel
                // needed.
                double temp = (1.5 - betat_x) * (1.75 / (shearSpanRatio_x + 1) * ft * b * h0x + 0.07 * N * 1e3);
                if (temp < 0) temp = 0;
                // ratio_vx0 is Asv/s in mm²/mm. It turns negative when temp alone exceeds Vx, and
                // then the minimum test below decides the result.
                ratio_vx0 = (Vx - temp) / fyv / h0x;//单肢配筋
                // The floor is pmin_sv as a fraction times b. For example, pmin_sv=0.2 with b=400
                // gives 0.8 mm²/mm.
                if (ratio_vx0 / b < pmin_sv / 100)
                {
                    ratio_vx = pmin_sv / 100 * b;
                }
                else
                {
                    ratio_vx = ratio_vx0;
                }
                //Vuy
                betat_y = 1.5 / (1 + 0.2 * (shearSpanRatio_y + 1) * Vy * Wt / (T * h * h0y));
                betat_y = MathTools.limitNum(betat_y, 0.5, 1);
                temp = (1.5 - betat_y) * (1.75 / (shearSpanRatio_y + 1) * ft * h * h0y + 0.07 * N * 1e3);
                if (temp < 0) temp = 0;
                ratio_vy0 = (Vy - temp) / fyv / h0y;
                if (ratio_vy0 / h < pmin_sv / 100)
                {
                    ratio_vy = pmin_sv / 100 * h;
                }
                else
                {
                    ratio_vy = ratio_vy0;
                }

                //转换抗扭配箍结果
                V = MathTools.SqrtSumOfSquares(Vx, Vy);
                // βt for torsion uses the resultant V and the larger of the two shear-span ratios,
                // and still takes b and h0x as the section terms.
                double needShearSpanRatio = shearSpanRatio_x;
                if (shearSpanRatio_y > shearSpanRatio_x)
                    needShearSpanRatio = shearSpanRatio_y;
                betat = 1.5 / (1 + 0.2 * (needShearSpanRatio + 1) * V * Wt / (T * b * h0x));
                betat = MathTools.limitNum(betat, 0.5, 1);
                // temp is the concrete share of torsion. With ζ taken as 1, the steel term is
                // 1.2×fyv×Ast1×Acor/s, which makes ratio_t0 equal to Ast1/s in mm²/mm. When temp
                // exceeds T, ratio_t0 is negative and the minimum below takes over.
                temp = betat * (0.35 * ft + 0.07 * N * 1e3 / A) * Wt;
                if (temp < 0) temp = 0;
                ratio_t0 = (T - temp) / (1.2 * fyv * Acor);
                // pst is a percentage, because of the ×100, and is compared against pmin_st, also a
                // percentage. ratio_t0 is doubled because a closed torsion stirrup has two legs
                // across b, so the minimum Ast1/s is ρst,min×b/2.
                pst = 2 * ratio_t0 / b * 100;
                //实配
                if (pst < pmin_st)
                {
                    // pmin_st/200×b equals ρst,min×b/2, which is the value resultOutput() prints
                    // for this case.
                    ratio_t = pmin_st / 200 * b ;
                }
                else
                {
                    ratio_t = ratio_t0;
                }
                //计算配筋结果
                Astl0 = fyv * ratio_t * ucor / fy;
                //配筋率
                pstl = Astl0 / b / h * 100;
                // pstl is Astl0 as a percentage of the gross area b×h, so it is compared with
                // pmin_stl in the same unit.
                if (pstl < pmin_stl)
                    Astl = pmin_stl * b * h / 100;
                else
                    Astl = Astl0;
            }
        }

        /// <summary>
        /// 结果输出
        /// </summary>
        /// <returns></returns>
        public override List<string> simpleResultOutput()
        {
            var strList = new List<string>();
            // Asx and Asy come from nsdbelrss, so they are valid even when the shear limit below
            // fails.
            strList.Add("单边配筋面积Asx=" + MathTools.RoundStr(Asx) + "mm²；Asy=" + MathTools.RoundStr(Asy) + "mm²");
            //超出承载力
            if (Vx > Vxmax || Vy > Vymax)
            {
                strList.Add("剪力超出限制，请增大截面尺寸，重新计算");
                return strList;
            }
            else
            {
                strList.Add("抗剪箍筋Asvx/s=" + MathTools.RoundStr(ratio_vx) + "mm；Asvy/s=" + MathTools.RoundStr(ratio_vy) + "mm");
                strList.Add("抗扭箍筋Ast1/s=" + MathTools.RoundStr(ratio_t) + "mm");
                strList.Add("受扭纵筋Astl=" + MathTools.RoundStr(Astl) + "mm²");
                return strList;
            }
        }

        /// <summary>
        /// Builds the step-by-step report. It reads nsdbelrss and isdbelm, which exist only after
        /// calculation(), and follows the same T-versus-Tmin branch so that the printed steps match
        /// the fields that were set.
        /// </summary>
        public override List<string> resultOutput()
        {
            var strList = new List<string>();
            
            if (isSteelExceed)
                strList.Add("取fyv=360Mpa");
            // The γo lines print the fields already scaled in calculation(), on either branch.
            if(!isSafetyFactorEqual1)
            {
                strList.Add("Mx=γo×Mx=" + MathTools.Round(M2x / 1e6, 1) + "kN·m");
                strList.Add("My=γo×My=" + MathTools.Round(M2y / 1e6, 1) + "kN·m");
                strList.Add("Vx=γo×Vx=" + MathTools.Round(Vx / 1e3, 1) + "kN");
                strList.Add("Vy=γo×Vy=" + MathTools.Round(Vy / 1e3, 1) + "kN");
                strList.Add("T=γo×T=" + MathTools.Round(T / 1e6, 1) + "kN·m");
                strList.Add("");
            }
            strList.Add("双向偏压计算：");
            // The heading for each direction depends on the case nsdbelrss reports. The
            // axial-compression case leaves out the 1.51 note, and any other case prints only the
            // area.
            switch (nsdbelrss.calculationType_x)
            {
                case NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection.CalculationType.LargeEccentricity:
                    strList.Add("X方向为大偏心柱");
                    strList.Add("按照1.51倍的计算结果，得X向单边配筋面积：");
                    break;
                case NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection.CalculationType.SmallEccentricity:
                    strList.Add("X方向为小偏心柱");
                    strList.Add("按照1.51倍的计算结果，得X向单边配筋面积：");
                    break;
                case NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection.CalculationType.MinmimunReinforcenmentRatio:
                    strList.Add("X方向按照最小配筋率配筋");
                    strList.Add("按照1.51倍的计算结果，得X向单边配筋面积：");
                    break;
                case NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection.CalculationType.AxialCompression:
                    strList.Add("由于长细比过大，X方向按照平面外轴压配筋");
                    strList.Add("得X向单边配筋面积：");
                    break;
                default:
                    break;
            }
            strList.Add("As_x=" + MathTools.RoundStr(Asx) + "mm²");
            switch (nsdbelrss.calculationType_y)
            {
                case NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection.CalculationType.LargeEccentricity:
                    strList.Add("Y方向为大偏心柱");
                    strList.Add("按照1.51倍的计算结果，得Y向单边配筋面积：");
                    break;
                case NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection.CalculationType.SmallEccentricity:
                    strList.Add("Y方向为小偏心柱");
                    strList.Add("按照1.51倍的计算结果，得Y向单边配筋面积：");
                    break;
                case NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection.CalculationType.MinmimunReinforcenmentRatio:
                    strList.Add("Y方向按照最小配筋率配筋");
                    strList.Add("按照1.51倍的计算结果，得Y向单边配筋面积：");
                    break;
                case NormalSectionDesignOfBiEccentricLoadedRectangularSymmetricSection.CalculationType.AxialCompression:
                    strList.Add("由于长细比过大，Y方向按照平面外轴压配筋");
                    strList.Add("得Y向单边配筋面积：");
                    break;
                default:
                    break;
            }
            strList.Add("As_y=" + MathTools.RoundStr(Asy) + "mm²");
            strList.Add("参考此计算结果配筋后，尚需满足1/Nu≥1/Nux+1/Nuy-1/Nuo");
            strList.Add("");
            //可不计算抗扭剪扭配筋
            if (T <= Tmin)
            {
                // Tmin is stored in N·mm, so dividing by 1e6 prints it in kN·m.
                strList.Add("∵T≤(0.175ft-0.1N/A)Wt=" + MathTools.Round(Tmin / 1e6, 1) + "kN·m");
                strList.Add("∴可仅计算斜截面受剪承载力");
                strList.Add("");
                strList.Add("双向偏压柱抗剪计算：");
                strList.Add("θ=arctan(Vy/Vx)=" + MathTools.RoundStr(isdbelm.angle) + "°");
                strList.Add("取βc=" + MathTools.Round(isdbelm.betac, 3));
                strList.Add("计算X轴最大剪力：");
                strList.Add("Vx,max=0.25×βc×ft×b×ho×cosθ=" + MathTools.RoundStr(isdbelm.Vmax_x) + "kN");
                // These two checks print isdbelm's own values, but the test further down, on this
                // class's fields in N, decides whether the report stops.
                if (isdbelm.Vx > isdbelm.Vmax_x)
                {
                    strList.Add("Vx＞Vx,max");
                    strList.Add("∴请调整截面尺寸");
                }
                else
                {
                    strList.Add("∴Vx≤Vx,max");
                }
                strList.Add("计算Y轴最大剪力：");
                strList.Add("Vy,max=0.25×βc×ft×h×bo×sinθ=" + MathTools.RoundStr(isdbelm.Vmax_y) + "kN");
                if (isdbelm.Vy > isdbelm.Vmax_y)
                {
                    strList.Add("Vy＞Vy,max");
                    strList.Add("∴请调整截面尺寸");
                }
                else
                {
                    strList.Add("∴Vy≤Vy,max");
                }
                if (Vx > Vxmax || Vy > Vymax)
                {
                    strList.Add("∴剪力超出限制，请增大截面尺寸，重新计算");
                    return strList;
                }
                strList.Add("计算X轴配筋：");
                strList.Add("∵λx=" + MathTools.Round(isdbelm.shearSpanRatio_x, 3));
                strList.Add("∴取αcvx=1.75/(λx+1)=" + MathTools.Round(isdbelm.acv_x, 3));
                strList.Add("近似取Vux/Vuy≈1");
                strList.Add("由Vx×√(1+tan²θ)=αcvx×ft×b×ho+fyv×Asvx/s×ho+0.07N");
                // This minimum test uses isdbelm.pmin rather than pmin_sv from this class, so it
                // mirrors how isdbelm chose ratio_x.
                if (isdbelm.ratio0_x < isdbelm.pmin / 100 * b)
                {
                    strList.Add("解得Asvx/s=" + MathTools.RoundStr(isdbelm.ratio0_x) + "mm＜ρmin×b");
                    strList.Add("∴取Asvx/s=" + MathTools.RoundStr(isdbelm.ratio_x) + "mm");
                }
                else
                    strList.Add("解得Asvx/s=" + MathTools.RoundStr(isdbelm.ratio0_x) + "mm≥ρmin×b");
                strList.Add("(其中，ρmin=" + MathTools.RoundStr(isdbelm.pmin) + "%)");
                strList.Add("计算Y轴配筋：");
                strList.Add("∵λy=" + MathTools.Round(isdbelm.shearSpanRatio_y, 3));
                strList.Add("∴取αcvy=1.75/(λy+1)=" + MathTools.Round(isdbelm.acv_y, 3));
                strList.Add("近似取Vuy/Vux≈1");
                strList.Add("由Vy×√(1+1/tan²θ)=αcv×ft×h×bo+fyv×Asvy/s×bo+0.07N");
                if (isdbelm.ratio0_y < isdbelm.pmin / 100 * h)
                {
                    strList.Add("解得Asvy/s=" + MathTools.RoundStr(isdbelm.ratio0_y) + "mm＜ρmin×h");
                    strList.Add("∴取Asvy/s=" + MathTools.RoundStr(isdbelm.ratio_y) + "mm");
                }
                else
                    strList.Add("解得Asvy/s=" + MathTools.RoundStr(isdbelm.ratio0_y) + "mm≥ρmin×h");

                strList.Add("");
                strList.Add("抗扭按构造配筋即可");
                return strList;
            }
            else
            {
                // From here each stage returns early once a shear limit fails, so only the steps
                // that calculation() actually reached are printed.
                strList.Add("∵T＞(0.175ft-0.1N/A)Wt=" + MathTools.Round(Tmin / 1e6, 1) + "kN·m");
                strList.Add("∴该偏压柱需进行剪扭承载力计算");
                strList.Add("");
                strList.Add("抗剪计算：");
                strList.Add("取βc=" + MathTools.Round(isdbelm.betac, 3));
                strList.Add("计算X轴最大剪力：");
                strList.Add("Vx,max=0.25×βc×ft×b×ho×cosθ=" + MathTools.RoundStr(isdbelm.Vmax_x) + "kN");
                // Both sides here are in N, since Vxmax was multiplied by 1000 in calculation().
                // The isdbelm.Vmax_x printed just above is in kN.
                if(Vx>Vxmax)
                {
                    strList.Add("∵Vx＞Vx,max");
                    strList.Add("∴剪力超出限制，请增大截面尺寸，重新计算");
                    return strList;
                }else
                {
                    strList.Add("∴Vx≤Vx,max");
                    strList.Add("计算X轴抗剪：");
                    strList.Add("βtx=" + MathTools.Round(betat_x, 3));
                    strList.Add("由V≤(1.5-βt)(1.75ftbho/(λ+1)+0.07N)+fyvhoAsv/s");
                    // This repeats the test from calculation(), so the printed inequality matches
                    // whether ratio_vx0 or the minimum became ratio_vx.
                    if(ratio_vx0/b<pmin_sv/100)
                    {
                        strList.Add("抗剪箍筋Asvx/s=" + MathTools.RoundStr(ratio_vx0) + "mm＜ρsv,min×b=" + MathTools.Round(pmin_sv, 2) + "%×" + b);
                        strList.Add("∴取抗剪箍筋Asvx/s=ρsv,min×b=" + MathTools.RoundStr(ratio_vx) + "mm");
                    }else
                    {
                        strList.Add("∴抗剪箍筋Asvx/s=" + MathTools.RoundStr(ratio_vx0) + "mm≥ρsv,min×b");
                    }
                    strList.Add("计算Y轴最大剪力：");
                    strList.Add("Vy,max=0.25×βc×ft×h×bo×sinθ=" + MathTools.RoundStr(isdbelm.Vmax_y) + "kN");
                    if (Vy > Vymax)
                    {
                        strList.Add("∵Vy＞Vy,max");
                        strList.Add("∴剪力超出限制，请增大截面尺寸，重新计算");
                        return strList;
                    }else
                    {
                        strList.Add("∴Vy≤Vy,max");
                        strList.Add("计算Y轴抗剪：");
                        strList.Add("βty=" + MathTools.Round(betat_y, 3));
                        strList.Add("由V≤(1.5-βt)(1.75fthbo/(λ+1)+0.07N)+fyvboAsv/s");
                        // The y floor uses h as the width, matching calculation().
                        if(ratio_vy0/h<pmin_sv/100)
                        {
                            strList.Add("抗剪箍筋Asvy/s=" + MathTools.RoundStr(ratio_vy0) + "mm＜ρsv,min×h=" + MathTools.Round(pmin_sv, 2) + "%×" + h);
                            strList.Add("∴取抗剪箍筋Asvy/s=ρsv,min×h=" + MathTools.RoundStr(ratio_vy) + "mm");
                        }else
                        {
                            strList.Add("∴抗剪箍筋Asvy/s=" + MathTools.RoundStr(ratio_vy0) + "mm≥ρsv,min×h");
                        }
                        strList.Add("");
                        strList.Add("抗扭计算：");
                        // V is the resultant in N, computed after scaling, so dividing by 1e3
                        // prints kN.
                        strList.Add("V=√Vx²+Vy²=" + MathTools.Round(V / 1e3, 1) + "kN");
                        strList.Add("∴βt=" + MathTools.Round(betat, 3));
                        strList.Add("由T≤βt(0.35ft+0.07N/A)Wt+1.2√ζfyvAst1Acor/s (取ζ=1)");
                        // pst was stored as a percentage so that it can be compared directly with
                        // pmin_st, the same test that chose ratio_t.
                        if(pst<pmin_st)
                        {
                            strList.Add("抗扭箍筋Ast1/s=" + MathTools.RoundStr(ratio_t0) + "mm＜ρst,min×b/2=" + MathTools.Round(pmin_st, 2) + "%×" + b + "/2");
                            strList.Add("∴取抗扭箍筋Ast1/s=ρst,min×b/2=" + MathTools.RoundStr(ratio_t) + "mm");
                        }else
                        {
                            strList.Add("∴抗扭箍筋Ast1/s=" + MathTools.RoundStr(ratio_t) + "mm≥ρst,min×b/2" );
                        }
                        // The same test chose Astl in calculation(), so the first line shows Astl0
                        // and the second shows the minimum that replaced it.
                        if(pstl<pmin_stl)
                        {
                            strList.Add("受扭纵筋Astl=ζ×fyv×Ast1×Ucor/(fy×s)=" + MathTools.RoundStr(Astl0) + "mm²＜ρstl,min×bh=" + MathTools.Round(pmin_stl, 2) + "%×" + b + "×" + h);
                            strList.Add("∴取Astl=ρstl,min×bh="+MathTools.RoundStr(Astl)+"mm²");
                        }else
                        {
                            strList.Add("受扭纵筋Astl=ζ×fyv×Ast1×Ucor/(fy×s)=" + MathTools.RoundStr(Astl0) + "mm²≥ρstl,min×bh");
                        }
                        return strList;
                    }
                }
            }
        }
    }
}
