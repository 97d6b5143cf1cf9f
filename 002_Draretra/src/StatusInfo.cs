/*
 * Holds telegram and scan counters, two time values and raw digital input and output status bytes,
 * whose arrays are shared by copies.
 */
using System;

namespace Draretra
{
    struct StatusInfo
    {
        public UInt16 TelegramCounter;
        public UInt16 ScanCounter;
        public UInt32 TimeSinceStartup;
        public UInt32 TimeOfTransmission;
        public byte[] StatusOfDigitalInputs;
        public byte[] StatusOfDigitalOutputs;
        public UInt16 Reserved;
    }
}
