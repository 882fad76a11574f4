namespace Algorithm
{
    //   //《混凝土规范》规定，矩形截面钢筋混凝土构件受压区边缘混凝土极限压应变εcu不应超过表8-4规定的数值。   
    /// <summary>
    /// 混凝土材料
    /// </summary>
    public class Concrete
    {
        public ConcreteType type = ConcreteType.C30;
        /// <summary>
        /// The defaults correspond to C30 concrete.
        /// </summary>
        public double alpha1 = 1;//α1为系数，当混凝土强度等级不超过C50时，α1取1.0；当混凝土强度等级为C80时，α1取0.94，期间按线性内插法确定
        public double fcuk = 30;
        public double fc = 14.3;//N/mm2,混凝土轴心抗压强度设计值
        public double ft = 1.43;//N/mm2,混凝土轴心抗拉强度设计值
        public double Ec = 30000;//N/mm2,混凝土弹性模量，
        public double beta1 = 0.8;//β1为混凝土受压区高度折算系数，当混凝土强度等级不超过C50时，β1取0.8；当混凝土强度等级为CC80时，β1取0.74，期间按线性内插法确定
        public double e_cu = 0.0033;//混凝土极限压应变,计算

        public Concrete() { }

        public Concrete(int typeIndex)
        {
            type = (ConcreteType)typeIndex;
            fcuk = 5 * (typeIndex + 3);
            fc = MaterialTable.getFcOfConcrete(type);
            ft = MaterialTable.getFtOfConcrete(type);
            Ec = MaterialTable.getEcOfConcrete(type);
            alpha1 = MaterialTable.getAlhpa1OfConcrete(fcuk);
            beta1 = MaterialTable.getBeta1OfConcrete(fcuk);
            e_cu = MaterialTable.getEcuOfConcrete(fcuk);
        }
        public Concrete(ConcreteType concreteType)
        {
            type = concreteType;
            fcuk = 5 * ((int)concreteType + 3);
            fc = MaterialTable.getFcOfConcrete(concreteType);
            ft = MaterialTable.getFtOfConcrete(concreteType);
            Ec = MaterialTable.getEcOfConcrete(concreteType);
            alpha1 = MaterialTable.getAlhpa1OfConcrete(fcuk);
            beta1 = MaterialTable.getBeta1OfConcrete(fcuk);
            e_cu = MaterialTable.getEcuOfConcrete(fcuk);
        }

        /// <summary>
        /// The grade is derived from the strength. The integer mapping is (fcuk/5 − 3), so 15→0,
        /// 30→3 and 80→13. Results outside 0–13, and strengths that are not multiples of 5, are
        /// marked UserDefine.
        /// </summary>
        public Concrete(double fcuk)
        {
            this.fcuk = fcuk;
            fc = MaterialTable.getFcOfConcrete(fcuk);
            ft = MaterialTable.getFtOfConcrete(fcuk);
            Ec = MaterialTable.getEcOfConcrete(fcuk);
            alpha1 = MaterialTable.getAlhpa1OfConcrete(fcuk);
            beta1 = MaterialTable.getBeta1OfConcrete(fcuk);
            e_cu = MaterialTable.getEcuOfConcrete(fcuk);
            if (MathTools.isInt(fcuk / 5))
            {
                int temp = (int)System.Math.Round(fcuk / 5 - 3);
                if (temp<14&&temp>=0) type = (ConcreteType)temp;
                else
                type = ConcreteType.UserDefine;
            }
            else type = ConcreteType.UserDefine;
        }

        /// <summary>
        /// Copies all the fields, so the new object does not share state with con.
        /// </summary>
        public Concrete(Concrete con)
        {
            type = con.type;
            fcuk = con.fcuk;
            fc = con.fc;
            ft = con.ft;
            Ec = con.Ec;
            alpha1 = con.alpha1;
            beta1 = con.beta1;
            e_cu = con.e_cu;
        }
        /// <summary>
        /// Use this after setting fc directly. It recomputes fcuk from fc, linearly between the
        /// grades' fc values, and then α1, β1 and εcu from fcuk. ft, Ec and type are left unchanged.
        /// </summary>
        public void setOtherParas() {
            InterpolationTools grades = new InterpolationTools(14);
            for (int i = 0; i < 14; i++) { grades.paras[i] = MaterialTable.getFcOfConcrete((ConcreteType)i); grades.values[i] = 5 * (i + 3); }
            fcuk = grades.getValue(fc);
            alpha1 = MaterialTable.getAlhpa1OfConcrete(fcuk);
            beta1 = MaterialTable.getBeta1OfConcrete(fcuk);
            e_cu = MaterialTable.getEcuOfConcrete(fcuk);
        }
    }
}
