/*
 * Holds unsigned 64-bit marks for one time span: an on-time value plus start and end TOA, offset
 * and position.
 */
using System;


namespace XInterface
{
    public class TimeLine
    {
        public UInt64 onTime { get; set; }

        public ulong startTOA {get;set;}

        public ulong startOffset {get;set;}

        public ulong endTOA {get;set;}

        public ulong endOffset { get; set; }

        public ulong startPosition { get; set; }

        public ulong endPosition { get; set; }
    }
}
