/*
 * Designs the tension steel for one singly reinforced beam, prints each line of its calculation
 * report, then prints the required As rounded by MathTools.
 */
using System;
using Algorithm;

// 单筋矩形截面受弯构件配筋设计：设置公开字段，调用 calculation()，再读取结果与计算书。
class Program
{
    static void Main()
    {
        var design = new SingleReinforcedBeamBendingDesign { b = 300, h = 600, a = 35, Mu = 100 };
        design.calculation();
        foreach (string line in design.resultOutput())
            Console.WriteLine(line);
        Console.WriteLine("As = " + MathTools.RoundStr(design.As) + " mm²");
    }
}
