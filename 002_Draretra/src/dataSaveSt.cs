namespace Draretra
{
    //功能:原始数据缓存表
    struct dataSaveSt
    {
        public int iTotaPkgIndexNumber; //该包总包数
        public byte bSubPkgNum;         //该包子包数量
        public byte bSubPkgIndex;       //该包当前子包索引
        public int iRawDataLen;         //原始数据长度

        /// <summary>
        /// This struct does not size the array, and iRawDataLen is kept apart from its Length.
        /// </summary>
        public byte[] bSensData;        /* 原始数据数组 */
    }
}
