/*
 * Runs the conversions end to end. Three older-format records become iPDW objects and are sorted.
 * Each one is then written into a FilePdw and converted back before printing, so the output shows
 * values after that round trip. A third-generation PdwThree record is then converted and printed
 * on its own.
 */
using System;
using System.Collections.Generic;
using XInterface;

namespace Example
{
    /// <summary>
    /// Does a caller's part: converts older-format records, sorts them by TOA, writes each into a
    /// FilePdw and reads it back, then converts one third-generation record.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // As the tests show, the adAndChannel_ byte splits in two: its high nibble becomes
            // ChildChannelCode and its low nibble RFChannelCode.
            FilePdwOld[] records =
            {
                new FilePdwOld { slot_ = 1, adAndChannel_ = 0x02, cenFreq_ = 2048, minFreq_ = 1024, maxFreq_ = 4096, width_ = 10, amp_ = 1000, lowToa_ = 3000 },
                new FilePdwOld { slot_ = 2, adAndChannel_ = 0x84, cenFreq_ = 30000, minFreq_ = 29000, maxFreq_ = 31000, width_ = 25, amp_ = 20000, lowToa_ = 1000 },
                new FilePdwOld { slot_ = 3, adAndChannel_ = 0x0F, cenFreq_ = 60000, minFreq_ = 59000, maxFreq_ = 61000, width_ = 4, amp_ = 500, lowToa_ = 2000 }
            };

            var pdws = new List<iPDW>();
            foreach (FilePdwOld record in records)
            {
                pdws.Add(record.ConvertToIntface());
            }
            // Sort uses iPDW's comparison, which orders by the converted TOA field, so the printed
            // order need not follow slot_.
            pdws.Sort();

            Console.WriteLine("Older-format records, sorted by TOA and read back from FilePdw:");
            foreach (iPDW pdw in pdws)
            {
                Print(new FilePdw(pdw).ConvertToIntface());
            }

            // The frequency fields are divided by 1000 on conversion, so 9500500 prints as
            // 9500.500. _SignalType must fit in a byte, or conversion throws.
            var three = new PdwThree(0)
            {
                _RFCenterFreq = 9500500,
                _RFMinFreq = 9400000,
                _RFMaxFreq = 9600250,
                _PulseWidth = 120,
                _TOA = 55555,
                _PulsePower = -40.5f,
                _SignalType = 2
            };
            Console.WriteLine("Third-generation record:");
            Print(three.ConvertToIntface());
        }

        private static void Print(iPDW pdw)
        {
            Console.WriteLine(
                $"  #{pdw.PdwIndex} TOA {pdw.TOA}  RF {pdw.CenterFreq:F3} ({pdw.MinFreq:F3}..{pdw.MaxFreq:F3})  " +
                $"mid {pdw.MidCenterFreq}  PW {pdw.PulseWidth}  amp {pdw.Amplitude:F2}  type {pdw.PulseType}");
        }
    }
}
