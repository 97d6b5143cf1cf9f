/*
 * Reads the device configuration back over the serial port as a step-by-step state machine driven
 * by the shared iProgressValue field. Each reply passed to serialPortUpload1 is checked and stored
 * into psUpdate or into one of the fs1 to fs16 boundary objects, and the handler then calls the
 * request method for the next step. Stages 0 to 66 use 8-byte frames to read a configured flag,
 * the scan-times value, the operate mode and four Z bytes for each of sixteen area groups, and
 * derive each group's bEnabled flag from those bytes. Stages 67 to 98 use 1086-byte frames to read
 * the zone 1 and zone 2 boundaries of enabled groups only, and serialPortReadNextProtectGroup
 * skips disabled groups. A bad or unexpected reply makes the handler resend the current request
 * instead of moving on, and every finishing path sets bDone, strTranslateResult and
 * iCommunictionMode to 2.
 */
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using System.Drawing.Drawing2D;
using System.Management;
using DraretraRadarDriver;


namespace LaserProtect
{
    public partial class frmMain : Form
    {

        #region 串口回应转帧
        /// <summary>
        /// Chinese numerals one to sixteen, indexed by zero-based group index, so strGroupNames[0]
        /// names group one and strGroupNames[15] names group sixteen; they only fill the status
        /// text and never reach the device.
        /// </summary>
        private static readonly string[] strGroupNames = { "一", "二", "三", "四", "五", "六", "七", "八", "九", "十", "十一", "十二", "十三", "十四", "十五", "十六" };

        //从区域组iStartIndex开始查找第一个启用的区域组，读取其防护区1边界
        private void serialPortReadNextProtectGroup(int iStartIndex)
        {
            // Scans group indexes from iStartIndex up to 15 and stops at the first enabled one. If
            // none is enabled, for example when iStartIndex is 16, nothing is sent and
            // iProgressValue is left as it was. Every caller in this file first checks that some
            // group from that index on is enabled, so the scan finds one.
            for (int k = iStartIndex; k < 16; k++)
            {
                if (psUpdate.caseset[k].bEnabled)
                {
                    // Each group takes two boundary stages, 67 + 2k for zone 1 and 68 + 2k for
                    // zone 2. For example, k = 0 gives 67, k = 4 gives 75 and k = 15 gives 97,
                    // which are exactly the case labels that handle those zone 1 replies.
                    iProgressValue = 67 + k * 2;
                    // The status text is set before the request goes out, so it describes the
                    // reply now awaited; the helper only ever starts a zone 1 read, and the
                    // matching zone 2 text is set by the stage that handles the zone 1 reply.
                    strContent = "读取区域组" + strGroupNames[k] + "防护区1边界";
                    // Device group numbers are one-based while caseset and strGroupNames are
                    // zero-based, hence k + 1; for k = 0 this asks for zone 1 of group 1.
                    serialPortUploadProtectZone(k + 1, 1);
                    // Returning at once keeps a single request outstanding; if the loop went on,
                    // later enabled groups would also be requested while iProgressValue described
                    // only the last one.
                    return;
                }
            }
        }

