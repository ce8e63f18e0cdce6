/*
 * Declares data classes for frequency overview nodes and their flat form, and thumbnail points for
 * frequency, pulse width, power and bandwidth. It also declares chart series points, disk and
 * storage figures, progress state, the iPDW record and the TConfigure table of defaults. iPDW is
 * the hub: it is serializable, sorts by TOA through IComparable, and is what FilePdw and PdwThree
 * convert to. Apart from the node length helper, the constructors and CompareTo, the types only
 * hold data.
 */
using System;
using System.Collections.Generic;

namespace XInterface
{
    /// <summary>
    /// 频率缩略图显示结构
    /// </summary>
    public class FreqViewNode
    {
        /// <summary>
        /// Head, PdwIndex, Time and PackageLen take 4, 8, 8 and 2 bytes, which are the 22 fixed
        /// bytes counted by GetFreqViewNodeLength.
        /// </summary>
        public uint Head { get; set; }
        public ulong PdwIndex { get; set; }
        public UInt64 Time { get; set; }
        public ushort PackageLen { get; set; }
        /// <summary>
        /// No constructor creates this list, so it is null until assigned, and the class does not
        /// tie its Count to PackageLen.
        /// </summary>
        public List<FreqViewSubNode> FreqViewSubNodes { get; set; }
        /// <summary>
        /// Computes the length from PackageLen, not from FreqViewSubNodes, as 22 fixed bytes plus 6
        /// per sub-node (ushort 2 + uint 4). Example: PackageLen 10 gives 22 + 60 = 82, and the
        /// largest PackageLen, 65535, gives 393232, which still fits a uint.
        /// </summary>
        public uint GetFreqViewNodeLength()
        {
            return 22u + PackageLen * 6u;
        }
    }

    /// <summary>
    /// Being a struct, a list entry is copied on access, so changing an element means reading it,
    /// editing the copy and writing it back.
    /// </summary>
    public struct FreqViewSubNode
    {
        public ushort NormalizatedRF { get; set; }
        public uint PdwCount { get; set; }
    }
    /// <summary>
    /// Carries one node's header fields together with a single NormalizatedRF and PdwCount pair,
    /// holding one sub-node per object instead of a list.
    /// </summary>
    public class FreqViewLinearNode
    {
        public uint Head { get; set; }
        public ulong PdwIndex { get; set; }
        public UInt64 Time { get; set; }
        public ushort PackageLen { get; set; }
        public ushort NormalizatedRF { get; set; }
        public uint PdwCount { get; set; }
    }

    /// <summary>
    /// Offset here is a 32-bit uint, while the offsets in the PDW classes are 64-bit.
    /// </summary>
    public class TaskOverview_IdOffsetToa
    {

        public uint Id { get; set; }

        public uint Offset { get; set; }

        public ulong Toa { get; set; }

    }

    //缩略图结构
    /// <summary>
    /// 频率缩略图结构
    /// </summary>
    public class FREQThumbnail
    {
        /// <summary>
        /// 脉冲toa信息
        /// </summary>
        public ulong toa { get; set; }
        /// <summary>
        /// 脉冲频率信息
        /// </summary>
        public uint rf_cen_freq { get; set; }
        /// <summary>
        /// 脉冲偏移信息
        /// </summary>
        public ulong pdw_offset { get; set; }
        /// <summary>
        /// 脉冲密度信息
        /// </summary>
        public uint pdw_density { get; set; }
    }
    /// <summary>
    /// 不同脉宽缩略图结构
    /// </summary>
    public class PWThumbnail
    {
        /// <summary>
        /// 缩略图toa
        /// </summary>
        public ulong toa { get; set; }
        /// <summary>
        /// 缩略图脉宽
        /// </summary>
        public uint pw { get; set; }
        /// <summary>
        /// 缩略图的数据的偏移
        /// </summary>
        public ulong pdw_offset { get; set; }
        /// <summary>
        /// 缩略图的密度，小于15用户把他当成噪点去掉
        /// </summary>
        public uint pdw_density { get; set; }
    }
    /// <summary>
    /// 不同功率缩略图结构
    /// </summary>
    public class PowerThumbnail
    {
        /// <summary>
        /// 缩略图toa
        /// </summary>
        public ulong toa { get; set; }
        /// <summary>
        /// 缩略图功率
        /// </summary>
        public float power { get; set; }
        /// <summary>
        /// 缩略图的数据的偏移
        /// </summary>
        public ulong pdw_offset { get; set; }
        /// <summary>
        /// 缩略图的密度，小于15用户把他当成噪点去掉
        /// </summary>
        public uint pdw_density { get; set; }
    }
    /// <summary>
    /// 不同带宽缩略图结构
    /// </summary>
    public class BandWThumbnail
    {
        /// <summary>
        /// 缩略图toa
        /// </summary>
        public ulong toa { get; set; }
        /// <summary>
        /// 缩略图带宽
        /// </summary>
        public uint bandw { get; set; }
        /// <summary>
        /// 缩略图的数据的偏移
        /// </summary>
        public ulong pdw_offset { get; set; }
        /// <summary>
        /// 缩略图的密度，小于15用户把他当成噪点去掉
        /// </summary>
        public uint pdw_density { get; set; }
    }
    public class OverView
    {
        public double X { get; set; }
        public double Precent { get; set; }
    }
    public class OverViewShow
    {
        public ulong toa { get; set; }
        public float value { get; set; }

