/*
 * Splits a timestamp into year, month, day, hour, minute, second and a 32-bit uSeconds field.
 */
using System;

namespace Draretra
{
    struct TimeInfo
    {
        public UInt16 Year;
        public byte Month;
        public byte Day;
        public byte Hour;
        public byte Minute;
        public byte Second;
        public UInt32 uSeconds;
    }
}