        //有命令码
        private void serialPortUpload1(byte[] bDatasHaveRead)
        {
            // The whole handler sits in one try block. Any exception thrown by frame handling, a
            // serial write or the UI Invoke ends this call with a message box, no retry is sent
            // from here, and iProgressValue keeps whatever value it held when the throw happened.
            try
            {
            // Stages below 67 expect 8-byte register replies, and stages 67 and above expect
            // 1086-byte boundary frames, so the stage alone decides how the incoming bytes are
            // framed.
            if (iProgressValue < 67)
            {
                // Working copy of one short frame; it stays zero-filled when no 0xAA start byte is
                // found, and that zero-filled buffer then goes to CheckData unchanged.
                byte[] bZipdata1 = new byte[8];
                // The bound Length - 7 keeps i + 7 inside the buffer: an 8-byte buffer is scanned
                // only at i = 0, and a buffer shorter than 8 bytes is not scanned at all. The
                // first 0xAA found wins, even if it belongs to a partial earlier frame.
                for (int i = 0; i < bDatasHaveRead.Length - 7; i++)
                {
                    if (bDatasHaveRead[i] == 0xAA)
                    {
                        for (int n = 0; n < 8; n++)
                        {
                            bZipdata1[n] = bDatasHaveRead[i + n];
                        }
                        // Only the first candidate frame in the buffer is used; any later frame in
                        // the same read is ignored.
                        break;
                    }
                }

                // A reply is acted on only if CheckData accepts all eight bytes and byte 1 is
                // 0xA5. Anything else, including a zero-filled buffer, goes to the resend branch
                // and does not advance the stage.
                if (CheckData(bZipdata1) && bZipdata1[1] == 0xA5)
                {//8个数据校验无误
                    // The register address is big-endian in bytes 2 and 3. For example, bytes 0x00
                    // and 0x44 give 0 * 256 + 68 = 0x0044, the operate-mode address that stage 2
                    // waits for.
                    int iDataAddr = bZipdata1[2] * 256 + bZipdata1[3];
                    // Every stage from 0 to 66 has a case. In each one, a matching address stores
                    // byte 5 and moves to the next stage, and any other address repeats the
                    // current request without changing iProgressValue.
                    switch (iProgressValue)
                    {
                        // Stage 0 is the only short-frame stage that does not compare iDataAddr;
                        // it decides from the value byte alone.
                        case 0:
                            {
                                #region 0
                                // Only a value byte of exactly 1 continues the read; 0, 2 or any
                                // other value is treated as an unconfigured device, and the whole
                                // sequence ends here.
                                if (bZipdata1[5] == 1)
                                {
                                    strContent = "读取采用次数配置";
                                    iProgressValue = 1;
                                    // ReadSample is also what stage 1 calls again on an address
                                    // mismatch, so it is the request whose reply stage 1 expects.
                                    ReadSample();
                                }
                                else
                                {
                                    strContent = "设备没有配置！";
                                    // This path reports success even though nothing was read, so
                                    // callers polling bDone and strTranslateResult see a finished
                                    // read with an empty configuration.
                                    strTranslateResult = "读取配置成功！";
                                    bDone = true;
                                    // 2 is the mode value that every completion path in this
                                    // handler sets once reading has stopped.
                                    iCommunictionMode = 2;

                                    // Invoke runs InitTools on the form's UI thread and blocks
                                    // this thread until it returns, as Windows Forms requires for
                                    // any code that touches controls.
                                    this.Invoke(new myDedegateControl(() => { InitTools(); }));
                                }
                                #endregion
                                break;
                            }
                        case 1:
                            {
                                #region 1
                                // Address 0x0010 carries the scan-times byte. A reply for any
                                // other address, such as a late duplicate of the stage 0 reply, is
                                // ignored, ReadSample is sent again and the stage stays at 1.
                                if (iDataAddr == 0x0010)
                                {
                                    // The raw byte is stored without range checks, so iScanTtimes
                                    // can take any value from 0 to 255.
                                    psUpdate.resolution.iScanTtimes = bZipdata1[5];
                                    iProgressValue = 2;
                                    strContent = "读取操作模式";
                                    serialPortReadOperateMode();
                                }
                                else
                                    ReadSample();
                                #endregion
                                break;
                            }
                        case 2:
                            {
                                #region 2
                                // On a mismatch, serialPortReadOperateMode is repeated and the
                                // stage stays at 2 until a reply for 0x0044 arrives.
                                if (iDataAddr == 0x0044)//读取操作模式
                                {
                                    // Maps the device's mode byte onto the program's numbering by
                                    // shifting it by two modulo 4. Byte 0 gives 2, 1 gives 3, 2
                                    // gives 0 and 3 gives 1; a byte of 5 gives (5 + 2) % 4 = 3.
                                    psUpdate.iOperateMode = (bZipdata1[5] + 2) % 4;
                                    iProgressValue = 3;
                                    strContent = "读取区域组一Z1配置";
                                    // Starts the Z-byte reads. From here on, the argument to
                                    // ReadCaseSet always equals the address that the next stage
                                    // compares iDataAddr against, so stage 3 waits for address 0.
                                    ReadCaseSet(0);
                                }
                                else
                                    serialPortReadOperateMode();
                                #endregion
                                break;
                            }

                        case 3:
                            {
                                #region 3
                                // Groups 1 to 4 sit at addresses 0x00 to 0x0f, four bytes each,
                                // with group g, Zn at 4 * (g - 1) + (n - 1). For example, group 1
                                // Z1 is at 0, and group 3 Z2 is at 8 + 1 = 9.
                                if (iDataAddr == 0x0000)//读取第1个区域Z1屏蔽配置
                                {
                                    // Only byte 5 is kept; byte 4 of the short frame is not read
                                    // anywhere in this handler.
                                    psUpdate.caseset[0].bZ1 = bZipdata1[5];
                                    iProgressValue = 4;
                                    strContent = "读取区域组一Z2配置";
                                    ReadCaseSet(1);
                                }
                                else
                                    ReadCaseSet(0);
                                #endregion
                                break;
                            }
                        case 4:
                            {
                                #region 4
                                // Expects group 1 Z2 at address 1. A match asks for address 2
                                // next; anything else repeats ReadCaseSet(1) and the stage stays
                                // at 4.
                                if (iDataAddr == 0x0001)//读取第1个区域Z2屏蔽配置
                                {
                                    psUpdate.caseset[0].bZ2 = bZipdata1[5];
                                    iProgressValue = 5;
                                    strContent = "读取区域组一Z3配置";
                                    ReadCaseSet(2);
                                }
                                else
                                    ReadCaseSet(1);
                                #endregion
                                break;
                            }
                        case 5:
                            {
                                #region 5
                                // Expects group 1 Z3 at address 2. On success the request for
                                // address 3 is sent, and that is the last Z byte of group 1.
                                if (iDataAddr == 0x0002)//读取第1个区域Z3屏蔽配置
                                {
                                    psUpdate.caseset[0].bZ3 = bZipdata1[5];
                                    iProgressValue = 6;
                                    strContent = "读取区域组一Z4配置";
                                    ReadCaseSet(3);
                                }
                                else
                                    ReadCaseSet(2);
                                #endregion
                                break;
                            }
                        case 6:
                            {
                                #region 6
                                // Expects group 1 Z4 at address 3. The enabled flag is derived
                                // only after this fourth byte is stored, because the sum below
                                // reads all four fields.
                                if (iDataAddr == 0x0003)//读取第1个区域Z4屏蔽配置
                                {
                                    psUpdate.caseset[0].bZ4 = bZipdata1[5];
                                    // A group counts as enabled when any of its four Z bytes is
                                    // nonzero. Bytes 0,0,0,0 give false, and 0,0,2,0 give true.
                                    // The bytes are added as int, so four values of 255 sum to
                                    // 1020 without overflow.
                                    psUpdate.caseset[0].bEnabled = (psUpdate.caseset[0].bZ1 + psUpdate.caseset[0].bZ2 + psUpdate.caseset[0].bZ3 + psUpdate.caseset[0].bZ4 > 0) ? true : false;
                                    iProgressValue = 7;
                                    strContent = "读取区域组二Z1配置";
                                    // Group 2 starts at address 4, which is 4 * (2 - 1), and stage
                                    // 7 expects exactly that address.
                                    ReadCaseSet(4);
                                }
                                else
                                    ReadCaseSet(3);
                                #endregion
                                break;
                            }
                        case 7:
                            {
                                #region 7
                                // Group 2 Z1 is at address 4. On a mismatch, ReadCaseSet(4)
                                // repeats and the stage stays at 7.
                                if (iDataAddr == 0x0004)//读取第2个区域Z1屏蔽配置
                                {
                                    psUpdate.caseset[1].bZ1 = bZipdata1[5];
                                    iProgressValue = 8;
                                    strContent = "读取区域组二Z2配置";
                                    ReadCaseSet(5);
                                }
                                else
                                    ReadCaseSet(4);
                                #endregion
                                break;
                            }
                        case 8:
                            {
                                #region 8
                                // Group 2 Z2 is at 4 + 1 = 5; on success the request for address 6
                                // follows.
                                if (iDataAddr == 0x0005)//读取第2个区域Z2屏蔽配置
                                {
                                    psUpdate.caseset[1].bZ2 = bZipdata1[5];
                                    iProgressValue = 9;
                                    strContent = "读取区域组二Z3配置";
                                    ReadCaseSet(6);
                                }
                                else
                                    ReadCaseSet(5);
                                #endregion
                                break;
                            }
                        case 9:
                            {
                                #region 9
                                // Group 2 Z3 is at address 6; the next request asks for address 7,
                                // the last Z byte of group 2.
                                if (iDataAddr == 0x0006)//读取第2个区域Z3屏蔽配置
                                {
                                    psUpdate.caseset[1].bZ3 = bZipdata1[5];
                                    iProgressValue = 10;
                                    strContent = "读取区域组二Z4配置";
                                    ReadCaseSet(7);
                                }
                                else
                                    ReadCaseSet(6);
                                #endregion
                                break;
                            }
                        case 10:
                            {
                                #region 10
                                // Group 2 Z4 is at address 7. After it is stored,
                                // caseset[1].bEnabled is derived by the same any-nonzero rule used
                                // for group 1.
                                if (iDataAddr == 0x0007)//读取第2个区域Z4屏蔽配置
                                {
                                    psUpdate.caseset[1].bZ4 = bZipdata1[5];
                                    // For example, Z bytes 0,0,0,1 sum to 1, so group 2 is marked
                                    // enabled and its boundaries will be read in stages 69 and 70.
                                    psUpdate.caseset[1].bEnabled = (psUpdate.caseset[1].bZ1 + psUpdate.caseset[1].bZ2 + psUpdate.caseset[1].bZ3 + psUpdate.caseset[1].bZ4 > 0) ? true : false;
                                    iProgressValue = 11;
                                    strContent = "读取区域组三Z1配置";
                                    ReadCaseSet(8);
                                }
                                else
                                    ReadCaseSet(7);
                                #endregion
                                break;
                            }
                        case 11:
                            {
                                #region 11
                                // Group 3 starts at 4 * 2 = 8 = 0x0008. A reply for another
                                // address repeats ReadCaseSet(8).
                                if (iDataAddr == 0x0008)//读取第3个区域Z1屏蔽配置
                                {
                                    psUpdate.caseset[2].bZ1 = bZipdata1[5];
                                    iProgressValue = 12;
                                    strContent = "读取区域组三Z2配置";
                                    ReadCaseSet(9);
                                }
                                else
                                    ReadCaseSet(8);
                                #endregion
                                break;
                            }
                        case 12:
                            {
                                #region 12
                                // Group 3 Z2 is at 8 + 1 = 9; stage 12 then asks for address 10.
                                if (iDataAddr == 0x0009)//读取第3个区域Z2屏蔽配置
                                {
                                    psUpdate.caseset[2].bZ2 = bZipdata1[5];
                                    iProgressValue = 13;
                                    strContent = "读取区域组三Z3配置";
                                    ReadCaseSet(10);
                                }
                                else
                                    ReadCaseSet(9);
                                #endregion
                                break;
                            }
                        case 13:
                            {
                                #region 13
                                // Group 3 Z3 is at 8 + 2 = 10 = 0x000a; the argument 11 on success
                                // is 0x000b, which stage 14 expects.
                                if (iDataAddr == 0x000a)//读取第3个区域Z3屏蔽配置
                                {
                                    psUpdate.caseset[2].bZ3 = bZipdata1[5];
                                    iProgressValue = 14;
                                    strContent = "读取区域组三Z4配置";
                                    ReadCaseSet(11);
                                }
                                else
                                    ReadCaseSet(10);
                                #endregion
                                break;
                            }
                        case 14:
                            {
                                #region 14
                                // Group 3 Z4 is at 0x000b; after storing it, caseset[2].bEnabled
                                // is derived.
                                if (iDataAddr == 0x000b)//读取第3个区域Z4屏蔽配置
                                {
                                    psUpdate.caseset[2].bZ4 = bZipdata1[5];
                                    // Group 3 is enabled when any of its four bytes is nonzero,
                                    // and that flag later decides whether stages 71 and 72 run.
                                    psUpdate.caseset[2].bEnabled = (psUpdate.caseset[2].bZ1 + psUpdate.caseset[2].bZ2 + psUpdate.caseset[2].bZ3 + psUpdate.caseset[2].bZ4 > 0) ? true : false;
                                    iProgressValue = 15;
                                    strContent = "读取区域组四Z1配置";
                                    ReadCaseSet(12);
                                }
                                else
                                    ReadCaseSet(11);
                                #endregion
                                break;
                            }
                        case 15:
                            {
                                #region 15
                                // Group 4 starts at 4 * 3 = 12 = 0x000c, the first of the last
                                // four addresses in the 0x00 to 0x0f block.
                                if (iDataAddr == 0x000c)////读取第4个区域Z1屏蔽配置
                                {
                                    psUpdate.caseset[3].bZ1 = bZipdata1[5];
                                    iProgressValue = 16;
                                    strContent = "读取区域组四Z2配置";
                                    ReadCaseSet(13);
                                }
                                else
                                    ReadCaseSet(12);
                                #endregion
                                break;
                            }
                        case 16:
                            {
                                #region 16
                                // Group 4 Z2 is at 0x000d; the retry on a mismatch repeats
                                // ReadCaseSet(13), which is the same address.
                                if (iDataAddr == 0x000d)////读取第4个区域Z2屏蔽配置
                                {
                                    psUpdate.caseset[3].bZ2 = bZipdata1[5];
                                    iProgressValue = 17;
                                    strContent = "读取区域组四Z3配置";
                                    ReadCaseSet(14);
                                }
                                else
                                    ReadCaseSet(13);
                                #endregion
                                break;
                            }
                        case 17:
                            {
                                #region 17
                                // Group 4 Z3 is at 0x000e; on success ReadCaseSet(15) asks for
                                // 0x000f.
                                if (iDataAddr == 0x000e)//读取第4个区域Z3屏蔽配置
                                {
                                    psUpdate.caseset[3].bZ3 = bZipdata1[5];
                                    iProgressValue = 18;
                                    strContent = "读取区域组四Z4配置";
                                    ReadCaseSet(15);
                                }
                                else
                                    ReadCaseSet(14);
                                #endregion
                                break;
                            }
                        case 18:
                            {
                                #region 18
                                // Group 4 Z4 is at 0x000f, the end of the contiguous block used by
                                // groups 1 to 4.
                                if (iDataAddr == 0x000f)//读取第4个区域Z4屏蔽配置
                                {
                                    psUpdate.caseset[3].bZ4 = bZipdata1[5];
                                    psUpdate.caseset[3].bEnabled = (psUpdate.caseset[3].bZ1 + psUpdate.caseset[3].bZ2 + psUpdate.caseset[3].bZ3 + psUpdate.caseset[3].bZ4 > 0) ? true : false;
                                    iProgressValue = 19;
                                    strContent = "读取区域组五Z1配置";
                                    // The next read jumps from 0x0f to 19 = 0x13. This step passes
                                    // over 0x10, the scan-times address read at stage 1, and also
                                    // 0x11 and 0x12, which no stage reads.
                                    ReadCaseSet(19);
                                }
                                else
                                    ReadCaseSet(15);
                                #endregion
                                break;
                            }
                        case 19:
                            {
                                #region 19
                                // Groups 5 to 14 are laid out from 0x13, with group g, Zn at 0x13
                                // + 4 * (g - 5) + (n - 1). For example, group 5 Z1 is at 0x13 and
                                // group 14 Z4 is at 19 + 36 + 3 = 58 = 0x3a.
                                if (iDataAddr == 0x0013)//读取第5个区域Z1屏蔽配置
                                {
                                    psUpdate.caseset[4].bZ1 = bZipdata1[5];
                                    iProgressValue = 20;
                                    strContent = "读取区域组五Z2配置";
                                    ReadCaseSet(20);
                                }
                                else
                                    ReadCaseSet(19);
                                #endregion
                                break;
                            }
                        case 20:
                            {
                                #region 20
                                // Group 5 Z2 is at 0x14 = 20; the retry repeats ReadCaseSet(20).
                                if (iDataAddr == 0x0014)////读取第5个区域Z2屏蔽配置
                                {
                                    psUpdate.caseset[4].bZ2 = bZipdata1[5];
                                    iProgressValue = 21;
                                    strContent = "读取区域组五Z3配置";
                                    ReadCaseSet(21);
                                }
                                else
                                    ReadCaseSet(20);
                                #endregion
                                break;
                            }
                        case 21:
                            {
                                #region 21
                                // Group 5 Z3 is at 0x15 = 21; on success address 22 is requested.
                                if (iDataAddr == 0x0015)//读取第5个区域Z3屏蔽配置
                                {
                                    psUpdate.caseset[4].bZ3 = bZipdata1[5];
                                    iProgressValue = 22;
                                    strContent = "读取区域组五Z4配置";
                                    ReadCaseSet(22);
                                }
                                else
                                    ReadCaseSet(21);
                                #endregion
                                break;
                            }
                        case 22:
                            {
                                #region 22
                                // Group 5 Z4 is at 0x16 = 22; after storing it,
                                // caseset[4].bEnabled is derived.
                                if (iDataAddr == 0x0016)//读取第5个区域Z4屏蔽配置
                                {
                                    psUpdate.caseset[4].bZ4 = bZipdata1[5];
                                    // This flag is what serialPortReadNextProtectGroup tests at
                                    // index 4 when it picks the next boundary read.
                                    psUpdate.caseset[4].bEnabled = (psUpdate.caseset[4].bZ1 + psUpdate.caseset[4].bZ2 + psUpdate.caseset[4].bZ3 + psUpdate.caseset[4].bZ4 > 0) ? true : false;
                                    iProgressValue = 23;
                                    strContent = "读取区域组六Z1配置";
                                    ReadCaseSet(23);
                                }
                                else
                                    ReadCaseSet(22);
                                #endregion
                                break;
                            }
                        case 23:
                            {
                                #region 23
                                // Group 6 starts at 0x13 + 4 = 0x17 = 23, and the retry sends 23
                                // again.
                                if (iDataAddr == 0x0017)//读取第6个区域Z1屏蔽配置
                                {
                                    psUpdate.caseset[5].bZ1 = bZipdata1[5];
                                    iProgressValue = 24;
                                    strContent = "读取区域组六Z2配置";
                                    ReadCaseSet(24);
                                }
                                else
                                    ReadCaseSet(23);
                                #endregion
                                break;
                            }
                        case 24:
                            {
                                #region 24
                                // Group 6 Z2 is at 0x18 = 24; on success ReadCaseSet(25) asks for
                                // Z3.
                                if (iDataAddr == 0x0018)////读取第6个区域Z2屏蔽配置
                                {
                                    psUpdate.caseset[5].bZ2 = bZipdata1[5];
                                    iProgressValue = 25;
                                    strContent = "读取区域组六Z3配置";
                                    ReadCaseSet(25);
                                }
                                else
                                    ReadCaseSet(24);
                                #endregion
                                break;
                            }
                        case 25:
                            {
                                #region 25
                                // Group 6 Z3 is at 0x19 = 25; the next request is for 26.
                                if (iDataAddr == 0x0019)//读取第6个区域Z3屏蔽配置
                                {
                                    psUpdate.caseset[5].bZ3 = bZipdata1[5];
                                    iProgressValue = 26;
                                    strContent = "读取区域组六Z4配置";
                                    ReadCaseSet(26);
                                }
                                else
                                    ReadCaseSet(25);
                                #endregion
                                break;
                            }
                        case 26:
                            {
                                #region 26
                                // Group 6 Z4 is at 0x1a = 26; after storing it,
                                // caseset[5].bEnabled is set.
                                if (iDataAddr == 0x001a)//读取第6个区域Z4屏蔽配置
                                {
                                    psUpdate.caseset[5].bZ4 = bZipdata1[5];
                                    // If Z bytes 0,0,0,0 arrive, group 6 stays disabled and its
                                    // boundary stages 77 and 78 are skipped later.
                                    psUpdate.caseset[5].bEnabled = (psUpdate.caseset[5].bZ1 + psUpdate.caseset[5].bZ2 + psUpdate.caseset[5].bZ3 + psUpdate.caseset[5].bZ4 > 0) ? true : false;
                                    iProgressValue = 27;
                                    strContent = "读取区域组七Z1配置";
                                    ReadCaseSet(27);
                                }
                                else
                                    ReadCaseSet(26);
                                #endregion
                                break;
                            }
                        case 27:
                            {
                                #region 27
                                // Group 7 starts at 0x13 + 8 = 0x1b = 27.
                                if (iDataAddr == 0x001b)//读取第7个区域Z1屏蔽配置
                                {
                                    psUpdate.caseset[6].bZ1 = bZipdata1[5];
                                    iProgressValue = 28;
                                    strContent = "读取区域组七Z2配置";
                                    ReadCaseSet(28);
                                }
                                else
                                    ReadCaseSet(27);
                                #endregion
                                break;
                            }
                        case 28:
                            {
                                #region 28
                                // Group 7 Z2 is at 0x1c = 28; the retry repeats 28.
                                if (iDataAddr == 0x001c)////读取第7个区域Z2屏蔽配置
                                {
                                    psUpdate.caseset[6].bZ2 = bZipdata1[5];
                                    iProgressValue = 29;
                                    strContent = "读取区域组七Z3配置";
                                    ReadCaseSet(29);
                                }
                                else
                                    ReadCaseSet(28);
                                #endregion
                                break;
                            }
                        case 29:
                            {
                                #region 29
                                // Group 7 Z3 is at 0x1d = 29; on success ReadCaseSet(30) asks for
                                // Z4.
                                if (iDataAddr == 0x001d)//读取第7个区域Z3屏蔽配置
                                {
                                    psUpdate.caseset[6].bZ3 = bZipdata1[5];
                                    iProgressValue = 30;
                                    strContent = "读取区域组七Z4配置";
                                    ReadCaseSet(30);
                                }
                                else
                                    ReadCaseSet(29);
                                #endregion
                                break;
                            }
                        case 30:
                            {
                                #region 30
                                // Group 7 Z4 is at 0x1e = 30; after it is stored,
                                // caseset[6].bEnabled is derived.
                                if (iDataAddr == 0x001e)//读取第7个区域Z4屏蔽配置
                                {
                                    psUpdate.caseset[6].bZ4 = bZipdata1[5];
                                    // The same any-nonzero rule applies; for example, bytes
                                    // 3,0,0,0 make group 7 enabled.
                                    psUpdate.caseset[6].bEnabled = (psUpdate.caseset[6].bZ1 + psUpdate.caseset[6].bZ2 + psUpdate.caseset[6].bZ3 + psUpdate.caseset[6].bZ4 > 0) ? true : false;
                                    iProgressValue = 31;
                                    strContent = "读取区域组八Z1配置";
                                    ReadCaseSet(31);
                                }
                                else
                                    ReadCaseSet(30);
                                #endregion
                                break;
                            }
                        case 31:
                            {
                                #region 31
                                // Group 8 starts at 0x13 + 12 = 0x1f = 31.
                                if (iDataAddr == 0x001f)//读取第8个区域Z1屏蔽配置
                                {
                                    psUpdate.caseset[7].bZ1 = bZipdata1[5];
                                    iProgressValue = 32;
                                    strContent = "读取区域组八Z2配置";
                                    ReadCaseSet(32);
                                }
                                else
                                    ReadCaseSet(31);
                                #endregion
                                break;
                            }
                        case 32:
                            {
                                #region 32
                                // Group 8 Z2 is at 0x20 = 32; on success address 33 is requested.
                                if (iDataAddr == 0x0020)////读取第8个区域Z2屏蔽配置
                                {
                                    psUpdate.caseset[7].bZ2 = bZipdata1[5];
                                    iProgressValue = 33;
                                    strContent = "读取区域组八Z3配置";
                                    ReadCaseSet(33);
                                }
                                else
                                    ReadCaseSet(32);
                                #endregion
                                break;
                            }
                        case 33:
                            {
                                #region 33
                                // Group 8 Z3 is at 0x21 = 33; the next request is for 34.
                                if (iDataAddr == 0x0021)//读取第8个区域Z3屏蔽配置
                                {
                                    psUpdate.caseset[7].bZ3 = bZipdata1[5];
                                    iProgressValue = 34;
                                    strContent = "读取区域组八Z4配置";
                                    ReadCaseSet(34);
                                }
                                else
                                    ReadCaseSet(33);
                                #endregion
                                break;
                            }
                        case 34:
                            {
                                #region 34
                                // Group 8 Z4 is at 0x22 = 34; after storing it,
                                // caseset[7].bEnabled is derived.
                                if (iDataAddr == 0x0022)//读取第8个区域Z4屏蔽配置
                                {
                                    psUpdate.caseset[7].bZ4 = bZipdata1[5];
                                    // The flag for index 7 decides whether boundary stages 81 and
                                    // 82 run.
                                    psUpdate.caseset[7].bEnabled = (psUpdate.caseset[7].bZ1 + psUpdate.caseset[7].bZ2 + psUpdate.caseset[7].bZ3 + psUpdate.caseset[7].bZ4 > 0) ? true : false;
                                    iProgressValue = 35;
                                    strContent = "读取区域组九Z1配置";
                                    ReadCaseSet(35);
                                }
                                else
                                    ReadCaseSet(34);
                                #endregion
                                break;
                            }
                        case 35:
                            {
                                #region 35
                                // Group 9 starts at 0x13 + 16 = 0x23 = 35.
                                if (iDataAddr == 0x0023)//读取第9个区域Z1屏蔽配置
                                {
                                    psUpdate.caseset[8].bZ1 = bZipdata1[5];
                                    iProgressValue = 36;
                                    strContent = "读取区域组九Z2配置";
                                    ReadCaseSet(36);
                                }
                                else
                                    ReadCaseSet(35);
                                #endregion
                                break;
                            }
                        case 36:
                            {
                                #region 36
                                // Group 9 Z2 is at 0x24 = 36; the retry repeats 36.
                                if (iDataAddr == 0x0024)////读取第9个区域Z2屏蔽配置
                                {
                                    psUpdate.caseset[8].bZ2 = bZipdata1[5];
                                    iProgressValue = 37;
                                    strContent = "读取区域组九Z3配置";
                                    ReadCaseSet(37);
                                }
                                else
                                    ReadCaseSet(36);
                                #endregion
                                break;
                            }
                        case 37:
                            {
                                #region 37
                                // Group 9 Z3 is at 0x25 = 37; on success ReadCaseSet(38) asks for
                                // Z4.
                                if (iDataAddr == 0x0025)//读取第9个区域Z3屏蔽配置
                                {
                                    psUpdate.caseset[8].bZ3 = bZipdata1[5];
                                    iProgressValue = 38;
                                    strContent = "读取区域组九Z4配置";
                                    ReadCaseSet(38);
                                }
                                else
                                    ReadCaseSet(37);
                                #endregion
                                break;
                            }
                        case 38:
                            {
                                #region 38
                                // Group 9 Z4 is at 0x26 = 38; after it is stored,
                                // caseset[8].bEnabled is derived.
                                if (iDataAddr == 0x0026)//读取第9个区域Z4屏蔽配置
                                {
                                    psUpdate.caseset[8].bZ4 = bZipdata1[5];
                                    // A single nonzero byte among the four, for example 0,0,5,0,
                                    // is enough to enable group 9.
                                    psUpdate.caseset[8].bEnabled = (psUpdate.caseset[8].bZ1 + psUpdate.caseset[8].bZ2 + psUpdate.caseset[8].bZ3 + psUpdate.caseset[8].bZ4 > 0) ? true : false;
                                    iProgressValue = 39;
                                    strContent = "读取区域组十Z1配置";
                                    ReadCaseSet(39);
                                }
                                else
                                    ReadCaseSet(38);
                                #endregion
                                break;
                            }
                        case 39:
                            {
                                #region 39
                                // Group 10 starts at 0x13 + 20 = 0x27 = 39.
                                if (iDataAddr == 0x0027)//读取第10个区域Z1屏蔽配置
                                {
                                    psUpdate.caseset[9].bZ1 = bZipdata1[5];
                                    iProgressValue = 40;
                                    strContent = "读取区域组十Z2配置";
                                    ReadCaseSet(40);
                                }
                                else
                                    ReadCaseSet(39);
                                #endregion
                                break;
                            }
                        case 40:
                            {
                                #region 40
                                // Group 10 Z2 is at 0x28 = 40; on success address 41 is requested.
                                if (iDataAddr == 0x0028)////读取第10个区域Z2屏蔽配置
                                {
                                    psUpdate.caseset[9].bZ2 = bZipdata1[5];
                                    iProgressValue = 41;
                                    strContent = "读取区域组十Z3配置";
                                    ReadCaseSet(41);
                                }
                                else
                                    ReadCaseSet(40);
                                #endregion
                                break;
                            }
                        case 41:
                            {
                                #region 41
                                // Group 10 Z3 is at 0x29 = 41; the next request is for 42.
                                if (iDataAddr == 0x0029)//读取第10个区域Z3屏蔽配置
                                {
                                    psUpdate.caseset[9].bZ3 = bZipdata1[5];
                                    iProgressValue = 42;
                                    strContent = "读取区域组十Z4配置";
                                    ReadCaseSet(42);
                                }
                                else
                                    ReadCaseSet(41);
                                #endregion
                                break;
                            }
                        case 42:
                            {
                                #region 42
                                // Group 10 Z4 is at 0x2a = 42; after storing it,
                                // caseset[9].bEnabled is derived.
                                if (iDataAddr == 0x002a)//读取第10个区域Z4屏蔽配置
                                {
                                    psUpdate.caseset[9].bZ4 = bZipdata1[5];
                                    // The flag for index 9 is tested by the completion checks of
                                    // every earlier boundary stage.
                                    psUpdate.caseset[9].bEnabled = (psUpdate.caseset[9].bZ1 + psUpdate.caseset[9].bZ2 + psUpdate.caseset[9].bZ3 + psUpdate.caseset[9].bZ4 > 0) ? true : false;
                                    iProgressValue = 43;
                                    strContent = "读取区域组十一Z1配置";
                                    ReadCaseSet(43);
                                }
                                else
                                    ReadCaseSet(42);
                                #endregion
                                break;
                            }
                        case 43:
                            {
                                #region 43
                                // Group 11 starts at 0x13 + 24 = 0x2b = 43.
                                if (iDataAddr == 0x002b)//读取第11个区域Z1屏蔽配置
                                {
                                    psUpdate.caseset[10].bZ1 = bZipdata1[5];
                                    iProgressValue = 44;
                                    strContent = "读取区域组十一Z2配置";
                                    ReadCaseSet(44);
                                }
                                else
                                    ReadCaseSet(43);
                                #endregion
                                break;
                            }
                        case 44:
                            {
                                #region 44
                                // Group 11 Z2 is at 0x2c = 44; the retry repeats 44.
                                if (iDataAddr == 0x002c)//读取第11个区域Z2屏蔽配置
                                {
                                    psUpdate.caseset[10].bZ2 = bZipdata1[5];
                                    iProgressValue = 45;
                                    strContent = "读取区域组十一Z3配置";
                                    ReadCaseSet(45);
                                }
                                else
                                    ReadCaseSet(44);
                                #endregion
                                break;
                            }
                        case 45:
                            {
                                #region 45
                                // Group 11 Z3 is at 0x2d = 45; on success ReadCaseSet(46) asks for
                                // Z4.
                                if (iDataAddr == 0x002d)//读取第11个区域Z3屏蔽配置
                                {
                                    psUpdate.caseset[10].bZ3 = bZipdata1[5];
                                    iProgressValue = 46;
                                    strContent = "读取区域组十一Z4配置";
                                    ReadCaseSet(46);
                                }
                                else
                                    ReadCaseSet(45);
                                #endregion
                                break;
                            }
                        case 46:
                            {
                                #region 46
                                // Group 11 Z4 is at 0x2e = 46; after it is stored,
                                // caseset[10].bEnabled is derived.
                                if (iDataAddr == 0x002e)//读取第11个区域Z4屏蔽配置
                                {
                                    psUpdate.caseset[10].bZ4 = bZipdata1[5];
                                    // When bytes 0,0,0,0 arrive, group 11 stays disabled and its
                                    // stages 87 and 88 are skipped.
                                    psUpdate.caseset[10].bEnabled = (psUpdate.caseset[10].bZ1 + psUpdate.caseset[10].bZ2 + psUpdate.caseset[10].bZ3 + psUpdate.caseset[10].bZ4 > 0) ? true : false;
                                    iProgressValue = 47;
                                    strContent = "读取区域组十二Z1配置";
                                    ReadCaseSet(47);
                                }
                                else
                                    ReadCaseSet(46);
                                #endregion
                                break;
                            }
                        case 47:
                            {
                                #region 47
                                // Group 12 starts at 0x13 + 28 = 0x2f = 47.
                                if (iDataAddr == 0x002f)//读取第12个区域Z1屏蔽配置
                                {
                                    psUpdate.caseset[11].bZ1 = bZipdata1[5];
                                    iProgressValue = 48;
                                    strContent = "读取区域组十二Z2配置";
                                    ReadCaseSet(48);
                                }
                                else
                                    ReadCaseSet(47);
                                #endregion
                                break;
                            }
                        case 48:
                            {
                                #region 48
                                // Group 12 Z2 is at 0x30 = 48; on success address 49 is requested.
                                if (iDataAddr == 0x0030)////读取第12个区域Z2屏蔽配置
                                {
                                    psUpdate.caseset[11].bZ2 = bZipdata1[5];
                                    iProgressValue = 49;
                                    strContent = "读取区域组十二Z3配置";
                                    ReadCaseSet(49);
                                }
                                else
                                    ReadCaseSet(48);
                                #endregion
                                break;
                            }
                        case 49:
                            {
                                #region 49
                                // Group 12 Z3 is at 0x31 = 49; the next request is for 50.
                                if (iDataAddr == 0x0031)//读取第12个区域Z3屏蔽配置
                                {
                                    psUpdate.caseset[11].bZ3 = bZipdata1[5];
                                    iProgressValue = 50;
                                    strContent = "读取区域组十二Z4配置";
                                    ReadCaseSet(50);
                                }
                                else
                                    ReadCaseSet(49);
                                #endregion
                                break;
                            }
                        case 50:
                            {
                                #region 50
                                // Group 12 Z4 is at 0x32 = 50; after storing it,
                                // caseset[11].bEnabled is derived.
                                if (iDataAddr == 0x0032)//读取第12个区域Z4屏蔽配置
                                {
                                    psUpdate.caseset[11].bZ4 = bZipdata1[5];
                                    // The flag for index 11 decides whether boundary stages 89 and
                                    // 90 run.
                                    psUpdate.caseset[11].bEnabled = (psUpdate.caseset[11].bZ1 + psUpdate.caseset[11].bZ2 + psUpdate.caseset[11].bZ3 + psUpdate.caseset[11].bZ4 > 0) ? true : false;
                                    iProgressValue = 51;
                                    strContent = "读取区域组十三Z1配置";
                                    ReadCaseSet(51);
                                }
                                else
                                    ReadCaseSet(50);
                                #endregion
                                break;
                            }
                        case 51:
                            {
                                #region 51
                                // Group 13 starts at 0x13 + 32 = 0x33 = 51.
                                if (iDataAddr == 0x0033)//读取第13个区域Z1屏蔽配置
                                {
                                    psUpdate.caseset[12].bZ1 = bZipdata1[5];
                                    iProgressValue = 52;
                                    strContent = "读取区域组十三Z2配置";
                                    ReadCaseSet(52);
                                }
                                else
                                    ReadCaseSet(51);
                                #endregion
                                break;
                            }
                        case 52:
                            {
                                #region 52
                                // Group 13 Z2 is at 0x34 = 52; the retry repeats 52.
                                if (iDataAddr == 0x0034)//读取第13个区域Z2屏蔽配置
                                {
                                    psUpdate.caseset[12].bZ2 = bZipdata1[5];
                                    iProgressValue = 53;
                                    strContent = "读取区域组十三Z3配置";
                                    ReadCaseSet(53);
                                }
                                else
                                    ReadCaseSet(52);
                                #endregion
                                break;
                            }
                        case 53:
                            {
                                #region 53
                                // Group 13 Z3 is at 0x35 = 53; on success ReadCaseSet(54) asks for
                                // Z4.
                                if (iDataAddr == 0x0035)//读取第13个区域Z3屏蔽配置
                                {
                                    psUpdate.caseset[12].bZ3 = bZipdata1[5];
                                    iProgressValue = 54;
                                    strContent = "读取区域组十三Z4配置";
                                    ReadCaseSet(54);
                                }
                                else
                                    ReadCaseSet(53);
                                #endregion
                                break;
                            }
                        case 54:
                            {
                                #region 54
                                // Group 13 Z4 is at 0x36 = 54; after it is stored,
                                // caseset[12].bEnabled is derived.
                                if (iDataAddr == 0x0036)//读取第13个区域Z4屏蔽配置
                                {
                                    psUpdate.caseset[12].bZ4 = bZipdata1[5];
                                    // Group 13 is enabled when its four bytes sum above zero, for
                                    // example 0,2,0,0.
                                    psUpdate.caseset[12].bEnabled = (psUpdate.caseset[12].bZ1 + psUpdate.caseset[12].bZ2 + psUpdate.caseset[12].bZ3 + psUpdate.caseset[12].bZ4 > 0) ? true : false;
                                    iProgressValue = 55;
                                    strContent = "读取区域组十四Z1配置";
                                    ReadCaseSet(55);
                                }
                                else
                                    ReadCaseSet(54);
                                #endregion
                                break;
                            }
                        case 55:
                            {
                                #region 55
                                // Group 14 starts at 0x13 + 36 = 0x37 = 55.
                                if (iDataAddr == 0x0037)//读取第14个区域Z1屏蔽配置
                                {
                                    psUpdate.caseset[13].bZ1 = bZipdata1[5];
                                    iProgressValue = 56;
                                    strContent = "读取区域组十四Z2配置";
                                    ReadCaseSet(56);
                                }
                                else
                                    ReadCaseSet(55);
                                #endregion
                                break;
                            }
                        case 56:
                            {
                                #region 56
                                // Group 14 Z2 is at 0x38 = 56; on success address 57 is requested.
                                if (iDataAddr == 0x0038)//读取第14个区域Z2屏蔽配置
                                {
                                    psUpdate.caseset[13].bZ2 = bZipdata1[5];
                                    iProgressValue = 57;
                                    strContent = "读取区域组十四Z3配置";
                                    ReadCaseSet(57);
                                }
                                else
                                    ReadCaseSet(56);
                                #endregion
                                break;
                            }
                        case 57:
                            {
                                #region 57
                                // Group 14 Z3 is at 0x39 = 57; the next request is for 58.
                                if (iDataAddr == 0x0039)//读取第14个区域Z3屏蔽配置
                                {
                                    psUpdate.caseset[13].bZ3 = bZipdata1[5];
                                    iProgressValue = 58;
                                    strContent = "读取区域组十四Z4配置";
                                    ReadCaseSet(58);
                                }
                                else
                                    ReadCaseSet(57);
                                #endregion
                                break;
                            }
                        case 58:
                            {
                                #region 58
                                // Group 14 Z4 is at 0x3a = 58, the last address of the 0x13-based
                                // block; after it is stored, caseset[13].bEnabled is derived.
                                if (iDataAddr == 0x003a)//读取第14个区域Z4屏蔽配置
                                {
                                    psUpdate.caseset[13].bZ4 = bZipdata1[5];
                                    // The flag for index 13 decides whether boundary stages 93 and
                                    // 94 run.
                                    psUpdate.caseset[13].bEnabled = (psUpdate.caseset[13].bZ1 + psUpdate.caseset[13].bZ2 + psUpdate.caseset[13].bZ3 + psUpdate.caseset[13].bZ4 > 0) ? true : false;
                                    iProgressValue = 59;
                                    strContent = "读取区域组十五Z1配置";
                                    ReadCaseSet(59);
                                }
                                else
                                    ReadCaseSet(58);
                                #endregion
                                break;
                            }
                        case 59:
                            {
                                #region 59
                                // Group 15 Z1 is at 0x3b = 59, which still follows the 0x13-based
                                // pattern; the retry repeats 59.
                                if (iDataAddr == 0x003b)//读取第15个区域Z1屏蔽配置
                                {
                                    psUpdate.caseset[14].bZ1 = bZipdata1[5];
                                    iProgressValue = 60;
                                    strContent = "读取区域组十五Z2配置";
                                    // The next request is for 61 = 0x3d, passing over 0x3c, and
                                    // stage 60 compares against 0x3d to match.
                                    ReadCaseSet(61);
                                }
                                else
                                    ReadCaseSet(59);
                                #endregion
                                break;
                            }
                        case 60:
                            {
                                #region 60
                                // Group 15 Z2 is at 0x3d. From here on, the arguments are written
                                // in hex but are still the addresses that the following stage
                                // expects.
                                if (iDataAddr == 0x003d)////读取第15个区域Z2屏蔽配置
                                {
                                    psUpdate.caseset[14].bZ2 = bZipdata1[5];
                                    iProgressValue = 61;
                                    strContent = "读取区域组十五Z3配置";
                                    ReadCaseSet(0x003e);
                                }
                                else
                                    ReadCaseSet(0x003d);
                                #endregion
                                break;
                            }
                        case 61:
                            {
                                #region 61
                                // Group 15 Z3 is at 0x3e; on success 0x3f is requested, and the
                                // retry repeats 0x3e.
                                if (iDataAddr == 0x003e)//读取第15个区域Z3屏蔽配置
                                {
                                    psUpdate.caseset[14].bZ3 = bZipdata1[5];
                                    iProgressValue = 62;
                                    strContent = "读取区域组十五Z4配置";
                                    ReadCaseSet(0x003f);
                                }
                                else
                                    ReadCaseSet(0x003e);
                                #endregion
                                break;
                            }
                        case 62:
                            {
                                #region 62
                                // Group 15 Z4 is at 0x3f = 63, and the retry sends 63. On success,
                                // caseset[14].bEnabled is derived and group 16 is requested at 64.
                                if (iDataAddr == 0x3f)//读取第15个区域Z4屏蔽配置
                                {
                                    psUpdate.caseset[14].bZ4 = bZipdata1[5];
                                    // The flag for index 14 decides whether boundary stages 95 and
                                    // 96 run.
                                    psUpdate.caseset[14].bEnabled = (psUpdate.caseset[14].bZ1 + psUpdate.caseset[14].bZ2 + psUpdate.caseset[14].bZ3 + psUpdate.caseset[14].bZ4 > 0) ? true : false;
                                    iProgressValue = 63;
                                    strContent = "读取区域组十六Z1配置";
                                    // Group 16 occupies 0x40 to 0x43 = 64 to 67, so its Z1 request
                                    // uses 64.
                                    ReadCaseSet(64);
                                }
                                else
                                    ReadCaseSet(63);
                                #endregion
                                break;
                            }
                        case 63:
                            {
                                #region 63
                                // Group 16 Z1 is at 0x40 = 64; on success ReadCaseSet(65) asks for
                                // Z2.
                                if (iDataAddr == 0x40)//读取第16个区域Z1屏蔽配置
                                {
                                    psUpdate.caseset[15].bZ1 = bZipdata1[5];
                                    iProgressValue = 64;
                                    strContent = "读取区域组十六Z2配置";
                                    ReadCaseSet(65);
                                }
                                else
                                    ReadCaseSet(64);
                                #endregion
                                break;
                            }
                        case 64:
                            {
                                #region 64
                                // Group 16 Z2 is at 0x41 = 65; the retry repeats 65.
                                if (iDataAddr == 0x41)////读取第16个区域Z2屏蔽配置
                                {
                                    psUpdate.caseset[15].bZ2 = bZipdata1[5];
                                    iProgressValue = 65;
                                    strContent = "读取区域组十六Z3配置";
                                    ReadCaseSet(66);
                                }
                                else
                                    ReadCaseSet(65);
                                #endregion
                                break;
                            }
                        case 65:
                            {
                                #region 65
                                // Group 16 Z3 is at 0x42 = 66; on success address 67 is requested.
                                if (iDataAddr == 0x42)//读取第16个区域Z3屏蔽配置
                                {
                                    psUpdate.caseset[15].bZ3 = bZipdata1[5];
                                    iProgressValue = 66;
                                    strContent = "读取区域组十六Z4配置";
                                    ReadCaseSet(67);
                                }
                                else
                                    ReadCaseSet(66);
                                #endregion
                                break;
                            }
                        case 66:
                            {
                                #region 66
                                // Group 16 Z4 is at 0x43 = 67, the last short-frame read. After it
                                // is stored, the decision is made whether any boundary reads
                                // follow.
                                if (iDataAddr == 0x43)//读取第16个区域Z4屏蔽配置
                                {
                                    psUpdate.caseset[15].bZ4 = bZipdata1[5];
                                    // This is the last enabled flag to be derived, so all sixteen
                                    // flags are final when the check below runs.
                                    psUpdate.caseset[15].bEnabled = (psUpdate.caseset[15].bZ1 + psUpdate.caseset[15].bZ2 + psUpdate.caseset[15].bZ3 + psUpdate.caseset[15].bZ4 > 0) ? true : false;

                                    // When all sixteen groups are disabled, no boundary frame is
                                    // requested and the read ends here with progress forced to 98.
                                    if (!psUpdate.caseset[0].bEnabled && !psUpdate.caseset[1].bEnabled && !psUpdate.caseset[2].bEnabled && !psUpdate.caseset[3].bEnabled && !psUpdate.caseset[4].bEnabled &&
                                        !psUpdate.caseset[5].bEnabled && !psUpdate.caseset[6].bEnabled && !psUpdate.caseset[7].bEnabled && !psUpdate.caseset[8].bEnabled && !psUpdate.caseset[9].bEnabled &&
                                        !psUpdate.caseset[10].bEnabled && !psUpdate.caseset[11].bEnabled && !psUpdate.caseset[12].bEnabled && !psUpdate.caseset[13].bEnabled && !psUpdate.caseset[14].bEnabled &&
                                        !psUpdate.caseset[15].bEnabled)
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";

                                        // 98 is also the label of the last boundary stage, so this
                                        // value serves both as that stage and as the marker for a
                                        // finished read.
                                        iProgressValue = 98;
                                        bDone = true;
                                        // Blocks this thread for half a second after bDone is set
                                        // and before iCommunictionMode changes to 2.
                                        Thread.Sleep(500);
                                        iCommunictionMode = 2;

                                        // This finishing path refreshes the UI through InitTools.
                                        // The finishing paths in the boundary stages below set the
                                        // same flags without this call.
                                        this.Invoke(new myDedegateControl(() => { InitTools(); }));
                                    }
                                    else
                                    {
                                        // Starts the boundary phase at index 0. The helper sets
                                        // iProgressValue to 67 + 2k for the first enabled group k,
                                        // which moves processing into the long-frame branch.
                                        serialPortReadNextProtectGroup(0);
                                    }
                                }
                                else
                                    ReadCaseSet(67);
                                #endregion
                                break;
                            }
                    }
                }
                else
                {
                    // Both buffers are emptied before the resend, so bytes left from the rejected
                    // reply cannot be read together with the next reply.
                    serialPort1.DiscardOutBuffer();
                    serialPort1.DiscardInBuffer();
                    // Resends the first 8 bytes of bsnd, so bsnd must still hold the request for
                    // the current stage when a bad frame arrives.
                    serialPort1.Write(bsnd, 0, 8);
                }
            }
            else
            {
                //数据包分开发送的问题
                byte[] bZipdata1 = new byte[1086];
                // The bound Length - 1085 keeps i + 1085 inside the buffer: a read of exactly 1086
                // bytes is scanned only at i = 0, and a shorter read is not scanned, so the
                // zero-filled frame goes to CheckDataLong.
                for (int i = 0; i < bDatasHaveRead.Length - 1085; i++)
                {
                    if (bDatasHaveRead[i] == 0xAA)
                    {
                        // Copies the full 1086-byte frame that starts at the first 0xAA found.
                        for (int n = 0; n < 1086; n++)
                        {
                            bZipdata1[n] = bDatasHaveRead[i + n];
                        }
                        // Only the first frame start found is used; later bytes in the same read
                        // are ignored.
                        break;
                    }
                }
                // Unlike the short path, there is no fixed command-byte check here. Byte 1 is
                // compared per stage instead, against a tag naming the group and zone.
                if (CheckDataLong(bZipdata1))
                {//数据校验无误
                    // Stages 67 to 98 come in pairs, the odd label for zone 1 and the even label
                    // for zone 2 of the same group. A tag mismatch repeats the same boundary
                    // request and keeps the stage.
                    switch (iProgressValue)
                    {
                        case 67:
                            {
                                #region 67
                                // Group 1 zone 1 frames carry tag 0x17, and zone 2 frames carry
                                // 0x18. On a mismatch, serialPortUploadProtectZone(1, 1) is sent
                                // again.
                                if (bZipdata1[1] == 0x17)//收到的帧为区域组1区域1坐标
                                {
                                    // Parses the frame into fs1's zone 1 boundary, and this must
                                    // happen before the zone 2 request can replace the exchange.
                                    serialPortGetProtectBoundary(bZipdata1, fs1.pfProtectZone1);

                                    iProgressValue = 68;
                                    strContent = "读取区域组一防护区2边界";
                                    // Zone 2 of the same group is always read after zone 1,
                                    // without checking the Z bytes again.
                                    serialPortUploadProtectZone(1, 2);
                                }
                                else
                                    serialPortUploadProtectZone(1, 1);
                                #endregion
                                break;
                            }
                        case 68:
                            {
                                #region 68
                                // Expects tag 0x18. On a mismatch, the group 1 zone 2 request
                                // repeats and the stage stays at 68.
                                if (bZipdata1[1] == 0x18)//收到的帧为区域组1区域2坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs1.pfProtectZone2);
                                    // Tests only indexes 1 to 15, because group 1 is finished at
                                    // this point. If all of them are disabled the read is
                                    // complete; otherwise the search resumes at index 1.
                                    if (!psUpdate.caseset[1].bEnabled && !psUpdate.caseset[2].bEnabled && !psUpdate.caseset[3].bEnabled && !psUpdate.caseset[4].bEnabled &&
                                        !psUpdate.caseset[5].bEnabled && !psUpdate.caseset[6].bEnabled && !psUpdate.caseset[7].bEnabled && !psUpdate.caseset[8].bEnabled && !psUpdate.caseset[9].bEnabled &&
                                        !psUpdate.caseset[10].bEnabled && !psUpdate.caseset[11].bEnabled && !psUpdate.caseset[12].bEnabled && !psUpdate.caseset[13].bEnabled && !psUpdate.caseset[14].bEnabled &&
                                        !psUpdate.caseset[15].bEnabled)
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";


                                        // 98 marks completion here, not a pending group 16 zone 2
                                        // read; bDone on the next line distinguishes the two.
                                        iProgressValue = 98;
                                        bDone = true;
                                        // The same half-second pause as the stage 66 finish,
                                        // placed between bDone and the mode change.
                                        Thread.Sleep(500);
                                        // Unlike the stage 66 finish, this path does not call
                                        // InitTools.
                                        iCommunictionMode = 2;

                                    }
                                    else
                                    {
                                        // For example, if only groups 1 and 4 are enabled, the
                                        // helper skips indexes 1 and 2, finds k = 3, and sets
                                        // stage 73 for group 4 zone 1.
                                        serialPortReadNextProtectGroup(1);
                                    }
                                }
                                else
                                    serialPortUploadProtectZone(1, 2);
                                #endregion
                                break;
                            }
                        case 69:
                            {
                                #region 69
                                // Group 2 zone 1 frames carry tag 0x27. A mismatch repeats
                                // serialPortUploadProtectZone(2, 1).
                                if (bZipdata1[1] == 0x27)//收到的帧为区域组2区域1坐标
                                {
                                    // The zone 1 boundary for group 2 goes into fs2; groups 1 to
                                    // 16 map to fs1 to fs16 in the same order.
                                    serialPortGetProtectBoundary(bZipdata1, fs2.pfProtectZone1);

                                    iProgressValue = 70;
                                    strContent = "读取区域组二防护区2边界";
                                    serialPortUploadProtectZone(2, 2);
                                }
                                else
                                    serialPortUploadProtectZone(2, 1);
                                #endregion
                                break;
                            }
                        case 70:
                            {
                                #region 70
                                // Expects tag 0x28 for group 2 zone 2, and repeats that request
                                // until it arrives.
                                if (bZipdata1[1] == 0x28)//收到的帧为区域组2区域2坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs2.pfProtectZone2);
                                    // Tests indexes 2 to 15. If any of them is enabled, the helper
                                    // continues from index 2, which is group 3.
                                    if (!psUpdate.caseset[2].bEnabled && !psUpdate.caseset[3].bEnabled && !psUpdate.caseset[4].bEnabled &&
                                        !psUpdate.caseset[5].bEnabled && !psUpdate.caseset[6].bEnabled && !psUpdate.caseset[7].bEnabled && !psUpdate.caseset[8].bEnabled && !psUpdate.caseset[9].bEnabled &&
                                        !psUpdate.caseset[10].bEnabled && !psUpdate.caseset[11].bEnabled && !psUpdate.caseset[12].bEnabled && !psUpdate.caseset[13].bEnabled && !psUpdate.caseset[14].bEnabled &&
                                        !psUpdate.caseset[15].bEnabled)
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";


                                        // Same completion values as the group 1 path: progress 98,
                                        // bDone set, and mode 2 after a 500 ms pause.
                                        iProgressValue = 98;
                                        bDone = true;
                                        Thread.Sleep(500);
                                        iCommunictionMode = 2;

                                    }
                                    else
                                    {
                                        // If, say, only index 5 remains enabled, this leads to
                                        // stage 67 + 10 = 77, a zone 1 read for group 6.
                                        serialPortReadNextProtectGroup(2);
                                    }
                                }
                                else
                                    serialPortUploadProtectZone(2, 2);
                                #endregion
                                break;
                            }
                        case 71:
                            {
                                #region 71
                                // Group 3 zone 1 frames carry tag 0x37. On success, fs3 receives
                                // the boundary.
                                if (bZipdata1[1] == 0x37)//收到的帧为区域组3区域1坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs3.pfProtectZone1);

                                    iProgressValue = 72;
                                    strContent = "读取区域组三防护区2边界";
                                    serialPortUploadProtectZone(3, 2);
                                }
                                else
                                    serialPortUploadProtectZone(3, 1);
                                #endregion
                                break;
                            }
                        case 72:
                            {
                                #region 72
                                // Expects tag 0x38. Afterwards, only indexes 3 to 15 decide
                                // between finishing and continuing.
                                if (bZipdata1[1] == 0x38)//收到的帧为区域组3区域2坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs3.pfProtectZone2);
                                    // When only group 3 was enabled among the remaining groups,
                                    // every remaining flag is false, so the read ends here.
                                    if (!psUpdate.caseset[3].bEnabled && !psUpdate.caseset[4].bEnabled &&
                                        !psUpdate.caseset[5].bEnabled && !psUpdate.caseset[6].bEnabled && !psUpdate.caseset[7].bEnabled && !psUpdate.caseset[8].bEnabled && !psUpdate.caseset[9].bEnabled &&
                                        !psUpdate.caseset[10].bEnabled && !psUpdate.caseset[11].bEnabled && !psUpdate.caseset[12].bEnabled && !psUpdate.caseset[13].bEnabled && !psUpdate.caseset[14].bEnabled &&
                                        !psUpdate.caseset[15].bEnabled)
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";


                                        iProgressValue = 98;
                                        bDone = true;
                                        Thread.Sleep(500);
                                        iCommunictionMode = 2;

                                    }
                                    else
                                    {
                                        // Resumes the search at index 3. For example, with index 3
                                        // enabled, the next stage is 67 + 6 = 73.
                                        serialPortReadNextProtectGroup(3);
                                    }
                                }
                                else
                                    serialPortUploadProtectZone(3, 2);
                                #endregion
                                break;
                            }
                        case 73:
                            {
                                #region 73
                                // Group 4 zone 1 frames carry tag 0x47; the boundary goes into
                                // fs4.
                                if (bZipdata1[1] == 0x47)//收到的帧为区域组4区域1坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs4.pfProtectZone1);

                                    iProgressValue = 74;
                                    strContent = "读取区域组四防护区2边界";
                                    serialPortUploadProtectZone(4, 2);
                                }
                                else
                                    serialPortUploadProtectZone(4, 1);
                                #endregion
                                break;
                            }
                        case 74:
                            {
                                #region 74
                                // Expects tag 0x48 for group 4 zone 2. A mismatch repeats
                                // serialPortUploadProtectZone(4, 2).
                                if (bZipdata1[1] == 0x48)//收到的帧为区域组4区域2坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs4.pfProtectZone2);
                                    // Checks indexes 4 to 15, the groups that come after group 4.
                                    if (!psUpdate.caseset[4].bEnabled &&
                                        !psUpdate.caseset[5].bEnabled && !psUpdate.caseset[6].bEnabled && !psUpdate.caseset[7].bEnabled && !psUpdate.caseset[8].bEnabled && !psUpdate.caseset[9].bEnabled &&
                                        !psUpdate.caseset[10].bEnabled && !psUpdate.caseset[11].bEnabled && !psUpdate.caseset[12].bEnabled && !psUpdate.caseset[13].bEnabled && !psUpdate.caseset[14].bEnabled &&
                                        !psUpdate.caseset[15].bEnabled)
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";

                                        iProgressValue = 98;
                                        bDone = true;
                                        Thread.Sleep(500);
                                        iCommunictionMode = 2;

                                    }
                                    else
                                    {
                                        // Resumes at index 4. If index 4 is disabled but index 9
                                        // is enabled, the helper moves straight to stage 67 + 18 =
                                        // 85.
                                        serialPortReadNextProtectGroup(4);
                                    }
                                }
                                else
                                    serialPortUploadProtectZone(4, 2);
                                #endregion
                                break;
                            }
                        case 75:
                            {
                                #region 75
                                // Group 5 zone 1 frames carry tag 0x57; the boundary goes into
                                // fs5.
                                if (bZipdata1[1] == 0x57)//收到的帧为区域组5区域1坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs5.pfProtectZone1);

                                    iProgressValue = 76;
                                    strContent = "读取区域组五防护区2边界";
                                    serialPortUploadProtectZone(5, 2);
                                }
                                else
                                    serialPortUploadProtectZone(5, 1);
                                #endregion
                                break;
                            }
                        case 76:
                            {
                                #region 76
                                // Expects tag 0x58. The completion check below covers indexes 5 to
                                // 15.
                                if (bZipdata1[1] == 0x58)//收到的帧为区域组5区域2坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs5.pfProtectZone2);
                                    // If any of groups 6 to 16 is enabled, the read goes on;
                                    // otherwise it finishes with progress 98.
                                    if (!psUpdate.caseset[5].bEnabled && !psUpdate.caseset[6].bEnabled && !psUpdate.caseset[7].bEnabled && !psUpdate.caseset[8].bEnabled && !psUpdate.caseset[9].bEnabled &&
                                        !psUpdate.caseset[10].bEnabled && !psUpdate.caseset[11].bEnabled && !psUpdate.caseset[12].bEnabled && !psUpdate.caseset[13].bEnabled && !psUpdate.caseset[14].bEnabled &&
                                        !psUpdate.caseset[15].bEnabled)
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";

                                        iProgressValue = 98;
                                        bDone = true;
                                        Thread.Sleep(500);
                                        iCommunictionMode = 2;

                                    }
                                    else
                                    {
                                        // Resumes at index 5, so the earliest possible next stage
                                        // is 77, for group 6 zone 1.
                                        serialPortReadNextProtectGroup(5);
                                    }
                                }
                                else
                                    serialPortUploadProtectZone(5, 2);
                                #endregion
                                break;
                            }
                        case 77:
                            {
                                #region 77
                                // Group 6 zone 1 frames carry tag 0x67; the boundary goes into
                                // fs6.
                                if (bZipdata1[1] == 0x67)//收到的帧为区域组6区域1坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs6.pfProtectZone1);

                                    iProgressValue = 78;
                                    strContent = "读取区域组六防护区2边界";
                                    serialPortUploadProtectZone(6, 2);
                                }
                                else
                                    serialPortUploadProtectZone(6, 1);
                                #endregion
                                break;
                            }
                        case 78:
                            {
                                #region 78
                                // Expects tag 0x68 for group 6 zone 2, and repeats the request
                                // until it matches.
                                if (bZipdata1[1] == 0x68)//收到的帧为区域组6区域2坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs6.pfProtectZone2);
                                    // Checks indexes 6 to 15, the groups after group 6.
                                    if (!psUpdate.caseset[6].bEnabled && !psUpdate.caseset[7].bEnabled && !psUpdate.caseset[8].bEnabled && !psUpdate.caseset[9].bEnabled &&
                                        !psUpdate.caseset[10].bEnabled && !psUpdate.caseset[11].bEnabled && !psUpdate.caseset[12].bEnabled && !psUpdate.caseset[13].bEnabled && !psUpdate.caseset[14].bEnabled &&
                                        !psUpdate.caseset[15].bEnabled)
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";

                                        iProgressValue = 98;
                                        bDone = true;
                                        Thread.Sleep(500);
                                        iCommunictionMode = 2;

                                    }
                                    else
                                    {
                                        // Resumes at index 6. With index 6 enabled, the next stage
                                        // is 67 + 12 = 79.
                                        serialPortReadNextProtectGroup(6);
                                    }
                                }
                                else
                                    serialPortUploadProtectZone(6, 2);
                                #endregion
                                break;
                            }
                        case 79:
                            {
                                #region 79
                                // Stage 79 accepts tag 0x76 for group 7 zone 1; a frame with any
                                // other byte 1 makes the request for group 7 zone 1 repeat.
                                if (bZipdata1[1] == 0x76)//收到的帧为区域组7区域1坐标
                                {
                                    // The boundary goes into fs7's zone 1 before zone 2 is
                                    // requested.
                                    serialPortGetProtectBoundary(bZipdata1, fs7.pfProtectZone1);

                                    iProgressValue = 80;
                                    strContent = "读取区域组七防护区2边界";
                                    serialPortUploadProtectZone(7, 2);
                                }
                                else
                                    serialPortUploadProtectZone(7, 1);
                                #endregion
                                break;
                            }
                        case 80:
                            {
                                #region 80
                                // Expects tag 0x78 for group 7 zone 2. The completion check below
                                // covers indexes 7 to 15.
                                if (bZipdata1[1] == 0x78)//收到的帧为区域组7区域2坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs7.pfProtectZone2);
                                    // With every later group disabled, this is the end of the
                                    // read.
                                    if (!psUpdate.caseset[7].bEnabled && !psUpdate.caseset[8].bEnabled && !psUpdate.caseset[9].bEnabled &&
                                        !psUpdate.caseset[10].bEnabled && !psUpdate.caseset[11].bEnabled && !psUpdate.caseset[12].bEnabled && !psUpdate.caseset[13].bEnabled && !psUpdate.caseset[14].bEnabled &&
                                        !psUpdate.caseset[15].bEnabled)
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";

                                        iProgressValue = 98;
                                        bDone = true;
                                        Thread.Sleep(500);
                                        iCommunictionMode = 2;

                                    }
                                    else
                                    {
                                        // Resumes at index 7. With index 7 enabled, the next stage
                                        // is 67 + 14 = 81.
                                        serialPortReadNextProtectGroup(7);
                                    }
                                }
                                else
                                    serialPortUploadProtectZone(7, 2);
                                #endregion
                                break;
                            }
                        case 81:
                            {
                                #region 81
                                // Group 8 zone 1 frames carry tag 0x87; the boundary goes into
                                // fs8.
                                if (bZipdata1[1] == 0x87)//收到的帧为区域组8区域1坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs8.pfProtectZone1);

                                    iProgressValue = 82;
                                    strContent = "读取区域组八防护区2边界";
                                    serialPortUploadProtectZone(8, 2);
                                }
                                else
                                    serialPortUploadProtectZone(8, 1);
                                #endregion
                                break;
                            }
                        case 82:
                            {
                                #region 82
                                // Expects tag 0x88 for group 8 zone 2. A mismatch repeats
                                // serialPortUploadProtectZone(8, 2).
                                if (bZipdata1[1] == 0x88)//收到的帧为区域组8区域2坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs8.pfProtectZone2);
                                    // Checks indexes 8 to 15 to decide whether more groups remain.
                                    if (!psUpdate.caseset[8].bEnabled && !psUpdate.caseset[9].bEnabled &&
                                        !psUpdate.caseset[10].bEnabled && !psUpdate.caseset[11].bEnabled && !psUpdate.caseset[12].bEnabled && !psUpdate.caseset[13].bEnabled && !psUpdate.caseset[14].bEnabled &&
                                        !psUpdate.caseset[15].bEnabled)
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";

                                        iProgressValue = 98;
                                        bDone = true;
                                        Thread.Sleep(500);
                                        iCommunictionMode = 2;

                                    }
                                    else
                                    {
                                        // Resumes at index 8. With index 8 enabled, the next stage
                                        // is 67 + 16 = 83.
                                        serialPortReadNextProtectGroup(8);
                                    }
                                }
                                else
                                    serialPortUploadProtectZone(8, 2);
                                #endregion
                                break;
                            }
                        case 83:
                            {
                                #region 83
                                // Group 9 zone 1 frames carry tag 0x97; the boundary goes into
                                // fs9.
                                if (bZipdata1[1] == 0x97)//收到的帧为区域组9区域1坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs9.pfProtectZone1);

                                    iProgressValue = 84;
                                    strContent = "读取区域组九防护区2边界";
                                    serialPortUploadProtectZone(9, 2);
                                }
                                else
                                    serialPortUploadProtectZone(9, 1);
                                #endregion
                                break;
                            }
                        case 84:
                            {
                                #region 84
                                // Expects tag 0x98 for group 9 zone 2. The completion check covers
                                // indexes 9 to 15.
                                if (bZipdata1[1] == 0x98)//收到的帧为区域组9区域2坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs9.pfProtectZone2);
                                    if (!psUpdate.caseset[9].bEnabled &&
                                        !psUpdate.caseset[10].bEnabled && !psUpdate.caseset[11].bEnabled && !psUpdate.caseset[12].bEnabled && !psUpdate.caseset[13].bEnabled && !psUpdate.caseset[14].bEnabled &&
                                        !psUpdate.caseset[15].bEnabled)
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";

                                        iProgressValue = 98;
                                        bDone = true;
                                        // Same half-second pause as the other finishing paths,
                                        // written here with the fully qualified type name.
                                        System.Threading.Thread.Sleep(500);
                                        iCommunictionMode = 2;

                                    }
                                    else
                                    {
                                        // Resumes at index 9. With index 9 enabled, the next stage
                                        // is 67 + 18 = 85.
                                        serialPortReadNextProtectGroup(9);
                                    }
                                }
                                else
                                    serialPortUploadProtectZone(9, 2);
                                #endregion
                                break;
                            }
                        case 85:
                            {
                                #region 85
                                // Stage 85 accepts tag 0x93 for group 10 zone 1 and stores the
                                // boundary in fs10.
                                if (bZipdata1[1] == 0x93)//收到的帧为区域组10区域1坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs10.pfProtectZone1);

                                    iProgressValue = 86;
                                    strContent = "读取区域组十防护区2边界";
                                    serialPortUploadProtectZone(10, 2);
                                }
                                else
                                    serialPortUploadProtectZone(10, 1);
                                #endregion
                                break;
                            }
                        case 86:
                            {
                                #region 86
                                // Stage 86 accepts tag 0x94 for group 10 zone 2; other frames
                                // repeat that request.
                                if (bZipdata1[1] == 0x94)//收到的帧为区域组10区域2坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs10.pfProtectZone2);
                                    // Checks indexes 10 to 15, the groups after group 10.
                                    if (!psUpdate.caseset[10].bEnabled && !psUpdate.caseset[11].bEnabled && !psUpdate.caseset[12].bEnabled && !psUpdate.caseset[13].bEnabled && !psUpdate.caseset[14].bEnabled &&
                                        !psUpdate.caseset[15].bEnabled)
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";

                                        iProgressValue = 98;
                                        bDone = true;
                                        Thread.Sleep(500);
                                        iCommunictionMode = 2;

                                    }
                                    else
                                    {
                                        // Resumes at index 10. With index 10 enabled, the next
                                        // stage is 67 + 20 = 87.
                                        serialPortReadNextProtectGroup(10);
                                    }
                                }
                                else
                                    serialPortUploadProtectZone(10, 2);
                                #endregion
                                break;
                            }
                        case 87:
                            {
                                #region 87
                                // Group 11 zone 1 frames carry tag 0xb7; the boundary goes into
                                // fs11.
                                if (bZipdata1[1] == 0xb7)//收到的帧为区域组11区域1坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs11.pfProtectZone1);

                                    iProgressValue = 88;
                                    strContent = "读取区域组十一防护区2边界";
                                    serialPortUploadProtectZone(11, 2);
                                }
                                else
                                    serialPortUploadProtectZone(11, 1);
                                #endregion
                                break;
                            }
                        case 88:
                            {
                                #region 88
                                // Expects tag 0xb8 for group 11 zone 2, and the completion check
                                // below covers indexes 11 to 15.
                                if (bZipdata1[1] == 0xb8)//收到的帧为区域组11区域2坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs11.pfProtectZone2);
                                    if (!psUpdate.caseset[11].bEnabled && !psUpdate.caseset[12].bEnabled && !psUpdate.caseset[13].bEnabled && !psUpdate.caseset[14].bEnabled &&
                                        !psUpdate.caseset[15].bEnabled)
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";

                                        iProgressValue = 98;
                                        bDone = true;
                                        Thread.Sleep(500);
                                        iCommunictionMode = 2;


                                    }
                                    else
                                    {
                                        // Resumes at index 11. With index 11 enabled, the next
                                        // stage is 67 + 22 = 89.
                                        serialPortReadNextProtectGroup(11);
                                    }
                                }
                                else
                                    serialPortUploadProtectZone(11, 2);
                                #endregion
                                break;
                            }
                        case 89:
                            {
                                #region 89
                                // Group 12 zone 1 frames carry tag 0xc7; the boundary goes into
                                // fs12.
                                if (bZipdata1[1] == 0xc7)//收到的帧为区域组12区域1坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs12.pfProtectZone1);

                                    iProgressValue = 90;
                                    strContent = "读取区域组十二防护区2边界";
                                    serialPortUploadProtectZone(12, 2);
                                }
                                else
                                    serialPortUploadProtectZone(12, 1);
                                #endregion
                                break;
                            }
                        case 90:
                            {
                                #region 90
                                // Expects tag 0xc8 for group 12 zone 2. A mismatch repeats
                                // serialPortUploadProtectZone(12, 2).
                                if (bZipdata1[1] == 0xc8)//收到的帧为区域组12区域2坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs12.pfProtectZone2);

                                    // Only indexes 12 to 15 are left to check at this point.
                                    if (!psUpdate.caseset[12].bEnabled && !psUpdate.caseset[13].bEnabled && !psUpdate.caseset[14].bEnabled &&
                                        !psUpdate.caseset[15].bEnabled)
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";

                                        iProgressValue = 98;
                                        bDone = true;
                                        Thread.Sleep(500);
                                        iCommunictionMode = 2;

                                    }
                                    else
                                    {
                                        // Resumes at index 12. With index 12 enabled, the next
                                        // stage is 67 + 24 = 91.
                                        serialPortReadNextProtectGroup(12);
                                    }
                                }
                                else
                                    serialPortUploadProtectZone(12, 2);
                                #endregion
                                break;
                            }
                        case 91:
                            {
                                #region 91
                                // Group 13 zone 1 frames carry tag 0xd7; the boundary goes into
                                // fs13.
                                if (bZipdata1[1] == 0xd7)//收到的帧为区域组13区域1坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs13.pfProtectZone1);

                                    iProgressValue = 92;
                                    strContent = "读取区域组十三防护区2边界";
                                    serialPortUploadProtectZone(13, 2);
                                }
                                else
                                    serialPortUploadProtectZone(13, 1);
                                #endregion
                                break;
                            }
                        case 92:
                            {
                                #region 92
                                // Expects tag 0xd8 for group 13 zone 2, and the check below covers
                                // indexes 13 to 15.
                                if (bZipdata1[1] == 0xd8)//收到的帧为区域组13区域2坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs13.pfProtectZone2);

                                    if (!psUpdate.caseset[13].bEnabled && !psUpdate.caseset[14].bEnabled &&
                                        !psUpdate.caseset[15].bEnabled)
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";

                                        iProgressValue = 98;
                                        bDone = true;
                                        Thread.Sleep(500);
                                        iCommunictionMode = 2;

                                    }
                                    else
                                    {
                                        // Resumes at index 13. With index 13 enabled, the next
                                        // stage is 67 + 26 = 93.
                                        serialPortReadNextProtectGroup(13);
                                    }
                                }
                                else
                                    serialPortUploadProtectZone(13, 2);
                                #endregion
                                break;
                            }
                        case 93:
                            {
                                #region 93
                                // Group 14 zone 1 frames carry tag 0xe7; the boundary goes into
                                // fs14.
                                if (bZipdata1[1] == 0xe7)//收到的帧为区域组14区域1坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs14.pfProtectZone1);

                                    iProgressValue = 94;
                                    strContent = "读取区域组十四防护区2边界";
                                    serialPortUploadProtectZone(14, 2);
                                }
                                else
                                    serialPortUploadProtectZone(14, 1);
                                #endregion
                                break;
                            }
                        case 94:
                            {
                                #region 94
                                // Expects tag 0xe8 for group 14 zone 2. Only groups 15 and 16
                                // remain to check afterwards.
                                if (bZipdata1[1] == 0xe8)//收到的帧为区域组14区域2坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs14.pfProtectZone2);

                                    if (!psUpdate.caseset[14].bEnabled &&
                                        !psUpdate.caseset[15].bEnabled)
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";

                                        iProgressValue = 98;
                                        bDone = true;
                                        Thread.Sleep(500);
                                        iCommunictionMode = 2;

                                    }
                                    else
                                    {
                                        // Resumes at index 14. With index 14 enabled, the next
                                        // stage is 95; if only index 15 is enabled, it is 97.
                                        serialPortReadNextProtectGroup(14);
                                    }
                                }
                                else
                                    serialPortUploadProtectZone(14, 2);
                                #endregion
                                break;
                            }
                        case 95:
                            {
                                #region 95
                                // Group 15 zone 1 frames carry tag 0xf7; the boundary goes into
                                // fs15.
                                if (bZipdata1[1] == 0xf7)//收到的帧为区域组15区域1坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs15.pfProtectZone1);

                                    iProgressValue = 96;
                                    strContent = "读取区域组十五防护区2边界";
                                    serialPortUploadProtectZone(15, 2);
                                }
                                else
                                    serialPortUploadProtectZone(15, 1);
                                #endregion
                                break;
                            }
                        case 96:
                            {
                                #region 96
                                // Expects tag 0xf8 for group 15 zone 2. Only group 16 is left, so
                                // the helper is not needed below.
                                if (bZipdata1[1] == 0xf8)//收到的帧为区域组15区域2坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs15.pfProtectZone2);
                                    // A disabled group 16 ends the read here; an enabled one leads
                                    // straight to its zone 1 read.
                                    if (!psUpdate.caseset[15].bEnabled)
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";

                                        iProgressValue = 98;
                                        bDone = true;
                                        Thread.Sleep(500);
                                        iCommunictionMode = 2;

                                    }
                                    else
                                    {
                                        // Sets stage 97 directly, the same value the helper would
                                        // compute, since 67 + 2 * 15 = 97.
                                        iProgressValue = 97;
                                        strContent = "读取区域组十六防护区1边界";
                                        serialPortUploadProtectZone(16, 1);
                                    }
                                }
                                else
                                    serialPortUploadProtectZone(15, 2);
                                #endregion
                                break;
                            }
                        case 97:
                            {
                                #region 97
                                // Stage 97 accepts tag 0x07 for group 16 zone 1 and stores the
                                // boundary in fs16.
                                if (bZipdata1[1] == 0x07)//收到的帧为区域组16区域1坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs16.pfProtectZone1);

                                    // This 98 is the pending group 16 zone 2 stage, not the
                                    // completion marker; bDone is still false at this point.
                                    iProgressValue = 98;
                                    strContent = "读取区域组十六防护区2边界";
                                    serialPortUploadProtectZone(16, 2);
                                }
                                else
                                    serialPortUploadProtectZone(16, 1);
                                #endregion
                                break;
                            }
                        case 98:
                            {
                                #region 98
                                // Stage 98 accepts tag 0x08 for group 16 zone 2. Any other frame
                                // repeats serialPortUploadProtectZone(16, 2).
                                if (bZipdata1[1] == 0x08)//收到的帧为区域组16区域2坐标
                                {
                                    serialPortGetProtectBoundary(bZipdata1, fs16.pfProtectZone2);

                                    // This last finish sets bDone and the mode without the 500 ms
                                    // pause, and iProgressValue stays at 98.
                                    bDone = true;
                                    strContent = "读取配置完成";
                                    strTranslateResult = "读取配置完成！";

                                    iCommunictionMode = 2;

                                }
                                else
                                    serialPortUploadProtectZone(16, 2);
                                #endregion
                                break;
                            }
                    }
                }
                else
                {//数据校验不正确，继续发送当前帧
                    // Both buffers are emptied before the full request is resent, so leftover
                    // bytes of the rejected long frame are not mixed into the next reply.
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();

                    // Resends 1086 bytes from bsnd, so bsnd must still hold the full boundary
                    // request for the current stage.
                    serialPort1.Write(bsnd, 0, 1086);
                }
            }
            }
            catch
            {
                // Only a message box is shown here. No retry is sent, so the exchange waits for
                // whatever reply arrives next and handles it at the current stage.
                MessageBox.Show("读取配置异常！");
            }
        }

        #endregion
    }
}
