/*
 * Reads a device's stored configuration back over serial port serialPort1, one reply per call, as
 * part of the partial frmMain form. serialPortUpload is a state machine driven by the
 * iProgressValue field. States 0–66 each expect an 8-byte frame carrying one setting, and states
 * 67–114 each expect a 1086-byte frame carrying one protection-zone boundary. An accepted reply is
 * stored in psUpdate or in the fs1…fs16 arrays, then iProgressValue is advanced and the helper for
 * the next step is called (ReadSample, serialPortReadOperateMode, ReadCaseSet or
 * serialPortUploadProtectZone). A reply that does not match calls the same helper with the same
 * arguments again. The read ends by setting bDone, strTranslateResult and iCommunictionMode = 2:
 * on success, when the device reports no configuration, or when any exception is thrown.
 */
using System;
using System.Windows.Forms;

namespace LS
{
    public partial class frmMain: Form
    {
        /// <summary>
        /// Handles one reply held in bDatasHaveRead and performs exactly one step of the read. It
        /// finds the frame, checks that it is the one the current iProgressValue waits for, stores
        /// its payload, updates iProgressValue and strContent, and calls the helper for the next or
        /// the same request. Nothing is returned; results live in psUpdate, fs1…fs16 and the
        /// completion fields. The meaning of a frame comes from iProgressValue, not from the frame
        /// itself, so this must run once per reply, after the request that the current state waits
        /// on.
        /// </summary>
        private void serialPortUpload(byte[] bDatasHaveRead)
        {
            // Every step runs inside one try. A null buffer, a closed port, a too-short target
            // array or any other exception falls to the bare catch at the end. That catch ends the
            // read as failed instead of leaving the chain waiting for a reply that will not be
            // requested.
            try
            {
                // array receives the 8-byte setting frame. It is declared at method scope but is
                // only filled and read in the short-frame branch.
                byte[] array;
                // i is the search index for the short frame; the long-frame branch uses its own
                // loop variable j.
                int i;
                // The split at 67 follows the state numbering. States 0–66 each wait for one
                // 8-byte setting reply, and states 67–114 each wait for one 1086-byte boundary
                // reply. Case 66 is the only step that moves iProgressValue across the split, to
                // 67, 70, …, 112 or 114.
                if (iProgressValue < 67)//采样次数和工作模式
                {
                    // A new 8-byte buffer is made on every call, so bytes from an earlier reply
                    // cannot carry over. If the search finds no 0xaa, the buffer keeps its freshly
                    // allocated contents and the check below decides what happens.
                    array = new byte[8];
                    // The bound Length − 7 keeps i + 7 inside the input. For a 10-byte input i
                    // runs 0..2, so the last candidate frame spans indices 2..9. An input shorter
                    // than 8 bytes skips the loop entirely.
                    for (i = 0; i < bDatasHaveRead.Length - 7; i++)
                    {
                        // Only the first 0xaa is tried. If that byte is not the start of the
                        // frame, the copied bytes fail the check and bsnd is written again; no
                        // later 0xaa in the same input is tried.
                        if (bDatasHaveRead[i] == 0xaa)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                array[j] = bDatasHaveRead[i + j];
                            }
                            // Stops at the first match so that a later 0xaa cannot overwrite the
                            // frame already copied.
                            break;
                        }
                    }
                    // The frame is accepted only when CheckData passes and byte 1 is 0xa5. The &&
                    // short-circuits, so byte 1 is examined only after the check succeeds. Any
                    // other frame goes to the else branch, which clears both port buffers and
                    // writes bsnd again without changing the state.
                    if (CheckData(array) && array[1] == 0xa5)
                    {
                        // Bytes 2 and 3 form a big-endian 16-bit value: 0x00,0x44 gives 68 and
                        // 0x01,0x02 gives 258, range 0–65535. Every case from 1 on compares it
                        // with the index passed to the helper by the previous step. A stale or
                        // out-of-order reply is therefore rejected and the request repeated. The
                        // setting itself is always taken from byte 5.
                        int iValue = array[2] * 256 + array[3];
                        // Each case means "waiting for the reply to the request made when this
                        // value was stored". Only 0–66 can reach this switch. A negative
                        // iProgressValue falls to default, so the call stores nothing and requests
                        // nothing.
                        switch (iProgressValue)
                        {
                            // State 0 does not compare iValue at all; it only looks at byte 5 of
                            // the first accepted frame.
                            case 0: //读取采样次数配置
                                // A byte-5 value of 1 is the only one that continues the read; 0,
                                // 2 or any other value ends it on the else branch.
                                if (array[5] == 1)
                                {
                                    // strContent holds the status text for the step now under way.
                                    // It is overwritten at each step, so it always names the
                                    // latest request rather than the one just answered.
                                    strContent = "读取采用次数配置";
                                    // The state is set before the helper is called, so the next
                                    // reply, whichever call delivers it, is matched against case 1
                                    // rather than case 0.
                                    iProgressValue = 1;
                                    ReadSample();
                                }
                                else
                                {
                                    // Ends the read without touching psUpdate. The status text
                                    // reports that the device has no configuration, while
                                    // strTranslateResult carries the read-succeeded wording, and
                                    // iProgressValue stays at 0.
                                    strContent = "设备没有配置！";
                                    strTranslateResult = "读取配置成功！";
                                    // bDone = true together with iCommunictionMode = 2 is the
                                    // completion signal used by every ending in this method, the
                                    // catch included. This method only ever sets bDone to true,
                                    // never back to false.
                                    bDone = true;
                                    iCommunictionMode = 2;
                                }
                                break;
                            // State 1 accepts only index 0x10 (16), the reply that ReadSample is
                            // matched against.
                            case 1: //读取操作模式配置
                                if (iValue == 0x10)
                                {
                                    // Byte 5 (0–255) is stored as the scan-times setting of
                                    // psUpdate.resolution without any scaling.
                                    psUpdate.resolution.iScanTtimes = array[5];
                                    iProgressValue = 2;
                                    strContent = "读取操作模式";
                                    // The operate-mode request comes next; case 2 expects its
                                    // reply to carry index 0x44.
                                    serialPortReadOperateMode();
                                }
                                else
                                {
                                    // A wrong index repeats ReadSample with no retry count. The
                                    // state stays 1 until a reply with index 16 arrives or an
                                    // exception ends the read.
                                    ReadSample();
                                }
                                break;
                            // State 2 accepts only index 0x44 (68); anything else repeats the
                            // operate-mode request.
                            case 2: //读取区域组一Z1配置
                                if (iValue == 0x44)
                                {
                                    // (byte + 2) % 4 maps raw 0→2, 1→3, 2→0, 3→1 and keeps any
                                    // byte within 0–3 (for example 6→0, 255→1). The boundary
                                    // states later read a third zone per group only when
                                    // iOperateMode is 2 or 3. That happens when the raw byte
                                    // modulo 4 is 0 or 1.
                                    psUpdate.iOperateMode = (array[5] + 2) % 4;
                                    iProgressValue = 3;
                                    strContent = "读取区域组一Z1配置";
                                    // ReadCaseSet's argument is the index that the next reply must
                                    // carry in bytes 2–3; state 3 will compare it with 0.
                                    ReadCaseSet(0);
                                }
                                else
                                {
                                    // Wrong index: the operate-mode request is repeated and the
                                    // state stays 2.
                                    serialPortReadOperateMode();
                                }
                                break;
                            // The case labels and strContent name the item requested next, while
                            // the assignment stores the item just received: state 3 stores Z1 and
                            // asks for Z2. Across states 3–66 the slot is caseset[(s − 3) /
                            // 4].bZ((s − 3) % 4 + 1). For states 3–18 the expected index is s − 3,
                            // here 0.
                            case 3: //读取区域组一Z2配置
                                if (iValue == 0)
                                {
                                    // For s = 3, (3 − 3) / 4 = 0 and (3 − 3) % 4 + 1 = 1, so this
                                    // is the first slot of the first group. The byte is kept as
                                    // received; a zero here counts as an unused slot when state 6
                                    // derives bEnabled.
                                    psUpdate.caseset[0].bZ1 = array[5];
                                    iProgressValue = 4;
                                    strContent = "读取区域组一Z2配置";
                                    // Index 1 is what state 4 will compare bytes 2–3 against.
                                    ReadCaseSet(1);
                                }
                                else
                                {
                                    // Wrong index: ReadCaseSet(0) is repeated with no retry count,
                                    // and the state stays 3 until index 0 comes back.
                                    ReadCaseSet(0);
                                }
                                break;
                            // State 4 waits for the reply to ReadCaseSet(1) and accepts it only
                            // when bytes 2–3 read 0x00 0x01.
                            case 4: //读取区域组一Z3配置
                                if (iValue == 1)
                                {
                                    // (4 − 3) / 4 = 0 and (4 − 3) % 4 + 1 = 2, so this is the
                                    // second slot of the first group.
                                    psUpdate.caseset[0].bZ2 = array[5];
                                    iProgressValue = 5;
                                    strContent = "读取区域组一Z3配置";
                                    // Index 2 is the request state 5 will match.
                                    ReadCaseSet(2);
                                }
                                else
                                {
                                    // A reply carrying any index other than 1 repeats
                                    // ReadCaseSet(1) and leaves the state at 4.
                                    ReadCaseSet(1);
                                }
                                break;
                            // State 5 expects index 2 (state − 3) and fills the third slot of
                            // caseset[0].
                            case 5: //读取区域组一Z4配置
                                if (iValue == 2)
                                {
                                    // (5 − 3) / 4 = 0 and (5 − 3) % 4 + 1 = 3, so this is bZ3 of
                                    // the first group.
                                    psUpdate.caseset[0].bZ3 = array[5];
                                    iProgressValue = 6;
                                    strContent = "读取区域组一Z4配置";
                                    // Index 3 requests the last slot of the first group.
                                    ReadCaseSet(3);
                                }
                                else
                                {
                                    ReadCaseSet(2);
                                }
                                break;
                            // State 6 expects index 3 and closes group one. After this, all four
                            // slots of caseset[0] are known and its bEnabled can be derived.
                            case 6: //读取区域组二Z1配置
                                if (iValue == 3)
                                {
                                    // (6 − 3) % 4 + 1 = 4, the fourth slot of caseset[0].
                                    psUpdate.caseset[0].bZ4 = array[5];
                                    // bEnabled is true when the four slots add up to more than 0.
                                    // Each slot came from a byte 0–255, so this means at least one
                                    // is non-zero: 0+0+3+0 = 3 gives true, and four zeros give
                                    // false. A false group is skipped when boundaries are read, so
                                    // its fs1 arrays are not filled by this read.
                                    psUpdate.caseset[0].bEnabled = (psUpdate.caseset[0].bZ1 + psUpdate.caseset[0].bZ2 + psUpdate.caseset[0].bZ3 + psUpdate.caseset[0].bZ4 > 0);
                                    iProgressValue = 7;
                                    strContent = "读取区域组二Z1配置";
                                    // Index 4 opens the second group; bytes 2–3 must read 0x00
                                    // 0x04 for state 7 to accept.
                                    ReadCaseSet(4);
                                }
                                else
                                {
                                    // Wrong index: ReadCaseSet(3) again, and the group-one enable
                                    // flag is not set until index 3 arrives.
                                    ReadCaseSet(3);
                                }
                                break;
                            // State 7 expects index 4 and starts caseset[1].
                            case 7: //读取区域组二Z2配置
                                if (iValue == 4)
                                {
                                    // (7 − 3) / 4 = 1 and (7 − 3) % 4 + 1 = 1, so this is bZ1 of
                                    // the second group.
                                    psUpdate.caseset[1].bZ1 = array[5];
                                    iProgressValue = 8;
                                    strContent = "读取区域组二Z2配置";
                                    ReadCaseSet(5);
                                }
                                else
                                {
                                    // Wrong index: the state stays 7 and index 4 is asked again.
                                    ReadCaseSet(4);
                                }
                                break;
                            // State 8 expects index 5 and fills caseset[1].bZ2 ((8 − 3) % 4 + 1 =
                            // 2), then asks for index 6.
                            case 8: //读取区域组二Z3配置
                                if (iValue == 5)
                                {
                                    psUpdate.caseset[1].bZ2 = array[5];
                                    iProgressValue = 9;
                                    strContent = "读取区域组二Z3配置";
                                    ReadCaseSet(6);
                                }
                                else
                                {
                                    ReadCaseSet(5);
                                }
                                break;
                            // State 9 expects index 6 and fills caseset[1].bZ3, then asks for
                            // index 7.
                            case 9: //读取区域组二Z4配置
                                if (iValue == 6)
                                {
                                    psUpdate.caseset[1].bZ3 = array[5];
                                    iProgressValue = 10;
                                    strContent = "读取区域组二Z4配置";
                                    ReadCaseSet(7);
                                }
                                else
                                {
                                    ReadCaseSet(6);
                                }
                                break;
                            // State 10 expects index 7, the fourth slot of caseset[1], and
                            // completes the second group.
                            case 10: //读取区域组三Z1配置
                                if (iValue == 7)
                                {
                                    psUpdate.caseset[1].bZ4 = array[5];
                                    // Same rule as for group one, applied to caseset[1]. Slots 0,
                                    // 0, 0, 1 sum to 1 and enable the group, whose boundaries
                                    // later land in the fs2 arrays through states 70–72.
                                    psUpdate.caseset[1].bEnabled = (psUpdate.caseset[1].bZ1 + psUpdate.caseset[1].bZ2 + psUpdate.caseset[1].bZ3 + psUpdate.caseset[1].bZ4 > 0);
                                    iProgressValue = 11;
                                    strContent = "读取区域组三Z1配置";
                                    // Index 8 opens the third group.
                                    ReadCaseSet(8);
                                }
                                else
                                {
                                    ReadCaseSet(7);
                                }
                                break;
                            // State 11 expects index 8; (11 − 3) / 4 = 2, so the reply fills
                            // caseset[2].bZ1 and index 9 follows.
                            case 11: //读取区域组三Z2配置
                                if (iValue == 8)
                                {
                                    psUpdate.caseset[2].bZ1 = array[5];
                                    iProgressValue = 12;
                                    strContent = "读取区域组三Z2配置";
                                    ReadCaseSet(9);
                                }
                                else
                                {
                                    ReadCaseSet(8);
                                }
                                break;
                            // State 12 expects index 9 and fills caseset[2].bZ2, then requests
                            // index 10.
                            case 12: //读取区域组三Z3配置
                                if (iValue == 9)
                                {
                                    psUpdate.caseset[2].bZ2 = array[5];
                                    iProgressValue = 13;
                                    strContent = "读取区域组三Z3配置";
                                    ReadCaseSet(10);
                                }
                                else
                                {
                                    ReadCaseSet(9);
                                }
                                break;
                            // State 13 expects index 10 and fills caseset[2].bZ3, then requests
                            // index 11.
                            case 13: //读取区域组三Z4配置
                                if (iValue == 10)
                                {
                                    psUpdate.caseset[2].bZ3 = array[5];
                                    iProgressValue = 14;
                                    strContent = "读取区域组三Z4配置";
                                    ReadCaseSet(11);
                                }
                                else
                                {
                                    ReadCaseSet(10);
                                }
                                break;
                            // State 14 expects index 11 and completes caseset[2] with its bZ4.
                            case 14: //读取区域组四Z1配置
                                if (iValue == 11)
                                {
                                    psUpdate.caseset[2].bZ4 = array[5];
                                    // caseset[2] counts as enabled when any of its four bytes is
                                    // non-zero. It governs whether states 73–75 run and fill the
                                    // fs3 arrays.
                                    psUpdate.caseset[2].bEnabled = (psUpdate.caseset[2].bZ1 + psUpdate.caseset[2].bZ2 + psUpdate.caseset[2].bZ3 + psUpdate.caseset[2].bZ4 > 0);
                                    iProgressValue = 15;
                                    strContent = "读取区域组四Z1配置";
                                    ReadCaseSet(12);
                                }
                                else
                                {
                                    ReadCaseSet(11);
                                }
                                break;
                            // State 15 expects index 12; (15 − 3) / 4 = 3, so caseset[3].bZ1 is
                            // filled, then index 13 is requested.
                            case 15: //读取区域组四Z2配置
                                if (iValue == 12)
                                {
                                    psUpdate.caseset[3].bZ1 = array[5];
                                    iProgressValue = 16;
                                    strContent = "读取区域组四Z2配置";
                                    ReadCaseSet(13);
                                }
                                else
                                {
                                    ReadCaseSet(12);
                                }
                                break;
                            // State 16 expects index 13 and fills caseset[3].bZ2, then requests
                            // index 14.
                            case 16: //读取区域组四Z3配置
                                if (iValue == 13)
                                {
                                    psUpdate.caseset[3].bZ2 = array[5];
                                    iProgressValue = 17;
                                    strContent = "读取区域组四Z3配置";
                                    ReadCaseSet(14);
                                }
                                else
                                {
                                    ReadCaseSet(13);
                                }
                                break;
                            // State 17 expects index 14 and fills caseset[3].bZ3, then requests
                            // index 15.
                            case 17: //读取区域组四Z4配置
                                if (iValue == 14)
                                {
                                    psUpdate.caseset[3].bZ3 = array[5];
                                    iProgressValue = 18;
                                    strContent = "读取区域组四Z4配置";
                                    ReadCaseSet(15);
                                }
                                else
                                {
                                    ReadCaseSet(14);
                                }
                                break;
                            // State 18 expects index 15, the last one on the state − 3 rule, and
                            // completes caseset[3].
                            case 18: //读取区域组五Z1配置
                                if (iValue == 15)
                                {
                                    psUpdate.caseset[3].bZ4 = array[5];
                                    // caseset[3] decides whether states 76–78 run and the fs4
                                    // arrays are filled.
                                    psUpdate.caseset[3].bEnabled = (psUpdate.caseset[3].bZ1 + psUpdate.caseset[3].bZ2 + psUpdate.caseset[3].bZ3 + psUpdate.caseset[3].bZ4 > 0);
                                    iProgressValue = 19;
                                    strContent = "读取区域组五Z1配置";
                                    // The next request is index 19, not 16, so indices 16, 17 and
                                    // 18 are never asked for. From state 19 through 59 the
                                    // expected index equals the state number. From here on, the
                                    // slot formula and the index rule no longer share the same
                                    // offset.
                                    ReadCaseSet(19);
                                }
                                else
                                {
                                    // Wrong index: index 15 is requested again and the state stays
                                    // 18.
                                    ReadCaseSet(15);
                                }
                                break;
                            // State 19 expects index 19. A reply still carrying 16, 17 or 18 is
                            // rejected like any other mismatch and index 19 is asked again.
                            case 19: //读取区域组五Z2配置
                                if (iValue == 19)
                                {
                                    // (19 − 3) / 4 = 4 and (19 − 3) % 4 + 1 = 1, so this is bZ1 of
                                    // the fifth group, caseset[4].
                                    psUpdate.caseset[4].bZ1 = array[5];
                                    iProgressValue = 20;
                                    strContent = "读取区域组五Z2配置";
                                    ReadCaseSet(20);
                                }
                                else
                                {
                                    ReadCaseSet(19);
                                }
                                break;
                            // State 20 expects index 20 and fills caseset[4].bZ2, then requests
                            // 21.
                            case 20: //读取区域组五Z3配置
                                if (iValue == 20)
                                {
                                    psUpdate.caseset[4].bZ2 = array[5];
                                    iProgressValue = 21;
                                    strContent = "读取区域组五Z3配置";
                                    ReadCaseSet(21);
                                }
                                else
                                {
                                    ReadCaseSet(20);
                                }
                                break;
                            // State 21 expects index 21 and fills caseset[4].bZ3, then requests
                            // 22.
                            case 21: //读取区域组五Z4配置
                                if (iValue == 21)
                                {
                                    psUpdate.caseset[4].bZ3 = array[5];
                                    iProgressValue = 22;
                                    strContent = "读取区域组五Z4配置";
                                    ReadCaseSet(22);
                                }
                                else
                                {
                                    ReadCaseSet(21);
                                }
                                break;
                            // State 22 expects index 22 and completes caseset[4] with bZ4.
                            case 22: //读取区域组六Z1配置
                                if (iValue == 22)
                                {
                                    psUpdate.caseset[4].bZ4 = array[5];
                                    // caseset[4] gates states 79–81 and the fs5 arrays.
                                    psUpdate.caseset[4].bEnabled = (psUpdate.caseset[4].bZ1 + psUpdate.caseset[4].bZ2 + psUpdate.caseset[4].bZ3 + psUpdate.caseset[4].bZ4 > 0);
                                    iProgressValue = 23;
                                    strContent = "读取区域组六Z1配置";
                                    ReadCaseSet(23);
                                }
                                else
                                {
                                    ReadCaseSet(22);
                                }
                                break;
                            // State 23 expects index 23; (23 − 3) / 4 = 5, so the reply fills
                            // caseset[5].bZ1.
                            case 23: //读取区域组六Z2配置
                                if (iValue == 23)
                                {
                                    psUpdate.caseset[5].bZ1 = array[5];
                                    iProgressValue = 24;
                                    strContent = "读取区域组六Z2配置";
                                    ReadCaseSet(24);
                                }
                                else
                                {
                                    ReadCaseSet(23);
                                }
                                break;
                            // State 24 expects index 24 and fills caseset[5].bZ2.
                            case 24: //读取区域组六Z3配置
                                if (iValue == 24)
                                {
                                    psUpdate.caseset[5].bZ2 = array[5];
                                    iProgressValue = 25;
                                    strContent = "读取区域组六Z3配置";
                                    ReadCaseSet(25);
                                }
                                else
                                {
                                    ReadCaseSet(24);
                                }
                                break;
                            // State 25 expects index 25 and fills caseset[5].bZ3.
                            case 25: //读取区域组六Z4配置
                                if (iValue == 25)
                                {
                                    psUpdate.caseset[5].bZ3 = array[5];
                                    iProgressValue = 26;
                                    strContent = "读取区域组六Z4配置";
                                    ReadCaseSet(26);
                                }
                                else
                                {
                                    ReadCaseSet(25);
                                }
                                break;
                            // State 26 expects index 26 and completes caseset[5].
                            case 26: //读取区域组七Z1配置
                                if (iValue == 26)
                                {
                                    psUpdate.caseset[5].bZ4 = array[5];
                                    // caseset[5] gates states 82–84 and the fs6 arrays.
                                    psUpdate.caseset[5].bEnabled = (psUpdate.caseset[5].bZ1 + psUpdate.caseset[5].bZ2 + psUpdate.caseset[5].bZ3 + psUpdate.caseset[5].bZ4 > 0);
                                    iProgressValue = 27;
                                    strContent = "读取区域组七Z1配置";
                                    ReadCaseSet(27);
                                }
                                else
                                {
                                    ReadCaseSet(26);
                                }
                                break;
                            // State 27 expects index 27; (27 − 3) / 4 = 6, so caseset[6].bZ1 is
                            // filled.
                            case 27: //读取区域组七Z2配置
                                if (iValue == 27)
                                {
                                    psUpdate.caseset[6].bZ1 = array[5];
                                    iProgressValue = 28;
                                    strContent = "读取区域组七Z2配置";
                                    ReadCaseSet(28);
                                }
                                else
                                {
                                    ReadCaseSet(27);
                                }
                                break;
                            // State 28 expects index 28 and fills caseset[6].bZ2.
                            case 28: //读取区域组七Z3配置
                                if (iValue == 28)
                                {
                                    psUpdate.caseset[6].bZ2 = array[5];
                                    iProgressValue = 29;
                                    strContent = "读取区域组七Z3配置";
                                    ReadCaseSet(29);
                                }
                                else
                                {
                                    ReadCaseSet(28);
                                }
                                break;
                            // State 29 expects index 29 and fills caseset[6].bZ3.
                            case 29: //读取区域组七Z4配置
                                if (iValue == 29)
                                {
                                    psUpdate.caseset[6].bZ3 = array[5];
                                    iProgressValue = 30;
                                    strContent = "读取区域组七Z4配置";
                                    ReadCaseSet(30);
                                }
                                else
                                {
                                    ReadCaseSet(29);
                                }
                                break;
                            // State 30 expects index 30 and completes caseset[6].
                            case 30: //读取区域组八Z1配置
                                if (iValue == 30)
                                {
                                    psUpdate.caseset[6].bZ4 = array[5];
                                    // caseset[6] gates states 85–87 and the fs7 arrays.
                                    psUpdate.caseset[6].bEnabled = (psUpdate.caseset[6].bZ1 + psUpdate.caseset[6].bZ2 + psUpdate.caseset[6].bZ3 + psUpdate.caseset[6].bZ4 > 0);
                                    iProgressValue = 31;
                                    strContent = "读取区域组八Z1配置";
                                    ReadCaseSet(31);
                                }
                                else
                                {
                                    ReadCaseSet(30);
                                }
                                break;
                            // State 31 expects index 31; (31 − 3) / 4 = 7, so caseset[7].bZ1 is
                            // filled.
                            case 31: //读取区域组八Z2配置
                                if (iValue == 31)
                                {
                                    psUpdate.caseset[7].bZ1 = array[5];
                                    iProgressValue = 32;
                                    strContent = "读取区域组八Z2配置";
                                    ReadCaseSet(32);
                                }
                                else
                                {
                                    ReadCaseSet(31);
                                }
                                break;
                            // State 32 expects index 32 and fills caseset[7].bZ2.
                            case 32: //读取区域组八Z3配置
                                if (iValue == 32)
                                {
                                    psUpdate.caseset[7].bZ2 = array[5];
                                    iProgressValue = 33;
                                    strContent = "读取区域组八Z3配置";
                                    ReadCaseSet(33);
                                }
                                else
                                {
                                    ReadCaseSet(32);
                                }
                                break;
                            // State 33 expects index 33 and fills caseset[7].bZ3.
                            case 33: //读取区域组八Z4配置
                                if (iValue == 33)
                                {
                                    psUpdate.caseset[7].bZ3 = array[5];
                                    iProgressValue = 34;
                                    strContent = "读取区域组八Z4配置";
                                    ReadCaseSet(34);
                                }
                                else
                                {
                                    ReadCaseSet(33);
                                }
                                break;
                            // State 34 expects index 34 and completes caseset[7].
                            case 34: //读取区域组九Z1配置
                                if (iValue == 34)
                                {
                                    psUpdate.caseset[7].bZ4 = array[5];
                                    // caseset[7] gates states 88–90 and the fs8 arrays.
                                    psUpdate.caseset[7].bEnabled = (psUpdate.caseset[7].bZ1 + psUpdate.caseset[7].bZ2 + psUpdate.caseset[7].bZ3 + psUpdate.caseset[7].bZ4 > 0);
                                    iProgressValue = 35;
                                    strContent = "读取区域组九Z1配置";
                                    ReadCaseSet(35);
                                }
                                else
                                {
                                    ReadCaseSet(34);
                                }
                                break;
                            // State 35 expects index 35; (35 − 3) / 4 = 8, so caseset[8].bZ1 is
                            // filled.
                            case 35: //读取区域组九Z2配置
                                if (iValue == 35)
                                {
                                    psUpdate.caseset[8].bZ1 = array[5];
                                    iProgressValue = 36;
                                    strContent = "读取区域组九Z2配置";
                                    ReadCaseSet(36);
                                }
                                else
                                {
                                    ReadCaseSet(35);
                                }
                                break;
                            // State 36 expects index 36 and fills caseset[8].bZ2.
                            case 36: //读取区域组九Z3配置
                                if (iValue == 36)
                                {
                                    psUpdate.caseset[8].bZ2 = array[5];
                                    iProgressValue = 37;
                                    strContent = "读取区域组九Z3配置";
                                    ReadCaseSet(37);
                                }
                                else
                                {
                                    ReadCaseSet(36);
                                }
                                break;
                            // State 37 expects index 37 and fills caseset[8].bZ3.
                            case 37: //读取区域组九Z4配置
                                if (iValue == 37)
                                {
                                    psUpdate.caseset[8].bZ3 = array[5];
                                    iProgressValue = 38;
                                    strContent = "读取区域组九Z4配置";
                                    ReadCaseSet(38);
                                }
                                else
                                {
                                    ReadCaseSet(37);
                                }
                                break;
                            // State 38 expects index 38 and completes caseset[8].
                            case 38: //读取区域组十Z1配置
                                if (iValue == 38)
                                {
                                    psUpdate.caseset[8].bZ4 = array[5];
                                    // caseset[8] gates states 91–93 and the fs9 arrays.
                                    psUpdate.caseset[8].bEnabled = (psUpdate.caseset[8].bZ1 + psUpdate.caseset[8].bZ2 + psUpdate.caseset[8].bZ3 + psUpdate.caseset[8].bZ4 > 0);
                                    iProgressValue = 39;
                                    strContent = "读取区域组十Z1配置";
                                    ReadCaseSet(39);
                                }
                                else
                                {
                                    ReadCaseSet(38);
                                }
                                break;
                            // State 39 expects index 39; (39 − 3) / 4 = 9, so caseset[9].bZ1 is
                            // filled.
                            case 39: //读取区域组十Z2配置
                                if (iValue == 39)
                                {
                                    psUpdate.caseset[9].bZ1 = array[5];
                                    iProgressValue = 40;
                                    strContent = "读取区域组十Z2配置";
                                    ReadCaseSet(40);
                                }
                                else
                                {
                                    ReadCaseSet(39);
                                }
                                break;
                            // State 40 expects index 40 and fills caseset[9].bZ2.
                            case 40: //读取区域组十Z3配置
                                if (iValue == 40)
                                {
                                    psUpdate.caseset[9].bZ2 = array[5];
                                    iProgressValue = 41;
                                    strContent = "读取区域组十Z3配置";
                                    ReadCaseSet(41);
                                }
                                else
                                {
                                    ReadCaseSet(40);
                                }
                                break;
                            // State 41 expects index 41 and fills caseset[9].bZ3.
                            case 41: //读取区域组十Z4配置
                                if (iValue == 41)
                                {
                                    psUpdate.caseset[9].bZ3 = array[5];
                                    iProgressValue = 42;
                                    strContent = "读取区域组十Z4配置";
                                    ReadCaseSet(42);
                                }
                                else
                                {
                                    ReadCaseSet(41);
                                }
                                break;
                            // State 42 expects index 42 and completes caseset[9].
                            case 42: //读取区域组十一Z1配置
                                if (iValue == 42)
                                {
                                    psUpdate.caseset[9].bZ4 = array[5];
                                    // caseset[9] gates states 94–96 and the fs10 arrays.
                                    psUpdate.caseset[9].bEnabled = (psUpdate.caseset[9].bZ1 + psUpdate.caseset[9].bZ2 + psUpdate.caseset[9].bZ3 + psUpdate.caseset[9].bZ4 > 0);
                                    iProgressValue = 43;
                                    strContent = "读取区域组十一Z1配置";
                                    ReadCaseSet(43);
                                }
                                else
                                {
                                    ReadCaseSet(42);
                                }
                                break;
                            // State 43 expects index 43; (43 − 3) / 4 = 10, so caseset[10].bZ1 is
                            // filled.
                            case 43: //读取区域组十一Z2配置
                                if (iValue == 43)
                                {
                                    psUpdate.caseset[10].bZ1 = array[5];
                                    iProgressValue = 44;
                                    strContent = "读取区域组十一Z2配置";
                                    ReadCaseSet(44);
                                }
                                else
                                {
                                    ReadCaseSet(43);
                                }
                                break;
                            // State 44 expects index 44 and fills caseset[10].bZ2.
                            case 44: //读取区域组十一Z3配置
                                if (iValue == 44)
                                {
                                    psUpdate.caseset[10].bZ2 = array[5];
                                    iProgressValue = 45;
                                    strContent = "读取区域组十一Z3配置";
                                    ReadCaseSet(45);
                                }
                                else
                                {
                                    ReadCaseSet(44);
                                }
                                break;
                            // State 45 expects index 45 and fills caseset[10].bZ3.
                            case 45: //读取区域组十一Z4配置
                                if (iValue == 45)
                                {
                                    psUpdate.caseset[10].bZ3 = array[5];
                                    iProgressValue = 46;
                                    strContent = "读取区域组十一Z4配置";
                                    ReadCaseSet(46);
                                }
                                else
                                {
                                    ReadCaseSet(45);
                                }
                                break;
                            // State 46 expects index 46 and completes caseset[10].
                            case 46: //读取区域组十二Z1配置
                                if (iValue == 46)
                                {
                                    psUpdate.caseset[10].bZ4 = array[5];
                                    // caseset[10] gates states 97–99 and the fs11 arrays.
                                    psUpdate.caseset[10].bEnabled = (psUpdate.caseset[10].bZ1 + psUpdate.caseset[10].bZ2 + psUpdate.caseset[10].bZ3 + psUpdate.caseset[10].bZ4 > 0);
                                    iProgressValue = 47;
                                    strContent = "读取区域组十二Z1配置";
                                    ReadCaseSet(47);
                                }
                                else
                                {
                                    ReadCaseSet(46);
                                }
                                break;
                            // State 47 expects index 47; (47 − 3) / 4 = 11, so caseset[11].bZ1 is
                            // filled.
                            case 47: //读取区域组十二Z2配置
                                if (iValue == 47)
                                {
                                    psUpdate.caseset[11].bZ1 = array[5];
                                    iProgressValue = 48;
                                    strContent = "读取区域组十二Z2配置";
                                    ReadCaseSet(48);
                                }
                                else
                                {
                                    ReadCaseSet(47);
                                }
                                break;
                            // State 48 expects index 48 and fills caseset[11].bZ2.
                            case 48: //读取区域组十二Z3配置
                                if (iValue == 48)
                                {
                                    psUpdate.caseset[11].bZ2 = array[5];
                                    iProgressValue = 49;
                                    strContent = "读取区域组十二Z3配置";
                                    ReadCaseSet(49);
                                }
                                else
                                {
                                    ReadCaseSet(48);
                                }
                                break;
                            // State 49 expects index 49 and fills caseset[11].bZ3.
                            case 49: //读取区域组十二Z4配置
                                if (iValue == 49)
                                {
                                    psUpdate.caseset[11].bZ3 = array[5];
                                    iProgressValue = 50;
                                    strContent = "读取区域组十二Z4配置";
                                    ReadCaseSet(50);
                                }
                                else
                                {
                                    ReadCaseSet(49);
                                }
                                break;
                            // State 50 expects index 50 and completes caseset[11].
                            case 50: //读取区域组十三Z1配置
                                if (iValue == 50)
                                {
                                    psUpdate.caseset[11].bZ4 = array[5];
                                    // caseset[11] gates states 100–102 and the fs12 arrays.
                                    psUpdate.caseset[11].bEnabled = (psUpdate.caseset[11].bZ1 + psUpdate.caseset[11].bZ2 + psUpdate.caseset[11].bZ3 + psUpdate.caseset[11].bZ4 > 0);
                                    iProgressValue = 51;
                                    strContent = "读取区域组十三Z1配置";
                                    ReadCaseSet(51);
                                }
                                else
                                {
                                    ReadCaseSet(50);
                                }
                                break;
                            // State 51 expects index 51; (51 − 3) / 4 = 12, so caseset[12].bZ1 is
                            // filled.
                            case 51: //读取区域组十三Z2配置
                                if (iValue == 51)
                                {
                                    psUpdate.caseset[12].bZ1 = array[5];
                                    iProgressValue = 52;
                                    strContent = "读取区域组十三Z2配置";
                                    ReadCaseSet(52);
                                }
                                else
                                {
                                    ReadCaseSet(51);
                                }
                                break;
                            // State 52 expects index 52 and fills caseset[12].bZ2.
                            case 52: //读取区域组十三Z3配置
                                if (iValue == 52)
                                {
                                    psUpdate.caseset[12].bZ2 = array[5];
                                    iProgressValue = 53;
                                    strContent = "读取区域组十三Z3配置";
                                    ReadCaseSet(53);
                                }
                                else
                                {
                                    ReadCaseSet(52);
                                }
                                break;
                            // State 53 expects index 53 and fills caseset[12].bZ3.
                            case 53: //读取区域组十三Z4配置
                                if (iValue == 53)
                                {
                                    psUpdate.caseset[12].bZ3 = array[5];
                                    iProgressValue = 54;
                                    strContent = "读取区域组十三Z4配置";
                                    ReadCaseSet(54);
                                }
                                else
                                {
                                    ReadCaseSet(53);
                                }
                                break;
                            // State 54 expects index 54 and completes caseset[12].
                            case 54: //读取区域组十四Z1配置
                                if (iValue == 54)
                                {
                                    psUpdate.caseset[12].bZ4 = array[5];
                                    // caseset[12] gates states 103–105 and the fs13 arrays.
                                    psUpdate.caseset[12].bEnabled = (psUpdate.caseset[12].bZ1 + psUpdate.caseset[12].bZ2 + psUpdate.caseset[12].bZ3 + psUpdate.caseset[12].bZ4 > 0);
                                    iProgressValue = 55;
                                    strContent = "读取区域组十四Z1配置";
                                    ReadCaseSet(55);
                                }
                                else
                                {
                                    ReadCaseSet(54);
                                }
                                break;
                            // State 55 expects index 55; (55 − 3) / 4 = 13, so caseset[13].bZ1 is
                            // filled.
                            case 55: //读取区域组十四Z2配置
                                if (iValue == 55)
                                {
                                    psUpdate.caseset[13].bZ1 = array[5];
                                    iProgressValue = 56;
                                    strContent = "读取区域组十四Z2配置";
                                    ReadCaseSet(56);
                                }
                                else
                                {
                                    ReadCaseSet(55);
                                }
                                break;
                            // State 56 expects index 56 and fills caseset[13].bZ2.
                            case 56: //读取区域组十四Z3配置
                                if (iValue == 56)
                                {
                                    psUpdate.caseset[13].bZ2 = array[5];
                                    iProgressValue = 57;
                                    strContent = "读取区域组十四Z3配置";
                                    ReadCaseSet(57);
                                }
                                else
                                {
                                    ReadCaseSet(56);
                                }
                                break;
                            // State 57 expects index 57 and fills caseset[13].bZ3.
                            case 57: //读取区域组十四Z4配置
                                if (iValue == 57)
                                {
                                    psUpdate.caseset[13].bZ3 = array[5];
                                    iProgressValue = 58;
                                    strContent = "读取区域组十四Z4配置";
                                    ReadCaseSet(58);
                                }
                                else
                                {
                                    ReadCaseSet(57);
                                }
                                break;
                            // State 58 expects index 58 and completes caseset[13].
                            case 58: //读取区域组十五Z1配置
                                if (iValue == 58)
                                {
                                    psUpdate.caseset[13].bZ4 = array[5];
                                    // caseset[13] gates states 106–108 and the fs14 arrays.
                                    psUpdate.caseset[13].bEnabled = (psUpdate.caseset[13].bZ1 + psUpdate.caseset[13].bZ2 + psUpdate.caseset[13].bZ3 + psUpdate.caseset[13].bZ4 > 0);
                                    iProgressValue = 59;
                                    strContent = "读取区域组十五Z1配置";
                                    ReadCaseSet(59);
                                }
                                else
                                {
                                    ReadCaseSet(58);
                                }
                                break;
                            // State 59 expects index 59, the last state where index and state
                            // number are equal, and fills caseset[14].bZ1.
                            case 59: //读取区域组十五Z2配置
                                if (iValue == 59)
                                {
                                    psUpdate.caseset[14].bZ1 = array[5];
                                    iProgressValue = 60;
                                    strContent = "读取区域组十五Z2配置";
                                    // Index 60 is never requested. From state 60 to 66 the
                                    // expected index is state + 1: state 60 expects 61 and state
                                    // 66 expects 67.
                                    ReadCaseSet(61);
                                }
                                else
                                {
                                    ReadCaseSet(59);
                                }
                                break;
                            // State 60 expects index 61 and fills caseset[15 − 1].bZ2, that is
                            // caseset[14].bZ2 ((60 − 3) % 4 + 1 = 2).
                            case 60: //读取区域组十五Z3配置
                                if (iValue == 61)
                                {
                                    psUpdate.caseset[14].bZ2 = array[5];
                                    iProgressValue = 61;
                                    strContent = "读取区域组十五Z3配置";
                                    ReadCaseSet(62);
                                }
                                else
                                {
                                    // Wrong index: 61 is asked again, not 60, because 61 is what
                                    // state 60 waits for.
                                    ReadCaseSet(61);
                                }
                                break;
                            // State 61 expects index 62 and fills caseset[14].bZ3.
                            case 61: //读取区域组十五Z4配置
                                if (iValue == 62)
                                {
                                    psUpdate.caseset[14].bZ3 = array[5];
                                    iProgressValue = 62;
                                    strContent = "读取区域组十五Z4配置";
                                    ReadCaseSet(63);
                                }
                                else
                                {
                                    ReadCaseSet(62);
                                }
                                break;
                            // State 62 expects index 63 and completes caseset[14].
                            case 62: //读取区域组十六Z1配置
                                if (iValue == 63)
                                {
                                    psUpdate.caseset[14].bZ4 = array[5];
                                    // caseset[14] gates states 109–111 and the fs15 arrays.
                                    psUpdate.caseset[14].bEnabled = (psUpdate.caseset[14].bZ1 + psUpdate.caseset[14].bZ2 + psUpdate.caseset[14].bZ3 + psUpdate.caseset[14].bZ4 > 0);
                                    iProgressValue = 63;
                                    strContent = "读取区域组十六Z1配置";
                                    ReadCaseSet(64);
                                }
                                else
                                {
                                    ReadCaseSet(63);
                                }
                                break;
                            // State 63 expects index 64; (63 − 3) / 4 = 15, so caseset[15].bZ1,
                            // the last group, is filled.
                            case 63: //读取区域组十六Z2配置
                                if (iValue == 64)
                                {
                                    psUpdate.caseset[15].bZ1 = array[5];
                                    iProgressValue = 64;
                                    strContent = "读取区域组十六Z2配置";
                                    ReadCaseSet(65);
                                }
                                else
                                {
                                    ReadCaseSet(64);
                                }
                                break;
                            // State 64 expects index 65 and fills caseset[15].bZ2.
                            case 64: //读取区域组十六Z3配置
                                if (iValue == 65)
                                {
                                    psUpdate.caseset[15].bZ2 = array[5];
                                    iProgressValue = 65;
                                    strContent = "读取区域组十六Z3配置";
                                    ReadCaseSet(66);
                                }
                                else
                                {
                                    ReadCaseSet(65);
                                }
                                break;
                            // State 65 expects index 66 and fills caseset[15].bZ3.
                            case 65: //读取区域组十六Z4配置
                                if (iValue == 66)
                                {
                                    psUpdate.caseset[15].bZ3 = array[5];
                                    iProgressValue = 66;
                                    strContent = "读取区域组十六Z4配置";
                                    ReadCaseSet(67);
                                }
                                else
                                {
                                    ReadCaseSet(66);
                                }
                                break;
                            // State 66 expects index 67, the last setting. It fills
                            // caseset[15].bZ4 and then hands over to the boundary reads.
                            case 66: //读取区域组一防护边界
                                if (iValue == 67)
                                {
                                    psUpdate.caseset[15].bZ4 = array[5];
                                    // caseset[15] gates states 112–114 and the fs16 arrays.
                                    psUpdate.caseset[15].bEnabled = (psUpdate.caseset[15].bZ1 + psUpdate.caseset[15].bZ2 + psUpdate.caseset[15].bZ3 + psUpdate.caseset[15].bZ4 > 0);
                                    // Boundary reading starts at the lowest-numbered enabled
                                    // group. Group g (1–16) owns states 67 + 3 × (g − 1) to 69 + 3
                                    // × (g − 1), so group 1 is 67–69 and group 16 is 112–114. The
                                    // second argument of serialPortUploadProtectZone is the zone,
                                    // 1 to 3.
                                    if (psUpdate.caseset[0].bEnabled) //区域1
                                    {
                                        // Group 1 enabled: state 67 will wait for the frame whose
                                        // byte 1 is 0x17 and fill the fs1 zone-1 arrays.
                                        iProgressValue = 67;
                                        strContent = "读取区域组一防护区1边界";
                                        serialPortUploadProtectZone(1, 1);
                                    }
                                    else if (psUpdate.caseset[1].bEnabled) //区域2
                                    {
                                        // Reached only when caseset[0] is disabled. State 70 waits
                                        // for byte 1 = 0x27 and fills the fs2 zone-1 arrays.
                                        iProgressValue = 70;
                                        strContent = "读取区域组二防护区1边界";
                                        serialPortUploadProtectZone(2, 1);
                                    }
                                    else if (psUpdate.caseset[2].bEnabled) //区域3
                                    {
                                        // Groups 1 and 2 disabled: state 73 waits for 0x37 and
                                        // fills the fs3 arrays.
                                        iProgressValue = 73;
                                        strContent = "读取区域组三防护区1边界";
                                        serialPortUploadProtectZone(3, 1);
                                    }
                                    else if (psUpdate.caseset[3].bEnabled) //区域4
                                    {
                                        // First enabled group is 4: state 76 waits for 0x47 and
                                        // fills the fs4 arrays.
                                        iProgressValue = 76;
                                        strContent = "读取区域组四防护区1边界";
                                        serialPortUploadProtectZone(4, 1);
                                    }
                                    else if (psUpdate.caseset[4].bEnabled) //区域5
                                    {
                                        // First enabled group is 5: state 79 waits for 0x57 and
                                        // fills the fs5 arrays.
                                        iProgressValue = 79;
                                        strContent = "读取区域组五防护区1边界";
                                        serialPortUploadProtectZone(5, 1);
                                    }
                                    else if (psUpdate.caseset[5].bEnabled) //区域6
                                    {
                                        // First enabled group is 6: state 82 waits for 0x67 and
                                        // fills the fs6 arrays.
                                        iProgressValue = 82;
                                        strContent = "读取区域组六防护区1边界";
                                        serialPortUploadProtectZone(6, 1);
                                    }
                                    else if (psUpdate.caseset[6].bEnabled) //区域7
                                    {
                                        // First enabled group is 7: state 85 waits for 0x76 and
                                        // fills the fs7 arrays.
                                        iProgressValue = 85;
                                        strContent = "读取区域组七防护区1边界";
                                        serialPortUploadProtectZone(7, 1);
                                    }
                                    else if (psUpdate.caseset[7].bEnabled) //区域8
                                    {
                                        // First enabled group is 8: state 88 waits for 0x87 and
                                        // fills the fs8 arrays.
                                        iProgressValue = 88;
                                        strContent = "读取区域组八防护区1边界";
                                        serialPortUploadProtectZone(8, 1);
                                    }
                                    else if (psUpdate.caseset[8].bEnabled) //区域9
                                    {
                                        // First enabled group is 9: state 91 waits for 0x97 and
                                        // fills the fs9 arrays.
                                        iProgressValue = 91;
                                        strContent = "读取区域组九防护区1边界";
                                        serialPortUploadProtectZone(9, 1);
                                    }
                                    else if (psUpdate.caseset[9].bEnabled) //区域10
                                    {
                                        // First enabled group is 10: state 94 waits for 0x93 and
                                        // fills the fs10 arrays.
                                        iProgressValue = 94;
                                        strContent = "读取区域组十防护区1边界";
                                        serialPortUploadProtectZone(10, 1);
                                    }
                                    else if (psUpdate.caseset[10].bEnabled) //区域11
                                    {
                                        // First enabled group is 11: state 97 waits for 0xb7 and
                                        // fills the fs11 arrays.
                                        iProgressValue = 97;
                                        strContent = "读取区域组十一防护区1边界";
                                        serialPortUploadProtectZone(11, 1);
                                    }
                                    else if (psUpdate.caseset[11].bEnabled) //区域12
                                    {
                                        // First enabled group is 12: state 100 waits for 0xc7 and
                                        // fills the fs12 arrays.
                                        iProgressValue = 100;
                                        strContent = "读取区域组十二防护区1边界";
                                        serialPortUploadProtectZone(12, 1);
                                    }
                                    else if (psUpdate.caseset[12].bEnabled) //区域13
                                    {
                                        // First enabled group is 13: state 103 waits for 0xd7 and
                                        // fills the fs13 arrays.
                                        iProgressValue = 103;
                                        strContent = "读取区域组十三防护区1边界";
                                        serialPortUploadProtectZone(13, 1);
                                    }
                                    else if (psUpdate.caseset[13].bEnabled) //区域14
                                    {
                                        // First enabled group is 14: state 106 waits for 0xe7 and
                                        // fills the fs14 arrays.
                                        iProgressValue = 106;
                                        strContent = "读取区域组十四防护区1边界";
                                        serialPortUploadProtectZone(14, 1);
                                    }
                                    else if (psUpdate.caseset[14].bEnabled) //区域15
                                    {
                                        // First enabled group is 15: state 109 waits for 0xf7 and
                                        // fills the fs15 arrays.
                                        iProgressValue = 109;
                                        strContent = "读取区域组十五防护区1边界";
                                        serialPortUploadProtectZone(15, 1);
                                    }
                                    else if (psUpdate.caseset[15].bEnabled) //区域16
                                    {
                                        // Only group 16 is enabled: state 112 waits for 0x07 and
                                        // fills the fs16 arrays.
                                        iProgressValue = 112;
                                        strContent = "读取区域组十六防护区1边界";
                                        serialPortUploadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // No group has a non-zero slot, so no boundary is
                                        // requested and the read finishes straight after the
                                        // settings.
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        // 114 marks completion here. It is also the state that
                                        // waits for group 16 zone 3, so a reply handled after this
                                        // point is matched by case 114.
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                    }
                                }
                                else
                                {
                                    // Wrong index: index 67 is asked again and caseset[15].bZ4
                                    // stays unset until it arrives.
                                    ReadCaseSet(67);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // A frame that fails CheckData or lacks 0xa5 clears the port's pending
                        // output and input, then writes the first eight bytes of bsnd again. The
                        // state is unchanged, so the next reply is judged by the same case.
                        serialPort1.DiscardOutBuffer();
                        serialPort1.DiscardInBuffer();

                        // bsnd must hold at least eight bytes, otherwise Write throws and the
                        // catch ends the read.
                        serialPort1.Write(bsnd, 0, 8);
                    }
                }
                else
                {
                    // array2 is 1086 bytes long. This size must agree with the 1085 in the loop
                    // bound and the copy count below, and the whole buffer is handed on to
                    // serialPortGetProtectBoundary.
                    byte[] array2 = new byte[1086];
                    // Length − 1085 keeps j + 1085 inside the input. A reply of exactly 1086 bytes
                    // gives one candidate, j = 0, and anything shorter skips the loop and leaves
                    // array2 as allocated.
                    for (int j = 0; j < bDatasHaveRead.Length - 1085; j++)
                    {
                        // As with the short frame, only the first 0xaa is tried; a mismatch there
                        // leads to the resend branch, not to a search further on.
                        if (bDatasHaveRead[j] == 0xaa)
                        {
                            for (int k = 0; k < 1086; k++)
                            {
                                array2[k] = bDatasHaveRead[j + k];
                            }
                            // Stops at the first candidate so a later 0xaa cannot replace the
                            // frame already copied.
                            break;
                        }
                    }

                    // CheckDataLong validates the long frame. Unlike the short path there is no
                    // fixed byte-1 test here; instead each state compares byte 1 with the one code
                    // it accepts.
                    if (CheckDataLong(array2))
                    {
                        // Only 67–114 have cases. A value above 114 falls to default, so the call
                        // neither stores nor requests anything.
                        switch (iProgressValue)
                        {
                            // State 67 waits for group 1 zone 1, requested by
                            // serialPortUploadProtectZone(1, 1). It accepts only a frame whose
                            // byte 1 is 0x17.
                            case 67: //读取区域捎带一
                                if (array2[1] == 0x17)
                                {
                                    // The whole frame and fs1.pfProtectZone1 go to
                                    // serialPortGetProtectBoundary. The copy that follows reads
                                    // that array, so this call must come first or the copy would
                                    // carry older contents.
                                    serialPortGetProtectBoundary(array2, fs1.pfProtectZone1);
                                    // CopyTo copies every element into fs1.pfAllProtectZone1
                                    // starting at index 0. A target shorter than the source raises
                                    // an exception, which the catch turns into a failed read.
                                    fs1.pfProtectZone1.CopyTo(fs1.pfAllProtectZone1, 0);
                                    // Zone 2 of the same group always follows zone 1, whatever the
                                    // mode. Only after zone 2 does iOperateMode decide between
                                    // zone 3 and the next group.
                                    iProgressValue = 68;
                                    strContent = "读取区域组一防护区2边界";
                                    serialPortUploadProtectZone(1, 2);
                                }
                                else
                                {
                                    // Wrong code: group 1 zone 1 is asked for again and the state
                                    // stays 67.
                                    serialPortUploadProtectZone(1, 1);
                                }
                                break;
                            // State 68 expects byte 1 = 0x18 and fills the fs1 zone-2 arrays. This
                            // is where the mode decides whether group 1 gets a third zone.
                            case 68: //读取区域捎带二
                                if (array2[1] == 0x18)
                                {
                                    serialPortGetProtectBoundary(array2, fs1.pfProtectZone2);
                                    fs1.pfProtectZone2.CopyTo(fs1.pfAllProtectZone2, 0);
                                    // iOperateMode 0 or 1 (raw byte 2 or 3 in state 2) means two
                                    // zones per group, so state 69 is skipped. Modes 2 and 3 (raw
                                    // 0 or 1) read zone 3 first.
                                    if (psUpdate.iOperateMode == 0 || psUpdate.iOperateMode == 1)
                                    {
                                        // The next group is the lowest-numbered enabled one above
                                        // group 1. Each branch sets that group's zone-1 state, 67
                                        // + 3 × (g − 1), and requests (g, 1). Disabled groups are
                                        // passed over without any request.
                                        if (psUpdate.caseset[1].bEnabled) //区域2
                                        {
                                            // Group 2: 67 + 3 × 1 = 70.
                                            iProgressValue = 70;
                                            strContent = "读取区域组二防护区1边界";
                                            serialPortUploadProtectZone(2, 1);
                                        }
                                        else if (psUpdate.caseset[2].bEnabled) //区域3
                                        {
                                            // Group 3: 67 + 3 × 2 = 73.
                                            iProgressValue = 73;
                                            strContent = "读取区域组三防护区1边界";
                                            serialPortUploadProtectZone(3, 1);
                                        }
                                        else if (psUpdate.caseset[3].bEnabled) //区域4
                                        {
                                            // Group 4: 67 + 3 × 3 = 76.
                                            iProgressValue = 76;
                                            strContent = "读取区域组四防护区1边界";
                                            serialPortUploadProtectZone(4, 1);
                                        }
                                        else if (psUpdate.caseset[4].bEnabled) //区域5
                                        {
                                            // Group 5: 67 + 3 × 4 = 79.
                                            iProgressValue = 79;
                                            strContent = "读取区域组五防护区1边界";
                                            serialPortUploadProtectZone(5, 1);
                                        }
                                        else if (psUpdate.caseset[5].bEnabled) //区域6
                                        {
                                            // Group 6: 67 + 3 × 5 = 82.
                                            iProgressValue = 82;
                                            strContent = "读取区域组六防护区1边界";
                                            serialPortUploadProtectZone(6, 1);
                                        }
                                        else if (psUpdate.caseset[6].bEnabled) //区域7
                                        {
                                            // Group 7: 67 + 3 × 6 = 85.
                                            iProgressValue = 85;
                                            strContent = "读取区域组七防护区1边界";
                                            serialPortUploadProtectZone(7, 1);
                                        }
                                        else if (psUpdate.caseset[7].bEnabled) //区域8
                                        {
                                            // Group 8: 67 + 3 × 7 = 88.
                                            iProgressValue = 88;
                                            strContent = "读取区域组八防护区1边界";
                                            serialPortUploadProtectZone(8, 1);
                                        }
                                        else if (psUpdate.caseset[8].bEnabled) //区域9
                                        {
                                            // Group 9: 67 + 3 × 8 = 91.
                                            iProgressValue = 91;
                                            strContent = "读取区域组九防护区1边界";
                                            serialPortUploadProtectZone(9, 1);
                                        }
                                        else if (psUpdate.caseset[9].bEnabled) //区域10
                                        {
                                            // Group 10: 67 + 3 × 9 = 94.
                                            iProgressValue = 94;
                                            strContent = "读取区域组十防护区1边界";
                                            serialPortUploadProtectZone(10, 1);
                                        }
                                        else if (psUpdate.caseset[10].bEnabled) //区域11
                                        {
                                            // Group 11: 67 + 3 × 10 = 97.
                                            iProgressValue = 97;
                                            strContent = "读取区域组十一防护区1边界";
                                            serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (psUpdate.caseset[11].bEnabled) //区域12
                                        {
                                            // Group 12: 67 + 3 × 11 = 100.
                                            iProgressValue = 100;
                                            strContent = "读取区域组十二防护区1边界";
                                            serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (psUpdate.caseset[12].bEnabled) //区域13
                                        {
                                            // Group 13: 67 + 3 × 12 = 103.
                                            iProgressValue = 103;
                                            strContent = "读取区域组十三防护区1边界";
                                            serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (psUpdate.caseset[13].bEnabled) //区域14
                                        {
                                            // Group 14: 67 + 3 × 13 = 106.
                                            iProgressValue = 106;
                                            strContent = "读取区域组十四防护区1边界";
                                            serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (psUpdate.caseset[14].bEnabled) //区域15
                                        {
                                            // Group 15: 67 + 3 × 14 = 109.
                                            iProgressValue = 109;
                                            strContent = "读取区域组十五防护区1边界";
                                            serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (psUpdate.caseset[15].bEnabled) //区域16
                                        {
                                            // Group 16: 67 + 3 × 15 = 112.
                                            iProgressValue = 112;
                                            strContent = "读取区域组十六防护区1边界";
                                            serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // No enabled group remains after group 1. The read
                                            // completes with state 114, the same completion values
                                            // state 66 uses when no group is enabled at all.
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                        }
                                    }
                                    else
                                    {
                                        // Modes 2 and 3: zone 3 of group 1 is read in state 69 =
                                        // 67 + 2.
                                        iProgressValue = 69;
                                        strContent = "读取区域组一防护区3边界";
                                        serialPortUploadProtectZone(1, 3);
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 2 of group 1 is asked for again and the
                                    // state stays 68.
                                    serialPortUploadProtectZone(1, 2);
                                }
                                break;
                            // State 69 is reached only in modes 2 and 3. It expects 0x19, fills
                            // the fs1 zone-3 arrays, then moves to the next enabled group without
                            // another mode test, since zone 3 is always a group's last.
                            case 69: //读取区域捎带三
                                if (array2[1] == 0x19)
                                {
                                    serialPortGetProtectBoundary(array2, fs1.pfProtectZone3);
                                    fs1.pfProtectZone3.CopyTo(fs1.pfAllProtectZone3, 0);
                                    // Same scan over groups 2–16 as state 68's two-zone branch,
                                    // using the same group-to-state numbers.
                                    if (psUpdate.caseset[1].bEnabled) //区域2
                                    {
                                        iProgressValue = 70;
                                        strContent = "读取区域组二防护区1边界";
                                        serialPortUploadProtectZone(2, 1);
                                    }
                                    else if (psUpdate.caseset[2].bEnabled) //区域3
                                    {
                                        iProgressValue = 73;
                                        strContent = "读取区域组三防护区1边界";
                                        serialPortUploadProtectZone(3, 1);
                                    }
                                    else if (psUpdate.caseset[3].bEnabled) //区域4
                                    {
                                        iProgressValue = 76;
                                        strContent = "读取区域组四防护区1边界";
                                        serialPortUploadProtectZone(4, 1);
                                    }
                                    else if (psUpdate.caseset[4].bEnabled) //区域5
                                    {
                                        iProgressValue = 79;
                                        strContent = "读取区域组五防护区1边界";
                                        serialPortUploadProtectZone(5, 1);
                                    }
                                    else if (psUpdate.caseset[5].bEnabled) //区域6
                                    {
                                        iProgressValue = 82;
                                        strContent = "读取区域组六防护区1边界";
                                        serialPortUploadProtectZone(6, 1);
                                    }
                                    else if (psUpdate.caseset[6].bEnabled) //区域7
                                    {
                                        iProgressValue = 85;
                                        strContent = "读取区域组七防护区1边界";
                                        serialPortUploadProtectZone(7, 1);
                                    }
                                    else if (psUpdate.caseset[7].bEnabled) //区域8
                                    {
                                        iProgressValue = 88;
                                        strContent = "读取区域组八防护区1边界";
                                        serialPortUploadProtectZone(8, 1);
                                    }
                                    else if (psUpdate.caseset[8].bEnabled) //区域9
                                    {
                                        iProgressValue = 91;
                                        strContent = "读取区域组九防护区1边界";
                                        serialPortUploadProtectZone(9, 1);
                                    }
                                    else if (psUpdate.caseset[9].bEnabled) //区域10
                                    {
                                        iProgressValue = 94;
                                        strContent = "读取区域组十防护区1边界";
                                        serialPortUploadProtectZone(10, 1);
                                    }
                                    else if (psUpdate.caseset[10].bEnabled) //区域11
                                    {
                                        iProgressValue = 97;
                                        strContent = "读取区域组十一防护区1边界";
                                        serialPortUploadProtectZone(11, 1);
                                    }
                                    else if (psUpdate.caseset[11].bEnabled) //区域12
                                    {
                                        iProgressValue = 100;
                                        strContent = "读取区域组十二防护区1边界";
                                        serialPortUploadProtectZone(12, 1);
                                    }
                                    else if (psUpdate.caseset[12].bEnabled) //区域13
                                    {
                                        iProgressValue = 103;
                                        strContent = "读取区域组十三防护区1边界";
                                        serialPortUploadProtectZone(13, 1);
                                    }
                                    else if (psUpdate.caseset[13].bEnabled) //区域14
                                    {
                                        iProgressValue = 106;
                                        strContent = "读取区域组十四防护区1边界";
                                        serialPortUploadProtectZone(14, 1);
                                    }
                                    else if (psUpdate.caseset[14].bEnabled) //区域15
                                    {
                                        iProgressValue = 109;
                                        strContent = "读取区域组十五防护区1边界";
                                        serialPortUploadProtectZone(15, 1);
                                    }
                                    else if (psUpdate.caseset[15].bEnabled) //区域16
                                    {
                                        iProgressValue = 112;
                                        strContent = "读取区域组十六防护区1边界";
                                        serialPortUploadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Nothing enabled after group 1 in three-zone mode: the
                                        // read completes here.
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        iCommunictionMode = 2;
                                        bDone = true;
                                        // Only this completion branch also stops timer4; the other
                                        // completion branches in this method leave timer4 as it
                                        // is.
                                        timer4.Enabled = false;
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 3 of group 1 is asked for again.
                                    serialPortUploadProtectZone(1, 3);
                                }
                                break;
                            // State 70 handles group 2 zone 1, code 0x27, fs2 arrays. It is
                            // entered from state 66 or from group 1's last zone whenever group 2
                            // is the next enabled group.
                            case 70: //读取区域捎带四
                                if (array2[1] == 0x27)
                                {
                                    // Same parse-then-copy order as group 1, now into
                                    // fs2.pfProtectZone1 and then fs2.pfAllProtectZone1.
                                    serialPortGetProtectBoundary(array2, fs2.pfProtectZone1);
                                    fs2.pfProtectZone1.CopyTo(fs2.pfAllProtectZone1, 0);
                                    // Group 2 always continues with its zone 2 in state 71.
                                    iProgressValue = 71;
                                    strContent = "读取区域组二防护区2边界";
                                    serialPortUploadProtectZone(2, 2);
                                }
                                else
                                {
                                    // Wrong code: zone 1 of group 2 is requested again and the
                                    // state stays 70.
                                    serialPortUploadProtectZone(2, 1);
                                }
                                break;
                            // State 71 expects 0x28 and fills the fs2 zone-2 arrays. The mode then
                            // decides between state 72 and the next enabled group from group 3 up.
                            case 71: //读取区域捎带五
                                if (array2[1] == 0x28)
                                {
                                    serialPortGetProtectBoundary(array2, fs2.pfProtectZone2);
                                    fs2.pfProtectZone2.CopyTo(fs2.pfAllProtectZone2, 0);
                                    // Modes 0 and 1 skip state 72 entirely.
                                    if (psUpdate.iOperateMode == 0 || psUpdate.iOperateMode == 1)
                                    {
                                        // The scan starts at caseset[2] (group 3) because groups 1
                                        // and 2 are already done. For example, if groups 3 and 4
                                        // are disabled and group 5 is enabled, the state jumps to
                                        // 79.
                                        if (psUpdate.caseset[2].bEnabled) //区域3
                                        {
                                            iProgressValue = 73;
                                            strContent = "读取区域组三防护区1边界";
                                            serialPortUploadProtectZone(3, 1);
                                        }
                                        else if (psUpdate.caseset[3].bEnabled) //区域4
                                        {
                                            iProgressValue = 76;
                                            strContent = "读取区域组四防护区1边界";
                                            serialPortUploadProtectZone(4, 1);
                                        }
                                        else if (psUpdate.caseset[4].bEnabled) //区域5
                                        {
                                            iProgressValue = 79;
                                            strContent = "读取区域组五防护区1边界";
                                            serialPortUploadProtectZone(5, 1);
                                        }
                                        else if (psUpdate.caseset[5].bEnabled) //区域6
                                        {
                                            iProgressValue = 82;
                                            strContent = "读取区域组六防护区1边界";
                                            serialPortUploadProtectZone(6, 1);
                                        }
                                        else if (psUpdate.caseset[6].bEnabled) //区域7
                                        {
                                            iProgressValue = 85;
                                            strContent = "读取区域组七防护区1边界";
                                            serialPortUploadProtectZone(7, 1);
                                        }
                                        else if (psUpdate.caseset[7].bEnabled) //区域8
                                        {
                                            iProgressValue = 88;
                                            strContent = "读取区域组八防护区1边界";
                                            serialPortUploadProtectZone(8, 1);
                                        }
                                        else if (psUpdate.caseset[8].bEnabled) //区域9
                                        {
                                            iProgressValue = 91;
                                            strContent = "读取区域组九防护区1边界";
                                            serialPortUploadProtectZone(9, 1);
                                        }
                                        else if (psUpdate.caseset[9].bEnabled) //区域10
                                        {
                                            iProgressValue = 94;
                                            strContent = "读取区域组十防护区1边界";
                                            serialPortUploadProtectZone(10, 1);
                                        }
                                        else if (psUpdate.caseset[10].bEnabled) //区域11
                                        {
                                            iProgressValue = 97;
                                            strContent = "读取区域组十一防护区1边界";
                                            serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (psUpdate.caseset[11].bEnabled) //区域12
                                        {
                                            iProgressValue = 100;
                                            strContent = "读取区域组十二防护区1边界";
                                            serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (psUpdate.caseset[12].bEnabled) //区域13
                                        {
                                            iProgressValue = 103;
                                            strContent = "读取区域组十三防护区1边界";
                                            serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (psUpdate.caseset[13].bEnabled) //区域14
                                        {
                                            iProgressValue = 106;
                                            strContent = "读取区域组十四防护区1边界";
                                            serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (psUpdate.caseset[14].bEnabled) //区域15
                                        {
                                            iProgressValue = 109;
                                            strContent = "读取区域组十五防护区1边界";
                                            serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (psUpdate.caseset[15].bEnabled) //区域16
                                        {
                                            iProgressValue = 112;
                                            strContent = "读取区域组十六防护区1边界";
                                            serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // No enabled group after group 2: completion with
                                            // state 114.
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                        }
                                    }
                                    else
                                    {
                                        // Modes 2 and 3: zone 3 of group 2 in state 72 = 67 + 3 ×
                                        // 1 + 2.
                                        iProgressValue = 72;
                                        strContent = "读取区域组二防护区3边界";
                                        serialPortUploadProtectZone(2, 3);
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 2 of group 2 is requested again.
                                    serialPortUploadProtectZone(2, 2);
                                }
                                break;
                            // State 72 expects 0x29 and fills the fs2 zone-3 arrays; it is only
                            // reached in modes 2 and 3.
                            case 72: //读取区域捎带六
                                if (array2[1] == 0x29)
                                {
                                    serialPortGetProtectBoundary(array2, fs2.pfProtectZone3);
                                    fs2.pfProtectZone3.CopyTo(fs2.pfAllProtectZone3, 0);
                                    // Scan from group 3 without checking the mode again.
                                    if (psUpdate.caseset[2].bEnabled) //区域3
                                    {
                                        iProgressValue = 73;
                                        strContent = "读取区域组三防护区1边界";
                                        serialPortUploadProtectZone(3, 1);
                                    }
                                    else if (psUpdate.caseset[3].bEnabled) //区域4
                                    {
                                        iProgressValue = 76;
                                        strContent = "读取区域组四防护区1边界";
                                        serialPortUploadProtectZone(4, 1);
                                    }
                                    else if (psUpdate.caseset[4].bEnabled) //区域5
                                    {
                                        iProgressValue = 79;
                                        strContent = "读取区域组五防护区1边界";
                                        serialPortUploadProtectZone(5, 1);
                                    }
                                    else if (psUpdate.caseset[5].bEnabled) //区域6
                                    {
                                        iProgressValue = 82;
                                        strContent = "读取区域组六防护区1边界";
                                        serialPortUploadProtectZone(6, 1);
                                    }
                                    else if (psUpdate.caseset[6].bEnabled) //区域7
                                    {
                                        iProgressValue = 85;
                                        strContent = "读取区域组七防护区1边界";
                                        serialPortUploadProtectZone(7, 1);
                                    }
                                    else if (psUpdate.caseset[7].bEnabled) //区域8
                                    {
                                        iProgressValue = 88;
                                        strContent = "读取区域组八防护区1边界";
                                        serialPortUploadProtectZone(8, 1);
                                    }
                                    else if (psUpdate.caseset[8].bEnabled) //区域9
                                    {
                                        iProgressValue = 91;
                                        strContent = "读取区域组九防护区1边界";
                                        serialPortUploadProtectZone(9, 1);
                                    }
                                    else if (psUpdate.caseset[9].bEnabled) //区域10
                                    {
                                        iProgressValue = 94;
                                        strContent = "读取区域组十防护区1边界";
                                        serialPortUploadProtectZone(10, 1);
                                    }
                                    else if (psUpdate.caseset[10].bEnabled) //区域11
                                    {
                                        iProgressValue = 97;
                                        strContent = "读取区域组十一防护区1边界";
                                        serialPortUploadProtectZone(11, 1);
                                    }
                                    else if (psUpdate.caseset[11].bEnabled) //区域12
                                    {
                                        iProgressValue = 100;
                                        strContent = "读取区域组十二防护区1边界";
                                        serialPortUploadProtectZone(12, 1);
                                    }
                                    else if (psUpdate.caseset[12].bEnabled) //区域13
                                    {
                                        iProgressValue = 103;
                                        strContent = "读取区域组十三防护区1边界";
                                        serialPortUploadProtectZone(13, 1);
                                    }
                                    else if (psUpdate.caseset[13].bEnabled) //区域14
                                    {
                                        iProgressValue = 106;
                                        strContent = "读取区域组十四防护区1边界";
                                        serialPortUploadProtectZone(14, 1);
                                    }
                                    else if (psUpdate.caseset[14].bEnabled) //区域15
                                    {
                                        iProgressValue = 109;
                                        strContent = "读取区域组十五防护区1边界";
                                        serialPortUploadProtectZone(15, 1);
                                    }
                                    else if (psUpdate.caseset[15].bEnabled) //区域16
                                    {
                                        iProgressValue = 112;
                                        strContent = "读取区域组十六防护区1边界";
                                        serialPortUploadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Completion after group 2's third zone when no later
                                        // group is enabled.
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 3 of group 2 is requested again.
                                    serialPortUploadProtectZone(2, 3);
                                }
                                break;
                            // State 73 handles group 3 zone 1: code 0x37, fs3 arrays.
                            case 73: //读取区域捎带七
                                if (array2[1] == 0x37)
                                {
                                    // The frame is parsed into fs3.pfProtectZone1, which is then
                                    // copied whole into fs3.pfAllProtectZone1 from index 0.
                                    serialPortGetProtectBoundary(array2, fs3.pfProtectZone1);
                                    fs3.pfProtectZone1.CopyTo(fs3.pfAllProtectZone1, 0);
                                    // Group 3 always goes on to zone 2 in state 74.
                                    iProgressValue = 74;
                                    strContent = "读取区域组三防护区2边界";
                                    serialPortUploadProtectZone(3, 2);
                                }
                                else
                                {
                                    // Wrong code: zone 1 of group 3 is requested again.
                                    serialPortUploadProtectZone(3, 1);
                                }
                                break;
                            // State 74 expects 0x38 and fills the fs3 zone-2 arrays.
                            case 74: //读取区域捎带八
                                if (array2[1] == 0x38)
                                {
                                    serialPortGetProtectBoundary(array2, fs3.pfProtectZone2);
                                    fs3.pfProtectZone2.CopyTo(fs3.pfAllProtectZone2, 0);
                                    // Two-zone modes move on to the next group; three-zone modes
                                    // go to state 75.
                                    if (psUpdate.iOperateMode == 0 || psUpdate.iOperateMode == 1)
                                    {
                                        // The scan starts at caseset[3] (group 4), the first group
                                        // not yet read.
                                        if (psUpdate.caseset[3].bEnabled) //区域4
                                        {
                                            iProgressValue = 76;
                                            strContent = "读取区域组四防护区1边界";
                                            serialPortUploadProtectZone(4, 1);
                                        }
                                        else if (psUpdate.caseset[4].bEnabled) //区域5
                                        {
                                            iProgressValue = 79;
                                            strContent = "读取区域组五防护区1边界";
                                            serialPortUploadProtectZone(5, 1);
                                        }
                                        else if (psUpdate.caseset[5].bEnabled) //区域6
                                        {
                                            iProgressValue = 82;
                                            strContent = "读取区域组六防护区1边界";
                                            serialPortUploadProtectZone(6, 1);
                                        }
                                        else if (psUpdate.caseset[6].bEnabled) //区域7
                                        {
                                            iProgressValue = 85;
                                            strContent = "读取区域组七防护区1边界";
                                            serialPortUploadProtectZone(7, 1);
                                        }
                                        else if (psUpdate.caseset[7].bEnabled) //区域8
                                        {
                                            iProgressValue = 88;
                                            strContent = "读取区域组八防护区1边界";
                                            serialPortUploadProtectZone(8, 1);
                                        }
                                        else if (psUpdate.caseset[8].bEnabled) //区域9
                                        {
                                            iProgressValue = 91;
                                            strContent = "读取区域组九防护区1边界";
                                            serialPortUploadProtectZone(9, 1);
                                        }
                                        else if (psUpdate.caseset[9].bEnabled) //区域10
                                        {
                                            iProgressValue = 94;
                                            strContent = "读取区域组十防护区1边界";
                                            serialPortUploadProtectZone(10, 1);
                                        }
                                        else if (psUpdate.caseset[10].bEnabled) //区域11
                                        {
                                            iProgressValue = 97;
                                            strContent = "读取区域组十一防护区1边界";
                                            serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (psUpdate.caseset[11].bEnabled) //区域12
                                        {
                                            iProgressValue = 100;
                                            strContent = "读取区域组十二防护区1边界";
                                            serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (psUpdate.caseset[12].bEnabled) //区域13
                                        {
                                            iProgressValue = 103;
                                            strContent = "读取区域组十三防护区1边界";
                                            serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (psUpdate.caseset[13].bEnabled) //区域14
                                        {
                                            iProgressValue = 106;
                                            strContent = "读取区域组十四防护区1边界";
                                            serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (psUpdate.caseset[14].bEnabled) //区域15
                                        {
                                            iProgressValue = 109;
                                            strContent = "读取区域组十五防护区1边界";
                                            serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (psUpdate.caseset[15].bEnabled) //区域16
                                        {
                                            iProgressValue = 112;
                                            strContent = "读取区域组十六防护区1边界";
                                            serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // No enabled group from 4 to 16: completion with state
                                            // 114.
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                        }
                                    }
                                    else
                                    {
                                        // Zone 3 of group 3: 67 + 3 × 2 + 2 = 75.
                                        iProgressValue = 75;
                                        strContent = "读取区域组三防护区3边界";
                                        serialPortUploadProtectZone(3, 3);
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 2 of group 3 is requested again.
                                    serialPortUploadProtectZone(3, 2);
                                }
                                break;
                            // State 75 expects 0x39 and fills the fs3 zone-3 arrays.
                            case 75: //读取区域捎带九
                                if (array2[1] == 0x39)
                                {
                                    serialPortGetProtectBoundary(array2, fs3.pfProtectZone3);
                                    fs3.pfProtectZone3.CopyTo(fs3.pfAllProtectZone3, 0);
                                    // Next group from 4 up, with no mode test because zone 3
                                    // closes the group.
                                    if (psUpdate.caseset[3].bEnabled) //区域4
                                    {
                                        iProgressValue = 76;
                                        strContent = "读取区域组四防护区1边界";
                                        serialPortUploadProtectZone(4, 1);
                                    }
                                    else if (psUpdate.caseset[4].bEnabled) //区域5
                                    {
                                        iProgressValue = 79;
                                        strContent = "读取区域组五防护区1边界";
                                        serialPortUploadProtectZone(5, 1);
                                    }
                                    else if (psUpdate.caseset[5].bEnabled) //区域6
                                    {
                                        iProgressValue = 82;
                                        strContent = "读取区域组六防护区1边界";
                                        serialPortUploadProtectZone(6, 1);
                                    }
                                    else if (psUpdate.caseset[6].bEnabled) //区域7
                                    {
                                        iProgressValue = 85;
                                        strContent = "读取区域组七防护区1边界";
                                        serialPortUploadProtectZone(7, 1);
                                    }
                                    else if (psUpdate.caseset[7].bEnabled) //区域8
                                    {
                                        iProgressValue = 88;
                                        strContent = "读取区域组八防护区1边界";
                                        serialPortUploadProtectZone(8, 1);
                                    }
                                    else if (psUpdate.caseset[8].bEnabled) //区域9
                                    {
                                        iProgressValue = 91;
                                        strContent = "读取区域组九防护区1边界";
                                        serialPortUploadProtectZone(9, 1);
                                    }
                                    else if (psUpdate.caseset[9].bEnabled) //区域10
                                    {
                                        iProgressValue = 94;
                                        strContent = "读取区域组十防护区1边界";
                                        serialPortUploadProtectZone(10, 1);
                                    }
                                    else if (psUpdate.caseset[10].bEnabled) //区域11
                                    {
                                        iProgressValue = 97;
                                        strContent = "读取区域组十一防护区1边界";
                                        serialPortUploadProtectZone(11, 1);
                                    }
                                    else if (psUpdate.caseset[11].bEnabled) //区域12
                                    {
                                        iProgressValue = 100;
                                        strContent = "读取区域组十二防护区1边界";
                                        serialPortUploadProtectZone(12, 1);
                                    }
                                    else if (psUpdate.caseset[12].bEnabled) //区域13
                                    {
                                        iProgressValue = 103;
                                        strContent = "读取区域组十三防护区1边界";
                                        serialPortUploadProtectZone(13, 1);
                                    }
                                    else if (psUpdate.caseset[13].bEnabled) //区域14
                                    {
                                        iProgressValue = 106;
                                        strContent = "读取区域组十四防护区1边界";
                                        serialPortUploadProtectZone(14, 1);
                                    }
                                    else if (psUpdate.caseset[14].bEnabled) //区域15
                                    {
                                        iProgressValue = 109;
                                        strContent = "读取区域组十五防护区1边界";
                                        serialPortUploadProtectZone(15, 1);
                                    }
                                    else if (psUpdate.caseset[15].bEnabled) //区域16
                                    {
                                        iProgressValue = 112;
                                        strContent = "读取区域组十六防护区1边界";
                                        serialPortUploadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Completion after group 3's last zone.
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 3 of group 3 is requested again.
                                    serialPortUploadProtectZone(3, 3);
                                }
                                break;
                            // State 76 handles group 4 zone 1: code 0x47, fs4 arrays.
                            case 76: //读取区域捎带十
                                if (array2[1] == 0x47)
                                {
                                    serialPortGetProtectBoundary(array2, fs4.pfProtectZone1);
                                    fs4.pfProtectZone1.CopyTo(fs4.pfAllProtectZone1, 0);
                                    // Group 4 continues with zone 2 in state 77.
                                    iProgressValue = 77;
                                    strContent = "读取区域组四防护区2边界";
                                    serialPortUploadProtectZone(4, 2);
                                }
                                else
                                {
                                    // Wrong code: zone 1 of group 4 is requested again.
                                    serialPortUploadProtectZone(4, 1);
                                }
                                break;
                            // State 77 expects 0x48 and fills the fs4 zone-2 arrays.
                            case 77: //读取区域捎带十一
                                if (array2[1] == 0x48)
                                {
                                    serialPortGetProtectBoundary(array2, fs4.pfProtectZone2);
                                    fs4.pfProtectZone2.CopyTo(fs4.pfAllProtectZone2, 0);
                                    // Mode decides: 0 or 1 goes to the next group, 2 or 3 goes to
                                    // state 78.
                                    if (psUpdate.iOperateMode == 0 || psUpdate.iOperateMode == 1)
                                    {
                                        // Scan from caseset[4] (group 5). For example, with only
                                        // group 16 left enabled, the state becomes 112.
                                        if (psUpdate.caseset[4].bEnabled) //区域5
                                        {
                                            iProgressValue = 79;
                                            strContent = "读取区域组五防护区1边界";
                                            serialPortUploadProtectZone(5, 1);
                                        }
                                        else if (psUpdate.caseset[5].bEnabled) //区域6
                                        {
                                            iProgressValue = 82;
                                            strContent = "读取区域组六防护区1边界";
                                            serialPortUploadProtectZone(6, 1);
                                        }
                                        else if (psUpdate.caseset[6].bEnabled) //区域7
                                        {
                                            iProgressValue = 85;
                                            strContent = "读取区域组七防护区1边界";
                                            serialPortUploadProtectZone(7, 1);
                                        }
                                        else if (psUpdate.caseset[7].bEnabled) //区域8
                                        {
                                            iProgressValue = 88;
                                            strContent = "读取区域组八防护区1边界";
                                            serialPortUploadProtectZone(8, 1);
                                        }
                                        else if (psUpdate.caseset[8].bEnabled) //区域9
                                        {
                                            iProgressValue = 91;
                                            strContent = "读取区域组九防护区1边界";
                                            serialPortUploadProtectZone(9, 1);
                                        }
                                        else if (psUpdate.caseset[9].bEnabled) //区域10
                                        {
                                            iProgressValue = 94;
                                            strContent = "读取区域组十防护区1边界";
                                            serialPortUploadProtectZone(10, 1);
                                        }
                                        else if (psUpdate.caseset[10].bEnabled) //区域11
                                        {
                                            iProgressValue = 97;
                                            strContent = "读取区域组十一防护区1边界";
                                            serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (psUpdate.caseset[11].bEnabled) //区域12
                                        {
                                            iProgressValue = 100;
                                            strContent = "读取区域组十二防护区1边界";
                                            serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (psUpdate.caseset[12].bEnabled) //区域13
                                        {
                                            iProgressValue = 103;
                                            strContent = "读取区域组十三防护区1边界";
                                            serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (psUpdate.caseset[13].bEnabled) //区域14
                                        {
                                            iProgressValue = 106;
                                            strContent = "读取区域组十四防护区1边界";
                                            serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (psUpdate.caseset[14].bEnabled) //区域15
                                        {
                                            iProgressValue = 109;
                                            strContent = "读取区域组十五防护区1边界";
                                            serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (psUpdate.caseset[15].bEnabled) //区域16
                                        {
                                            iProgressValue = 112;
                                            strContent = "读取区域组十六防护区1边界";
                                            serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // No enabled group after group 4: completion.
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                        }
                                    }
                                    else
                                    {
                                        // Zone 3 of group 4: 67 + 3 × 3 + 2 = 78.
                                        iProgressValue = 78;
                                        strContent = "读取区域组四防护区3边界";
                                        serialPortUploadProtectZone(4, 3);
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 2 of group 4 is requested again.
                                    serialPortUploadProtectZone(4, 2);
                                }
                                break;
                            // State 78 expects 0x49 and fills the fs4 zone-3 arrays.
                            case 78: //读取区域捎带十二
                                if (array2[1] == 0x49)
                                {
                                    serialPortGetProtectBoundary(array2, fs4.pfProtectZone3);
                                    fs4.pfProtectZone3.CopyTo(fs4.pfAllProtectZone3, 0);
                                    // Next enabled group from 5 up.
                                    if (psUpdate.caseset[4].bEnabled) //区域5
                                    {
                                        iProgressValue = 79;
                                        strContent = "读取区域组五防护区1边界";
                                        serialPortUploadProtectZone(5, 1);
                                    }
                                    else if (psUpdate.caseset[5].bEnabled) //区域6
                                    {
                                        iProgressValue = 82;
                                        strContent = "读取区域组六防护区1边界";
                                        serialPortUploadProtectZone(6, 1);
                                    }
                                    else if (psUpdate.caseset[6].bEnabled) //区域7
                                    {
                                        iProgressValue = 85;
                                        strContent = "读取区域组七防护区1边界";
                                        serialPortUploadProtectZone(7, 1);
                                    }
                                    else if (psUpdate.caseset[7].bEnabled) //区域8
                                    {
                                        iProgressValue = 88;
                                        strContent = "读取区域组八防护区1边界";
                                        serialPortUploadProtectZone(8, 1);
                                    }
                                    else if (psUpdate.caseset[8].bEnabled) //区域9
                                    {
                                        iProgressValue = 91;
                                        strContent = "读取区域组九防护区1边界";
                                        serialPortUploadProtectZone(9, 1);
                                    }
                                    else if (psUpdate.caseset[9].bEnabled) //区域10
                                    {
                                        iProgressValue = 94;
                                        strContent = "读取区域组十防护区1边界";
                                        serialPortUploadProtectZone(10, 1);
                                    }
                                    else if (psUpdate.caseset[10].bEnabled) //区域11
                                    {
                                        iProgressValue = 97;
                                        strContent = "读取区域组十一防护区1边界";
                                        serialPortUploadProtectZone(11, 1);
                                    }
                                    else if (psUpdate.caseset[11].bEnabled) //区域12
                                    {
                                        iProgressValue = 100;
                                        strContent = "读取区域组十二防护区1边界";
                                        serialPortUploadProtectZone(12, 1);
                                    }
                                    else if (psUpdate.caseset[12].bEnabled) //区域13
                                    {
                                        iProgressValue = 103;
                                        strContent = "读取区域组十三防护区1边界";
                                        serialPortUploadProtectZone(13, 1);
                                    }
                                    else if (psUpdate.caseset[13].bEnabled) //区域14
                                    {
                                        iProgressValue = 106;
                                        strContent = "读取区域组十四防护区1边界";
                                        serialPortUploadProtectZone(14, 1);
                                    }
                                    else if (psUpdate.caseset[14].bEnabled) //区域15
                                    {
                                        iProgressValue = 109;
                                        strContent = "读取区域组十五防护区1边界";
                                        serialPortUploadProtectZone(15, 1);
                                    }
                                    else if (psUpdate.caseset[15].bEnabled) //区域16
                                    {
                                        iProgressValue = 112;
                                        strContent = "读取区域组十六防护区1边界";
                                        serialPortUploadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Completion after group 4's third zone.
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 3 of group 4 is requested again.
                                    serialPortUploadProtectZone(4, 3);
                                }
                                break;
                            // State 79 handles group 5 zone 1: code 0x57, fs5 arrays.
                            case 79: //读取区域捎带十三
                                if (array2[1] == 0x57)
                                {
                                    serialPortGetProtectBoundary(array2, fs5.pfProtectZone1);
                                    fs5.pfProtectZone1.CopyTo(fs5.pfAllProtectZone1, 0);
                                    // Group 5 continues with zone 2 in state 80.
                                    iProgressValue = 80;
                                    strContent = "读取区域组五防护区2边界";
                                    serialPortUploadProtectZone(5, 2);
                                }
                                else
                                {
                                    // Wrong code: zone 1 of group 5 is requested again.
                                    serialPortUploadProtectZone(5, 1);
                                }
                                break;
                            // State 80 expects 0x58 and fills the fs5 zone-2 arrays.
                            case 80: //读取区域捎带十四
                                if (array2[1] == 0x58)
                                {
                                    serialPortGetProtectBoundary(array2, fs5.pfProtectZone2);
                                    fs5.pfProtectZone2.CopyTo(fs5.pfAllProtectZone2, 0);
                                    // Two-zone modes skip state 81.
                                    if (psUpdate.iOperateMode == 0 || psUpdate.iOperateMode == 1)
                                    {
                                        // Scan from caseset[5] (group 6).
                                        if (psUpdate.caseset[5].bEnabled) //区域6
                                        {
                                            iProgressValue = 82;
                                            strContent = "读取区域组六防护区1边界";
                                            serialPortUploadProtectZone(6, 1);
                                        }
                                        else if (psUpdate.caseset[6].bEnabled) //区域7
                                        {
                                            iProgressValue = 85;
                                            strContent = "读取区域组七防护区1边界";
                                            serialPortUploadProtectZone(7, 1);
                                        }
                                        else if (psUpdate.caseset[7].bEnabled) //区域8
                                        {
                                            iProgressValue = 88;
                                            strContent = "读取区域组八防护区1边界";
                                            serialPortUploadProtectZone(8, 1);
                                        }
                                        else if (psUpdate.caseset[8].bEnabled) //区域9
                                        {
                                            iProgressValue = 91;
                                            strContent = "读取区域组九防护区1边界";
                                            serialPortUploadProtectZone(9, 1);
                                        }
                                        else if (psUpdate.caseset[9].bEnabled) //区域10
                                        {
                                            iProgressValue = 94;
                                            strContent = "读取区域组十防护区1边界";
                                            serialPortUploadProtectZone(10, 1);
                                        }
                                        else if (psUpdate.caseset[10].bEnabled) //区域11
                                        {
                                            iProgressValue = 97;
                                            strContent = "读取区域组十一防护区1边界";
                                            serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (psUpdate.caseset[11].bEnabled) //区域12
                                        {
                                            iProgressValue = 100;
                                            strContent = "读取区域组十二防护区1边界";
                                            serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (psUpdate.caseset[12].bEnabled) //区域13
                                        {
                                            iProgressValue = 103;
                                            strContent = "读取区域组十三防护区1边界";
                                            serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (psUpdate.caseset[13].bEnabled) //区域14
                                        {
                                            iProgressValue = 106;
                                            strContent = "读取区域组十四防护区1边界";
                                            serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (psUpdate.caseset[14].bEnabled) //区域15
                                        {
                                            iProgressValue = 109;
                                            strContent = "读取区域组十五防护区1边界";
                                            serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (psUpdate.caseset[15].bEnabled) //区域16
                                        {
                                            iProgressValue = 112;
                                            strContent = "读取区域组十六防护区1边界";
                                            serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // No enabled group after group 5: completion.
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                        }
                                    }
                                    else
                                    {
                                        // Zone 3 of group 5: 67 + 3 × 4 + 2 = 81.
                                        iProgressValue = 81;
                                        strContent = "读取区域组五防护区3边界";
                                        serialPortUploadProtectZone(5, 3);
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 2 of group 5 is requested again.
                                    serialPortUploadProtectZone(5, 2);
                                }
                                break;
                            // State 81 expects 0x59 and fills the fs5 zone-3 arrays.
                            case 81: //读取区域捎带十五
                                if (array2[1] == 0x59)
                                {
                                    serialPortGetProtectBoundary(array2, fs5.pfProtectZone3);
                                    fs5.pfProtectZone3.CopyTo(fs5.pfAllProtectZone3, 0);
                                    // Next enabled group from 6 up.
                                    if (psUpdate.caseset[5].bEnabled) //区域6
                                    {
                                        iProgressValue = 82;
                                        strContent = "读取区域组六防护区1边界";
                                        serialPortUploadProtectZone(6, 1);
                                    }
                                    else if (psUpdate.caseset[6].bEnabled) //区域7
                                    {
                                        iProgressValue = 85;
                                        strContent = "读取区域组七防护区1边界";
                                        serialPortUploadProtectZone(7, 1);
                                    }
                                    else if (psUpdate.caseset[7].bEnabled) //区域8
                                    {
                                        iProgressValue = 88;
                                        strContent = "读取区域组八防护区1边界";
                                        serialPortUploadProtectZone(8, 1);
                                    }
                                    else if (psUpdate.caseset[8].bEnabled) //区域9
                                    {
                                        iProgressValue = 91;
                                        strContent = "读取区域组九防护区1边界";
                                        serialPortUploadProtectZone(9, 1);
                                    }
                                    else if (psUpdate.caseset[9].bEnabled) //区域10
                                    {
                                        iProgressValue = 94;
                                        strContent = "读取区域组十防护区1边界";
                                        serialPortUploadProtectZone(10, 1);
                                    }
                                    else if (psUpdate.caseset[10].bEnabled) //区域11
                                    {
                                        iProgressValue = 97;
                                        strContent = "读取区域组十一防护区1边界";
                                        serialPortUploadProtectZone(11, 1);
                                    }
                                    else if (psUpdate.caseset[11].bEnabled) //区域12
                                    {
                                        iProgressValue = 100;
                                        strContent = "读取区域组十二防护区1边界";
                                        serialPortUploadProtectZone(12, 1);
                                    }
                                    else if (psUpdate.caseset[12].bEnabled) //区域13
                                    {
                                        iProgressValue = 103;
                                        strContent = "读取区域组十三防护区1边界";
                                        serialPortUploadProtectZone(13, 1);
                                    }
                                    else if (psUpdate.caseset[13].bEnabled) //区域14
                                    {
                                        iProgressValue = 106;
                                        strContent = "读取区域组十四防护区1边界";
                                        serialPortUploadProtectZone(14, 1);
                                    }
                                    else if (psUpdate.caseset[14].bEnabled) //区域15
                                    {
                                        iProgressValue = 109;
                                        strContent = "读取区域组十五防护区1边界";
                                        serialPortUploadProtectZone(15, 1);
                                    }
                                    else if (psUpdate.caseset[15].bEnabled) //区域16
                                    {
                                        iProgressValue = 112;
                                        strContent = "读取区域组十六防护区1边界";
                                        serialPortUploadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Completion after group 5's third zone.
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 3 of group 5 is requested again.
                                    serialPortUploadProtectZone(5, 3);
                                }
                                break;
                            // State 82 handles group 6 zone 1: code 0x67, fs6 arrays.
                            case 82: //读取区域捎带十六
                                if (array2[1] == 0x67)
                                {
                                    serialPortGetProtectBoundary(array2, fs6.pfProtectZone1);
                                    fs6.pfProtectZone1.CopyTo(fs6.pfAllProtectZone1, 0);
                                    // Group 6 continues with zone 2 in state 83.
                                    iProgressValue = 83;
                                    strContent = "读取区域组六防护区2边界";
                                    serialPortUploadProtectZone(6, 2);
                                }
                                else
                                {
                                    // Wrong code: zone 1 of group 6 is requested again.
                                    serialPortUploadProtectZone(6, 1);
                                }
                                break;
                            // State 83 expects 0x68 and fills the fs6 zone-2 arrays.
                            case 83: //读取区域捎带十七
                                if (array2[1] == 0x68)
                                {
                                    serialPortGetProtectBoundary(array2, fs6.pfProtectZone2);
                                    fs6.pfProtectZone2.CopyTo(fs6.pfAllProtectZone2, 0);
                                    // Two-zone modes skip state 84.
                                    if (psUpdate.iOperateMode == 0 || psUpdate.iOperateMode == 1)
                                    {
                                        // Scan from caseset[6] (group 7).
                                        if (psUpdate.caseset[6].bEnabled) //区域7
                                        {
                                            iProgressValue = 85;
                                            strContent = "读取区域组七防护区1边界";
                                            serialPortUploadProtectZone(7, 1);
                                        }
                                        else if (psUpdate.caseset[7].bEnabled) //区域8
                                        {
                                            iProgressValue = 88;
                                            strContent = "读取区域组八防护区1边界";
                                            serialPortUploadProtectZone(8, 1);
                                        }
                                        else if (psUpdate.caseset[8].bEnabled) //区域9
                                        {
                                            iProgressValue = 91;
                                            strContent = "读取区域组九防护区1边界";
                                            serialPortUploadProtectZone(9, 1);
                                        }
                                        else if (psUpdate.caseset[9].bEnabled) //区域10
                                        {
                                            iProgressValue = 94;
                                            strContent = "读取区域组十防护区1边界";
                                            serialPortUploadProtectZone(10, 1);
                                        }
                                        else if (psUpdate.caseset[10].bEnabled) //区域11
                                        {
                                            iProgressValue = 97;
                                            strContent = "读取区域组十一防护区1边界";
                                            serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (psUpdate.caseset[11].bEnabled) //区域12
                                        {
                                            iProgressValue = 100;
                                            strContent = "读取区域组十二防护区1边界";
                                            serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (psUpdate.caseset[12].bEnabled) //区域13
                                        {
                                            iProgressValue = 103;
                                            strContent = "读取区域组十三防护区1边界";
                                            serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (psUpdate.caseset[13].bEnabled) //区域14
                                        {
                                            iProgressValue = 106;
                                            strContent = "读取区域组十四防护区1边界";
                                            serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (psUpdate.caseset[14].bEnabled) //区域15
                                        {
                                            iProgressValue = 109;
                                            strContent = "读取区域组十五防护区1边界";
                                            serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (psUpdate.caseset[15].bEnabled) //区域16
                                        {
                                            iProgressValue = 112;
                                            strContent = "读取区域组十六防护区1边界";
                                            serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // No enabled group after group 6: completion.
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                        }
                                    }
                                    else
                                    {
                                        // Zone 3 of group 6: 67 + 3 × 5 + 2 = 84.
                                        iProgressValue = 84;
                                        strContent = "读取区域组六防护区3边界";
                                        serialPortUploadProtectZone(6, 3);
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 2 of group 6 is requested again.
                                    serialPortUploadProtectZone(6, 2);
                                }
                                break;
                            // State 84 expects 0x69 and fills the fs6 zone-3 arrays.
                            case 84: //读取区域捎带十八
                                if (array2[1] == 0x69)
                                {
                                    serialPortGetProtectBoundary(array2, fs6.pfProtectZone3);
                                    fs6.pfProtectZone3.CopyTo(fs6.pfAllProtectZone3, 0);
                                    // Next enabled group from 7 up.
                                    if (psUpdate.caseset[6].bEnabled) //区域7
                                    {
                                        iProgressValue = 85;
                                        strContent = "读取区域组七防护区1边界";
                                        serialPortUploadProtectZone(7, 1);
                                    }
                                    else if (psUpdate.caseset[7].bEnabled) //区域8
                                    {
                                        iProgressValue = 88;
                                        strContent = "读取区域组八防护区1边界";
                                        serialPortUploadProtectZone(8, 1);
                                    }
                                    else if (psUpdate.caseset[8].bEnabled) //区域9
                                    {
                                        iProgressValue = 91;
                                        strContent = "读取区域组九防护区1边界";
                                        serialPortUploadProtectZone(9, 1);
                                    }
                                    else if (psUpdate.caseset[9].bEnabled) //区域10
                                    {
                                        iProgressValue = 94;
                                        strContent = "读取区域组十防护区1边界";
                                        serialPortUploadProtectZone(10, 1);
                                    }
                                    else if (psUpdate.caseset[10].bEnabled) //区域11
                                    {
                                        iProgressValue = 97;
                                        strContent = "读取区域组十一防护区1边界";
                                        serialPortUploadProtectZone(11, 1);
                                    }
                                    else if (psUpdate.caseset[11].bEnabled) //区域12
                                    {
                                        iProgressValue = 100;
                                        strContent = "读取区域组十二防护区1边界";
                                        serialPortUploadProtectZone(12, 1);
                                    }
                                    else if (psUpdate.caseset[12].bEnabled) //区域13
                                    {
                                        iProgressValue = 103;
                                        strContent = "读取区域组十三防护区1边界";
                                        serialPortUploadProtectZone(13, 1);
                                    }
                                    else if (psUpdate.caseset[13].bEnabled) //区域14
                                    {
                                        iProgressValue = 106;
                                        strContent = "读取区域组十四防护区1边界";
                                        serialPortUploadProtectZone(14, 1);
                                    }
                                    else if (psUpdate.caseset[14].bEnabled) //区域15
                                    {
                                        iProgressValue = 109;
                                        strContent = "读取区域组十五防护区1边界";
                                        serialPortUploadProtectZone(15, 1);
                                    }
                                    else if (psUpdate.caseset[15].bEnabled) //区域16
                                    {
                                        iProgressValue = 112;
                                        strContent = "读取区域组十六防护区1边界";
                                        serialPortUploadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Completion after group 6's third zone.
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 3 of group 6 is requested again.
                                    serialPortUploadProtectZone(6, 3);
                                }
                                break;
                            // State 85 handles group 7 zone 1. The code compared is 0x76, while
                            // group 7's zones 2 and 3 use 0x78 and 0x79, so these literals cannot
                            // be derived from one another.
                            case 85: //读取区域捎带十九
                                if (array2[1] == 0x76)
                                {
                                    serialPortGetProtectBoundary(array2, fs7.pfProtectZone1);
                                    fs7.pfProtectZone1.CopyTo(fs7.pfAllProtectZone1, 0);
                                    // Group 7 continues with zone 2 in state 86.
                                    iProgressValue = 86;
                                    strContent = "读取区域组七防护区2边界";
                                    serialPortUploadProtectZone(7, 2);
                                }
                                else
                                {
                                    // Wrong code: zone 1 of group 7 is requested again.
                                    serialPortUploadProtectZone(7, 1);
                                }
                                break;
                            // State 86 expects 0x78 and fills the fs7 zone-2 arrays.
                            case 86: //读取区域捎带二十
                                if (array2[1] == 0x78)
                                {
                                    serialPortGetProtectBoundary(array2, fs7.pfProtectZone2);
                                    fs7.pfProtectZone2.CopyTo(fs7.pfAllProtectZone2, 0);
                                    // Two-zone modes skip state 87.
                                    if (psUpdate.iOperateMode == 0 || psUpdate.iOperateMode == 1)
                                    {
                                        // Scan from caseset[7] (group 8).
                                        if (psUpdate.caseset[7].bEnabled) //区域8
                                        {
                                            iProgressValue = 88;
                                            strContent = "读取区域组八防护区1边界";
                                            serialPortUploadProtectZone(8, 1);
                                        }
                                        else if (psUpdate.caseset[8].bEnabled) //区域9
                                        {
                                            iProgressValue = 91;
                                            strContent = "读取区域组九防护区1边界";
                                            serialPortUploadProtectZone(9, 1);
                                        }
                                        else if (psUpdate.caseset[9].bEnabled) //区域10
                                        {
                                            iProgressValue = 94;
                                            strContent = "读取区域组十防护区1边界";
                                            serialPortUploadProtectZone(10, 1);

                                        }
                                        else if (psUpdate.caseset[10].bEnabled) //区域11
                                        {
                                            iProgressValue = 97;
                                            strContent = "读取区域组十一防护区1边界";
                                            serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (psUpdate.caseset[11].bEnabled) //区域12
                                        {
                                            iProgressValue = 100;
                                            strContent = "读取区域组十二防护区1边界";
                                            serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (psUpdate.caseset[12].bEnabled) //区域13
                                        {
                                            iProgressValue = 103;
                                            strContent = "读取区域组十三防护区1边界";
                                            serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (psUpdate.caseset[13].bEnabled) //区域14
                                        {
                                            iProgressValue = 106;
                                            strContent = "读取区域组十四防护区1边界";
                                            serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (psUpdate.caseset[14].bEnabled) //区域15
                                        {
                                            iProgressValue = 109;
                                            strContent = "读取区域组十五防护区1边界";
                                            serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (psUpdate.caseset[15].bEnabled) //区域16
                                        {
                                            iProgressValue = 112;
                                            strContent = "读取区域组十六防护区1边界";
                                            serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // No enabled group after group 7: completion.
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                        }
                                    }
                                    else
                                    {
                                        // Zone 3 of group 7: 67 + 3 × 6 + 2 = 87.
                                        iProgressValue = 87;
                                        strContent = "读取区域组七防护区3边界";
                                        serialPortUploadProtectZone(7, 3);
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 2 of group 7 is requested again.
                                    serialPortUploadProtectZone(7, 2);
                                }
                                break;
                            // State 87 expects 0x79 and fills the fs7 zone-3 arrays.
                            case 87: //读取区域捎带二十一
                                if (array2[1] == 0x79)
                                {
                                    serialPortGetProtectBoundary(array2, fs7.pfProtectZone3);
                                    fs7.pfProtectZone3.CopyTo(fs7.pfAllProtectZone3, 0);
                                    // Next enabled group from 8 up.
                                    if (psUpdate.caseset[7].bEnabled) //区域8
                                    {
                                        iProgressValue = 88;
                                        strContent = "读取区域组八防护区1边界";
                                        serialPortUploadProtectZone(8, 1);
                                    }
                                    else if (psUpdate.caseset[8].bEnabled) //区域9
                                    {
                                        iProgressValue = 91;
                                        strContent = "读取区域组九防护区1边界";
                                        serialPortUploadProtectZone(9, 1);
                                    }
                                    else if (psUpdate.caseset[9].bEnabled) //区域10
                                    {
                                        iProgressValue = 94;
                                        strContent = "读取区域组十防护区1边界";
                                        serialPortUploadProtectZone(10, 1);

                                    }
                                    else if (psUpdate.caseset[10].bEnabled) //区域11
                                    {
                                        iProgressValue = 97;
                                        strContent = "读取区域组十一防护区1边界";
                                        serialPortUploadProtectZone(11, 1);
                                    }
                                    else if (psUpdate.caseset[11].bEnabled) //区域12
                                    {
                                        iProgressValue = 100;
                                        strContent = "读取区域组十二防护区1边界";
                                        serialPortUploadProtectZone(12, 1);
                                    }
                                    else if (psUpdate.caseset[12].bEnabled) //区域13
                                    {
                                        iProgressValue = 103;
                                        strContent = "读取区域组十三防护区1边界";
                                        serialPortUploadProtectZone(13, 1);
                                    }
                                    else if (psUpdate.caseset[13].bEnabled) //区域14
                                    {
                                        iProgressValue = 106;
                                        strContent = "读取区域组十四防护区1边界";
                                        serialPortUploadProtectZone(14, 1);
                                    }
                                    else if (psUpdate.caseset[14].bEnabled) //区域15
                                    {
                                        iProgressValue = 109;
                                        strContent = "读取区域组十五防护区1边界";
                                        serialPortUploadProtectZone(15, 1);
                                    }
                                    else if (psUpdate.caseset[15].bEnabled) //区域16
                                    {
                                        iProgressValue = 112;
                                        strContent = "读取区域组十六防护区1边界";
                                        serialPortUploadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Completion after group 7's third zone.
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 3 of group 7 is requested again.
                                    serialPortUploadProtectZone(7, 3);
                                }
                                break;
                            // State 88 handles group 8 zone 1: code 0x87, fs8 arrays.
                            case 88: //读取区域捎带二十二
                                if (array2[1] == 0x87)
                                {
                                    serialPortGetProtectBoundary(array2, fs8.pfProtectZone1);
                                    fs8.pfProtectZone1.CopyTo(fs8.pfAllProtectZone1, 0);
                                    // Group 8 continues with zone 2 in state 89.
                                    iProgressValue = 89;
                                    strContent = "读取区域组八防护区2边界";
                                    serialPortUploadProtectZone(8, 2);
                                }
                                else
                                {
                                    // Wrong code: zone 1 of group 8 is requested again.
                                    serialPortUploadProtectZone(8, 1);
                                }
                                break;
                            // State 89 expects 0x88 and fills the fs8 zone-2 arrays.
                            case 89: //读取区域捎带二十三
                                if (array2[1] == 0x88)
                                {
                                    serialPortGetProtectBoundary(array2, fs8.pfProtectZone2);
                                    fs8.pfProtectZone2.CopyTo(fs8.pfAllProtectZone2, 0);
                                    // Two-zone modes skip state 90.
                                    if (psUpdate.iOperateMode == 0 || psUpdate.iOperateMode == 1)
                                    {
                                        // Scan from caseset[8] (group 9).
                                        if (psUpdate.caseset[8].bEnabled) //区域9
                                        {
                                            iProgressValue = 91;
                                            strContent = "读取区域组九防护区1边界";
                                            serialPortUploadProtectZone(9, 1);
                                        }
                                        else if (psUpdate.caseset[9].bEnabled) //区域10
                                        {
                                            iProgressValue = 94;
                                            strContent = "读取区域组十防护区1边界";
                                            serialPortUploadProtectZone(10, 1);

                                        }
                                        else if (psUpdate.caseset[10].bEnabled) //区域11
                                        {
                                            iProgressValue = 97;
                                            strContent = "读取区域组十一防护区1边界";
                                            serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (psUpdate.caseset[11].bEnabled) //区域12
                                        {
                                            iProgressValue = 100;
                                            strContent = "读取区域组十二防护区1边界";
                                            serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (psUpdate.caseset[12].bEnabled) //区域13
                                        {
                                            iProgressValue = 103;
                                            strContent = "读取区域组十三防护区1边界";
                                            serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (psUpdate.caseset[13].bEnabled) //区域14
                                        {
                                            iProgressValue = 106;
                                            strContent = "读取区域组十四防护区1边界";
                                            serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (psUpdate.caseset[14].bEnabled) //区域15
                                        {
                                            iProgressValue = 109;
                                            strContent = "读取区域组十五防护区1边界";
                                            serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (psUpdate.caseset[15].bEnabled) //区域16
                                        {
                                            iProgressValue = 112;
                                            strContent = "读取区域组十六防护区1边界";
                                            serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // No enabled group after group 8: completion.
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                        }
                                    }
                                    else
                                    {
                                        // Zone 3 of group 8: 67 + 3 × 7 + 2 = 90.
                                        iProgressValue = 90;
                                        strContent = "读取区域组八防护区3边界";
                                        serialPortUploadProtectZone(8, 3);
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 2 of group 8 is requested again.
                                    serialPortUploadProtectZone(8, 2);
                                }
                                break;
                            // State 90 expects 0x89 and fills the fs8 zone-3 arrays.
                            case 90: //读取区域捎带二十四
                                if (array2[1] == 0x89)
                                {
                                    serialPortGetProtectBoundary(array2, fs8.pfProtectZone3);
                                    fs8.pfProtectZone3.CopyTo(fs8.pfAllProtectZone3, 0);
                                    // Next enabled group from 9 up.
                                    if (psUpdate.caseset[8].bEnabled) //区域9
                                    {
                                        iProgressValue = 91;
                                        strContent = "读取区域组九防护区1边界";
                                        serialPortUploadProtectZone(9, 1);
                                    }
                                    else if (psUpdate.caseset[9].bEnabled) //区域10
                                    {
                                        iProgressValue = 94;
                                        strContent = "读取区域组十防护区1边界";
                                        serialPortUploadProtectZone(10, 1);

                                    }
                                    else if (psUpdate.caseset[10].bEnabled) //区域11
                                    {
                                        iProgressValue = 97;
                                        strContent = "读取区域组十一防护区1边界";
                                        serialPortUploadProtectZone(11, 1);
                                    }
                                    else if (psUpdate.caseset[11].bEnabled) //区域12
                                    {
                                        iProgressValue = 100;
                                        strContent = "读取区域组十二防护区1边界";
                                        serialPortUploadProtectZone(12, 1);
                                    }
                                    else if (psUpdate.caseset[12].bEnabled) //区域13
                                    {
                                        iProgressValue = 103;
                                        strContent = "读取区域组十三防护区1边界";
                                        serialPortUploadProtectZone(13, 1);
                                    }
                                    else if (psUpdate.caseset[13].bEnabled) //区域14
                                    {
                                        iProgressValue = 106;
                                        strContent = "读取区域组十四防护区1边界";
                                        serialPortUploadProtectZone(14, 1);
                                    }
                                    else if (psUpdate.caseset[14].bEnabled) //区域15
                                    {
                                        iProgressValue = 109;
                                        strContent = "读取区域组十五防护区1边界";
                                        serialPortUploadProtectZone(15, 1);
                                    }
                                    else if (psUpdate.caseset[15].bEnabled) //区域16
                                    {
                                        iProgressValue = 112;
                                        strContent = "读取区域组十六防护区1边界";
                                        serialPortUploadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Completion after group 8's third zone.
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 3 of group 8 is requested again.
                                    serialPortUploadProtectZone(8, 3);
                                }
                                break;
                            // State 91 handles group 9 zone 1: code 0x97, fs9 arrays.
                            case 91: //读取区域捎带二十五
                                if (array2[1] == 0x97)
                                {
                                    serialPortGetProtectBoundary(array2, fs9.pfProtectZone1);
                                    fs9.pfProtectZone1.CopyTo(fs9.pfAllProtectZone1, 0);
                                    // Group 9 continues with zone 2 in state 92.
                                    iProgressValue = 92;
                                    strContent = "读取区域组九防护区2边界";
                                    serialPortUploadProtectZone(9, 2);
                                }
                                else
                                {
                                    // Wrong code: zone 1 of group 9 is requested again.
                                    serialPortUploadProtectZone(9, 1);
                                }
                                break;
                            // State 92 expects 0x98 and fills the fs9 zone-2 arrays.
                            case 92: //读取区域捎带二十六
                                if (array2[1] == 0x98)
                                {
                                    serialPortGetProtectBoundary(array2, fs9.pfProtectZone2);
                                    fs9.pfProtectZone2.CopyTo(fs9.pfAllProtectZone2, 0);
                                    // Two-zone modes skip state 93.
                                    if (psUpdate.iOperateMode == 0 || psUpdate.iOperateMode == 1)
                                    {
                                        // Scan from caseset[9] (group 10).
                                        if (psUpdate.caseset[9].bEnabled) //区域10
                                        {
                                            iProgressValue = 94;
                                            strContent = "读取区域组十防护区1边界";
                                            serialPortUploadProtectZone(10, 1);

                                        }
                                        else if (psUpdate.caseset[10].bEnabled) //区域11
                                        {
                                            iProgressValue = 97;
                                            strContent = "读取区域组十一防护区1边界";
                                            serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (psUpdate.caseset[11].bEnabled) //区域12
                                        {
                                            iProgressValue = 100;
                                            strContent = "读取区域组十二防护区1边界";
                                            serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (psUpdate.caseset[12].bEnabled) //区域13
                                        {
                                            iProgressValue = 103;
                                            strContent = "读取区域组十三防护区1边界";
                                            serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (psUpdate.caseset[13].bEnabled) //区域14
                                        {
                                            iProgressValue = 106;
                                            strContent = "读取区域组十四防护区1边界";
                                            serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (psUpdate.caseset[14].bEnabled) //区域15
                                        {
                                            iProgressValue = 109;
                                            strContent = "读取区域组十五防护区1边界";
                                            serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (psUpdate.caseset[15].bEnabled) //区域16
                                        {
                                            iProgressValue = 112;
                                            strContent = "读取区域组十六防护区1边界";
                                            serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // No enabled group after group 9: completion.
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                        }
                                    }
                                    else
                                    {
                                        // Zone 3 of group 9: 67 + 3 × 8 + 2 = 93.
                                        iProgressValue = 93;
                                        strContent = "读取区域组九防护区3边界";
                                        serialPortUploadProtectZone(9, 3);
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 2 of group 9 is requested again.
                                    serialPortUploadProtectZone(9, 2);
                                }
                                break;
                            // State 93 expects 0x99 and fills the fs9 zone-3 arrays.
                            case 93: //读取区域捎带二十七
                                if (array2[1] == 0x99)
                                {
                                    serialPortGetProtectBoundary(array2, fs9.pfProtectZone3);
                                    fs9.pfProtectZone3.CopyTo(fs9.pfAllProtectZone3, 0);
                                    // Next enabled group from 10 up.
                                    if (psUpdate.caseset[9].bEnabled) //区域10
                                    {
                                        iProgressValue = 94;
                                        strContent = "读取区域组十防护区1边界";
                                        serialPortUploadProtectZone(10, 1);

                                    }
                                    else if (psUpdate.caseset[10].bEnabled) //区域11
                                    {
                                        iProgressValue = 97;
                                        strContent = "读取区域组十一防护区1边界";
                                        serialPortUploadProtectZone(11, 1);
                                    }
                                    else if (psUpdate.caseset[11].bEnabled) //区域12
                                    {
                                        iProgressValue = 100;
                                        strContent = "读取区域组十二防护区1边界";
                                        serialPortUploadProtectZone(12, 1);
                                    }
                                    else if (psUpdate.caseset[12].bEnabled) //区域13
                                    {
                                        iProgressValue = 103;
                                        strContent = "读取区域组十三防护区1边界";
                                        serialPortUploadProtectZone(13, 1);
                                    }
                                    else if (psUpdate.caseset[13].bEnabled) //区域14
                                    {
                                        iProgressValue = 106;
                                        strContent = "读取区域组十四防护区1边界";
                                        serialPortUploadProtectZone(14, 1);
                                    }
                                    else if (psUpdate.caseset[14].bEnabled) //区域15
                                    {
                                        iProgressValue = 109;
                                        strContent = "读取区域组十五防护区1边界";
                                        serialPortUploadProtectZone(15, 1);
                                    }
                                    else if (psUpdate.caseset[15].bEnabled) //区域16
                                    {
                                        iProgressValue = 112;
                                        strContent = "读取区域组十六防护区1边界";
                                        serialPortUploadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Completion after group 9's third zone.
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 3 of group 9 is requested again.
                                    serialPortUploadProtectZone(9, 3);
                                }
                                break;
                            // State 94 handles group 10 zone 1 with code 0x93. Group 10's three
                            // codes are 0x93, 0x94 and 0x96, which do not overlap group 9's
                            // 0x97–0x99.
                            case 94: //读取区域捎带二十八
                                if (array2[1] == 0x93)
                                {
                                    serialPortGetProtectBoundary(array2, fs10.pfProtectZone1);
                                    fs10.pfProtectZone1.CopyTo(fs10.pfAllProtectZone1, 0);
                                    // Group 10 continues with zone 2 in state 95.
                                    iProgressValue = 95;
                                    strContent = "读取区域组十防护区2边界";
                                    serialPortUploadProtectZone(10, 2);
                                }
                                else
                                {
                                    // Wrong code: zone 1 of group 10 is requested again.
                                    serialPortUploadProtectZone(10, 1);
                                }
                                break;
                            // State 95 expects 0x94 and fills the fs10 zone-2 arrays.
                            case 95: //读取区域捎带二十九
                                if (array2[1] == 0x94)
                                {
                                    serialPortGetProtectBoundary(array2, fs10.pfProtectZone2);
                                    fs10.pfProtectZone2.CopyTo(fs10.pfAllProtectZone2, 0);
                                    // Two-zone modes skip state 96.
                                    if (psUpdate.iOperateMode == 0 || psUpdate.iOperateMode == 1)
                                    {
                                        // Scan from caseset[10] (group 11).
                                        if (psUpdate.caseset[10].bEnabled) //区域11
                                        {
                                            iProgressValue = 97;
                                            strContent = "读取区域组十一防护区1边界";
                                            serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (psUpdate.caseset[11].bEnabled) //区域12
                                        {
                                            iProgressValue = 100;
                                            strContent = "读取区域组十二防护区1边界";
                                            serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (psUpdate.caseset[12].bEnabled) //区域13
                                        {
                                            iProgressValue = 103;
                                            strContent = "读取区域组十三防护区1边界";
                                            serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (psUpdate.caseset[13].bEnabled) //区域14
                                        {
                                            iProgressValue = 106;
                                            strContent = "读取区域组十四防护区1边界";
                                            serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (psUpdate.caseset[14].bEnabled) //区域15
                                        {
                                            iProgressValue = 109;
                                            strContent = "读取区域组十五防护区1边界";
                                            serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (psUpdate.caseset[15].bEnabled) //区域16
                                        {
                                            iProgressValue = 112;
                                            strContent = "读取区域组十六防护区1边界";
                                            serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // No enabled group after group 10: completion.
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                        }
                                    }
                                    else
                                    {
                                        // Zone 3 of group 10: 67 + 3 × 9 + 2 = 96.
                                        iProgressValue = 96;
                                        strContent = "读取区域组十防护区3边界";
                                        serialPortUploadProtectZone(10, 3);
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 2 of group 10 is requested again.
                                    serialPortUploadProtectZone(10, 2);
                                }
                                break;
                            // State 96 expects 0x96 and fills the fs10 zone-3 arrays.
                            case 96: //读取区域捎带三十
                                if (array2[1] == 0x96)
                                {
                                    serialPortGetProtectBoundary(array2, fs10.pfProtectZone3);
                                    fs10.pfProtectZone3.CopyTo(fs10.pfAllProtectZone3, 0);
                                    // Next enabled group from 11 up.
                                    if (psUpdate.caseset[10].bEnabled) //区域11
                                    {
                                        iProgressValue = 97;
                                        strContent = "读取区域组十一防护区1边界";
                                        serialPortUploadProtectZone(11, 1);
                                    }
                                    else if (psUpdate.caseset[11].bEnabled) //区域12
                                    {
                                        iProgressValue = 100;
                                        strContent = "读取区域组十二防护区1边界";
                                        serialPortUploadProtectZone(12, 1);
                                    }
                                    else if (psUpdate.caseset[12].bEnabled) //区域13
                                    {
                                        iProgressValue = 103;
                                        strContent = "读取区域组十三防护区1边界";
                                        serialPortUploadProtectZone(13, 1);
                                    }
                                    else if (psUpdate.caseset[13].bEnabled) //区域14
                                    {
                                        iProgressValue = 106;
                                        strContent = "读取区域组十四防护区1边界";
                                        serialPortUploadProtectZone(14, 1);
                                    }
                                    else if (psUpdate.caseset[14].bEnabled) //区域15
                                    {
                                        iProgressValue = 109;
                                        strContent = "读取区域组十五防护区1边界";
                                        serialPortUploadProtectZone(15, 1);
                                    }
                                    else if (psUpdate.caseset[15].bEnabled) //区域16
                                    {
                                        iProgressValue = 112;
                                        strContent = "读取区域组十六防护区1边界";
                                        serialPortUploadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Completion after group 10's third zone.
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 3 of group 10 is requested again.
                                    serialPortUploadProtectZone(10, 3);
                                }
                                break;
                            // State 97 handles group 11 zone 1: code 0xb7, fs11 arrays.
                            case 97: //读取区域捎带三十一
                                if (array2[1] == 0xb7)
                                {
                                    serialPortGetProtectBoundary(array2, fs11.pfProtectZone1);
                                    fs11.pfProtectZone1.CopyTo(fs11.pfAllProtectZone1, 0);
                                    // Group 11 continues with zone 2 in state 98.
                                    iProgressValue = 98;
                                    strContent = "读取区域组十一防护区2边界";
                                    serialPortUploadProtectZone(11, 2);
                                }
                                else
                                {
                                    // Wrong code: zone 1 of group 11 is requested again.
                                    serialPortUploadProtectZone(11, 1);
                                }
                                break;
                            // State 98 expects 0xb8 and fills the fs11 zone-2 arrays.
                            case 98: //读取区域捎带三十二
                                if (array2[1] == 0xb8)
                                {
                                    serialPortGetProtectBoundary(array2, fs11.pfProtectZone2);
                                    fs11.pfProtectZone2.CopyTo(fs11.pfAllProtectZone2, 0);
                                    // Two-zone modes skip state 99.
                                    if (psUpdate.iOperateMode == 0 || psUpdate.iOperateMode == 1)
                                    {
                                        // Scan from caseset[11] (group 12); at most five groups
                                        // remain.
                                        if (psUpdate.caseset[11].bEnabled) //区域12
                                        {
                                            iProgressValue = 100;
                                            strContent = "读取区域组十二防护区1边界";
                                            serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (psUpdate.caseset[12].bEnabled) //区域13
                                        {
                                            iProgressValue = 103;
                                            strContent = "读取区域组十三防护区1边界";
                                            serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (psUpdate.caseset[13].bEnabled) //区域14
                                        {
                                            iProgressValue = 106;
                                            strContent = "读取区域组十四防护区1边界";
                                            serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (psUpdate.caseset[14].bEnabled) //区域15
                                        {
                                            iProgressValue = 109;
                                            strContent = "读取区域组十五防护区1边界";
                                            serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (psUpdate.caseset[15].bEnabled) //区域16
                                        {
                                            iProgressValue = 112;
                                            strContent = "读取区域组十六防护区1边界";
                                            serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // No enabled group after group 11: completion.
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                        }
                                    }
                                    else
                                    {
                                        // Zone 3 of group 11: 67 + 3 × 10 + 2 = 99.
                                        iProgressValue = 99;
                                        strContent = "读取区域组十一防护区3边界";
                                        serialPortUploadProtectZone(11, 3);
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 2 of group 11 is requested again.
                                    serialPortUploadProtectZone(11, 2);
                                }
                                break;
                            // State 99 expects 0xb9 and fills the fs11 zone-3 arrays.
                            case 99: //读取区域捎带三十三
                                if (array2[1] == 0xb9)
                                {
                                    serialPortGetProtectBoundary(array2, fs11.pfProtectZone3);
                                    fs11.pfProtectZone3.CopyTo(fs11.pfAllProtectZone3, 0);
                                    // Next enabled group from 12 up.
                                    if (psUpdate.caseset[11].bEnabled) //区域12
                                    {
                                        iProgressValue = 100;
                                        strContent = "读取区域组十二防护区1边界";
                                        serialPortUploadProtectZone(12, 1);
                                    }
                                    else if (psUpdate.caseset[12].bEnabled) //区域13
                                    {
                                        iProgressValue = 103;
                                        strContent = "读取区域组十三防护区1边界";
                                        serialPortUploadProtectZone(13, 1);
                                    }
                                    else if (psUpdate.caseset[13].bEnabled) //区域14
                                    {
                                        iProgressValue = 106;
                                        strContent = "读取区域组十四防护区1边界";
                                        serialPortUploadProtectZone(14, 1);
                                    }
                                    else if (psUpdate.caseset[14].bEnabled) //区域15
                                    {
                                        iProgressValue = 109;
                                        strContent = "读取区域组十五防护区1边界";
                                        serialPortUploadProtectZone(15, 1);
                                    }
                                    else if (psUpdate.caseset[15].bEnabled) //区域16
                                    {
                                        iProgressValue = 112;
                                        strContent = "读取区域组十六防护区1边界";
                                        serialPortUploadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Completion after group 11's third zone.
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 3 of group 11 is requested again.
                                    serialPortUploadProtectZone(11, 3);
                                }
                                break;
                            // State 100 handles group 12 zone 1: code 0xc7, fs12 arrays.
                            case 100: //读取区域捎带三十四
                                if (array2[1] == 0xc7)
                                {
                                    serialPortGetProtectBoundary(array2, fs12.pfProtectZone1);
                                    fs12.pfProtectZone1.CopyTo(fs12.pfAllProtectZone1, 0);
                                    // Group 12 continues with zone 2 in state 101.
                                    iProgressValue = 101;
                                    strContent = "读取区域组十二防护区2边界";
                                    serialPortUploadProtectZone(12, 2);
                                }
                                else
                                {
                                    // Wrong code: zone 1 of group 12 is requested again.
                                    serialPortUploadProtectZone(12, 1);
                                }
                                break;
                            // State 101 expects 0xc8 and fills the fs12 zone-2 arrays.
                            case 101: //读取区域捎带三十五
                                if (array2[1] == 0xc8)
                                {
                                    serialPortGetProtectBoundary(array2, fs12.pfProtectZone2);
                                    fs12.pfProtectZone2.CopyTo(fs12.pfAllProtectZone2, 0);
                                    // Two-zone modes skip state 102.
                                    if (psUpdate.iOperateMode == 0 || psUpdate.iOperateMode == 1)
                                    {
                                        // Scan from caseset[12] (group 13).
                                        if (psUpdate.caseset[12].bEnabled) //区域13
                                        {
                                            iProgressValue = 103;
                                            strContent = "读取区域组十三防护区1边界";
                                            serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (psUpdate.caseset[13].bEnabled) //区域14
                                        {
                                            iProgressValue = 106;
                                            strContent = "读取区域组十四防护区1边界";
                                            serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (psUpdate.caseset[14].bEnabled) //区域15
                                        {
                                            iProgressValue = 109;
                                            strContent = "读取区域组十五防护区1边界";
                                            serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (psUpdate.caseset[15].bEnabled) //区域16
                                        {
                                            iProgressValue = 112;
                                            strContent = "读取区域组十六防护区1边界";
                                            serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // No enabled group after group 12: completion.
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                        }
                                    }
                                    else
                                    {
                                        // Zone 3 of group 12: 67 + 3 × 11 + 2 = 102.
                                        iProgressValue = 102;
                                        strContent = "读取区域组十二防护区3边界";
                                        serialPortUploadProtectZone(12, 3);
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 2 of group 12 is requested again.
                                    serialPortUploadProtectZone(12, 2);
                                }
                                break;
                            // State 102 expects 0xc9 and fills the fs12 zone-3 arrays.
                            case 102: //读取区域捎带三十六
                                if (array2[1] == 0xc9)
                                {
                                    serialPortGetProtectBoundary(array2, fs12.pfProtectZone3);
                                    fs12.pfProtectZone3.CopyTo(fs12.pfAllProtectZone3, 0);
                                    // Next enabled group from 13 up.
                                    if (psUpdate.caseset[12].bEnabled) //区域13
                                    {
                                        iProgressValue = 103;
                                        strContent = "读取区域组十三防护区1边界";
                                        serialPortUploadProtectZone(13, 1);
                                    }
                                    else if (psUpdate.caseset[13].bEnabled) //区域14
                                    {
                                        iProgressValue = 106;
                                        strContent = "读取区域组十四防护区1边界";
                                        serialPortUploadProtectZone(14, 1);
                                    }
                                    else if (psUpdate.caseset[14].bEnabled) //区域15
                                    {
                                        iProgressValue = 109;
                                        strContent = "读取区域组十五防护区1边界";
                                        serialPortUploadProtectZone(15, 1);
                                    }
                                    else if (psUpdate.caseset[15].bEnabled) //区域16
                                    {
                                        iProgressValue = 112;
                                        strContent = "读取区域组十六防护区1边界";
                                        serialPortUploadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Completion after group 12's third zone.
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 3 of group 12 is requested again.
                                    serialPortUploadProtectZone(12, 3);
                                }
                                break;
                            // State 103 handles group 13 zone 1: code 0xd7, fs13 arrays.
                            case 103: //读取区域捎带三十七
                                if (array2[1] == 0xd7)
                                {
                                    serialPortGetProtectBoundary(array2, fs13.pfProtectZone1);
                                    fs13.pfProtectZone1.CopyTo(fs13.pfAllProtectZone1, 0);
                                    // Group 13 continues with zone 2 in state 104.
                                    iProgressValue = 104;
                                    strContent = "读取区域组十三防护区2边界";
                                    serialPortUploadProtectZone(13, 2);
                                }
                                else
                                {
                                    // Wrong code: zone 1 of group 13 is requested again.
                                    serialPortUploadProtectZone(13, 1);
                                }
                                break;
                            // State 104 expects 0xd8 and fills the fs13 zone-2 arrays.
                            case 104: //读取区域捎带三十八
                                if (array2[1] == 0xd8)
                                {
                                    serialPortGetProtectBoundary(array2, fs13.pfProtectZone2);
                                    fs13.pfProtectZone2.CopyTo(fs13.pfAllProtectZone2, 0);
                                    // Two-zone modes skip state 105.
                                    if (psUpdate.iOperateMode == 0 || psUpdate.iOperateMode == 1)
                                    {
                                        // Scan from caseset[13] (group 14); only groups 14–16
                                        // remain.
                                        if (psUpdate.caseset[13].bEnabled) //区域14
                                        {
                                            iProgressValue = 106;
                                            strContent = "读取区域组十四防护区1边界";
                                            serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (psUpdate.caseset[14].bEnabled) //区域15
                                        {
                                            iProgressValue = 109;
                                            strContent = "读取区域组十五防护区1边界";
                                            serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (psUpdate.caseset[15].bEnabled) //区域16
                                        {
                                            iProgressValue = 112;
                                            strContent = "读取区域组十六防护区1边界";
                                            serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // No enabled group after group 13: completion.
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                        }
                                    }
                                    else
                                    {
                                        // Zone 3 of group 13: 67 + 3 × 12 + 2 = 105.
                                        iProgressValue = 105;
                                        strContent = "读取区域组十三防护区3边界";
                                        serialPortUploadProtectZone(13, 3);
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 2 of group 13 is requested again.
                                    serialPortUploadProtectZone(13, 2);
                                }
                                break;
                            // State 105 expects 0xd9 and fills the fs13 zone-3 arrays.
                            case 105: //读取区域捎带三十九
                                if (array2[1] == 0xd9)
                                {
                                    serialPortGetProtectBoundary(array2, fs13.pfProtectZone3);
                                    fs13.pfProtectZone3.CopyTo(fs13.pfAllProtectZone3, 0);
                                    // Next enabled group from 14 up.
                                    if (psUpdate.caseset[13].bEnabled) //区域14
                                    {
                                        iProgressValue = 106;
                                        strContent = "读取区域组十四防护区1边界";
                                        serialPortUploadProtectZone(14, 1);
                                    }
                                    else if (psUpdate.caseset[14].bEnabled) //区域15
                                    {
                                        iProgressValue = 109;
                                        strContent = "读取区域组十五防护区1边界";
                                        serialPortUploadProtectZone(15, 1);
                                    }
                                    else if (psUpdate.caseset[15].bEnabled) //区域16
                                    {
                                        iProgressValue = 112;
                                        strContent = "读取区域组十六防护区1边界";
                                        serialPortUploadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Completion after group 13's third zone.
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 3 of group 13 is requested again.
                                    serialPortUploadProtectZone(13, 3);
                                }
                                break;
                            // State 106 handles group 14 zone 1: code 0xe7, fs14 arrays.
                            case 106: //读取区域捎带四十
                                if (array2[1] == 0xe7)
                                {
                                    serialPortGetProtectBoundary(array2, fs14.pfProtectZone1);
                                    fs14.pfProtectZone1.CopyTo(fs14.pfAllProtectZone1, 0);
                                    // Group 14 continues with zone 2 in state 107.
                                    iProgressValue = 107;
                                    strContent = "读取区域组十四防护区2边界";
                                    serialPortUploadProtectZone(14, 2);
                                }
                                else
                                {
                                    // Wrong code: zone 1 of group 14 is requested again.
                                    serialPortUploadProtectZone(14, 1);
                                }
                                break;
                            // State 107 expects 0xe8 and fills the fs14 zone-2 arrays.
                            case 107: //读取区域捎带四十一
                                if (array2[1] == 0xe8)
                                {
                                    serialPortGetProtectBoundary(array2, fs14.pfProtectZone2);
                                    fs14.pfProtectZone2.CopyTo(fs14.pfAllProtectZone2, 0);
                                    // Two-zone modes skip state 108.
                                    if (psUpdate.iOperateMode == 0 || psUpdate.iOperateMode == 1)
                                    {
                                        // Only groups 15 and 16 are left to check.
                                        if (psUpdate.caseset[14].bEnabled) //区域15
                                        {
                                            iProgressValue = 109;
                                            strContent = "读取区域组十五防护区1边界";
                                            serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (psUpdate.caseset[15].bEnabled) //区域16
                                        {
                                            // Group 15 disabled, group 16 enabled: state 112.
                                            iProgressValue = 112;
                                            strContent = "读取区域组十六防护区1边界";
                                            serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // Neither group 15 nor group 16 is enabled:
                                            // completion.
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                        }
                                    }
                                    else
                                    {
                                        // Zone 3 of group 14: 67 + 3 × 13 + 2 = 108.
                                        iProgressValue = 108;
                                        strContent = "读取区域组十四防护区3边界";
                                        serialPortUploadProtectZone(14, 3);
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 2 of group 14 is requested again.
                                    serialPortUploadProtectZone(14, 2);
                                }
                                break;
                            // State 108 expects 0xe9 and fills the fs14 zone-3 arrays.
                            case 108: //读取区域捎带四十二
                                if (array2[1] == 0xe9)
                                {
                                    serialPortGetProtectBoundary(array2, fs14.pfProtectZone3);
                                    fs14.pfProtectZone3.CopyTo(fs14.pfAllProtectZone3, 0);
                                    // Next enabled group, either 15 or 16.
                                    if (psUpdate.caseset[14].bEnabled) //区域15
                                    {
                                        iProgressValue = 109;
                                        strContent = "读取区域组十五防护区1边界";
                                        serialPortUploadProtectZone(15, 1);
                                    }
                                    else if (psUpdate.caseset[15].bEnabled) //区域16
                                    {
                                        iProgressValue = 112;
                                        strContent = "读取区域组十六防护区1边界";
                                        serialPortUploadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Completion after group 14's third zone.
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 3 of group 14 is requested again.
                                    serialPortUploadProtectZone(14, 3);
                                }
                                break;
                            // State 109 handles group 15 zone 1: code 0xf7, fs15 arrays.
                            case 109: //读取区域捎带四十三
                                if (array2[1] == 0xf7)
                                {
                                    serialPortGetProtectBoundary(array2, fs15.pfProtectZone1);
                                    fs15.pfProtectZone1.CopyTo(fs15.pfAllProtectZone1, 0);
                                    // Group 15 continues with zone 2 in state 110.
                                    iProgressValue = 110;
                                    strContent = "读取区域组十五防护区2边界";
                                    serialPortUploadProtectZone(15, 2);
                                }
                                else
                                {
                                    // Wrong code: zone 1 of group 15 is requested again.
                                    serialPortUploadProtectZone(15, 1);
                                }
                                break;
                            // State 110 expects 0xf8 and fills the fs15 zone-2 arrays.
                            case 110: //读取区域捎带四十四
                                if (array2[1] == 0xf8)
                                {
                                    serialPortGetProtectBoundary(array2, fs15.pfProtectZone2);
                                    fs15.pfProtectZone2.CopyTo(fs15.pfAllProtectZone2, 0);
                                    // Two-zone modes skip state 111.
                                    if (psUpdate.iOperateMode == 0 || psUpdate.iOperateMode == 1)
                                    {
                                        // Group 16 is the only group left, so a single test
                                        // decides between state 112 and completion.
                                        if (psUpdate.caseset[15].bEnabled) //区域16
                                        {
                                            iProgressValue = 112;
                                            strContent = "读取区域组十六防护区1边界";
                                            serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // Group 16 disabled: completion with state 114.
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                        }
                                    }
                                    else
                                    {
                                        // Zone 3 of group 15: 67 + 3 × 14 + 2 = 111.
                                        iProgressValue = 111;
                                        strContent = "读取区域组十五防护区3边界";
                                        serialPortUploadProtectZone(15, 3);
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 2 of group 15 is requested again.
                                    serialPortUploadProtectZone(15, 2);
                                }
                                break;
                            // State 111 expects 0xf9 and fills the fs15 zone-3 arrays.
                            case 111:  //读取区域捎带四十五
                                if (array2[1] == 0xf9)
                                {
                                    serialPortGetProtectBoundary(array2, fs15.pfProtectZone3);
                                    fs15.pfProtectZone3.CopyTo(fs15.pfAllProtectZone3, 0);
                                    // Group 16 is the only possible next group.
                                    if (psUpdate.caseset[15].bEnabled) //区域16
                                    {
                                        iProgressValue = 112;
                                        strContent = "读取区域组十六防护区1边界";
                                        serialPortUploadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Completion after group 15's third zone when group 16 is
                                        // disabled.
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 3 of group 15 is requested again.
                                    serialPortUploadProtectZone(15, 3);
                                }
                                break;
                            // State 112 handles group 16 zone 1 with code 0x07 and the fs16
                            // arrays. It is the last group, so no scan follows any of its zones.
                            case 112: //读取区域捎带四十六
                                if (array2[1] == 0x07)
                                {
                                    serialPortGetProtectBoundary(array2, fs16.pfProtectZone1);
                                    fs16.pfProtectZone1.CopyTo(fs16.pfAllProtectZone1, 0);
                                    // Group 16 continues with zone 2 in state 113.
                                    iProgressValue = 113;
                                    strContent = "读取区域组十六防护区2边界";
                                    serialPortUploadProtectZone(16, 2);
                                }
                                else
                                {
                                    // Wrong code: zone 1 of group 16 is requested again.
                                    serialPortUploadProtectZone(16, 1);
                                }
                                break;
                            // State 113 expects 0x08 and fills the fs16 zone-2 arrays.
                            case 113: //读取区域捎带四十七
                                if (array2[1] == 0x08)
                                {
                                    serialPortGetProtectBoundary(array2, fs16.pfProtectZone2);
                                    fs16.pfProtectZone2.CopyTo(fs16.pfAllProtectZone2, 0);
                                    // Two-zone modes end the whole read here, since no later group
                                    // exists.
                                    if (psUpdate.iOperateMode == 0 || psUpdate.iOperateMode == 1)
                                    {
                                        // This completion leaves iProgressValue at 113, while the
                                        // other completion branches store 114.
                                        strContent = "读取配置完毕";
                                        strTranslateResult = "读取配置完成！";
                                        bDone = true;
                                        iCommunictionMode = 2;
                                    }
                                    else
                                    {
                                        // Three-zone modes: state 114 = 67 + 3 × 15 + 2 waits for
                                        // group 16 zone 3.
                                        iProgressValue = 114;
                                        strContent = "读取区域组十六防护区3边界";
                                        serialPortUploadProtectZone(16, 3);
                                    }
                                }
                                else
                                {
                                    // Wrong code: zone 2 of group 16 is requested again.
                                    serialPortUploadProtectZone(16, 2);
                                }
                                break;
                            // State 114 expects 0x09 and fills the fs16 zone-3 arrays, ending the
                            // read. Because the completion branches also store 114, any reply
                            // handled after them comes here too.
                            case 114: //读取区域捎带四十八
                                if (array2[1] == 0x09)
                                {
                                    serialPortGetProtectBoundary(array2, fs16.pfProtectZone3);
                                    fs16.pfProtectZone3.CopyTo(fs16.pfAllProtectZone3, 0);
                                    // No state change is needed because 114 is already the
                                    // completion value.
                                    strContent = "读取配置完毕";
                                    strTranslateResult = "读取配置完成！";
                                    bDone = true;
                                    iCommunictionMode = 2;
                                }
                                else
                                {
                                    // Wrong code: zone 3 of group 16 is requested again.
                                    serialPortUploadProtectZone(16, 3);
                                }
                                break;
                            // States above 114 do nothing: no store, no request, and no completion
                            // signal.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // A long frame that fails CheckDataLong clears input then output and
                        // writes the first eight bytes of bsnd. This is the same resend as the
                        // short-frame path; the state is unchanged, so the same case judges the
                        // next reply.
                        serialPort1.DiscardInBuffer();
                        serialPort1.DiscardOutBuffer();
                        serialPort1.Write(bsnd, 0, 8);
                    }
                }
            }
            catch
            {
                // Any exception ends the read: bDone and iCommunictionMode = 2 are set as on
                // success, but strTranslateResult carries the read-exception text. iProgressValue
                // and everything already stored keep their values, and this method never resets
                // iProgressValue to 0.
                bDone = true;
                strTranslateResult = "读取配置异常！";
                iCommunictionMode = 2;
            }
        }
    }
}
