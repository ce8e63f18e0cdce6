using System;


namespace XInterface
{
    /// <summary>
    /// 主分找信的数据类
    /// </summary>
    public class FilterNode
    {
        /// <summary>
        /// 筛选的参数,芯片字符串
        /// </summary>
        public string ParamString { get; set; }
        /// <summary>
        /// 筛选的最大值
        /// </summary>

        public double MaxValue { get; set; }
        /// <summary>
        /// 筛选的最小值
        /// </summary>
        public double MinValue { get; set; }
        /// <summary>
        /// The filter bounds include an optional TOA window as well as the value range.
        /// </summary>
        public string Range { get; set; }
        public UInt64 MinToa { get; set; }
        public UInt64 MaxToa { get; set; }
    }
    [Serializable()]
    public class FoundSigPDW
    {
        /// <summary>
        /// 频率中值
        /// </summary>
        public double FreAver { get; set; }
        /// <summary>
        /// 功率中值
        /// </summary>
        public double PowAver { get; set; }
        /// <summary>
        /// 起始ToA
        /// </summary>
        public double ToA { get; set; }
        /// <summary>
        /// 脉宽
        /// </summary>
        public double PulseWidth { get; set; }
        /// <summary>
        /// These are the range and chirp rate of the frequency modulation.
        /// </summary>
        public double Min_FMSignal { get; set; }
        public double Max_FMSignal { get; set; }
        public double FMChirpRate { get; set; }
    }
}
