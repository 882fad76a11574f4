/*
 * Computes the punching shear capacity of a slab around a column with stirrups and bent-up bars.
 * parameterCalculate derives h0, turns the bent-up angle from degrees to radians and caps the
 * stirrup strength at 360 MPa. calculation then forms η as in the plain-concrete case and adds the
 * steel contributions to a concrete term to get Flc. It bounds Flc by Flmax and stores the smaller
 * value in kN divided by SafetyFactor. Flc and Flmax stay in newtons, and resultOutput converts
 * them only for display.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 混凝土板中柱的抗冲切承载力
    /// </summary>
    public class PunchingShearCapacityOfReinforcedConcrete : BasicClass
    {
        public enum ColumnType { MiddleColumn, SideColumn, CornerColumn };
        public Concrete concrete = new Concrete();
        public SteelBar steelBar = new SteelBar();
        /// <summary>
        /// steelBar supplies fy for the bent-up bars, and steelBar_v supplies fyv for the stirrups.
        /// </summary>
        public SteelBar steelBar_v = new SteelBar(0);
        public ColumnType columnType = ColumnType.MiddleColumn;
        /// <summary>
        /// 板的厚度(mm)
        /// </summary>
        //输入参数
        public double h = 200;
        /// <summary>
        /// 受拉钢筋合力点到混凝土受拉区边缘的距离(mm)
        /// </summary>
        //输入参数
        public double as1 = 25;
        /// <summary>
        /// 柱宽(mm)
        /// </summary>
        //输入参数
        public double bs = 400;
        /// <summary>
        /// 柱高(mm)
        /// </summary>
        //输入参数
        public double hs = 500;
        /// <summary>
        /// 距柱边ho/2处冲切临界截面的最小周长(mm)
        /// </summary>
        //输入参数
        public double um = 2500;
        /// <summary>
        /// 配置在同一截面内的弯起钢筋截面面积(mm²)
        /// </summary>
        //输入参数
        public double Asbu = 452;
        /// <summary>
        /// 弯起钢筋与板面的夹角(°)
        /// </summary>
        //输入参数
        public double alpha = 45;
        /// <summary>
        /// 配置在同一截面内箍筋肢距冲切临界截面范围内的箍筋面积(mm²)
        /// </summary>
        //输入参数
        public double Asvu = 201;

        public double alpha1
        {
            get { return concrete.alpha1; }
        }
        /// <summary>
        /// 轴心抗压强度(MPa)
        /// </summary>
        public double fc
        {
            get { return concrete.fc; }
        }
        /// <summary>
        /// 立方体抗压强度(MPa)
        /// </summary>
        public double fcuk
        {
            get { return concrete.fcuk; }
        }
        /// <summary>
        /// 抗拉强度(MPa)
        /// </summary>
        public double ft
        {
            get { return concrete.ft; }
        }
        /// <summary>
        /// 混凝土弹性模量(MPa)
        /// </summary>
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
        public double fyv
        {
            get { return steelBar_v.fy; }
        }
        public double fy
        {
            get { return steelBar.fy; }
        }
        public double Es
        {
            get { return steelBar.Es; }
        }

        /// <summary>
        /// 抗冲切承载力(kN)
        /// </summary>
        public double Flmax;
        /// <summary>
        /// 抗冲切承载力(kN)
        /// </summary>
        public double Flc;
        /// <summary>
        /// 抗冲切承载力(kN)
        /// </summary>
        public double Fl;


        /// <summary>
        /// 冲切临界截面长边长度与短边长度之比,为较长边与较短边的比值,当βs<2时,取βs=2 ; 当βs>4时,取βs=4
        /// </summary>
        public double betas;
        /// <summary>
        /// αs表示柱位置影响系数，中柱αs=40，边柱αs=30，角柱αs=20。
        /// </summary>
        public double alphas;

        /// <summary>
        /// η1
        /// </summary>
        public double aita1;
        /// <summary>
        /// η2
        /// </summary>
        public double aita2;
        /// <summary>
        /// η
        /// </summary>
        public double aita;

        /// <summary>
        /// ho--截面有效高度
        /// </summary>
        public double h0;

        /// <summary>
        /// 取fyv=360Mpa
        /// </summary>
        public bool isSteelExceed = false;

        public override void parameterCalculate()
        {
            // Defaults give h0 = 200 − 25 = 175 mm.
            h0 = h - as1;

            // From here on alpha holds radians, as Math.Sin needs: 45° becomes about 0.7854, and
            // sin ≈ 0.7071.
            alpha = alpha / 180 * Math.PI;

            // The cap is written into steelBar_v.fy itself, so fyv reads 360 from then on, and
            // isSteelExceed makes resultOutput print the note.
            if (fyv > 360)
            {
                isSteelExceed = true;
                steelBar_v.fy = 360;
            }
        }

        public override void calculation()
        {
            parameterCalculate();

            betas = MathTools.max(hs, bs) / MathTools.min(hs, bs);  //冲切临界截面长边长度与短边长度之比,为较长边与较短边的比值,当βs<2时,取βs=2 ; 当βs>4时,取βs=4
            betas = MathTools.limitNum(betas, 2, 4);

            // Each ColumnType member sets αs; any other value leaves αs as it was.
            switch (columnType)
            {
                case ColumnType.MiddleColumn:
                    alphas = 40;
                    break;
                case ColumnType.SideColumn:
                    alphas = 30;
                    break;
                case ColumnType.CornerColumn:
                    alphas = 20;
                    break;
            }

            aita1 = 0.4 + 1.2 / betas;
            // This is the same η rule as the plain slab: the defaults give η1 = 1.0, η2 = 1.2 and
            // η = 1.0.
            aita2 = 0.5 + alphas * h0 / 4 / um;
            aita = MathTools.min(aita1, aita2);

            // The concrete term, the stirrups and the vertical component of the bent-up bars are
            // added in newtons: with the defaults, 218750·ft + 160.8·fyv + 255.7·fy.
            Flc = 0.5 * ft * aita * um * h0 + 0.8 * fyv * Asvu + 0.8 * fy * Asbu * Math.Sin(alpha);
            // The upper bound is 525000·ft N with the defaults; when the steel terms push Flc past
            // it, Flmax governs.
            Flmax = 1.2 * ft * aita * um * h0;
            // Fl is the smaller of the two in kN divided by SafetyFactor; Flc and Flmax themselves
            // stay unfactored in N.
            Fl = MathTools.min(Flmax, Flc) / 1000 / SafetyFactor;
        }

        public override List<string> simpleResultOutput()
        {
            List<string> sb = new List<string>();
            // The short output prints only the value without the formula, so it is the same
            // whatever the safety factor is.
            sb.Add("抗冲切承载力Fl" + "\n" + "=" + MathTools.RoundStr(Fl) + "kN");
            return sb;
        }
        public override List<string> resultOutput()
        {
            List<string> sb = new List<string>();

            sb.Add("ho=h-as=" + MathTools.Round(h0, 1) + "mm");
            // Printed only when parameterCalculate lowered fyv to 360.
            if (isSteelExceed)
                sb.Add("取fyv=360Mpa");
            sb.Add("");
            sb.Add("η1=0.4+1.2/βs=" + MathTools.Round(aita1, 2) + "，其中βs=" + MathTools.Round(betas, 3));
            sb.Add("η2=0.5+αs×ho/4um=" + MathTools.Round(aita2, 2) + "，其中αs=" + MathTools.Round(alphas, 1));
            sb.Add("η=min{η1,η2}=" + MathTools.Round(aita, 2));
            sb.Add("");
            // Flc and Flmax are shown in kN without the safety factor, so when it is not 1 they do
            // not reduce to the final Fl line.
            sb.Add("∴Flc=0.5ft×η×um×ho+0.8fyv×Asvu+0.8fy×Asbu×sinα" + "\n" + "=" + MathTools.RoundStr(Flc / 1000) + "kN");
            sb.Add("∴Flmax=1.2ft×η×um×ho=" + MathTools.RoundStr(Flmax / 1000) + "kN");
            if (isSafetyFactorEqual1)
                sb.Add("∴抗冲切承载力Fl" + "\n" + "=min{Flmax,Flc}" + "\n" + "=" + MathTools.RoundStr(Fl) + "kN");
            else
                sb.Add("∴抗冲切承载力Fl" + "\n" + "=min{Flmax,Flc}/γo" + "\n" + "=" + MathTools.RoundStr(Fl) + "kN");

            return sb;
        }
    }
}
