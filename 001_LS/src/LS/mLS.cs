/*
 * Plain serializable value types that group settings: a named field with three pairs of PointF
 * arrays, a case with an enabled flag and four byte values, a scan count with resolution text, and
 * restart options.
 */
using System;
using System.Drawing;



namespace LS
{
    [Serializable]
    public struct FieldSet
    {
        public string field_Name;
        /// <summary>
        /// Arrays are references, so copying a FieldSet shares these point arrays rather than
        /// duplicating them.
        /// </summary>
        public PointF[] pfProtectZone1;
        public PointF[] pfAllProtectZone1;
        public PointF[] pfProtectZone2;
        public PointF[] pfAllProtectZone2;
        public PointF[] pfProtectZone3;
        public PointF[] pfAllProtectZone3;
    }

    [Serializable]
    public struct CaseSet
    {
        public bool bEnabled;
        public byte bZ1;
        public byte bZ2;
        public byte bZ3;
        public byte bZ4;
    }

    [Serializable]
    public struct Resolution
    {
        public int iScanTtimes;
        public string strResolution;
    }

    [Serializable]
    public struct Restart
    {
        public int RestartLocal;
        public bool bExternalMonitorActive;
    }
}
