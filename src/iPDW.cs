/*
 * Converts PDW records between the in-memory iPDW class and two fixed-layout structs. FilePdw is
 * built from an iPDW field by field, scaling RF frequencies to thousandths and turning flags into
 * bytes. Its ConvertToIntface reverses that, dividing the frequencies back down and reading any
 * nonzero flag byte as true. PdwThree holds a different record layout and offers only the
 * struct-to-iPDW direction. A round trip through FilePdw is lossy: pulse width, rise time and fall
 * time are rounded to integers, and TaskId, OffsetDif, SampleFilePath and SampleData are not
 * carried.
 */
using System;
using System.Text;

namespace XInterface
{
    /// <summary>
    /// C# structs default to sequential layout, so the declared field order and types define how
    /// the struct is laid out when marshaled; the trailing numbers give each field's width in bits,
    /// and reordering or retyping a field changes that layout.
    /// </summary>
    public struct FilePdw
    {
        public byte _antenna_angle;					// Antenna Angle				8
        public byte _gain_code;						// Gain Code					8
        public byte _child_channel;					// Child Channel Code		    8
        public byte _rf_channel;						// Main Channel Code			8
        public uint _pw;								// Pulse Width				    32
        public uint _psk_code_width;					// Psk Code Width				32
        public uint _rf_cen_freq;						// RF Center Freq			    32
        public uint _rf_max_freq;						// RF Maximum Freq			    32
        public uint _rf_min_freq;						// RF Minimum Freq			    32
        public uint _cen_freq;						// Mid Center Freq			    32
        public uint _max_freq;						// Mid Maximum Freq			    32
        public uint _min_freq;						// Mid Minimum Freq			    32
        public float _fm_rate;							// FM Rate						32
        public float _power;							// Power						32
        public uint _amp;								// Amplitude					32
        public ulong _toa;							// TOA							64
        public ulong _psk_encoding;					// Psk Encoding				    64
        public ulong _dat_offset;						// Source Data Offset			64
        public ushort _rise_time;						// Rise Time					16
        public ushort _fall_time;						// Fall Time					16
        public byte _pdw_index;						// PDW Index					8
        public byte _delay_time;						// Delay Time				    8
        public byte _quality;						// Quality						8
        public byte _bpsk;							// BPSK							8
        public byte _qpsk;							// QPSK							8
        public byte _mpsk;							// MPSK							8
        public byte _psk;							// PSK							8
        public byte _fm_direction;					// LFM Direction				8
        public byte _lfm;							// LFM							8
        public byte _n_lfm;							// Not LFM						8
        public byte _cw;							// CW							8
        public byte _pulse_type;						// Pulse Type					8