        /// <summary>
        /// Sets both properties in one call; because no parameterless constructor exists, every
        /// instance needs a TOA and a value.
        /// </summary>
        public OverViewShow(ulong toa, float value)
        {
            this.toa = toa;
            this.value = value;
        }
    }
    public class MutiOverViewShow
    {
        public string SeriesName { get; set; }
        /// <summary>
        /// ObservableCollection raises change events when items are added or removed, so a bound
        /// chart can follow updates; the property itself starts null.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<OverViewShow> OverViewShowItems { get; set; }
    }


    /// <summary>
    /// PDW信息的类
    /// </summary>
    [Serializable()]
    public class iPDW : IComparable
    {
        /// <summary>
        /// PDW序号：小于255，置0为有效,此处从1开始计数
        /// </summary>
        public byte PdwIndex { get; set; }
        /// <summary>
        /// DML天线角度码(方位角)
        /// </summary>
        public byte DirectCode { get; set; }
        /// <summary>
        /// DML功率值
        /// </summary>
        public byte LevelCode { get; set; }
        /// <summary>
        /// DML通道字
        /// </summary>
        public byte ChildChannelCode { get; set; }
        /// <summary>
        /// DML全局通道字
        /// </summary>
        public byte RFChannelCode { get; set; }
        /// <summary>
        /// DML脉冲宽度
        /// </summary>
        public double PulseWidth { get; set; }
        /// <summary>
        /// DML PSK子码宽度
        /// </summary>
        public uint PSKWidth { get; set; }
        /// <summary>
        /// DML延时字
        /// </summary>
        public byte DelayTimeCode { get; set; }
        /// <summary>
        /// DML上升沿
        /// </summary>
        public double RisingTime { get; set; }
        /// <summary>
        /// DML下降沿
        /// </summary>
        public double FallingTime { get; set; }
        /// <summary>
        /// DML射频中心频率
        /// </summary>
        public double CenterFreq { get; set; }
        /// <summary>
        /// DML射频最低频率
        /// </summary>
        public double MinFreq { get; set; }
        /// <summary>
        /// DML射频最高频率
        /// </summary>
        public double MaxFreq { get; set; }

        /// <summary>
        /// The mid frequency codes are uint and pass unscaled through FilePdw, unlike the RF
        /// frequencies, which FilePdw stores in thousandths.
        /// </summary>
        public uint MidCenterFreq { get; set; }

        public uint MidMinFreq { get; set; }

        public uint MidMaxFreq { get; set; }
        /// <summary>
        /// FM调制斜率
        /// </summary>
        public double Slope { get; set; }
        /// <summary>
        /// 是否高品质，携带特殊含义，慎用
        /// </summary>
        public bool Quality { get; set; }
        /// <summary>
        /// 脉冲到达时间
        /// </summary>
        public UInt64 TOA { get; set; }
        /// <summary>
        /// 脉冲功率
        /// </summary>
        public double Amplitude { get; set; }

        /// <summary>
        /// FilePdw.ConvertToIntface checks Level: when it is zero, Amplitude comes back as -130.
        /// </summary>
        public uint Level { get; set; }
        /// <summary>
        /// 信号的PSK类型
        /// </summary>
        public UInt64 PSKForm { get; set; }
        /// <summary>
        /// 是否为BPSK，FM时为1
        /// </summary>
        public bool IsBPSK { get; set; }
        /// <summary>
        /// 是否为QPSK, FM时为0
        /// </summary>
        public bool IsQPSK { get; set; }
        /// <summary>
        /// 是否为MSPK, FM时为0
        /// </summary>
        public bool IsMPSK { get; set; }
        /// <summary>
        /// 是否为有效码元
        /// </summary>
        public bool IsPSK { get; set; }
        /// <summary>
        /// 是自为正调频
        /// </summary>
        public bool LFMDirection { get; set; }
        /// <summary>
        /// 是否为线性调FM
        /// </summary>
        public bool IsLFM { get; set; }
        /// <summary>
        /// 是否为非线性调频
        /// </summary>
        public bool IsNotLFM { get; set; }
        /// <summary>
        /// 是否为CW信号
        /// </summary>
        public bool IsCW { get; set; }
        /// <summary>
        /// 脉冲类型
        /// 0：未知, 
        /// 1：CW, 
        /// 2：LFM, 
        /// 3：NOT_LFM, 
        /// 4：BPSK, 
        /// 5：QPSK, 
        /// 6：MPSK, 
        /// 7：FSK, 
        /// 8：AM, 
        /// 9：FM, 
        /// 10：CODE
        /// </summary>
        public byte PulseType { get; set; }
        /// <summary>
        /// 数据偏移
        /// </summary>
        public UInt64 Offset { get; set; }

