/*
 * Holds a reinforcing bar's design strength fy and modulus Es. They default to HRB400 with fy=360
 * and Es=200000 N/mm², or are filled from MaterialTable by bar type.
 */
namespace Algorithm
{
    /// <summary>
    /// 钢筋材料
    /// </summary>
    public class SteelBar
    {
        public SteelBarType type = SteelBarType.HRB400;
        public double fy = 360;//N/mm2,钢筋抗拉抗压RC受压钢筋强度设计值
        public double Es = 200000;//N/mm2，钢筋弹性模量
        public SteelBar() { }
        /// <summary>
        /// Es keeps its 200000 default.
        /// </summary>
        public SteelBar(double fy) { type = SteelBarType.UserDefine; this.fy = fy; 
        }
        public SteelBar(int typeIndex)
        {
            type = (SteelBarType)typeIndex;
            fy = MaterialTable.getFyOfSteelBar(type);
            Es = MaterialTable.getEsOfSteelBar(type);            
        }
        public SteelBar(SteelBarType steelBarType)
        {
            type = steelBarType;
            fy = MaterialTable.getFyOfSteelBar(steelBarType);
            Es = MaterialTable.getEsOfSteelBar(steelBarType);            
        }
        /// <summary>
        /// A copy keeps later writes to fy, such as the 400 cap in the compression classes, off the
        /// source bar.
        /// </summary>
        public SteelBar(SteelBar bar)
        {
            type = bar.type;
            fy = bar.fy;
            Es = bar.Es;            
        }
    }
}
