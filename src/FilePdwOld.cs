/*
 * Turns one older-format pulse record into an iPDW. ConvertToIntface splits the channel byte into
 * two 4-bit codes and passes them, with each raw frequency code, to freqtoRf. Private helpers
 * scale the width, the amplitude and the split arrival time. Fields with no source in the record
 * get constant values, and the raw frequency codes are also copied unchanged.
 */
using System;


namespace XInterface
{
    public struct FilePdwOld
    {
        public ushort maxFreq_;
        public ushort minFreq_;
        public ushort cenFreq_;
        public ushort slot_;
        /// <summary>
        /// The low 32 bits of the arrival time; getToa joins it with highToa_ as the upper half.
        /// </summary>
        public UInt32 lowToa_;
        public UInt32 highToa_;
        public UInt32 width_;
        public UInt32 amp_;
        public UInt64 offset_;
        public byte label_;
        /// <summary>
        /// The high nibble becomes ChildChannelCode and the low nibble RFChannelCode; for example,
        /// 0x52 gives child 5 and RF channel 2.
        /// </summary>
        public byte adAndChannel_;
        /// <summary>
        /// The frequencies are computed after both channel codes are set, because freqtoRf reads
        /// them back from pdw. A code pair that freqtoRf rejects leaves CenterFreq, MinFreq and
        /// MaxFreq at 0, while the Mid fields still hold the raw codes.
        /// </summary>
        public iPDW ConvertToIntface()
        {
            iPDW pdw = new iPDW();
            //    unsigned char  cpdwindex_;
            pdw.PdwIndex = (byte)slot_;
            //    unsigned char  cdirect_code_;
            pdw.DirectCode = 0;
            //    unsigned char  clevel_code_;
            pdw.LevelCode = 0;
            //    unsigned char  cchildchannel_code_;
            pdw.ChildChannelCode = (byte)((adAndChannel_ & 0xf0) >> 4);
            //    unsigned char  crfchannel_code_;
            pdw.RFChannelCode = (byte)(adAndChannel_ & 0x0F);
            //    float  fpulsewidth_;
            pdw.PulseWidth = ConvTime(width_);
            //    unsigned int  u32pskwidth_;
            pdw.PSKWidth = 0;
            //    unsigned char  cdelaytime_code_;
            pdw.DelayTimeCode = 0;
            //    double  dfallingtime_;
            pdw.FallingTime = 0;
            //    double  drisingtime_;
            pdw.RisingTime = 0;
            //    float  fcenfreq_;
            pdw.CenterFreq = freqtoRf(pdw.RFChannelCode, pdw.ChildChannelCode, cenFreq_);
            //    float  fminfreq_;
            pdw.MinFreq = freqtoRf(pdw.RFChannelCode, pdw.ChildChannelCode, minFreq_);
            //    float  fmaxfreq_;
            pdw.MaxFreq = freqtoRf(pdw.RFChannelCode, pdw.ChildChannelCode, maxFreq_);
            //    unsigned short  u16midcenfreq_;
            pdw.MidCenterFreq = cenFreq_;
            //    unsigned short  u16midminfreq_;
            pdw.MidMinFreq = minFreq_;
            //    unsigned short  u16midmaxfreq_;
            pdw.MidMaxFreq = maxFreq_;
            //    float  fslope_;
            pdw.Slope = 0;
            //    bool    bquality_;
            pdw.Quality = true;
            //    unsigned int  u32level_;
            pdw.Level = amp_;
            //    float  fAmplitude;
            pdw.Amplitude = toAmp(amp_);
            //    double  dtoa_;
            pdw.TOA = getToa(highToa_, lowToa_);
            //    unsigned __int64 u64PSKForm_;
            pdw.PSKForm = 0;
            //    bool bBpsk_;
            pdw.IsBPSK = false;
            //    bool bQpsk_;
            pdw.IsQPSK = false;
            //    bool bMPsk_;
            pdw.IsMPSK = false;
            //    bool bPsk_;
            pdw.IsPSK = false;
            //    bool bLFMDirection_;
            pdw.LFMDirection = false;
            //    bool bLFM_;
            pdw.IsLFM = false;
            //    bool bNoLFM_;
            pdw.IsNotLFM = false;
            //    bool bCW_;
            pdw.IsCW = false;
            //    unsigned char ctype_;
            pdw.PulseType = 0;
            pdw.Offset = offset_;
            return pdw;
        }
        private static double toAmp(UInt32 amp)
        {

            // For example, amp 1000 gives 30 + 3.528132345 - 90, about -56.47. Amp 0 makes
            // Math.Log10 return negative infinity, and that value is returned.
            return 10 * Math.Log10((float)amp) + 3.528132345 - 60 - 30; //dBm
        }
        // 单位生于1024ns
        private static float ConvTime(UInt64 bin)
        {
            // For example, a width of 10 gives 133.0.
            return 13.3f * bin;//等价于  bin *  1024 * 13.3 /1024
        }
        private static UInt64  getToa(UInt32 highToa, UInt32 lowToa)
        {

            // The shift cannot overflow because each half has 32 bits. The product is computed in
            // double and the cast truncates it; high 0 and low 100 give 1330.
            return (UInt64)((((UInt64)highToa << 32) + lowToa) * 13.3);
        }

