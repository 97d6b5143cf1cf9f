/*
 * Holds two unsigned 32-bit values, a scan frequency and a measurement frequency.
 */
using System;

namespace Draretra
{
    struct Frequencys
    {
        public UInt32 ScanFrequency;
        public UInt32 MeasurementFrequency;
    }
}