        /// <summary>
        /// FilePdw does not copy OffsetDif, TaskId, SampleFilePath or SampleData, so a round trip
        /// through it loses them.
        /// </summary>
        public UInt64 OffsetDif { get; set; }

        /// <summary>
        /// 任务ID
        /// </summary>
        public Int32 TaskId { get; set; }

        public string SampleFilePath { get; set; }

        /// <summary>
        /// SampleData is not created on construction and stays null until assigned.
        /// </summary>
        public int[] SampleData { get; set; }

        /// <summary>
        /// Orders pulses by TOA ascending, so List.Sort or Array.Sort on iPDW items sorts them by
        /// TOA; obj must be a non-null iPDW, otherwise the as cast yields null and reading TOA
        /// throws NullReferenceException.
        /// </summary>
        public int CompareTo(object obj)
        {
            iPDW ipdw = obj as iPDW;
            return this.TOA.CompareTo(ipdw.TOA);
        }
    }
    /// <summary>
    /// Unlike the other classes here, its members are public fields rather than properties.
    /// </summary>
    public class iServerFreeSpace
    {
        public string DiskName;
        public UInt64 DiskFreeSpace;
    }
    /// <summary>
    /// 进度条封装类
    /// </summary>
    public class ProgressInfo
    {
        /// <summary>
        /// cur_pro is a float with no range check, and remain_time is unsigned, so it cannot hold a
        /// negative remainder.
        /// </summary>
        public float cur_pro { get; set; }
        public bool is_finish { get; set; }
        public uint remain_time { get; set; }
    }

    public class StorageInfo
    {
        /// <summary>
        /// Both totals are unsigned, so computing free space as totalStorage - usedStorage wraps
        /// around to a huge value when used exceeds total, unless it is done in a checked context.
        /// </summary>
        public ulong totalStorage
        {
            get;
            set;
        }
        public ulong usedStorage
        {
            get;
            set;
        }
    }


    #region 信号识别配置表
    /// <summary>
    /// Serializable marks the table for .NET runtime serialization, so a whole configuration can be
    /// stored and restored as one object.
    /// </summary>
    [Serializable()]
    public class TConfigure
    {
        //预分选设置参数
        //获取到达时间
        public int PRI_ESTIMATE_RESOLUTION { get; set; }
        public Double PRI_HIST_TH { get; set; }
        public Double PRI_HIST_TH_SECOND { get; set; }
        public int WIN_LEN { get; set; }
        public int LS { get; set; }
        public Double CORR_RELATION_Th { get; set; }
        public Double SHAKED_ROLERANCE_RATIO { get; set; }

        public int PW_ESTIMATE_RESOLUTION { get; set; }
        public Double PW_Hist_Th { get; set; }
        //task 预分选条件

        public int TIMEMERGE_FREQS_TOLERANCE { get; set; }
        public int TIMEMERGE_PRI_TOLERANCE { get; set; }

        public int TIMEMERGE_PW_TOLERANCE { get; set; }

        public int LS_FREQCOMBINE { get; set; }


        //功率分选
        public Double POWERDIFF_TH { get; set; }
        //任务条件
        public int DIFFTOA_TOL { get; set; }
        public int PRI_TOL { get; set; }
        /// <summary>
        /// Every property receives a default here, so a new TConfigure is complete without loading.
        /// DIFFTOA_TOL and PRI_TOL both start at 800, and the three TIMEMERGE tolerances start at
        /// 3000, 2000 and 2000. Changing a default here changes every instance created without
        /// explicit values.
        /// </summary>
        public TConfigure()
        {
            this.PRI_ESTIMATE_RESOLUTION = 5000;
            this.PRI_HIST_TH = 0.5;
            this.PRI_HIST_TH_SECOND = 0.05;
            this.WIN_LEN = 50;
            this.LS = 10;
            this.CORR_RELATION_Th = 0.5;
            this.SHAKED_ROLERANCE_RATIO = 0.2;
            this.PW_ESTIMATE_RESOLUTION = 1000;
            this.PW_Hist_Th = 0.02;
            this.TIMEMERGE_FREQS_TOLERANCE = 3000;
            this.TIMEMERGE_PRI_TOLERANCE = 2000;
            this.TIMEMERGE_PW_TOLERANCE = 2000;
            this.LS_FREQCOMBINE = 10;
            this.POWERDIFF_TH = 0.3;
            this.DIFFTOA_TOL = 800;
            this.PRI_TOL = 800;
        }
    }
    #endregion
}
