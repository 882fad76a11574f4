/*
 * Takes one cube strength fcuk, 30 by default, computes the standard and design concrete strengths
 * and the elastic modulus from MaterialTable's formula overloads, and formats them as short or
 * detailed text. calculation must run before either output method, since the outputs only read the
 * fields and would otherwise print 0.
 */
using System.Collections.Generic;
//线性折减材料强度类
namespace Algorithm
{
    public class ConversionOfMaterialStrength:BasicClass
    {
        public double fcuk = 30;
        public double fck; //混凝土轴心抗压强度标准值
        public double ftk; //混凝土抗拉强度标准值
        public double fc;  //混凝土抗压强度设计值
        public double ft;  //混凝土轴心抗拉强度设计值
        public double Ec;  //混凝土弹性模量
        //得到经过线性折减的材料强度
        public override void calculation()
        {
            // fc and ft recompute fck and ftk inside MaterialTable rather than reuse these fields,
            // so fcuk is the only input.
            fck = MaterialTable.getFckOfConcrete(fcuk);
            ftk = MaterialTable.getFtkOfConcrete(fcuk);
            fc = MaterialTable.getFcOfConcrete(fcuk);
            ft = MaterialTable.getFtOfConcrete(fcuk);
            Ec = MaterialTable.getEcOfConcrete(fcuk);
        }
        //考虑相关折减系数的简单成果文档输出
        public override List<string> simpleResultOutput()
        {
            List<string> result = new List<string>();
            result.Add("fck=" + MathTools.RoundStr(fck, false) + "N/mm², ftk=" + MathTools.RoundStr(ftk, false) + "N/mm²");
            result.Add("fc=" + MathTools.RoundStr(fc, false) + "N/mm², ft=" + MathTools.RoundStr(ft, false) + "N/mm²");
            result.Add("Ec=" + MathTools.RoundStr(Ec, false) + "N/mm²");
            return result;
        }
        //考虑相关折减系数的详细成果文档
        public override List<string> resultOutput()
        {
            List<string> result = new List<string>();
            // The detailed text states each formula before printing its rounded value.
            result.Add("轴心抗压强度标准值fck=0.88αc1αc2fcu,k");
            result.Add("="+MathTools.RoundStr(fck, false) + "N/mm²");    
            result.Add("");
            result.Add("经统计公式换算，轴心抗拉强度标准值ftk");
            result.Add("="+MathTools.RoundStr(ftk, false) + "N/mm²");  
            result.Add("");
            result.Add("轴心抗压强度设计值fc=fck/1.40");
            result.Add("="+MathTools.RoundStr(fc, false) + "N/mm²");   
            result.Add("");
            result.Add("轴心抗拉强度设计值ft=ftk/1.40");
            result.Add("="+MathTools.RoundStr(ft, false) + "N/mm²");   
            result.Add("");
            result.Add("混凝土的弹性模量Ec=10^5/(2.2+34.7/fcu,k)");
            result.Add("="+MathTools.RoundStr(Ec, false) + "N/mm²");
            return result;
        }
    }
}
