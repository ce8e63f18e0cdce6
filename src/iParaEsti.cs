/*
 * Defines the result of automatic parameter estimation. ParaEstimateResult bundles scan
 * information, frequency, PRI and pulse-width statistics, label groups and several counts. Its
 * constructor creates each of its five nested objects, so a fresh result can be filled without
 * null checks. The statistic classes key their dictionaries by double, and MPRI_dw and MPW_dw
 * share one shape. KeyResultMark carries a single flag.
 */
using System.Collections.Generic;

namespace XInterface
{
    /// <summary>
    /// Each inner list is one group of int labels; the constructor creates an empty outer list, so
    /// groups can be appended directly.
    /// </summary>
    public class LablesGroupsAfterFineCut
    {
        public List<List<int>> LablesGroups
        {
            get;
            set;
        }
        public LablesGroupsAfterFineCut()
        {
            this.LablesGroups = new List<List<int>>();
        }
    }

    public class ParaEstimateResult
    {
        public MScanInfo MScanInfo
        {
            get;
            set;
        }
        public MFreqs_dw MFreqs_dw
        {
            get;
            set;
        }
        public MPRI_dw MPRI_dw
        {
            get;
            set;
        }
        public MPW_dw MPW_dw
        {
            get;
            set;
        }
        public LablesGroupsAfterFineCut Lables
        {
            get;
            set;
        }
        /// <summary>
        /// The constructor does not set the counts, so they start at zero.
        /// </summary>
        public int SliceNum
        {
            get;
            set;
        }
        public int InFuseNum
        {
            get;
            set;
        }
        public int OutFuseNum
        {
            get;
            set;
        }
        public int RelationNum
        {
            get;
            set;
        }
        public int OutFreqFuseNum
        {
            get;
            set;
        }
        public ParaEstimateResult()
        {
            this.MScanInfo = new MScanInfo();
            this.MFreqs_dw = new MFreqs_dw();
            this.MPRI_dw = new MPRI_dw();
            this.MPW_dw = new MPW_dw();
            this.Lables = new LablesGroupsAfterFineCut();
        }
    }

    /// <summary>
    /// MScanInfo has no constructor, so ScanType is null and Tp is zero until assigned.
    /// </summary>
    public class MScanInfo
    {
        /// <summary>
        /// 扫描类型，正圆扫(circle)，扇扫(sector)，固定(stationary)，非固定(non_station)
        /// </summary>
        public string ScanType
        {
            get;
            set;
        }
        public double Tp
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The constructor creates both dictionaries empty, and because they are keyed by double a
    /// lookup hits only an exactly equal key; FreqsType stays null until set.
    /// </summary>
    public class MFreqs_dw
    {
        /// <summary>
        /// 扫描分组转换后得到的每个scan的 类型 + 方差
        /// </summary>
        public Dictionary<double, double> Each_MVar
        {
            get;
            set;
        }
        /// <summary>
        /// 每个scan的加权方差
        /// </summary>
        public Dictionary<double, double> Each_PMVar
        {
            get;
            set;
        }
        /// <summary>
        /// 频率的类型：分集，重频，复杂
        /// </summary>
        public string FreqsType
        {
            get;
            set;
        }
        public MFreqs_dw()
        {
            this.Each_MVar = new Dictionary<double, double>();
            this.Each_PMVar = new Dictionary<double, double>();
        }
    }
    /// <summary>
    /// Has the same shape as MPW_dw; both constructors create Each_MVar and ShakedRange empty,
    /// while Flag, AllMeans and PlusMTolarance start at zero.
    /// </summary>
    public class MPRI_dw
    {
        public int Flag
        {
            get;
            set;
        }
        public double AllMeans
        {
            get;
            set;
        }
        public int PlusMTolarance
        {
            get;
            set;
        }
        public Dictionary<double, double> Each_MVar
        {
            get;
            set;
        }
        /// <summary>
        /// Adding the same key twice to ShakedRange throws ArgumentException, while assigning
        /// through the indexer overwrites the old value.
        /// </summary>
        public Dictionary<double, double> ShakedRange
        {
            get;
            set;
        }
        public MPRI_dw()
        {
            this.Each_MVar = new Dictionary<double, double>();
            this.ShakedRange = new Dictionary<double, double>();
        }
    }
    public class MPW_dw
    {
        public int Flag
        {
            get;
            set;
        }
        public double AllMeans
        {
            get;
            set;
        }
        public int PlusMTolarance
        {
            get;
            set;
        }
        public Dictionary<double, double> Each_MVar
        {
            get;
            set;
        }
        public Dictionary<double, double> ShakedRange
        {
            get;
            set;
        }
        public MPW_dw()
        {
            this.Each_MVar = new Dictionary<double, double>();
            this.ShakedRange = new Dictionary<double, double>();
        }
    }
    /// <summary>
    /// ResultFlag starts false, so a mark that is never set reads as the second case of its note.
    /// </summary>
    public class KeyResultMark
    {
        /// <summary>
        /// true表示恒参θ，false表示复参
        /// </summary>
        public bool ResultFlag
        {
            get;
            set;
        }

    }
}
