/*
 * Groups a device number, a serial number and a raw status byte array.
 */
using System;

namespace Draretra
{
    struct DeviceInfo
    {
        public UInt16 DeviceNumber;
        public UInt32 SerialNumber;
        public byte[] DeviceStatus;
    }
}
