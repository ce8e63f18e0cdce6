/*
 * Defines the data shapes for automatic one-dimensional analysis and sorting. GroupAutoInfo
 * gathers several AutoMeasureInfo rows under one RealtiveNum. Each row describes one measured
 * group through counts, text ranges and type labels for RF, PRI and pulse width, scan data and a
 * source file name. AutoSortParameter bundles the numeric thresholds for automatic sorting and
 * fills in defaults on construction.
 */
using System.Collections.Generic;

namespace XInterface
{ 
    #region 一维数据分析
    public class GroupAutoInfo
    {
        public int RealtiveNum
        {
            get;
            set;
        }
        /// <summary>
        /// No constructor creates InfoList, so it is null until a caller assigns a list.
        /// </summary>
        public List<AutoMeasureInfo> InfoList
        {
            get;
            set;
        }
    }
    public class AutoMeasureInfo
    {
        public int PdwCount
        {
            get;
            set;
        }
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
        public int RealtiveNum
        {
            get;
            set;
        }
        public int OutFreqFuseNum
        {
            get;
            set;
        }
        public string TimeRange
        {
            get;
            set;
        }
        public string RfType
        {
            get;
            set;
        }
        /// <summary>
        /// Ranges and types are held as display strings, not numbers, so any numeric use of them
        /// needs parsing first.
        /// </summary>
        public string RfRange
        {
            get;
            set;
        }
        public string PriType
        {
            get;
            set;
        }
        public string PriRange
        {
            get;
            set;
        }
        public string PwType
        {
            get;
            set;
        }
        public string PwRange
        {
            get;
            set;
        }
        public float Scan
        {
            get;
            set;
        }
        public string ScanType
        {
            get;
            set;
        }
        /// <summary>
        /// PdwPath is text here, while ManualParaEstiSDW.PdwPath is an int, so copying between them
        /// needs a conversion.
        /// </summary>
        public string PdwPath
        {
            get;
            set;
        }
        public string FileName
        {
            get;
            set;
        }
    }
    #endregion

    #region 分选设置
    public class AutoSortParameter
    {
        public int _powerfilterTh { get; set; }
        public int _roughCutNumsTh { get; set; }
        public int _freqs_Th { get; set; }
        public double _shaked_rolerance_ratio { get; set; }
        public int _mainlobe_minnums { get; set; }
        public double _pri_hist_th { get; set; }
        public double _pri_hist_th_second { get; set; }
        public int _time_rough_cut_type { get; set; }
        public int _time_rough_cut_num { get; set; }
        public int _time_rough_cut_slice { get; set; }
        public int _freq_fine_cut_width { get; set; }
        public int _power_fuse_value { get; set; }
        public int _pw_fuse_value { get; set; }
        public int _pri_fuse_value { get; set; }
        public int _rf_fuse_value { get; set; }
        /// <summary>
        /// Every threshold gets a default here, so a new instance is usable without setup.
        /// _powerfilterTh starts negative at -100. _shaked_rolerance_ratio and _pri_hist_th_second
        /// match the defaults in TConfigure, while _pri_hist_th is 0.0005 against 0.5 there.
        /// </summary>
        public AutoSortParameter()
        {
            this._powerfilterTh = -100;
            this._roughCutNumsTh = 100;
            this._freqs_Th = 100;
            this._shaked_rolerance_ratio = 0.2;
            this._mainlobe_minnums = 10;
            this._pri_hist_th = 0.0005;
            this._pri_hist_th_second = 0.05;
            this._time_rough_cut_type = 0;
            this._time_rough_cut_num = 2000000;
            this._time_rough_cut_slice = 3;
            this._freq_fine_cut_width = 3000;
            this._power_fuse_value = 10;
            this._pw_fuse_value = 1;
            this._pri_fuse_value = 1;
            this._rf_fuse_value = 50;
        }
    }
    #endregion
}