        /// <summary>
        /// RF frequencies are stored as integers in thousandths, so 1234.5678 is stored as 1234568;
        /// the mid frequency codes are stored as they are.
        /// Convert.ToUInt32 rounds to the nearest integer and throws OverflowException for negative
        /// values or values that are too large.
        /// </summary>
        public FilePdw(iPDW data)
        {
            _antenna_angle = data.DirectCode;
            _gain_code = data.LevelCode;
            _child_channel = data.ChildChannelCode;
            _rf_channel = data.RFChannelCode;
            // PulseWidth is a double but is stored as uint, so fractions are rounded away;
            // Convert.ToUInt32 rounds midpoints to even, so 2.5 becomes 2 and 3.5 becomes 4.
            _pw = Convert.ToUInt32(data.PulseWidth);
            _psk_code_width = data.PSKWidth;
            _delay_time = data.DelayTimeCode;
            // Convert.ToUInt16 throws OverflowException when the rounded value falls outside the
            // ushort range of 0 to 65535.
            _fall_time = Convert.ToUInt16(data.FallingTime);
            // A frequency above 4294967.295 makes the scaled value exceed uint.MaxValue, so the
            // conversion throws.
            _rf_cen_freq = Convert.ToUInt32(data.CenterFreq * 1000);
            _rf_max_freq = Convert.ToUInt32(data.MaxFreq * 1000);
            _rf_min_freq = Convert.ToUInt32(data.MinFreq * 1000);
            _cen_freq = data.MidCenterFreq;
            _max_freq = data.MidMaxFreq;
            _min_freq = data.MidMinFreq;
            // Slope and Amplitude narrow from double to float, keeping only about seven
            // significant digits.
            _fm_rate = Convert.ToSingle(data.Slope);
            _power = Convert.ToSingle(data.Amplitude);
            _amp = data.Level;
            _toa = data.TOA;
            _psk_encoding = data.PSKForm;
            _pdw_index = data.PdwIndex;
            _rise_time = Convert.ToUInt16(data.RisingTime);
            _quality = ConvBoolean(data.Quality);
            _bpsk = ConvBoolean(data.IsBPSK);
            _qpsk = ConvBoolean(data.IsQPSK);
            _mpsk = ConvBoolean(data.IsMPSK);
            _psk = ConvBoolean(data.IsPSK);
            _fm_direction = ConvBoolean(data.LFMDirection);
            _lfm = ConvBoolean(data.IsLFM);
            _n_lfm = ConvBoolean(data.IsNotLFM);
            _cw = ConvBoolean(data.IsCW);
            _pulse_type = data.PulseType;
            _dat_offset = data.Offset;
        }
        /// <summary>
        /// Writes exactly 1 for true and 0 for false; the reverse path in ConvertToIntface accepts
        /// any nonzero byte as true.
        /// </summary>
        static byte ConvBoolean(bool bin)
        { return (byte)(bin ? 1 : 0); }
        /// <summary>
        /// Builds a new iPDW from the stored fields; the mid frequency codes, TOA, offset and PSK
        /// fields copy across unchanged, while the RF frequencies are scaled back down.
        /// </summary>
        public iPDW ConvertToIntface()
        {
            iPDW pdw = new iPDW();
            pdw.PdwIndex = _pdw_index;
            pdw.DirectCode = _antenna_angle;
            pdw.LevelCode = _gain_code;
            pdw.ChildChannelCode = _child_channel;
            pdw.RFChannelCode = _rf_channel;
            pdw.PulseWidth = _pw;
            pdw.PSKWidth = _psk_code_width;
            pdw.DelayTimeCode = _delay_time;
            pdw.FallingTime = _fall_time;
            pdw.RisingTime = _rise_time;
            // ConvFreq divides by 1000 in float, so 1234568 gives about 1234.568; because float
            // keeps only about seven digits, larger stored values lose their last decimals before
            // widening to double.
            pdw.CenterFreq = ConvFreq(_rf_cen_freq);
            pdw.MinFreq = ConvFreq(_rf_min_freq);
            pdw.MaxFreq = ConvFreq(_rf_max_freq);
            pdw.MidCenterFreq = _cen_freq;
            pdw.MidMinFreq = _min_freq;
            pdw.MidMaxFreq = _max_freq;
            pdw.Slope = _fm_rate;
            pdw.Quality = _quality != 0;
            // When _amp is zero, the stored _power is ignored and Amplitude is forced to -130,
            // while Level still gets the zero; a round trip with Level 0 therefore loses the
            // original Amplitude.
            if (_amp != 0)
            {
                pdw.Amplitude = _power;
            }
            else
            {
                pdw.Amplitude = -130;
            }

            pdw.Level = _amp;
            pdw.TOA = _toa;
            pdw.PSKForm = _psk_encoding;
            pdw.IsBPSK = _bpsk != 0;
            pdw.IsQPSK = _qpsk != 0;
            pdw.IsMPSK = _mpsk != 0;
            pdw.IsPSK = _psk != 0;
            pdw.LFMDirection = _fm_direction != 0;
            pdw.IsLFM = _lfm != 0;
            pdw.IsNotLFM = _n_lfm != 0;
            pdw.IsCW = _cw != 0;
            pdw.PulseType = _pulse_type;
            pdw.Offset = _dat_offset;
            return pdw;
        }
        static float ConvFreq(uint bin)
        { return Convert.ToSingle(bin) / 1000f; }
        /// <summary>
        /// Maps a byte code linearly in steps of 100 from a base of 11700 at code 109: code 110
        /// gives 11800 and code 100 gives (100 - 109) * 100 + 11700 = 10800.
        /// </summary>
        static double ConvChildIdx(byte bin)
        { return (bin - 109) * 100 + 11700; }
        /// <summary>
        /// Computes x + y*s + r*freq with coefficients picked by channel. Channels 1 to 12 give s
        /// minus freq, except channel 11, which adds freq (channel 1 with freq 500 gives 3700 - 500
        /// = 3200). Channels 13 and 14 give fl - 12700 - freq. Channel 15 gives 16500 - fl + freq.
        /// Channels 16 and 17 give fl - 9700 + freq. Channels 18 and 19 give fl minus or plus freq.
        /// Any other channel gives 0.
        /// </summary>
        static double ConvRF(int channel, double freq, double fl)
        {
            double x = 0, y = 0, s = 0, r = 0;
            switch (channel)
            {
                case 1: x = 0; y = 1; s = 3700; r = -1; break;
                case 2: x = 0; y = 1; s = 4200; r = -1; break;
                case 3: x = 0; y = 1; s = 11700; r = -1; break;
                case 4: x = 0; y = 1; s = 12200; r = -1; break;
                case 5: x = 0; y = 1; s = 10200; r = -1; break;
                case 6: x = 0; y = 1; s = 10700; r = -1; break;
                case 7: x = 0; y = 1; s = 11200; r = -1; break;
                case 8: x = 0; y = 1; s = 9700; r = -1; break;
                case 9: x = 0; y = 1; s = 12700; r = -1; break;
                case 10: x = 0; y = 1; s = 9200; r = -1; break;
                case 11: x = 0; y = 1; s = 3800; r = 1; break;
                case 12: x = 0; y = 1; s = 1400; r = -1; break;
                case 13: x = fl; y = -1; s = 12700; r = -1; break;
                case 14: x = fl; y = -1; s = 12700; r = -1; break;
                case 15: x = 16500; y = -1; s = fl; r = 1; break;
                case 16: x = fl; y = -1; s = 9700; r = 1; break;
                case 17: x = fl; y = -1; s = 9700; r = 1; break;
                case 18: x = 0; y = 1; s = fl; r = -1; break;
                case 19: x = 0; y = 1; s = fl; r = 1; break;
                default: x = 0; y = 0; s = 0; r = 0; break;
            }
            return x + y * s + r * freq;
        }
    }

