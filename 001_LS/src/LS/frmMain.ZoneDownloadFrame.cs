/*
 * Builds one protect-zone frame for a zone group and writes it to serialPort1. It picks the zone
 * 1, 2 or 3 point array from the group's FieldSet and sets a header byte and a selector byte. It
 * then stores each point's distance from the origin as a 16-bit value. The frame is copied into
 * the shared buffer bsnd, followed by a two-byte checksum from ps.DoCheckSum.
 */
using System;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;

namespace LS
{
    public partial class frmMain : Form
    {
        #region Serial communication related methods
        private void serialPortDownloadProtectZone(int iZoneGroup, int iProtectZone)
        {
            // Resets the shared counters iSendCount and iTimesToBreak for this new frame.
            iSendCount = 0;
            iTimesToBreak = 0;
            PointF[] pf;
            // iZoneGroup is 1-based, so it indexes alFieldSets at iZoneGroup - 1; any zone number
            // other than 1 or 2 selects zone 3.
            if (iProtectZone == 1)
                pf = ((FieldSet)ps.alFieldSets[iZoneGroup - 1]).pfAllProtectZone1;
            else if (iProtectZone == 2)
                pf = ((FieldSet)ps.alFieldSets[iZoneGroup - 1]).pfAllProtectZone2;
            else
                pf = ((FieldSet)ps.alFieldSets[iZoneGroup - 1]).pfAllProtectZone3;

            byte[] bCmd = new byte[1084];
            bCmd[0] = 0xAA;

            if (iProtectZone == 1)
            {
                if (iZoneGroup == 10)
                {
                    bCmd[1] = 0xA0;
                }
                else if (iZoneGroup == 14)
                {
                    bCmd[1] = 0xE0;
                }
                else if (iZoneGroup == 16)
                {
                    bCmd[1] = 0x0E;
                }
                else
                {
                    // The upper nibble holds the group and the lower nibble the zone, e.g. group 3
                    // gives 3*16+14 = 62 = 0x3E.
                    bCmd[1] = (byte)(iZoneGroup * 16 + 14);
                }
            }
            else if (iProtectZone == 2)
            {
                if (iProtectZone == 16)
                {
                    bCmd[1] = 0x0F;      
                }
                else
                {
                    bCmd[1] =(byte) (iZoneGroup * 16 + 15);
                }
            }
            else
            {
                if (iZoneGroup == 10)
                {
                    bCmd[1] = 0x9C;
                }
                else if (iZoneGroup == 16)
                {
                    bCmd[1] = 0x0D;
                }
                else
                {
                    bCmd[1] = (byte)(iZoneGroup * 16 + 13);
                }
            }

            byte[] bCheck = new byte[2];
            int iTemp = 0;
            for (int i = 0; i < Program.iPointCount; i++)
            {

                // The distance is truncated to an int, e.g. point (3,4) gives 5, sent as 0x00 then
                // 0x05.
                iTemp =(int) Math.Sqrt(Math.Pow(pf[i].X, 2) + Math.Pow(pf[i].Y, 2));
               
                // High byte first; point i fills bytes 2+2i and 3+2i, so iPointCount must stay at
                // or below 541 to fit 1084 bytes.
                bCmd[i * 2 + 2] = (byte)(iTemp >> 8);
                bCmd[i * 2 + 3] = (byte)(iTemp);

            }
            // bsnd must hold at least 1086 bytes, because the checksum over the 1084-byte command
            // is stored after it.
            bCmd.CopyTo(bsnd, 0);


            bCheck = ps.DoCheckSum(bCmd);//校验码
            bsnd[1084] = bCheck[0];
            bsnd[1085] = bCheck[1];
            // Clearing both buffers keeps stale bytes from mixing with this frame or its reply.
            this.serialPort1.DiscardInBuffer();
            this.serialPort1.DiscardOutBuffer();

            this.serialPort1.Write(bsnd, 0, 1086); 

        } 
        #endregion

    }
}
