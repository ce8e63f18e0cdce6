/*
 * Checks how an older-format record becomes an iPDW. The channel byte is split, width and TOA are
 * scaled, and frequency codes are mapped through freqtoRf. For channel pairs that freqtoRf
 * rejects, the frequencies are zeroed while the raw codes survive in the Mid fields.
 */
using Xunit;

namespace XInterface.Tests
{
    public class FilePdwOldTests
    {
        [Fact]
        public void ConvertToIntface_SplitsChannelAndScalesFields()
        {
            var old = new FilePdwOld
            {
                adAndChannel_ = 0x82,
                cenFreq_ = 4096,
                minFreq_ = 0,
                maxFreq_ = 8192,
                width_ = 10,
                amp_ = 1000,
                highToa_ = 1,
                lowToa_ = 100,
                slot_ = 7,
                offset_ = 123456789012UL
            };

            iPDW pdw = old.ConvertToIntface();

            // 0x82 splits into its high nibble 8 and its low nibble 2.
            Assert.Equal(8, pdw.ChildChannelCode);
            Assert.Equal(2, pdw.RFChannelCode);
            // Each frequency is freqtoRf(2, 8, code): codes 0, 4096 and 8192 give 3775, 3812.5 and
            // 3850.
            Assert.Equal(3812.5, pdw.CenterFreq, 3);
            Assert.Equal(3775.0, pdw.MinFreq, 3);
            Assert.Equal(3850.0, pdw.MaxFreq, 3);
            // These expectations match a factor of 13.3: width_ 10 gives 133, and highToa_ × 2^32
            // + lowToa_ = 4294967396 gives 57123066366 once the fraction is dropped.
            Assert.Equal(133.0, pdw.PulseWidth, 3);
            Assert.Equal(-56.4719, pdw.Amplitude, 4);
            Assert.Equal(1000u, pdw.Level);
            Assert.Equal(57123066366UL, pdw.TOA);
            Assert.Equal(7, pdw.PdwIndex);
            Assert.Equal(123456789012UL, pdw.Offset);
            Assert.Equal(4096u, pdw.MidCenterFreq);
            Assert.Equal(0u, pdw.MidMinFreq);
            Assert.Equal(8192u, pdw.MidMaxFreq);
        }

        [Fact]
        public void ConvertToIntface_RejectedChannelPairLeavesFrequenciesAtZero()
        {
            // 0x63 gives rf 3, one of the rejected values, so all three frequencies come out as 0.
            var old = new FilePdwOld { adAndChannel_ = 0x63, cenFreq_ = 100, minFreq_ = 50, maxFreq_ = 150 };

            iPDW pdw = old.ConvertToIntface();

            Assert.Equal(0.0, pdw.CenterFreq);
            Assert.Equal(0.0, pdw.MinFreq);
            Assert.Equal(0.0, pdw.MaxFreq);
            Assert.Equal(100u, pdw.MidCenterFreq);
            Assert.Equal(50u, pdw.MidMinFreq);
            Assert.Equal(150u, pdw.MidMaxFreq);
        }

        /// <summary>
        /// Each expected value is the table entry for the pair plus a signed offset taken from the
        /// code, as the per-row notes trace.
        /// </summary>
        [Theory]
        [InlineData(2, 0, 0, 2225.0)]       // first entry: 2825 - 600
        [InlineData(2, 8, 4096, 3812.5)]    // second row of rf 2: 3175 + 637.5
        [InlineData(15, 13, 0, 16900.0)]    // rf 15 is taken as 16; ad 13 is the last entry
        public void FreqtoRf_PicksTableEntryAndAddsSignedOffset(int rf, int ad, int code, double expected)
        {
            Assert.Equal(expected, FilePdwOld.freqtoRf(rf, ad, (ushort)code), 3);
        }

        /// <summary>
        /// The rejected pairs here are ad 6, 7 and 14 under rf 2, and rf 0, 3 and 16; each returns
        /// 0 for code 1000.
        /// </summary>
        [Theory]
        [InlineData(2, 6)]
        [InlineData(2, 7)]
        [InlineData(2, 14)]
        [InlineData(0, 0)]
        [InlineData(3, 0)]
        [InlineData(16, 0)]
        public void FreqtoRf_RejectedPairsGiveZero(int rf, int ad)
        {
            Assert.Equal(0f, FilePdwOld.freqtoRf(rf, ad, 1000));
        }
    }
}