        /// <summary>
        /// Returns 0 for an ad_index of 6, 7 or above 13, and for an rf_index that is 0, above 15,
        /// or odd other than 15. An rf_index of 15 is treated as 16. Each accepted even rf_index
        /// owns two rows of six entries: ad_index 0–5 uses the first row and 8–13 the second.
        /// </summary>
        static public float freqtoRf(int  rf_index, int ad_index,  ushort freq_code)
        {
            float[] cent_fq = {
                2.825f,3.000f,3.175f,3.350f,3.525f,3.700f,
                3.175f,3.000f,2.825f,2.650f,2.475f,2.300f,
                4.175f,4.000f,3.825f,3.650f,3.475f,3.300f,
                5.175f,5.000f,4.825f,4.650f,4.475f,4.300f,
                6.825f,7.000f,7.175f,7.350f,7.525f,7.700f,
                7.175f,7.000f,6.825f,6.650f,6.475f,6.300f,
                8.825f,9.000f,9.175f,9.350f,9.525f,9.700f,
                9.175f,9.000f,8.825f,8.650f,8.475f,8.300f,
                10.825f,11.000f,11.175f,11.350f,11.525f,11.700f,
                11.825f,12.000f,12.175f,12.350f,12.525f,12.700f,
                12.825f,13.000f,13.175f,13.350f,13.525f,13.700f,
                13.175f,13.000f,12.825f,12.650f,12.475f,12.300f,
                14.825f,15.000f,15.175f,15.350f,15.525f,15.700f,
                15.825f,16.000f,16.175f,16.350f,16.525f,16.700f,
                16.825f,17.000f,17.175f,17.350f,17.525f,17.700f,
                17.175f,17.000f,16.825f,16.650f,16.475f,16.300f
            };
            // Holds one sign for each cent_fq entry at the same index, and chooses whether the
            // offset is added or subtracted.
            int[] sign_cent = {
                -1,-1,-1,-1,-1,-1,
                1,1,1,1,1,1,
                1 ,1 ,1 ,1 ,1 ,1,
                1,1,1,1,1,1,
                -1,-1,-1,-1,-1,-1,
                1,1,1,1,1,1,
                -1,-1, -1, -1, -1, -1, 1, 1, 1, 1,1,1,
                -1,-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
                -1,-1,-1,-1,-1,-1,
                1 ,1 ,1 ,1,1, 1,  
                -1,-1,-1,-1,-1,-1,
                -1,-1,-1,-1,-1,-1,
                -1,-1,-1,-1,-1,-1,
                1,1,1,1,1,1
            };
            
            int  n_index = 0;
            if (ad_index == 6  || ad_index == 7)
            {
                return 0;
            }
            if (ad_index > 13)
            {
                return 0;
            }
            if (rf_index == 15)
                rf_index++;
            else
            {
                if ((rf_index % 2) == 1 || rf_index == 0)
                {
                    return 0;
                }
                if (rf_index > 15) { return 0; }
            }
            // For example, rf 2 with ad 0 gives index 0, rf 2 with ad 8 gives 12 + 8 - 14 = 6, and
            // rf 16 with ad 13 gives 95, the last entry.
            if (ad_index < 6)
                n_index = rf_index * 6 + ad_index - 12;
            else
                n_index = rf_index * 6 + ad_index - 14;

            // The offset runs from 600 up to just under 1200, since 65535 * 37.5 / 4096 is about
            // 600. For example, index 0 with code 0 gives 2825 - 600 = 2225.
            return cent_fq[n_index] * 1000 + sign_cent[n_index] * (float)(freq_code * 37.5 / 4096 + 600);
        }
    }
}
