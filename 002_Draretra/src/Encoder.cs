/*
 * Pairs a 16-bit Position value with a 16-bit Speed value.
 */
using System;
using System.Text;

namespace Draretra
{
    struct Encoder
    {
        public UInt16 Position;
        public UInt16 Speed;
    }
}
