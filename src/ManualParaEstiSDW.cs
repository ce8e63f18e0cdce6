/*
 * Carries manually entered parameter estimates for one signal group: a PDW count, scan type and
 * Tp, the frequency, PRI and pulse-width types with their values, a path number and a time range
 * as text.
 */
using System.Collections.Generic;

namespace XInterface
{
    public class ManualParaEstiSDW
    {
        public ulong PdwCount
        {
            get;
            set;
        }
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
        public string FreqType
        {
            get;
            set;
        }
        /// <summary>
        /// Each list entry is a dictionary keyed by double, so a lookup matches only an exactly
        /// equal key.
        /// </summary>
        public List<Dictionary<double, double>> Freqs
        {
            get;
            set;
        }
        public string PriType
        {
            get;
            set;
        }
        public List<Dictionary<double, double>> Pris
        {
            get;
            set;
        }
        public string PwType
        {
            get;
            set;
        }
        public List<double> Pw
        {
            get;
            set;
        }
        public int PdwPath
        {
            get;
            set;
        }
        public string TimeRange
        {
            get;
            set;
        }
        /// <summary>
        /// Only the three collections are created here, so Freqs, Pris and Pw can be added to at
        /// once; the strings stay null and the numbers zero until set.
        /// </summary>
        public ManualParaEstiSDW()
        {
            this.Freqs = new List<Dictionary<double, double>>();
            this.Pris = new List<Dictionary<double, double>>();
            this.Pw = new List<double>();
        }

    }
}