    /// <summary>
    /// Frequencies are held in thousandths, as ConvertToIntface divides them by 1000; the trailing
    /// numbers give field widths in bits.
    /// </summary>
    public struct PdwThree
    {
        public uint _RFCenterFreq;			  //射频中心频率			: 32
        public uint _PulseWidth;			  //脉冲宽度				: 32
        public ulong _TOA;					  //TOA					: 64
        public float _PulsePower;			  //脉冲功率				: 32
        public ushort _ArrivalAngle;			  //到达角					: 16
        public ushort _SignalType;			  //信号类型				: 16
        public ulong _SampleDataFileOffset;   //采样数据文件偏移		: 64
        public uint _RFMaxFreq;			      //射频最高频率			: 32
        public uint _RFMinFreq;			      //射频最低频率			: 32
        public ushort _RisingTime;			      //脉冲上升时间			: 16
        public ushort _FallingTime;			  //脉冲下降时间			: 16
        public float _FMRate;				  //调制斜率				: 32
        public ulong _PSKCode;				  //PSK码					: 64
        public ushort _CodeWidth;			      //码元宽度				: 16
        public ushort _PitchArrivalAngle;	      //俯仰到达角			: 16
        public uint _Reserve;				  //保留					: 32

        /// <summary>
        /// Sets every field to zero, which is the same state as default(PdwThree).
        /// </summary>
        public PdwThree(int val)
        {
            _RFCenterFreq = 0;
            _PulseWidth = 0;
            _TOA = 0;
            _PulsePower = 0;
            _ArrivalAngle = 0;
            _SignalType = 0;
            _SampleDataFileOffset = 0;
            _RFMaxFreq = 0;
            _RFMinFreq = 0;
            _RisingTime = 0;
            _FallingTime = 0;
            _FMRate = 0;
            _PSKCode = 0;
            _CodeWidth = 0;
            _PitchArrivalAngle = 0;
            _Reserve = 0;            
        }

        /// <summary>
        /// 将3代pdw转换为4代pdw的结构体并返回
        /// </summary>
        /// <returns></returns>
        public iPDW ConvertToIntface()
        {
            // Divides the frequencies by 1000 in double rather than float, so the float rounding
            // of FilePdw does not occur. _ArrivalAngle, _PitchArrivalAngle, _PSKCode and _Reserve
            // are not mapped, and the iPDW flags stay false. Convert.ToByte throws
            // OverflowException when _SignalType exceeds 255.
            return new iPDW()
            {
                PulseWidth=_PulseWidth,
                CenterFreq=_RFCenterFreq/1000d,
                MinFreq=_RFMinFreq/1000d,
                MaxFreq=_RFMaxFreq/1000d,
                Amplitude=_PulsePower,
                TOA=_TOA,
                Offset=_SampleDataFileOffset,
                PulseType=Convert.ToByte(_SignalType),
                RisingTime=_RisingTime,
                FallingTime=_FallingTime,
                Slope=_FMRate,
                PSKWidth=_CodeWidth
            };
        }
    }
}
