/*
 * Builds and sends one serial frame for a protection zone of a 1-based field set. The frame holds
 * a header byte, a command byte derived from the group and zone, each point's distance from the
 * origin as a big-endian 16-bit value, and a two-byte checksum from ps.DoCheckSum. The frame is
 * staged in the shared bsnd buffer and written after both port buffers are cleared.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Media;
using System.Windows.Forms;

namespace LaserProtect
{
    public partial class frmMain : Form
    {

        private void serialPortDownloadProtectZone(int iZoneGroup, int iProtectZone)
        {
            iSendCount = 0;
            iTimesToBreak = 0;
            PointF[] pfAll;
            // iZoneGroup is 1-based; any iProtectZone other than 1 or 2 selects zone 3.
            if (iProtectZone == 1)
            {
                pfAll = ((FieldSet)ps.alFieldSets[iZoneGroup - 1]).pfAllProtectZone1;
            }
            else if (iProtectZone == 2)
            {
                pfAll = ((FieldSet)ps.alFieldSets[iZoneGroup - 1]).pfAllProtectZone2;
            }
            else
            {
                pfAll = ((FieldSet)ps.alFieldSets[iZoneGroup - 1]).pfAllProtectZone3;
            }

            byte[] bTmp = new byte[1084];
            bTmp[0] = 0xAA; //Header
            if (iProtectZone == 1)
            {
                if (iZoneGroup == 10)
                {
                    bTmp[1] = 0xA0;
                }
                else if (iZoneGroup == 14)
                {
                    bTmp[1] = 0xE0;
                }
                else if (iZoneGroup == 16)
                {
                    bTmp[1] = 0x0E;
                }
                else
                {
                    // Group 3 gives 3*16+14 = 62 (0x3E); groups 10, 14 and 16 use fixed bytes
                    // instead.
                    bTmp[1] = (Byte)(iZoneGroup * 16 + 14);
                }
            }
            else if (iProtectZone == 2)
            {
                if (iProtectZone == 16)
                {
                    bTmp[1] = 0x0F;
                }
                else
                {
                    bTmp[1] = (Byte)(iZoneGroup * 16 + 15);
                }
            }
            else
            {
                if (iZoneGroup == 10)
                {
                    bTmp[1] = 0x9C;
                }
                else if (iZoneGroup == 16)
                {
                    bTmp[1] = 0x0D;
                }
                else
                {
                    bTmp[1] = (Byte)(iZoneGroup * 16 + 13);
                }
            }
            Byte[] bCheckSum = new byte[2];
            int iRadian = 0;

            // Each point takes two bytes from offset 2, so 541 points fill the 1084-byte body.
            for (int j = 0; j < Program.iPointCount; j++)
            {
                // The distance is truncated; point (300,400) gives 500, stored as 0x01 then 0xF4.
                iRadian = (Int32)Math.Sqrt(Math.Pow(pfAll[j].X, 2) + Math.Pow(pfAll[j].Y, 2));
                bTmp[j * 2 + 2] = (byte)(iRadian >> 8);
                bTmp[j * 2 + 3] = (byte)(iRadian);
            }
            bTmp.CopyTo(bsnd, 0);
            // The checksum covers the 1084-byte body and lands at 1084 and 1085, so bsnd must hold
            // at least 1086 bytes.
            bCheckSum = ps.DoCheckSum(bTmp);
            bsnd[1084] = bCheckSum[0];
            bsnd[1085] = bCheckSum[1];
            // Clearing both buffers drops stale input and unsent bytes before the frame goes out.
            serialPort1.DiscardInBuffer();
            serialPort1.DiscardOutBuffer();
            serialPort1.Write(bsnd, 0, 1086);
        }
    }
}
