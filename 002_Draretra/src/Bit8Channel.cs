/*
 * Same fields as Bit16Channel but with byte samples; nothing here keeps DataLenth equal to
 * Data.Count.
 */
using System;
using System.Collections.Generic;

namespace Draretra
{
    struct Bit8Channel
    {
        public string Content;
        public UInt32 ScaleFactor;
        public float ScaleFactorOffset;
        public UInt32 StartAngle;
        public UInt16 Steps;
        public UInt16 DataLenth;
        public List<byte> Data;
    }
}
