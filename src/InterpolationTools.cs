/*
 * Holds paired arrays of sample positions and values and returns a piecewise-linear value between
 * them, clamping to the end values outside the sampled range; the punching-shear classes use it to
 * derive βh from height.
 */
namespace Algorithm
{
    /// <summary>
    /// 线性插值（一维）
    /// </summary>
    public class InterpolationTools
    {
        /// <summary>
        /// paras must be ascending and the same length as values; length reads paras only.
        /// </summary>
        public double[] paras;
        public double[] values;
        public int length
        {
            get
            {
                return paras.Length;
            }
        }

        public InterpolationTools() { }

        public InterpolationTools(int n)
        {
            paras = new double[n];
            values = new double[n];
        }

        public void setParas(params double[] paras)
        {
            this.paras = paras;
        }
        public void setValues(params double[] values)
        {
            this.values = values;
        }

        /// <summary>
        /// Below the first or above the last position the end value is returned; otherwise the
        /// interval (paras[i], paras[i+1]] is blended linearly: with 800→1.0 and 2000→0.9, para
        /// 1400 gives 1.0 − 0.1×600/1200 = 0.95.
        /// </summary>
        public double getValue(double para)
        {
            if (para <= paras[0])
                return values[0];

            int size = length - 1;

            if (para >= paras[size])
                return values[size];

            for (int i = 0; i < size; i++)
            {
                if (para > paras[i] && para <= paras[i + 1])
                {
                    return values[i] + (values[i + 1] - values[i]) * (para - paras[i]) / (paras[i + 1] - paras[i]);
                }
            }
            return 0;
        }
    }
}
