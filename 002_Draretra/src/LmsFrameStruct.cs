/*
 * Groups the LMS frame fields: head and length indexes, found and processing flags, data length,
 * buffer and CRC values.
 */
using System;

namespace Draretra
{
    struct LmsFrameStruct
    {
        public byte LmsHeadIndex;
        public bool LmsFindHeadFlag;
        public byte LmsFrameLenIndex;
        public byte[] LmsFrameLen;
        public UInt32 LmsDataLen;
        public bool LmsFramePrcing;
        public UInt32 LmsDataIndex;
        public byte Lms_crc;
        /// <summary>
        /// Stays null until assigned, like LmsFrameLen, since a default struct allocates no arrays.
        /// </summary>
        public byte[] LmsBuf;
        //功能:LMS帧CRC校验结果
        //1：校验失败 0：校验成功 
        public byte Lms_crc_Flag;
    }
}
