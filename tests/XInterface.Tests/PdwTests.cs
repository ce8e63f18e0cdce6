/*
 * Exercises the iPDW conversions. A fully populated iPDW is written into a FilePdw and read back,
 * showing which fields survive exactly and which are rounded. A zero Level and a negative
 * frequency probe the edges of that encoding. PdwThree's field mapping and byte-range check are
 * verified, and iPDW ordering and FreqViewNode's length formula are checked separately.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace XInterface.Tests
{
    public class PdwTests
    {
        /// <summary>
        /// Gives every iPDW field a distinct non-default value, so a field lost or swapped in the
        /// FilePdw round trip shows up as a mismatch. PulseWidth and CenterFreq carry fractions
        /// that exercise rounding.
        /// </summary>
        private static iPDW Sample()
        {
            return new iPDW
            {
                PdwIndex = 3,
                DirectCode = 11,
                LevelCode = 12,
                ChildChannelCode = 8,
                RFChannelCode = 2,
                PulseWidth = 12.6,
                PSKWidth = 40,
                DelayTimeCode = 5,
                RisingTime = 7,
                FallingTime = 9,
                CenterFreq = 1234.5678,
                MinFreq = 1200.25,
                MaxFreq = 1300.75,
                MidCenterFreq = 500,
                MidMinFreq = 400,
                MidMaxFreq = 600,
                Slope = 1.5,
                Quality = true,
                Level = 1000,
                Amplitude = -56.5,
                TOA = 123456789UL,
                PSKForm = 0xABCDUL,
                IsBPSK = true,
                IsQPSK = false,
                IsMPSK = true,
                IsPSK = true,
                LFMDirection = true,
                IsLFM = false,
                IsNotLFM = true,
                IsCW = true,
                PulseType = 4,
                Offset = 987654321UL
            };
        }

        [Fact]
        public void FilePdw_WriteAndReadBack_KeepsEveryField()
        {
            iPDW back = new FilePdw(Sample()).ConvertToIntface();

            Assert.Equal(3, back.PdwIndex);
            Assert.Equal(11, back.DirectCode);
            Assert.Equal(12, back.LevelCode);
            Assert.Equal(8, back.ChildChannelCode);
            Assert.Equal(2, back.RFChannelCode);
            // PulseWidth 12.6 comes back as 13.0, so width is kept only to whole units. The
            // whole-number RisingTime and FallingTime values return unchanged.
            Assert.Equal(13.0, back.PulseWidth);
            Assert.Equal(40u, back.PSKWidth);
            Assert.Equal(5, back.DelayTimeCode);
            Assert.Equal(7.0, back.RisingTime);
            Assert.Equal(9.0, back.FallingTime);
            // Compared at 3 decimal places, so 1234.5678 passes as 1234.568; the exact stored
            // precision is not pinned down here.
            Assert.Equal(1234.568, back.CenterFreq, 3);
            Assert.Equal(1200.25, back.MinFreq, 3);
            Assert.Equal(1300.75, back.MaxFreq, 3);
            Assert.Equal(500u, back.MidCenterFreq);
            Assert.Equal(400u, back.MidMinFreq);
            Assert.Equal(600u, back.MidMaxFreq);
            Assert.Equal(1.5, back.Slope);
            Assert.True(back.Quality);
            Assert.Equal(1000u, back.Level);
            // With Level 1000, Amplitude returns as -56.5. The next test shows that Level 0
            // instead yields -130, whatever Amplitude holds.
            Assert.Equal(-56.5, back.Amplitude);
            Assert.Equal(123456789UL, back.TOA);
            Assert.Equal(0xABCDUL, back.PSKForm);
            Assert.True(back.IsBPSK);
            Assert.False(back.IsQPSK);
            Assert.True(back.IsMPSK);
            Assert.True(back.IsPSK);
            Assert.True(back.LFMDirection);
            Assert.False(back.IsLFM);
            Assert.True(back.IsNotLFM);
            Assert.True(back.IsCW);
            Assert.Equal(4, back.PulseType);
            Assert.Equal(987654321UL, back.Offset);
        }

        [Fact]
        public void FilePdw_ZeroLevelReadsBackAsMinus130()
        {
            iPDW pdw = Sample();
            // Only Level changes here: Amplitude stays -56.5 from Sample, yet -130.0 is read back.
            pdw.Level = 0;

            Assert.Equal(-130.0, new FilePdw(pdw).ConvertToIntface().Amplitude);
        }

        [Fact]
        public void FilePdw_NegativeFrequencyThrows()
        {
            iPDW pdw = Sample();
            // The FilePdw constructor itself throws, so the lambda must wrap construction rather
            // than ConvertToIntface.
            pdw.CenterFreq = -1;

            Assert.Throws<OverflowException>(() => new FilePdw(pdw));
        }

        [Fact]
        public void PdwThree_ConvertToIntface_CopiesFieldsAndScalesFrequencies()
        {
            var three = new PdwThree(0)
            {
                _RFCenterFreq = 9500500,
                _RFMinFreq = 9400000,
                _RFMaxFreq = 9600250,
                _PulseWidth = 120,
                _TOA = 55555UL,
                _PulsePower = -40.5f,
                _SampleDataFileOffset = 4096UL,
                _SignalType = 2,
                _RisingTime = 3,
                _FallingTime = 4,
                _FMRate = 0.25f,
                _CodeWidth = 16
            };

            iPDW pdw = three.ConvertToIntface();

            // The raw frequency fields are divided by 1000: 9500500 becomes 9500.5 and 9600250
            // becomes 9600.25.
            Assert.Equal(9500.5, pdw.CenterFreq);
            Assert.Equal(9400.0, pdw.MinFreq);
            Assert.Equal(9600.25, pdw.MaxFreq);
            Assert.Equal(120.0, pdw.PulseWidth);
            Assert.Equal(55555UL, pdw.TOA);
            // _PulsePower maps to Amplitude, _SampleDataFileOffset to Offset, _SignalType to
            // PulseType, _FMRate to Slope and _CodeWidth to PSKWidth.
            Assert.Equal(-40.5, pdw.Amplitude);
            Assert.Equal(4096UL, pdw.Offset);
            Assert.Equal(2, pdw.PulseType);
            Assert.Equal(3.0, pdw.RisingTime);
            Assert.Equal(4.0, pdw.FallingTime);
            Assert.Equal(0.25, pdw.Slope);
            Assert.Equal(16u, pdw.PSKWidth);
        }

        [Fact]
        public void PdwThree_SignalTypeAbove255Throws()
        {
            // 256 is one past the byte range. The OverflowException comes from ConvertToIntface,
            // not from setting the field.
            var three = new PdwThree(0) { _SignalType = 256 };

            Assert.Throws<OverflowException>(() => three.ConvertToIntface());
        }

        [Fact]
        public void CompareTo_SortsByToa()
        {
            var list = new List<iPDW>
            {
                new iPDW { TOA = 300, PdwIndex = 1 },
                new iPDW { TOA = 100, PdwIndex = 2 },
                new iPDW { TOA = 200, PdwIndex = 3 }
            };

            // List.Sort uses iPDW's comparison, which orders ascending by TOA: TOAs 100, 200 and
            // 300 give indices 2, 3 and 1.
            list.Sort();

            Assert.Equal(new byte[] { 2, 3, 1 }, list.ConvertAll(p => p.PdwIndex));
        }

        [Theory]
        [InlineData(10, 82u)]
        [InlineData(65535, 393232u)]
        public void GetFreqViewNodeLength_Is22Plus6ASubNode(int packageLen, uint expected)
        {
            var node = new FreqViewNode { PackageLen = (ushort)packageLen };

            // Length is 22 plus 6 per PackageLen: 10 gives 82, and 65535 gives 393232. That value
            // only fits because the result is wider than PackageLen's ushort.
            Assert.Equal(expected, node.GetFreqViewNodeLength());
        }
    }
}
