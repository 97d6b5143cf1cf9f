/*
 * Reads a scanner's stored configuration over serialPort1 one reply at a time. iProgressValue
 * names the request in flight, and each call either stores the reply and sends the next request or
 * resends the current one. Steps below iInfoIsSupportIntenBit take 8-byte frames carrying one
 * register byte each: a configured flag, the scan count, the operating mode and four zone bytes
 * for each of sixteen groups in psScan.caseset, whose bEnabled flags follow from those bytes.
 * Later steps take 1086-byte frames that serialPortGetProtectBoundary decodes into the
 * pfProtectZone arrays of fsc1 to fsc16. Only enabled groups are visited, in ascending order, and
 * each group's third zone is skipped in operating modes 0 and 1. Completion sets iCommunictionMode
 * to 8, sets bDone and bHaveRead, enables timer1 through Invoke and calls ReadScanWord; failures
 * set mode 2 and bDone.
 */
using System.Windows.Forms;


namespace LaserProtect
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// Handles one received buffer per call and returns nothing; every result goes into fields.
        /// It takes one frame out of bDatasHaveRead, validates it, then lets iProgressValue pick
        /// the handler for the request currently outstanding. An accepted reply stores its value,
        /// moves iProgressValue on and writes the next request in the same call, so the sequence
        /// advances one step per reply with no loop of its own. A rejected or mismatched reply
        /// leads to a resend and leaves iProgressValue unchanged, so the same step waits again.
        /// </summary>
        private void serialPortRealTimeDetectReadConfig(byte[] bDatasHaveRead)//实时读取配置
        {
            // A null buffer, or an exception thrown by CheckData, CheckDataLong,
            // serialPortGetProtectBoundary, any of the request senders or the serial port itself,
            // ends up in the catch at the bottom. That catch sets mode 2 and bDone, reports
            // through strTranslateResult rather than strContent, and leaves iProgressValue at the
            // step that failed.
            try
            {
                // The strict less-than splits the session in two. Steps below
                // iInfoIsSupportIntenBit expect 8-byte register replies. As soon as progress is
                // set to that field or above, the next buffer is searched for a 1086-byte boundary
                // frame instead. Any renumbering must keep every register step below this field
                // and every boundary step at or above it, or replies reach the wrong parser.
                if (this.iProgressValue < this.iInfoIsSupportIntenBit) //读取传感器总体配置信息
                {
                    // A new zero-filled frame is made on each call. If the search below finds no
                    // 0xAA header with seven more bytes after it, the frame stays all zeros and
                    // still goes to CheckData. CheckData's result then decides between processing
                    // and resending.
                    byte[] bDatasHaveDealt = new byte[8];

                    // Only positions that leave eight bytes to copy are tried. Example: a 10-byte
                    // buffer gives a bound of 10 − 7 = 3, so indexes 0, 1 and 2 are tested. An
                    // 0xAA at index 1 copies bytes 1 to 8, while one at index 3 is never looked
                    // at. Buffers shorter than eight bytes give a bound of zero or less and skip
                    // the loop entirely.
                    for (int i = 0; i < bDatasHaveRead.Length - 7; i++)
                    {
                        if (bDatasHaveRead[i] == 0xAA)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                bDatasHaveDealt[j] = bDatasHaveRead[i + j];
                            }
                            // Only the first fitting 0xAA is used; any later frame in the same
                            // buffer is not examined on this call.
                            break;
                        }
                    }

                    // A frame rejected by CheckData skips the step switch entirely and goes to the
                    // final else, which writes bsnd again. iProgressValue stays put, so the same
                    // reply is still awaited.
                    if (this.CheckData(bDatasHaveDealt) == true)
                    {
                        // Byte 1 must be 0xA5 before any step handler runs. An otherwise valid
                        // frame with a different second byte gets the same resend as a checksum
                        // failure.
                        if (bDatasHaveDealt[1] == 0xA5)
                        {
                            // Bytes 2 and 3 form a big-endian register number: 0x00 and 0x13 give
                            // 0 × 256 + 19 = 19, the register case 19 waits for. Every case except
                            // 0 compares this number with the register it asked for, and the value
                            // stored is always byte 5.
                            int iCommandID = bDatasHaveDealt[2] * 256 + bDatasHaveDealt[3];

                            // The outstanding step selects the handler. A progress value matching
                            // none of cases 0 to 66 falls to default, which neither stores nor
                            // sends anything, so no next request goes out from this call.
                            switch (this.iProgressValue)
                            {
                                // Step 0 is the only register step that ignores iCommandID. Any
                                // 0xA5 frame that passes CheckData is taken as its reply, and byte
                                // 5 alone decides whether the read goes on.
                                case 0:
                                    {
                                        // Only the value 1 continues; 0, 2 or any other byte takes
                                        // the else branch and ends the read.
                                        if (bDatasHaveDealt[5] == 0x01)
                                        {
                                            this.strContent = "读取采用次数配置";
                                            // Progress is moved to 1 before ReadSample writes its
                                            // request. When the answer to that request passes
                                            // through this method, case 1 matches it instead of
                                            // step 0 handling it again.
                                            this.iProgressValue = 1;
                                            this.ReadSample();
                                        }
                                        else
                                        {
                                            // The device reports no configuration. bDone is set
                                            // and iCommunictionMode becomes 2, as in the catch
                                            // block. Nothing is sent and iProgressValue stays 0,
                                            // so the read ends without touching psScan.
                                            this.strContent = "设备没有配置！";
                                            this.bDone = true;
                                            iCommunictionMode = 2;
                                        }
                                    }
                                    break;

                                // Step 1 accepts only a reply for register 0x0010 (16). Any other
                                // register, for example a late answer to an earlier request, is
                                // dropped, and the sample request is sent again with progress
                                // still 1.
                                case 1:
                                    {
                                        if (iCommandID == 0x0010)
                                        {
                                            // The raw byte is stored as is, so iScanTtimes can
                                            // hold 0 to 255; no range check is made here.
                                            this.psScan.resolution.iScanTtimes = bDatasHaveDealt[5];
                                            this.iProgressValue = 2;
                                            this.strContent = "读取操作模式";
                                            // The operating mode has its own sender rather than
                                            // going through ReadCaseSet. Case 2 accepts its answer
                                            // only when the register equals iInfoRunStatusBit.
                                            this.serialPortReadOperateMode();
                                        }
                                        else
                                        {
                                            // Every mismatch repeats the sample request and keeps
                                            // progress at 1; this method keeps no count of such
                                            // retries.
                                            this.ReadSample();
                                        }
                                    }
                                    break;

                                // Step 2 compares against iInfoRunStatusBit instead of a literal.
                                // Case 67 uses the same field again as a progress value, so it
                                // serves here as a register number and there as a step number.
                                case 2:
                                    {
                                        if (iCommandID == this.iInfoRunStatusBit)
                                        {
                                            // The mode byte is shifted by two modulo 4: raw 0
                                            // gives 2, 1 gives 3, 2 gives 0, 3 gives 1, and raw 4
                                            // wraps back to 2. Modes 0 and 1, that is raw 2 and 3,
                                            // later make each group's boundary read stop after
                                            // zone two.
                                            this.psScan.iOperateMode = (bDatasHaveDealt[5] + 2) % 4;
                                            this.iProgressValue = 3;
                                            this.strContent = "读取区域组一Z1配置";
                                            // From here on, each ReadCaseSet(n) asks for register
                                            // n, and the following case accepts only a reply whose
                                            // register equals n. A request and its matching check
                                            // must therefore always be changed together.
                                            this.ReadCaseSet(0);
                                        }
                                        else
                                        {
                                            // On a mismatch the mode request is repeated and
                                            // progress stays 2.
                                            this.serialPortReadOperateMode();
                                        }
                                    }
                                    break;

                                // Steps 3 to 18 read the zone bytes of groups one to four from
                                // registers 0x0000 to 0x000F. In this range the register is the
                                // case number minus three: case 3 reads 0, case 10 reads 7 and
                                // case 18 reads 15.
                                case 3:
                                    {
                                        if (iCommandID == 0x0000)
                                        {
                                            // Each zone byte is kept raw. The group's bEnabled is
                                            // derived only once all four of its bytes are in,
                                            // which for group one happens at step 6.
                                            this.psScan.caseset[0].bZ1 = bDatasHaveDealt[5];
                                            this.iProgressValue = 4;
                                            this.strContent = "读取区域组一Z2配置";
                                            this.ReadCaseSet(1);
                                        }
                                        else
                                        {
                                            // Resending index 0 with progress still 3 means a
                                            // reply for another register can never be written into
                                            // bZ1.
                                            this.ReadCaseSet(0);
                                        }
                                    }
                                    break;

                                // Group one, second zone: register 1 is stored in bZ2, then
                                // register 2 is requested under step 5.
                                case 4:
                                    {
                                        if (iCommandID == 0x0001)
                                        {
                                            this.psScan.caseset[0].bZ2 = bDatasHaveDealt[5];
                                            this.iProgressValue = 5;
                                            this.strContent = "读取区域组一Z3配置";
                                            // Index 2 goes out while progress is already 5, so
                                            // case 5 is waiting when the reply returns.
                                            this.ReadCaseSet(2);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(1);
                                        }
                                    }
                                    break;

                                // Group one, third zone, from register 2; step 6 then waits for
                                // register 3.
                                case 5:
                                    {
                                        if (iCommandID == 0x0002)
                                        {
                                            this.psScan.caseset[0].bZ3 = bDatasHaveDealt[5];
                                            this.iProgressValue = 6;
                                            this.strContent = "读取区域组一Z4配置";
                                            // The last zone of group one is requested with index
                                            // 3.
                                            this.ReadCaseSet(3);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(2);
                                        }
                                    }
                                    break;

                                // This step stores group one's last zone and also closes the
                                // group. bZ4 is stored first so the enabled test below sees all
                                // four bytes.
                                case 6:
                                    {
                                        if (iCommandID == 0x0003)
                                        {
                                            this.psScan.caseset[0].bZ4 = bDatasHaveDealt[5];

                                            // A group counts as enabled when any zone byte is
                                            // nonzero. Each byte is 0 to 255, so the int sum is at
                                            // most 1020 and cannot overflow. Bytes 0, 0, 3, 0 sum
                                            // to 3 and enable the group; four zeros leave it
                                            // disabled, and its boundaries are never requested
                                            // later.
                                            this.psScan.caseset[0].bEnabled = (this.psScan.caseset[0].bZ1 + this.psScan.caseset[0].bZ2 + this.psScan.caseset[0].bZ3 + this.psScan.caseset[0].bZ4) > 0;

                                            this.iProgressValue = 7;

                                            this.strContent = "读取区域组二Z1配置";
                                            // Group two starts at register 4 with step 7; caseset
                                            // index 1 holds it.
                                            this.ReadCaseSet(4);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(3);
                                        }
                                    }
                                    break;

                                // Steps 7 to 10 fill caseset[1] from registers 4 to 7, again the
                                // case number minus three (7 − 3 = 4).
                                case 7:
                                    {
                                        if (iCommandID == 0x0004)
                                        {
                                            this.psScan.caseset[1].bZ1 = bDatasHaveDealt[5];
                                            this.iProgressValue = 8;
                                            this.strContent = "读取区域组二Z2配置";
                                            // Register 5 follows under step 8, keeping the
                                            // case-minus-three pairing.
                                            this.ReadCaseSet(5);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(4);
                                        }
                                    }
                                    break;

                                // Group two, second zone: register 5 under step 8; register 6 is
                                // requested next.
                                case 8:
                                    {
                                        if (iCommandID == 0x0005)
                                        {
                                            this.psScan.caseset[1].bZ2 = bDatasHaveDealt[5];
                                            this.iProgressValue = 9;
                                            this.strContent = "读取区域组二Z3配置";
                                            this.ReadCaseSet(6);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(5);
                                        }
                                    }
                                    break;

                                // Group two, third zone: register 6 under step 9; the fourth zone
                                // follows at register 7.
                                case 9:
                                    {
                                        if (iCommandID == 0x0006)
                                        {
                                            this.psScan.caseset[1].bZ3 = bDatasHaveDealt[5];
                                            this.iProgressValue = 10;
                                            this.strContent = "读取区域组二Z4配置";
                                            this.ReadCaseSet(7);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(6);
                                        }
                                    }
                                    break;

                                // Group two's last zone, register 7. As at step 6, the four bytes
                                // are complete only here, so bEnabled is computed in this case and
                                // nowhere earlier.
                                case 10:
                                    {
                                        if (iCommandID == 0x0007)
                                        {
                                            this.psScan.caseset[1].bZ4 = bDatasHaveDealt[5];

                                            // Same rule as for group one: bytes 0, 0, 0, 1 sum to
                                            // 1 and enable caseset[1].
                                            this.psScan.caseset[1].bEnabled = (this.psScan.caseset[1].bZ1 + this.psScan.caseset[1].bZ2 + this.psScan.caseset[1].bZ3 + this.psScan.caseset[1].bZ4) > 0;

                                            this.iProgressValue = 11;

                                            this.strContent = "读取区域组三Z1配置";
                                            // Group three begins with register 8 under step 11.
                                            this.ReadCaseSet(8);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(7);
                                        }
                                    }
                                    break;

                                // Steps 11 to 14 read group three (caseset[2]) from registers 8 to
                                // 11: 11 − 3 = 8 and 14 − 3 = 11.
                                case 11:
                                    {
                                        if (iCommandID == 0x0008)
                                        {
                                            this.psScan.caseset[2].bZ1 = bDatasHaveDealt[5];
                                            this.iProgressValue = 12;
                                            this.strContent = "读取区域组三Z2配置";
                                            this.ReadCaseSet(9);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(8);
                                        }
                                    }
                                    break;

                                // Group three, second zone: register 9 with step 12.
                                case 12:
                                    {
                                        if (iCommandID == 0x0009)
                                        {
                                            this.psScan.caseset[2].bZ2 = bDatasHaveDealt[5];
                                            this.iProgressValue = 13;
                                            this.strContent = "读取区域组三Z3配置";
                                            this.ReadCaseSet(10);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(9);
                                        }
                                    }
                                    break;

                                // Group three, third zone: register 10 (0x000A) with step 13.
                                case 13:
                                    {
                                        if (iCommandID == 0x000A)
                                        {
                                            this.psScan.caseset[2].bZ3 = bDatasHaveDealt[5];
                                            this.iProgressValue = 14;
                                            this.strContent = "读取区域组三Z4配置";
                                            this.ReadCaseSet(11);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(10);
                                        }
                                    }
                                    break;

                                // Group three closes at register 11 (0x000B); its enabled flag is
                                // derived right after bZ4 is stored.
                                case 14:
                                    {
                                        if (iCommandID == 0x000B)
                                        {
                                            this.psScan.caseset[2].bZ4 = bDatasHaveDealt[5];

                                            // Four zero bytes keep group three out of the boundary
                                            // read, because every later selection chain tests this
                                            // flag.
                                            this.psScan.caseset[2].bEnabled = (this.psScan.caseset[2].bZ1 + this.psScan.caseset[2].bZ2 + this.psScan.caseset[2].bZ3 + this.psScan.caseset[2].bZ4) > 0;

                                            this.iProgressValue = 15;
                                            this.strContent = "读取区域组四Z1配置";
                                            this.ReadCaseSet(12);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(11);
                                        }
                                    }
                                    break;

                                // Steps 15 to 18 read group four (caseset[3]) from registers 12 to
                                // 15. These are the last registers that follow the
                                // case-minus-three rule.
                                case 15:
                                    {
                                        if (iCommandID == 0x000C)
                                        {
                                            this.psScan.caseset[3].bZ1 = bDatasHaveDealt[5];
                                            this.iProgressValue = 16;
                                            this.strContent = "读取区域组四Z2配置";
                                            this.ReadCaseSet(13);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(12);
                                        }
                                    }
                                    break;

                                // Group four, second zone: register 13 (0x000D) under step 16.
                                case 16:
                                    {
                                        if (iCommandID == 0x000D)
                                        {
                                            this.psScan.caseset[3].bZ2 = bDatasHaveDealt[5];
                                            this.iProgressValue = 17;
                                            this.strContent = "读取区域组四Z3配置";
                                            this.ReadCaseSet(14);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(13);
                                        }
                                    }
                                    break;

                                // Group four, third zone: register 14 (0x000E) under step 17.
                                case 17:
                                    {
                                        if (iCommandID == 0x000E)
                                        {
                                            this.psScan.caseset[3].bZ3 = bDatasHaveDealt[5];
                                            this.iProgressValue = 18;
                                            this.strContent = "读取区域组四Z4配置";
                                            this.ReadCaseSet(15);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(14);
                                        }
                                    }
                                    break;

                                // Group four's fourth zone, register 15 (0x000F), finishes the
                                // first four groups.
                                case 18:
                                    {
                                        if (iCommandID == 0x000F)
                                        {
                                            this.psScan.caseset[3].bZ4 = bDatasHaveDealt[5];

                                            // caseset[3].bEnabled follows the same nonzero-sum
                                            // rule as the three groups before it.
                                            this.psScan.caseset[3].bEnabled = (this.psScan.caseset[3].bZ1 + this.psScan.caseset[3].bZ2 + this.psScan.caseset[3].bZ3 + this.psScan.caseset[3].bZ4) > 0;

                                            this.iProgressValue = 19;

                                            this.strContent = "读取区域组五Z1配置";
                                            // The next request jumps from register 15 to 19
                                            // (0x0013), leaving out 16 to 18; register 16 is the
                                            // one step 1 already read. From case 19 up to case 59,
                                            // the requested register equals the case number
                                            // wherever a literal is used.
                                            this.ReadCaseSet(19);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(15);
                                        }
                                    }
                                    break;

                                // Group five (caseset[4]) takes steps 19 to 22. Step 19 accepts
                                // only register 0x0013, which matches its own case number.
                                case 19:
                                    {
                                        if (iCommandID == 0X0013)
                                        {
                                            this.psScan.caseset[4].bZ1 = bDatasHaveDealt[5];
                                            // Progress is taken from iInfoDevTypeBit, not the
                                            // literal 20. The next reply is dispatched to
                                            // whichever case that value selects. Case 20 is the
                                            // one that compares the register with this same field,
                                            // so the field's value and case 20 have to correspond.
                                            this.iProgressValue = this.iInfoDevTypeBit;
                                            this.strContent = "读取区域组五Z2配置";
                                            this.ReadCaseSet(this.iInfoDevTypeBit);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(19);
                                        }
                                    }
                                    break;

                                // Step 20 reads group five's second zone from the register held in
                                // iInfoDevTypeBit; the retry below passes that field to
                                // ReadCaseSet again.
                                case 20:
                                    {
                                        if (iCommandID == this.iInfoDevTypeBit)
                                        {
                                            this.psScan.caseset[4].bZ2 = bDatasHaveDealt[5];
                                            this.iProgressValue = 21;
                                            this.strContent = "读取区域组五Z3配置";
                                            // From here the literal pairing resumes: step 21 with
                                            // register 21.
                                            this.ReadCaseSet(21);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(this.iInfoDevTypeBit);
                                        }
                                    }
                                    break;

                                // Group five, third zone: register 0x0015 (21), equal to the case
                                // number.
                                case 21:
                                    {
                                        if (iCommandID == 0X0015)
                                        {
                                            this.psScan.caseset[4].bZ3 = bDatasHaveDealt[5];
                                            this.iProgressValue = 22;
                                            this.strContent = "读取区域组五Z4配置";
                                            this.ReadCaseSet(22);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(21);
                                        }
                                    }
                                    break;

                                // Group five's fourth zone, register 0x0016 (22), completes
                                // caseset[4].
                                case 22:
                                    {
                                        if (iCommandID == 0X0016)
                                        {
                                            this.psScan.caseset[4].bZ4 = bDatasHaveDealt[5];

                                            // Group five is enabled when its zone sum is above
                                            // zero. The sum mixes the byte read through
                                            // iInfoDevTypeBit with the three bytes from literal
                                            // registers.
                                            this.psScan.caseset[4].bEnabled = (this.psScan.caseset[4].bZ1 + this.psScan.caseset[4].bZ2 + this.psScan.caseset[4].bZ3 + this.psScan.caseset[4].bZ4) > 0;

                                            this.iProgressValue = 23;
                                            this.strContent = "读取区域组六Z1配置";
                                            this.ReadCaseSet(23);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(22);
                                        }
                                    }
                                    break;

                                // Steps 23 to 26 read group six (caseset[5]). Register and case
                                // number are equal here, so 0x0017 is 23.
                                case 23:
                                    {
                                        if (iCommandID == 0X0017)
                                        {
                                            this.psScan.caseset[5].bZ1 = bDatasHaveDealt[5];
                                            this.iProgressValue = 24;
                                            this.strContent = "读取区域组六Z2配置";
                                            this.ReadCaseSet(24);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(23);
                                        }
                                    }
                                    break;

                                // Group six, second zone: register 0x0018 (24).
                                case 24:
                                    {
                                        if (iCommandID == 0X0018)
                                        {
                                            this.psScan.caseset[5].bZ2 = bDatasHaveDealt[5];
                                            this.iProgressValue = 25;
                                            this.strContent = "读取区域组六Z3配置";
                                            this.ReadCaseSet(25);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(24);
                                        }
                                    }
                                    break;

                                // Group six, third zone: register 0x0019 (25).
                                case 25:
                                    {
                                        if (iCommandID == 0X0019)
                                        {
                                            this.psScan.caseset[5].bZ3 = bDatasHaveDealt[5];
                                            this.iProgressValue = 26;
                                            this.strContent = "读取区域组六Z4配置";
                                            this.ReadCaseSet(26);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(25);
                                        }
                                    }
                                    break;

                                // Group six finishes with register 0x001A (26), after which its
                                // enabled flag can be derived.
                                case 26:
                                    {
                                        if (iCommandID == 0X001A)
                                        {
                                            this.psScan.caseset[5].bZ4 = bDatasHaveDealt[5];

                                            // caseset[5] is enabled when any of its four bytes is
                                            // nonzero.
                                            this.psScan.caseset[5].bEnabled = (this.psScan.caseset[5].bZ1 + this.psScan.caseset[5].bZ2 + this.psScan.caseset[5].bZ3 + this.psScan.caseset[5].bZ4) > 0;

                                            this.iProgressValue = 27;

                                            this.strContent = "读取区域组七Z1配置";
                                            this.ReadCaseSet(27);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(26);
                                        }
                                    }
                                    break;

                                // Group seven (caseset[6]) uses steps and registers 27 to 30,
                                // 0x001B to 0x001E.
                                case 27:
                                    {
                                        if (iCommandID == 0X001B)
                                        {
                                            this.psScan.caseset[6].bZ1 = bDatasHaveDealt[5];
                                            this.iProgressValue = 28;
                                            this.strContent = "读取区域组七Z2配置";
                                            this.ReadCaseSet(28);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(27);
                                        }
                                    }
                                    break;

                                // Group seven, second zone: register 0x001C (28).
                                case 28:
                                    {
                                        if (iCommandID == 0X001C)
                                        {
                                            this.psScan.caseset[6].bZ2 = bDatasHaveDealt[5];
                                            this.iProgressValue = 29;
                                            this.strContent = "读取区域组七Z3配置";
                                            this.ReadCaseSet(29);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(28);
                                        }
                                    }
                                    break;

                                // Group seven, third zone: register 0x001D (29).
                                case 29:
                                    {
                                        if (iCommandID == 0X001D)
                                        {
                                            this.psScan.caseset[6].bZ3 = bDatasHaveDealt[5];
                                            this.iProgressValue = 30;
                                            this.strContent = "读取区域组七Z4配置";
                                            this.ReadCaseSet(30);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(29);
                                        }
                                    }
                                    break;

                                // Group seven's last zone, register 0x001E (30).
                                case 30:
                                    {
                                        if (iCommandID == 0X001E)
                                        {
                                            this.psScan.caseset[6].bZ4 = bDatasHaveDealt[5];

                                            // This is the enabled test for caseset[6]. A group
                                            // left disabled here is skipped by every selection
                                            // chain below.
                                            this.psScan.caseset[6].bEnabled = (this.psScan.caseset[6].bZ1 + this.psScan.caseset[6].bZ2 + this.psScan.caseset[6].bZ3 + this.psScan.caseset[6].bZ4) > 0;

                                            this.iProgressValue = 31;
                                            this.strContent = "读取区域组八Z1配置";
                                            this.ReadCaseSet(31);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(30);
                                        }
                                    }
                                    break;

                                // Group eight (caseset[7]) uses registers 31 to 34, 0x001F to
                                // 0x0022.
                                case 31:
                                    {
                                        if (iCommandID == 0X001F)
                                        {
                                            this.psScan.caseset[7].bZ1 = bDatasHaveDealt[5];
                                            this.iProgressValue = 32;
                                            this.strContent = "读取区域组八Z2配置";
                                            this.ReadCaseSet(32);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(31);
                                        }
                                    }
                                    break;

                                // Group eight, second zone: register 0x0020 (32).
                                case 32:
                                    {
                                        if (iCommandID == 0X0020)
                                        {
                                            this.psScan.caseset[7].bZ2 = bDatasHaveDealt[5];
                                            this.iProgressValue = 33;
                                            this.strContent = "读取区域组八Z3配置";
                                            this.ReadCaseSet(33);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(32);
                                        }
                                    }
                                    break;

                                // Group eight, third zone: register 0x0021 (33).
                                case 33:
                                    {
                                        if (iCommandID == 0X0021)
                                        {
                                            this.psScan.caseset[7].bZ3 = bDatasHaveDealt[5];
                                            this.iProgressValue = 34;
                                            this.strContent = "读取区域组八Z4配置";
                                            this.ReadCaseSet(34);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(33);
                                        }
                                    }
                                    break;

                                // Group eight's fourth zone, register 0x0022 (34).
                                case 34:
                                    {
                                        if (iCommandID == 0X0022)
                                        {
                                            this.psScan.caseset[7].bZ4 = bDatasHaveDealt[5];

                                            // The enabled flag for caseset[7] is derived once bZ4
                                            // is in.
                                            this.psScan.caseset[7].bEnabled = (this.psScan.caseset[7].bZ1 + this.psScan.caseset[7].bZ2 + this.psScan.caseset[7].bZ3 + this.psScan.caseset[7].bZ4) > 0;

                                            this.iProgressValue = 35;
                                            this.strContent = "读取区域组九Z1配置";
                                            this.ReadCaseSet(35);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(34);
                                        }
                                    }
                                    break;

                                // Group nine (caseset[8]) uses registers 35 to 38, 0x0023 to
                                // 0x0026.
                                case 35:
                                    {
                                        if (iCommandID == 0X0023)
                                        {
                                            this.psScan.caseset[8].bZ1 = bDatasHaveDealt[5];
                                            this.iProgressValue = 36;
                                            this.strContent = "读取区域组九Z2配置";
                                            this.ReadCaseSet(36);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(35);
                                        }
                                    }
                                    break;

                                // Group nine, second zone: register 0x0024 (36).
                                case 36:
                                    {
                                        if (iCommandID == 0X0024)
                                        {
                                            this.psScan.caseset[8].bZ2 = bDatasHaveDealt[5];
                                            this.iProgressValue = 37;
                                            this.strContent = "读取区域组九Z3配置";
                                            this.ReadCaseSet(37);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(36);
                                        }
                                    }
                                    break;

                                // Group nine, third zone: register 0x0025 (37).
                                case 37:
                                    {
                                        if (iCommandID == 0X0025)
                                        {
                                            this.psScan.caseset[8].bZ3 = bDatasHaveDealt[5];
                                            this.iProgressValue = 38;
                                            this.strContent = "读取区域组九Z4配置";
                                            this.ReadCaseSet(38);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(37);
                                        }
                                    }
                                    break;

                                // Group nine's fourth zone, register 0x0026 (38).
                                case 38:
                                    {
                                        if (iCommandID == 0X0026)
                                        {
                                            this.psScan.caseset[8].bZ4 = bDatasHaveDealt[5];

                                            // caseset[8] becomes enabled if its zone bytes sum
                                            // above zero.
                                            this.psScan.caseset[8].bEnabled = (this.psScan.caseset[8].bZ1 + this.psScan.caseset[8].bZ2 + this.psScan.caseset[8].bZ3 + this.psScan.caseset[8].bZ4) > 0;

                                            this.iProgressValue = 39;
                                            this.strContent = "读取区域组十Z1配置";
                                            this.ReadCaseSet(39);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(38);
                                        }
                                    }
                                    break;

                                // Group ten (caseset[9]) uses registers 39 to 42, 0x0027 to
                                // 0x002A.
                                case 39:
                                    {
                                        if (iCommandID == 0X0027)
                                        {
                                            this.psScan.caseset[9].bZ1 = bDatasHaveDealt[5];
                                            this.iProgressValue = 40;
                                            this.strContent = "读取区域组十Z2配置";
                                            this.ReadCaseSet(40);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(39);
                                        }
                                    }
                                    break;

                                // Group ten, second zone: register 0x0028 (40).
                                case 40:
                                    {
                                        if (iCommandID == 0X0028)
                                        {
                                            this.psScan.caseset[9].bZ2 = bDatasHaveDealt[5];
                                            this.iProgressValue = 41;
                                            this.strContent = "读取区域组十Z3配置";
                                            this.ReadCaseSet(41);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(40);
                                        }
                                    }
                                    break;

                                // Group ten, third zone: register 0x0029 (41).
                                case 41:
                                    {
                                        if (iCommandID == 0X0029)
                                        {
                                            this.psScan.caseset[9].bZ3 = bDatasHaveDealt[5];
                                            this.iProgressValue = 42;
                                            this.strContent = "读取区域组十Z4配置";
                                            this.ReadCaseSet(42);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(41);
                                        }
                                    }
                                    break;

                                // Group ten's fourth zone, register 0x002A (42).
                                case 42:
                                    {
                                        if (iCommandID == 0X002A)
                                        {
                                            this.psScan.caseset[9].bZ4 = bDatasHaveDealt[5];

                                            // caseset[9] is enabled by any nonzero zone byte.
                                            this.psScan.caseset[9].bEnabled = (this.psScan.caseset[9].bZ1 + this.psScan.caseset[9].bZ2 + this.psScan.caseset[9].bZ3 + this.psScan.caseset[9].bZ4) > 0;

                                            this.iProgressValue = 43;

                                            this.strContent = "读取区域组十一Z1配置";
                                            this.ReadCaseSet(43);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(42);
                                        }
                                    }
                                    break;

                                // Group eleven (caseset[10]) uses registers 43 to 46, 0x002B to
                                // 0x002E.
                                case 43:
                                    {
                                        if (iCommandID == 0X002B)
                                        {
                                            this.psScan.caseset[10].bZ1 = bDatasHaveDealt[5];
                                            this.iProgressValue = 44;
                                            this.strContent = "读取区域组十一Z2配置";
                                            this.ReadCaseSet(44);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(43);
                                        }
                                    }
                                    break;

                                // Group eleven, second zone: register 0x002C (44).
                                case 44:
                                    {
                                        if (iCommandID == 0X002C)
                                        {
                                            this.psScan.caseset[10].bZ2 = bDatasHaveDealt[5];
                                            this.iProgressValue = 45;
                                            this.strContent = "读取区域组十一Z3配置";
                                            this.ReadCaseSet(45);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(44);
                                        }
                                    }
                                    break;

                                // Group eleven, third zone: register 0x002D (45).
                                case 45:
                                    {
                                        if (iCommandID == 0X002D)
                                        {
                                            this.psScan.caseset[10].bZ3 = bDatasHaveDealt[5];
                                            this.iProgressValue = 46;
                                            this.strContent = "读取区域组十一Z4配置";
                                            this.ReadCaseSet(46);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(45);
                                        }
                                    }
                                    break;

                                // Group eleven's fourth zone, register 0x002E (46).
                                case 46:
                                    {
                                        if (iCommandID == 0X002E)
                                        {
                                            this.psScan.caseset[10].bZ4 = bDatasHaveDealt[5];

                                            // caseset[10] is enabled if its sum is above zero.
                                            this.psScan.caseset[10].bEnabled = (this.psScan.caseset[10].bZ1 + this.psScan.caseset[10].bZ2 + this.psScan.caseset[10].bZ3 + this.psScan.caseset[10].bZ4) > 0;

                                            this.iProgressValue = 47;

                                            this.strContent = "读取区域组十二Z1配置";
                                            this.ReadCaseSet(47);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(46);
                                        }
                                    }
                                    break;

                                // Group twelve (caseset[11]) uses registers 47 to 50, 0x002F to
                                // 0x0032.
                                case 47:
                                    {
                                        if (iCommandID == 0X002F)
                                        {
                                            this.psScan.caseset[11].bZ1 = bDatasHaveDealt[5];
                                            this.iProgressValue = 48;
                                            this.strContent = "读取区域组十二Z2配置";
                                            this.ReadCaseSet(48);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(47);
                                        }
                                    }
                                    break;

                                // Group twelve, second zone: register 0x0030 (48).
                                case 48:
                                    {
                                        if (iCommandID == 0X0030)
                                        {
                                            this.psScan.caseset[11].bZ2 = bDatasHaveDealt[5];
                                            this.iProgressValue = 49;
                                            this.strContent = "读取区域组十二Z3配置";
                                            this.ReadCaseSet(49);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(48);
                                        }
                                    }
                                    break;

                                // Group twelve, third zone: register 0x0031 (49).
                                case 49:
                                    {
                                        if (iCommandID == 0X0031)
                                        {
                                            this.psScan.caseset[11].bZ3 = bDatasHaveDealt[5];
                                            this.iProgressValue = 50;
                                            this.strContent = "读取区域组十二Z4配置";
                                            this.ReadCaseSet(50);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(49);
                                        }
                                    }
                                    break;

                                // Group twelve's fourth zone, register 0x0032 (50).
                                case 50:
                                    {
                                        if (iCommandID == 0X0032)
                                        {
                                            this.psScan.caseset[11].bZ4 = bDatasHaveDealt[5];

                                            // caseset[11] follows the same nonzero-sum rule.
                                            this.psScan.caseset[11].bEnabled = (this.psScan.caseset[11].bZ1 + this.psScan.caseset[11].bZ2 + this.psScan.caseset[11].bZ3 + this.psScan.caseset[11].bZ4) > 0;

                                            this.iProgressValue = 51;

                                            this.strContent = "读取区域组十三Z1配置";
                                            this.ReadCaseSet(51);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(50);
                                        }
                                    }
                                    break;

                                // Group thirteen (caseset[12]) mixes the literal registers 0x0033
                                // and 0x0035 with two registers named by fields: iInfoDaResBit for
                                // the second zone and iInfoProResBit for the fourth.
                                case 51:
                                    {
                                        if (iCommandID == 0X0033)
                                        {
                                            this.psScan.caseset[12].bZ1 = bDatasHaveDealt[5];
                                            // As at step 19, progress comes from a field. The next
                                            // reply is handled by whichever case that value
                                            // selects, and case 52 is the one testing the register
                                            // against iInfoDaResBit.
                                            this.iProgressValue = this.iInfoDaResBit;
                                            this.strContent = "读取区域组十三Z2配置";
                                            this.ReadCaseSet(this.iInfoDaResBit);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(51);
                                        }
                                    }
                                    break;

                                // Step 52 stores group thirteen's second zone; its retry requests
                                // the iInfoDaResBit register again.
                                case 52:
                                    {
                                        if (iCommandID == this.iInfoDaResBit)
                                        {
                                            this.psScan.caseset[12].bZ2 = bDatasHaveDealt[5];
                                            this.iProgressValue = 53;
                                            this.strContent = "读取区域组十三Z3配置";
                                            this.ReadCaseSet(53);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(this.iInfoDaResBit);
                                        }
                                    }
                                    break;

                                // Step 53 expects register 0x0035, then hands progress to
                                // iInfoProResBit.
                                case 53:
                                    {
                                        if (iCommandID == 0X0035)
                                        {
                                            this.psScan.caseset[12].bZ3 = bDatasHaveDealt[5];
                                            // Progress and request both use iInfoProResBit. Case
                                            // 54 compares with that field, so its value must
                                            // select case 54.
                                            this.iProgressValue = this.iInfoProResBit;
                                            this.strContent = "读取区域组十三Z4配置";
                                            this.ReadCaseSet(this.iInfoProResBit);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(53);
                                        }
                                    }
                                    break;

                                // Group thirteen's fourth zone arrives through the iInfoProResBit
                                // register.
                                case 54:
                                    {
                                        if (iCommandID == this.iInfoProResBit)
                                        {
                                            this.psScan.caseset[12].bZ4 = bDatasHaveDealt[5];

                                            // caseset[12] is enabled when its four bytes sum above
                                            // zero.
                                            this.psScan.caseset[12].bEnabled = (this.psScan.caseset[12].bZ1 + this.psScan.caseset[12].bZ2 + this.psScan.caseset[12].bZ3 + this.psScan.caseset[12].bZ4) > 0;

                                            this.iProgressValue = 55;

                                            this.strContent = "读取区域组十四Z1配置";
                                            this.ReadCaseSet(55);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(this.iInfoProResBit);
                                        }
                                    }
                                    break;

                                // Group fourteen (caseset[13]) uses literal registers 0x0037 and
                                // 0x0039 plus iInfoSampleCountBit and iInfoSoftVerBit.
                                case 55:
                                    {
                                        if (iCommandID == 0X0037)
                                        {
                                            this.psScan.caseset[13].bZ1 = bDatasHaveDealt[5];
                                            // Progress is set from iInfoSampleCountBit. Case 56,
                                            // which checks that same field, must be the one this
                                            // value selects.
                                            this.iProgressValue = this.iInfoSampleCountBit;
                                            this.strContent = "读取区域组十四Z2配置";
                                            this.ReadCaseSet(this.iInfoSampleCountBit);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(55);
                                        }
                                    }
                                    break;

                                // Group fourteen, second zone, through the register in
                                // iInfoSampleCountBit.
                                case 56:
                                    {
                                        if (iCommandID == this.iInfoSampleCountBit)
                                        {
                                            this.psScan.caseset[13].bZ2 = bDatasHaveDealt[5];
                                            this.iProgressValue = 57;
                                            this.strContent = "读取区域组十四Z3配置";
                                            this.ReadCaseSet(57);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(this.iInfoSampleCountBit);
                                        }
                                    }
                                    break;

                                // Step 57 expects register 0x0039, then moves to the
                                // iInfoSoftVerBit step.
                                case 57:
                                    {
                                        if (iCommandID == 0X0039)
                                        {
                                            this.psScan.caseset[13].bZ3 = bDatasHaveDealt[5];
                                            // Both the progress value and the request come from
                                            // iInfoSoftVerBit; case 58 is the handler that
                                            // compares against it.
                                            this.iProgressValue = this.iInfoSoftVerBit;
                                            this.strContent = "读取区域组十四Z4配置";
                                            this.ReadCaseSet(this.iInfoSoftVerBit);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(57);
                                        }
                                    }
                                    break;

                                // Group fourteen's fourth zone arrives through the iInfoSoftVerBit
                                // register.
                                case 58:
                                    {
                                        if (iCommandID == this.iInfoSoftVerBit)
                                        {
                                            this.psScan.caseset[13].bZ4 = bDatasHaveDealt[5];

                                            // caseset[13] is enabled by a nonzero zone sum.
                                            this.psScan.caseset[13].bEnabled = (this.psScan.caseset[13].bZ1 + this.psScan.caseset[13].bZ2 + this.psScan.caseset[13].bZ3 + this.psScan.caseset[13].bZ4) > 0;

                                            this.iProgressValue = 59;

                                            this.strContent = "读取区域组十五Z1配置";
                                            this.ReadCaseSet(59);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(this.iInfoSoftVerBit);
                                        }
                                    }
                                    break;

                                // Group fifteen (caseset[14]) starts at register 0x003B (59),
                                // which still equals the case number.
                                case 59:
                                    {
                                        if (iCommandID == 0X003B)
                                        {
                                            this.psScan.caseset[14].bZ1 = bDatasHaveDealt[5];
                                            this.iProgressValue = 60;
                                            this.strContent = "读取区域组十五Z2配置";
                                            // After register 59 the request skips to 61 while
                                            // progress becomes 60, so the register asked for is
                                            // now one above the step number: step 60 checks 0x003D
                                            // (61).
                                            this.ReadCaseSet(61);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(59);
                                        }
                                    }
                                    break;

                                // Group fifteen, second zone, from register 0x003D (61).
                                case 60:
                                    {
                                        if (iCommandID == 0X003D)
                                        {
                                            this.psScan.caseset[14].bZ2 = bDatasHaveDealt[5];
                                            this.iProgressValue = 61;
                                            this.strContent = "读取区域组十五Z3配置";
                                            // The third zone's register is named by
                                            // iInfoHardVerBit while progress becomes the literal
                                            // 61; case 61 compares with that field.
                                            this.ReadCaseSet(this.iInfoHardVerBit);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(61);
                                        }
                                    }
                                    break;

                                // Step 61 stores group fifteen's third zone from the
                                // iInfoHardVerBit register.
                                case 61:
                                    {
                                        if (iCommandID == this.iInfoHardVerBit)
                                        {
                                            this.psScan.caseset[14].bZ3 = bDatasHaveDealt[5];
                                            // Progress is then set from iInfoHardVerBit while the
                                            // literal register 63 is requested. Case 62 waits for
                                            // 0x003F, so the field's value must select case 62.
                                            this.iProgressValue = this.iInfoHardVerBit;
                                            this.strContent = "读取区域组十五Z4配置";
                                            this.ReadCaseSet(63);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(this.iInfoHardVerBit);
                                        }
                                    }
                                    break;

                                // Group fifteen's fourth zone, register 0x003F (63), under step
                                // 62.
                                case 62:
                                    {
                                        if (iCommandID == 0X003F)
                                        {
                                            this.psScan.caseset[14].bZ4 = bDatasHaveDealt[5];

                                            // caseset[14] is enabled if its zone sum is above
                                            // zero.
                                            this.psScan.caseset[14].bEnabled = (this.psScan.caseset[14].bZ1 + this.psScan.caseset[14].bZ2 + this.psScan.caseset[14].bZ3 + this.psScan.caseset[14].bZ4) > 0;

                                            this.iProgressValue = 63;

                                            this.strContent = "读取区域组十六Z1配置";
                                            // Group sixteen starts at register 64 under step 63,
                                            // keeping the one-above offset.
                                            this.ReadCaseSet(64);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(63);
                                        }
                                    }
                                    break;

                                // Group sixteen (caseset[15]), first zone: register 0x0040 (64).
                                case 63:
                                    {
                                        if (iCommandID == 0X0040)
                                        {
                                            this.psScan.caseset[15].bZ1 = bDatasHaveDealt[5];
                                            this.iProgressValue = 64;
                                            this.strContent = "读取区域组十六Z2配置";
                                            // Step 64 is paired with register 65.
                                            this.ReadCaseSet(65);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(64);
                                        }
                                    }
                                    break;

                                // Group sixteen, second zone: register 0x0041 (65).
                                case 64:
                                    {
                                        if (iCommandID == 0X0041)
                                        {
                                            this.psScan.caseset[15].bZ2 = bDatasHaveDealt[5];
                                            this.iProgressValue = 65;
                                            this.strContent = "读取区域组十六Z3配置";
                                            // Progress becomes 65 while the request uses
                                            // iInfoIsHiResBit; case 65 checks that field.
                                            this.ReadCaseSet(this.iInfoIsHiResBit);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(65);
                                        }
                                    }
                                    break;

                                // Group sixteen, third zone, through the register in
                                // iInfoIsHiResBit.
                                case 65:
                                    {
                                        if (iCommandID == this.iInfoIsHiResBit)
                                        {
                                            this.psScan.caseset[15].bZ3 = bDatasHaveDealt[5];
                                            // Progress is set from iInfoIsHiResBit. The following
                                            // reply is handled only if that value selects case 66,
                                            // and that value must also stay below
                                            // iInfoIsSupportIntenBit to remain in the register
                                            // branch.
                                            this.iProgressValue = this.iInfoIsHiResBit;
                                            this.strContent = "读取区域组十六Z4配置";
                                            // The last register request uses
                                            // iInfoIsSupportIntenBit, the same field that bounds
                                            // the register branch.
                                            this.ReadCaseSet(this.iInfoIsSupportIntenBit);
                                        }
                                        else
                                        {
                                            this.ReadCaseSet(this.iInfoIsHiResBit);
                                        }
                                    }
                                    break;

                                // Step 66 ends the register phase: it stores group sixteen's
                                // fourth zone and then picks the first group whose boundaries must
                                // be read.
                                case 66:
                                    {
                                        if (iCommandID == this.iInfoIsSupportIntenBit)
                                        {
                                            this.psScan.caseset[15].bZ4 = bDatasHaveDealt[5];

                                            // caseset[15] gets its enabled flag before the search,
                                            // so group sixteen can be chosen below.
                                            this.psScan.caseset[15].bEnabled = (this.psScan.caseset[15].bZ1 + this.psScan.caseset[15].bZ2 + this.psScan.caseset[15].bZ3 + this.psScan.caseset[15].bZ4) > 0;

                                            //根据psScan中的每一个区域组配置判断是否继续
                                            if (this.psScan.caseset[0].bEnabled == true)
                                            {
                                                // Group one is enabled, so progress is set to
                                                // iInfoIsSupportIntenBit itself. That value fails
                                                // the outer less-than test, so the next buffer goes
                                                // to the boundary branch, where case 67 holds group
                                                // one's first-zone handler.
                                                this.iProgressValue = this.iInfoIsSupportIntenBit;
                                                this.strContent = "读取区域组一防护区1边界";
                                                this.serialPortUploadProtectZone(1, 1);
                                            }
                                            else if (this.psScan.caseset[1].bEnabled == true)
                                            {
                                                // Groups are searched in ascending order and the
                                                // first enabled one is started. Its first-zone step
                                                // is 67 + 3 × (g − 1) for group g: group two gives
                                                // 70, group three 73, group sixteen 112.
                                                // serialPortUploadProtectZone takes the 1-based
                                                // group number while caseset is 0-based, so
                                                // caseset[1] pairs with group 2.
                                                this.iProgressValue = 70;
                                                this.strContent = "读取区域组二防护区1边界";
                                                serialPortUploadProtectZone(2, 1);
                                            }
                                            else if (this.psScan.caseset[2].bEnabled == true)
                                            {
                                                this.iProgressValue = 73;
                                                this.strContent = "读取区域组三防护区1边界";
                                                this.serialPortUploadProtectZone(3, 1);
                                            }
                                            else if (this.psScan.caseset[3].bEnabled == true)
                                            {
                                                this.iProgressValue = 76;
                                                this.strContent = "读取区域组四防护区1边界";
                                                this.serialPortUploadProtectZone(4, 1);
                                            }
                                            else if (this.psScan.caseset[4].bEnabled == true)
                                            {
                                                // Example: if only caseset[4] is enabled, steps 67
                                                // to 78 are never entered, and the boundary read
                                                // starts at 79 with group five, zone one.
                                                this.iProgressValue = 79;
                                                this.strContent = "读取区域组五防护区1边界";
                                                serialPortUploadProtectZone(5, 1);
                                            }
                                            else if (this.psScan.caseset[5].bEnabled == true)
                                            {
                                                this.iProgressValue = 82;
                                                this.strContent = "读取区域组六防护区1边界";
                                                serialPortUploadProtectZone(6, 1);
                                            }
                                            else if (this.psScan.caseset[6].bEnabled == true)
                                            {
                                                this.iProgressValue = 85;
                                                this.strContent = "读取区域组七防护区1边界";
                                                this.serialPortUploadProtectZone(7, 1);
                                            }
                                            else if (this.psScan.caseset[7].bEnabled == true)
                                            {
                                                this.iProgressValue = 88;
                                                this.strContent = "读取区域组八防护区1边界";
                                                serialPortUploadProtectZone(8, 1);
                                            }
                                            else if (this.psScan.caseset[8].bEnabled == true)
                                            {
                                                this.iProgressValue = 91;
                                                this.strContent = "读取区域组九防护区1边界";
                                                this.serialPortUploadProtectZone(9, 1);
                                            }
                                            else if (this.psScan.caseset[9].bEnabled == true)
                                            {
                                                this.iProgressValue = 94;
                                                this.strContent = "读取区域组十防护区1边界";
                                                this.serialPortUploadProtectZone(10, 1);
                                            }
                                            else if (this.psScan.caseset[10].bEnabled == true)
                                            {
                                                this.iProgressValue = 97;
                                                this.strContent = "读取区域组十一防护区1边界";
                                                this.serialPortUploadProtectZone(11, 1);
                                            }
                                            else if (this.psScan.caseset[11].bEnabled == true)
                                            {
                                                this.iProgressValue = 100;
                                                this.strContent = "读取区域组十二防护区1边界";
                                                this.serialPortUploadProtectZone(12, 1);
                                            }
                                            else if (this.psScan.caseset[12].bEnabled == true)
                                            {
                                                this.iProgressValue = 103;
                                                this.strContent = "读取区域组十三防护区1边界";
                                                this.serialPortUploadProtectZone(13, 1);
                                            }
                                            else if (this.psScan.caseset[13].bEnabled == true)
                                            {
                                                this.iProgressValue = 106;
                                                this.strContent = "读取区域组十四防护区1边界";
                                                this.serialPortUploadProtectZone(14, 1);
                                            }
                                            else if (this.psScan.caseset[14].bEnabled == true)
                                            {
                                                this.iProgressValue = 109;
                                                this.strContent = "读取区域组十五防护区1边界";
                                                this.serialPortUploadProtectZone(15, 1);
                                            }
                                            else if (this.psScan.caseset[15].bEnabled == true)
                                            {
                                                // Group sixteen is the last candidate; only if it is
                                                // also disabled does the read finish here.
                                                this.iProgressValue = 112;
                                                this.strContent = "读取区域组十六防护区1边界";
                                                this.serialPortUploadProtectZone(16, 1);
                                            }
                                            else
                                            {
                                                // No group is enabled, so no boundary frame is
                                                // requested and the read finishes straight from the
                                                // register phase.
                                                this.strContent = "读取配置完成！";

                                                // Progress passes through 114, the highest boundary
                                                // step, but it is overwritten with 0 a few lines
                                                // later in this same call.
                                                this.iProgressValue = 114;
                                                // Mode 8 is set on every completion path, while the
                                                // failure paths in this method use mode 2.
                                                this.iCommunictionMode = 8;
                                                this.bDone = true;

                                                // The anonymous delegate only enables timer1. It is
                                                // stored in myDelegateWithoutParameter, replacing
                                                // whatever delegate was kept there before.
                                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                                {
                                                    this.timer1.Enabled = true;
                                                });
                                                // Control.Invoke runs the delegate on the thread
                                                // that owns the form and waits until it has
                                                // finished, so timer1 is already enabled when
                                                // ReadScanWord is called below.
                                                this.Invoke(this.myDelegateWithoutParameter);

                                                // Progress returns to 0, so on a later read the
                                                // first reply is matched by case 0 again.
                                                this.iProgressValue = 0;
                                                // ReadScanWord is called only after the mode is 8
                                                // and progress is back at 0.
                                                this.ReadScanWord();
                                                // bHaveRead is set last, after the follow-up call
                                                // has returned.
                                                this.bHaveRead = true;
                                            }
                                        }
                                        else
                                        {
                                            // On a mismatch at step 66 the last zone request is
                                            // repeated and progress is unchanged.
                                            this.ReadCaseSet(this.iInfoIsSupportIntenBit);
                                        }
                                    }
                                    break;

                                // An unmatched progress value reaches this default, which neither
                                // stores nor sends anything.
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            // A valid frame without 0xA5 in byte 1 is handled here. Both port
                            // buffers are emptied so leftover bytes do not join the next reply,
                            // and then the 8 bytes held in bsnd are written again. Progress is
                            // unchanged, so the same step handles the answer.
                            this.serialPort1.DiscardOutBuffer();
                            this.serialPort1.DiscardInBuffer();
                            this.serialPort1.Write(this.bsnd, 0, 8);
                        }
                    }
                    else
                    {
                        // A CheckData failure gets the same resend. The two discards run in a
                        // different order than in the long-frame path, but both buffers are
                        // cleared before writing.
                        this.serialPort1.DiscardOutBuffer();
                        this.serialPort1.DiscardInBuffer();
                        this.serialPort1.Write(this.bsnd, 0, 8);
                    }
                }
                else //读取区域组防护区边界坐标数据
                {
                    // Boundary frames are 1086 bytes and are searched for and copied the same way
                    // as the short ones. A header that is not found again leaves an all-zero frame
                    // for CheckDataLong to judge.
                    byte[] bDatasHaveDealt = new byte[1086];

                    // Bound example: a 1090-byte buffer gives 1090 − 1085 = 5, so a header is
                    // looked for at indexes 0 to 4 only. A buffer of exactly 1086 bytes allows
                    // index 0 alone, and anything shorter skips the search.
                    for (int i = 0; i < bDatasHaveRead.Length - 1085; i++)
                    {
                        if (bDatasHaveRead[i] == 0xAA)
                        {
                            for (int j = 0; j < 1086; j++)
                            {
                                bDatasHaveDealt[j] = bDatasHaveRead[i + j];
                            }

                            break;
                        }
                    }

                    // Frames failing CheckDataLong go to the resend at the end. This branch has no
                    // 0xA5 test: byte 1 alone tells which group and zone the frame belongs to, and
                    // each case compares it with its own expected value.
                    if (this.CheckDataLong(bDatasHaveDealt) == true)
                    {
                        // Boundary steps run from 67 to 114, three per group, with group g and
                        // zone z at 67 + 3 × (g − 1) + (z − 1). Example: group five, zone two is
                        // 67 + 12 + 1 = 80.
                        switch (this.iProgressValue)
                        {
                            // Group one, zone one. This step is reached through the value
                            // iInfoIsSupportIntenBit, which step 66 assigned.
                            case 67:
                                {
                                    // The reply is accepted only when byte 1 is 0x17. Any other
                                    // frame, even one that passed CheckDataLong, leads to a new
                                    // request for the same zone, and progress stays 67.
                                    if (bDatasHaveDealt[1] == 0X17)
                                    {
                                        // The whole frame and the destination array are handed to
                                        // serialPortGetProtectBoundary, which does the decoding.
                                        // This method only chooses which of fsc1's zone arrays
                                        // receives the data.
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc1.pfProtectZone1);
                                        // Progress is set from iInfoRunStatusBit, the field step 2
                                        // used as a register number. Case 68, which handles group
                                        // one's second zone, must be the one this value selects.
                                        this.iProgressValue = this.iInfoRunStatusBit;
                                        this.strContent = "读取区域组一防护区2边界";
                                        this.serialPortUploadProtectZone(1, 2);
                                    }
                                    else
                                    {
                                        // The retry asks again for group one, zone one.
                                        this.serialPortUploadProtectZone(1, 1);
                                    }
                                }
                                break;

                            // Group one, zone two, marked by byte 1 = 0x18.
                            case 68:
                                {
                                    if (bDatasHaveDealt[1] == 0X18)
                                    {
                                        // Zone two is stored before the mode decides whether zone
                                        // three follows.
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc1.pfProtectZone2);

                                        // Operating modes 0 and 1 stop each group after zone two
                                        // and go straight to the next enabled group. Other modes,
                                        // such as 2 or 3, read zone three first. In modes 0 and 1,
                                        // fsc1.pfProtectZone3 is not written by this read.
                                        if (this.psScan.iOperateMode == 0 || this.psScan.iOperateMode == 1)
                                        {
                                            //根据psScan中的每一个区域组配置判断是否继续
                                            if (this.psScan.caseset[1].bEnabled == true)
                                            {
                                                // The next-group search starts after group one.
                                                // Example: with caseset[1] and caseset[2] disabled
                                                // and caseset[3] enabled, progress becomes 76 and
                                                // group four, zone one is requested.
                                                this.iProgressValue = 70;
                                                this.strContent = "读取区域组二防护区1边界";
                                                serialPortUploadProtectZone(2, 1);
                                            }
                                            else if (this.psScan.caseset[2].bEnabled == true)
                                            {
                                                this.iProgressValue = 73;
                                                this.strContent = "读取区域组三防护区1边界";
                                                this.serialPortUploadProtectZone(3, 1);
                                            }
                                            else if (this.psScan.caseset[3].bEnabled == true)
                                            {
                                                this.iProgressValue = 76;
                                                this.strContent = "读取区域组四防护区1边界";
                                                this.serialPortUploadProtectZone(4, 1);
                                            }
                                            else if (this.psScan.caseset[4].bEnabled == true)
                                            {
                                                this.iProgressValue = 79;
                                                this.strContent = "读取区域组五防护区1边界";
                                                serialPortUploadProtectZone(5, 1);
                                            }
                                            else if (this.psScan.caseset[5].bEnabled == true)
                                            {
                                                this.iProgressValue = 82;
                                                this.strContent = "读取区域组六防护区1边界";
                                                serialPortUploadProtectZone(6, 1);
                                            }
                                            else if (this.psScan.caseset[6].bEnabled == true)
                                            {
                                                this.iProgressValue = 85;
                                                this.strContent = "读取区域组七防护区1边界";
                                                this.serialPortUploadProtectZone(7, 1);
                                            }
                                            else if (this.psScan.caseset[7].bEnabled == true)
                                            {
                                                this.iProgressValue = 88;
                                                this.strContent = "读取区域组八防护区1边界";
                                                serialPortUploadProtectZone(8, 1);
                                            }
                                            else if (this.psScan.caseset[8].bEnabled == true)
                                            {
                                                this.iProgressValue = 91;
                                                this.strContent = "读取区域组九防护区1边界";
                                                this.serialPortUploadProtectZone(9, 1);
                                            }
                                            else if (this.psScan.caseset[9].bEnabled == true)
                                            {
                                                this.iProgressValue = 94;
                                                this.strContent = "读取区域组十防护区1边界";
                                                this.serialPortUploadProtectZone(10, 1);
                                            }
                                            else if (this.psScan.caseset[10].bEnabled == true)
                                            {
                                                this.iProgressValue = 97;
                                                this.strContent = "读取区域组十一防护区1边界";
                                                this.serialPortUploadProtectZone(11, 1);
                                            }
                                            else if (this.psScan.caseset[11].bEnabled == true)
                                            {
                                                this.iProgressValue = 100;
                                                this.strContent = "读取区域组十二防护区1边界";
                                                this.serialPortUploadProtectZone(12, 1);
                                            }
                                            else if (this.psScan.caseset[12].bEnabled == true)
                                            {
                                                this.iProgressValue = 103;
                                                this.strContent = "读取区域组十三防护区1边界";
                                                this.serialPortUploadProtectZone(13, 1);
                                            }
                                            else if (this.psScan.caseset[13].bEnabled == true)
                                            {
                                                this.iProgressValue = 106;
                                                this.strContent = "读取区域组十四防护区1边界";
                                                this.serialPortUploadProtectZone(14, 1);
                                            }
                                            else if (this.psScan.caseset[14].bEnabled == true)
                                            {
                                                this.iProgressValue = 109;
                                                this.strContent = "读取区域组十五防护区1边界";
                                                this.serialPortUploadProtectZone(15, 1);
                                            }
                                            else if (this.psScan.caseset[15].bEnabled == true)
                                            {
                                                this.iProgressValue = 112;
                                                this.strContent = "读取区域组十六防护区1边界";
                                                this.serialPortUploadProtectZone(16, 1);
                                            }
                                            else
                                            {
                                                // Reached when no group after group one is enabled:
                                                // the read completes right after group one's second
                                                // zone.
                                                this.strContent = "读取配置完成！";

                                                this.iProgressValue = 114;
                                                this.iCommunictionMode = 8;
                                                this.bDone = true;

                                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                                {
                                                    this.timer1.Enabled = true;
                                                });
                                                this.Invoke(this.myDelegateWithoutParameter);

                                                this.iProgressValue = 0;
                                                this.ReadScanWord();
                                                this.bHaveRead = true;
                                            }

                                        }
                                        else
                                        {
                                            // Other modes continue with zone three of group one at
                                            // step 69.
                                            this.iProgressValue = 69;
                                            this.strContent = "读取区域组一防护区3边界";
                                            this.serialPortUploadProtectZone(1, 3);
                                        }
                                    }
                                    else
                                    {
                                        // The retry asks again for group one, zone two, with
                                        // progress unchanged.
                                        this.serialPortUploadProtectZone(1, 2);
                                    }
                                }
                                break;

                            // Group one, zone three, marked by 0x19. It is reached only in
                            // operating modes other than 0 and 1.
                            case 69:
                                {
                                    if (bDatasHaveDealt[1] == 0X19)
                                    {
                                        // Zone three goes into fsc1.pfProtectZone3. The same
                                        // next-group search as in case 68 then runs, so both modes
                                        // leave group one the same way.
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc1.pfProtectZone3);

                                        //根据psScan中的每一个区域组配置判断是否继续
                                        if (this.psScan.caseset[1].bEnabled == true)
                                        {
                                            this.iProgressValue = 70;
                                            this.strContent = "读取区域组二防护区1边界";
                                            serialPortUploadProtectZone(2, 1);
                                        }
                                        else if (this.psScan.caseset[2].bEnabled == true)
                                        {
                                            this.iProgressValue = 73;
                                            this.strContent = "读取区域组三防护区1边界";
                                            this.serialPortUploadProtectZone(3, 1);
                                        }
                                        else if (this.psScan.caseset[3].bEnabled == true)
                                        {
                                            this.iProgressValue = 76;
                                            this.strContent = "读取区域组四防护区1边界";
                                            this.serialPortUploadProtectZone(4, 1);
                                        }
                                        else if (this.psScan.caseset[4].bEnabled == true)
                                        {
                                            this.iProgressValue = 79;
                                            this.strContent = "读取区域组五防护区1边界";
                                            serialPortUploadProtectZone(5, 1);
                                        }
                                        else if (this.psScan.caseset[5].bEnabled == true)
                                        {
                                            this.iProgressValue = 82;
                                            this.strContent = "读取区域组六防护区1边界";
                                            serialPortUploadProtectZone(6, 1);
                                        }
                                        else if (this.psScan.caseset[6].bEnabled == true)
                                        {
                                            this.iProgressValue = 85;
                                            this.strContent = "读取区域组七防护区1边界";
                                            this.serialPortUploadProtectZone(7, 1);
                                        }
                                        else if (this.psScan.caseset[7].bEnabled == true)
                                        {
                                            this.iProgressValue = 88;
                                            this.strContent = "读取区域组八防护区1边界";
                                            serialPortUploadProtectZone(8, 1);
                                        }
                                        else if (this.psScan.caseset[8].bEnabled == true)
                                        {
                                            this.iProgressValue = 91;
                                            this.strContent = "读取区域组九防护区1边界";
                                            this.serialPortUploadProtectZone(9, 1);
                                        }
                                        else if (this.psScan.caseset[9].bEnabled == true)
                                        {
                                            this.iProgressValue = 94;
                                            this.strContent = "读取区域组十防护区1边界";
                                            this.serialPortUploadProtectZone(10, 1);
                                        }
                                        else if (this.psScan.caseset[10].bEnabled == true)
                                        {
                                            this.iProgressValue = 97;
                                            this.strContent = "读取区域组十一防护区1边界";
                                            this.serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (this.psScan.caseset[11].bEnabled == true)
                                        {
                                            this.iProgressValue = 100;
                                            this.strContent = "读取区域组十二防护区1边界";
                                            this.serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (this.psScan.caseset[12].bEnabled == true)
                                        {
                                            this.iProgressValue = 103;
                                            this.strContent = "读取区域组十三防护区1边界";
                                            this.serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (this.psScan.caseset[13].bEnabled == true)
                                        {
                                            this.iProgressValue = 106;
                                            this.strContent = "读取区域组十四防护区1边界";
                                            this.serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (this.psScan.caseset[14].bEnabled == true)
                                        {
                                            this.iProgressValue = 109;
                                            this.strContent = "读取区域组十五防护区1边界";
                                            this.serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (this.psScan.caseset[15].bEnabled == true)
                                        {
                                            this.iProgressValue = 112;
                                            this.strContent = "读取区域组十六防护区1边界";
                                            this.serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // bDone and iCommunictionMode are written before
                                            // timer1 is enabled, so by the time the timer runs
                                            // both already show a finished read.
                                            this.strContent = "读取配置完成！";

                                            this.iProgressValue = 114;
                                            this.iCommunictionMode = 8;
                                            this.bDone = true;

                                            this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                            {
                                                this.timer1.Enabled = true;
                                            });
                                            this.Invoke(this.myDelegateWithoutParameter);

                                            this.iProgressValue = 0;
                                            this.ReadScanWord();
                                            this.bHaveRead = true;
                                        }
                                    }
                                    else
                                    {
                                        // The retry asks again for group one, zone three.
                                        this.serialPortUploadProtectZone(1, 3);
                                    }
                                }
                                break;

                            // Group two, zone one (marker 0x27), entered from any earlier search
                            // that found caseset[1] enabled.
                            case 70:
                                {
                                    if (bDatasHaveDealt[1] == 0X27)
                                    {
                                        // fsc2 receives group two's zones; throughout this branch
                                        // the fsc object number equals the 1-based group number.
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc2.pfProtectZone1);
                                        this.iProgressValue = 71;
                                        this.strContent = "读取区域组二防护区2边界";
                                        this.serialPortUploadProtectZone(2, 2);
                                    }
                                    else
                                    {
                                        // The retry asks again for group two, zone one; progress
                                        // stays 70.
                                        this.serialPortUploadProtectZone(2, 1);
                                    }
                                }
                                break;

                            // Group two, zone two (marker 0x28).
                            case 71:
                                {
                                    if (bDatasHaveDealt[1] == 0X28)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc2.pfProtectZone2);

                                        // The same mode split as for group one: modes 0 and 1 skip
                                        // step 72.
                                        if (this.psScan.iOperateMode == 0 || this.psScan.iOperateMode == 1)
                                        {
                                            //根据psScan中的每一个区域组配置判断是否继续
                                            if (this.psScan.caseset[2].bEnabled == true)
                                            {
                                                // The search restarts at caseset[2], so group two is
                                                // never read twice.
                                                this.iProgressValue = 73;
                                                this.strContent = "读取区域组三防护区1边界";
                                                this.serialPortUploadProtectZone(3, 1);
                                            }
                                            else if (this.psScan.caseset[3].bEnabled == true)
                                            {
                                                this.iProgressValue = 76;
                                                this.strContent = "读取区域组四防护区1边界";
                                                this.serialPortUploadProtectZone(4, 1);
                                            }
                                            else if (this.psScan.caseset[4].bEnabled == true)
                                            {
                                                this.iProgressValue = 79;
                                                this.strContent = "读取区域组五防护区1边界";
                                                serialPortUploadProtectZone(5, 1);
                                            }
                                            else if (this.psScan.caseset[5].bEnabled == true)
                                            {
                                                this.iProgressValue = 82;
                                                this.strContent = "读取区域组六防护区1边界";
                                                serialPortUploadProtectZone(6, 1);
                                            }
                                            else if (this.psScan.caseset[6].bEnabled == true)
                                            {
                                                this.iProgressValue = 85;
                                                this.strContent = "读取区域组七防护区1边界";
                                                this.serialPortUploadProtectZone(7, 1);
                                            }
                                            else if (this.psScan.caseset[7].bEnabled == true)
                                            {
                                                this.iProgressValue = 88;
                                                this.strContent = "读取区域组八防护区1边界";
                                                serialPortUploadProtectZone(8, 1);
                                            }
                                            else if (this.psScan.caseset[8].bEnabled == true)
                                            {
                                                this.iProgressValue = 91;
                                                this.strContent = "读取区域组九防护区1边界";
                                                this.serialPortUploadProtectZone(9, 1);
                                            }
                                            else if (this.psScan.caseset[9].bEnabled == true)
                                            {
                                                this.iProgressValue = 94;
                                                this.strContent = "读取区域组十防护区1边界";
                                                this.serialPortUploadProtectZone(10, 1);
                                            }
                                            else if (this.psScan.caseset[10].bEnabled == true)
                                            {
                                                this.iProgressValue = 97;
                                                this.strContent = "读取区域组十一防护区1边界";
                                                this.serialPortUploadProtectZone(11, 1);
                                            }
                                            else if (this.psScan.caseset[11].bEnabled == true)
                                            {
                                                this.iProgressValue = 100;
                                                this.strContent = "读取区域组十二防护区1边界";
                                                this.serialPortUploadProtectZone(12, 1);
                                            }
                                            else if (this.psScan.caseset[12].bEnabled == true)
                                            {
                                                this.iProgressValue = 103;
                                                this.strContent = "读取区域组十三防护区1边界";
                                                this.serialPortUploadProtectZone(13, 1);
                                            }
                                            else if (this.psScan.caseset[13].bEnabled == true)
                                            {
                                                this.iProgressValue = 106;
                                                this.strContent = "读取区域组十四防护区1边界";
                                                this.serialPortUploadProtectZone(14, 1);
                                            }
                                            else if (this.psScan.caseset[14].bEnabled == true)
                                            {
                                                this.iProgressValue = 109;
                                                this.strContent = "读取区域组十五防护区1边界";
                                                this.serialPortUploadProtectZone(15, 1);
                                            }
                                            else if (this.psScan.caseset[15].bEnabled == true)
                                            {
                                                this.iProgressValue = 112;
                                                this.strContent = "读取区域组十六防护区1边界";
                                                this.serialPortUploadProtectZone(16, 1);
                                            }
                                            else
                                            {
                                                // This is the completion reached after group two's
                                                // second zone when groups three to sixteen are all
                                                // disabled.
                                                this.strContent = "读取配置完成！";

                                                this.iProgressValue = 114;
                                                this.iCommunictionMode = 8;
                                                this.bDone = true;

                                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                                {
                                                    this.timer1.Enabled = true;
                                                });
                                                this.Invoke(this.myDelegateWithoutParameter);

                                                this.iProgressValue = 0;
                                                this.ReadScanWord();
                                                this.bHaveRead = true;
                                            }

                                        }
                                        else
                                        {
                                            // In the remaining modes, step 72 reads group two's
                                            // third zone.
                                            this.iProgressValue = 72;
                                            this.strContent = "读取区域组二防护区3边界";
                                            this.serialPortUploadProtectZone(2, 3);
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(2, 2);
                                    }
                                }
                                break;

                            // Group two, zone three (marker 0x29).
                            case 72:
                                {
                                    if (bDatasHaveDealt[1] == 0X29)
                                    {
                                        // fsc2.pfProtectZone3 is written only on this path, that
                                        // is in modes other than 0 and 1.
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc2.pfProtectZone3);

                                        //根据psScan中的每一个区域组配置判断是否继续
                                        if (this.psScan.caseset[2].bEnabled == true)
                                        {
                                            // Example: with caseset[2] enabled, progress becomes
                                            // 73 = 67 + 3 × 2 and group three, zone one is
                                            // requested.
                                            this.iProgressValue = 73;
                                            this.strContent = "读取区域组三防护区1边界";
                                            this.serialPortUploadProtectZone(3, 1);
                                        }
                                        else if (this.psScan.caseset[3].bEnabled == true)
                                        {
                                            this.iProgressValue = 76;
                                            this.strContent = "读取区域组四防护区1边界";
                                            this.serialPortUploadProtectZone(4, 1);
                                        }
                                        else if (this.psScan.caseset[4].bEnabled == true)
                                        {
                                            this.iProgressValue = 79;
                                            this.strContent = "读取区域组五防护区1边界";
                                            serialPortUploadProtectZone(5, 1);
                                        }
                                        else if (this.psScan.caseset[5].bEnabled == true)
                                        {
                                            this.iProgressValue = 82;
                                            this.strContent = "读取区域组六防护区1边界";
                                            serialPortUploadProtectZone(6, 1);
                                        }
                                        else if (this.psScan.caseset[6].bEnabled == true)
                                        {
                                            this.iProgressValue = 85;
                                            this.strContent = "读取区域组七防护区1边界";
                                            this.serialPortUploadProtectZone(7, 1);
                                        }
                                        else if (this.psScan.caseset[7].bEnabled == true)
                                        {
                                            this.iProgressValue = 88;
                                            this.strContent = "读取区域组八防护区1边界";
                                            serialPortUploadProtectZone(8, 1);
                                        }
                                        else if (this.psScan.caseset[8].bEnabled == true)
                                        {
                                            this.iProgressValue = 91;
                                            this.strContent = "读取区域组九防护区1边界";
                                            this.serialPortUploadProtectZone(9, 1);
                                        }
                                        else if (this.psScan.caseset[9].bEnabled == true)
                                        {
                                            this.iProgressValue = 94;
                                            this.strContent = "读取区域组十防护区1边界";
                                            this.serialPortUploadProtectZone(10, 1);
                                        }
                                        else if (this.psScan.caseset[10].bEnabled == true)
                                        {
                                            this.iProgressValue = 97;
                                            this.strContent = "读取区域组十一防护区1边界";
                                            this.serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (this.psScan.caseset[11].bEnabled == true)
                                        {
                                            this.iProgressValue = 100;
                                            this.strContent = "读取区域组十二防护区1边界";
                                            this.serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (this.psScan.caseset[12].bEnabled == true)
                                        {
                                            this.iProgressValue = 103;
                                            this.strContent = "读取区域组十三防护区1边界";
                                            this.serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (this.psScan.caseset[13].bEnabled == true)
                                        {
                                            this.iProgressValue = 106;
                                            this.strContent = "读取区域组十四防护区1边界";
                                            this.serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (this.psScan.caseset[14].bEnabled == true)
                                        {
                                            this.iProgressValue = 109;
                                            this.strContent = "读取区域组十五防护区1边界";
                                            this.serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (this.psScan.caseset[15].bEnabled == true)
                                        {
                                            this.iProgressValue = 112;
                                            this.strContent = "读取区域组十六防护区1边界";
                                            this.serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // No later group is enabled, so completion follows
                                            // group two's third zone.
                                            this.strContent = "读取配置完成！";

                                            this.iProgressValue = 114;
                                            this.iCommunictionMode = 8;
                                            this.bDone = true;

                                            this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                            {
                                                this.timer1.Enabled = true;
                                            });
                                            this.Invoke(this.myDelegateWithoutParameter);

                                            this.iProgressValue = 0;
                                            this.ReadScanWord();
                                            this.bHaveRead = true;
                                        }
                                    }
                                    else
                                    {
                                        // The retry asks again for group two, zone three.
                                        this.serialPortUploadProtectZone(2, 3);
                                    }
                                }
                                break;

                            // Group three, zone one (marker 0x37).
                            case 73:
                                {
                                    if (bDatasHaveDealt[1] == 0X37)
                                    {
                                        // fsc3 receives group three's first zone; progress then
                                        // moves to 74.
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc3.pfProtectZone1);
                                        this.iProgressValue = 74;
                                        this.strContent = "读取区域组三防护区2边界";
                                        this.serialPortUploadProtectZone(3, 2);
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(3, 1);
                                    }
                                }
                                break;

                            // Group three, zone two.
                            case 74:
                                {
                                    // The marker is compared with iInfoSampleCountBit rather than
                                    // a literal; step 56 uses the same field as a register number.
                                    // The frame is taken only when byte 1 equals that field's
                                    // value.
                                    if (bDatasHaveDealt[1] == iInfoSampleCountBit)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc3.pfProtectZone2);

                                        // Modes 0 and 1 end group three here; other modes go to
                                        // step 75.
                                        if (this.psScan.iOperateMode == 0 || this.psScan.iOperateMode == 1)
                                        {
                                            //根据psScan中的每一个区域组配置判断是否继续
                                            if (this.psScan.caseset[3].bEnabled == true)
                                            {
                                                // The search starts at caseset[3]; group four, zone
                                                // one is step 76.
                                                this.iProgressValue = 76;
                                                this.strContent = "读取区域组四防护区1边界";
                                                this.serialPortUploadProtectZone(4, 1);
                                            }
                                            else if (this.psScan.caseset[4].bEnabled == true)
                                            {
                                                this.iProgressValue = 79;
                                                this.strContent = "读取区域组五防护区1边界";
                                                serialPortUploadProtectZone(5, 1);
                                            }
                                            else if (this.psScan.caseset[5].bEnabled == true)
                                            {
                                                this.iProgressValue = 82;
                                                this.strContent = "读取区域组六防护区1边界";
                                                serialPortUploadProtectZone(6, 1);
                                            }
                                            else if (this.psScan.caseset[6].bEnabled == true)
                                            {
                                                this.iProgressValue = 85;
                                                this.strContent = "读取区域组七防护区1边界";
                                                this.serialPortUploadProtectZone(7, 1);
                                            }
                                            else if (this.psScan.caseset[7].bEnabled == true)
                                            {
                                                this.iProgressValue = 88;
                                                this.strContent = "读取区域组八防护区1边界";
                                                serialPortUploadProtectZone(8, 1);
                                            }
                                            else if (this.psScan.caseset[8].bEnabled == true)
                                            {
                                                this.iProgressValue = 91;
                                                this.strContent = "读取区域组九防护区1边界";
                                                this.serialPortUploadProtectZone(9, 1);
                                            }
                                            else if (this.psScan.caseset[9].bEnabled == true)
                                            {
                                                this.iProgressValue = 94;
                                                this.strContent = "读取区域组十防护区1边界";
                                                this.serialPortUploadProtectZone(10, 1);
                                            }
                                            else if (this.psScan.caseset[10].bEnabled == true)
                                            {
                                                this.iProgressValue = 97;
                                                this.strContent = "读取区域组十一防护区1边界";
                                                this.serialPortUploadProtectZone(11, 1);
                                            }
                                            else if (this.psScan.caseset[11].bEnabled == true)
                                            {
                                                this.iProgressValue = 100;
                                                this.strContent = "读取区域组十二防护区1边界";
                                                this.serialPortUploadProtectZone(12, 1);
                                            }
                                            else if (this.psScan.caseset[12].bEnabled == true)
                                            {
                                                this.iProgressValue = 103;
                                                this.strContent = "读取区域组十三防护区1边界";
                                                this.serialPortUploadProtectZone(13, 1);
                                            }
                                            else if (this.psScan.caseset[13].bEnabled == true)
                                            {
                                                this.iProgressValue = 106;
                                                this.strContent = "读取区域组十四防护区1边界";
                                                this.serialPortUploadProtectZone(14, 1);
                                            }
                                            else if (this.psScan.caseset[14].bEnabled == true)
                                            {
                                                this.iProgressValue = 109;
                                                this.strContent = "读取区域组十五防护区1边界";
                                                this.serialPortUploadProtectZone(15, 1);
                                            }
                                            else if (this.psScan.caseset[15].bEnabled == true)
                                            {
                                                this.iProgressValue = 112;
                                                this.strContent = "读取区域组十六防护区1边界";
                                                this.serialPortUploadProtectZone(16, 1);
                                            }
                                            else
                                            {
                                                // This is the completion after group three's second
                                                // zone in modes 0 and 1 when no later group is
                                                // enabled.
                                                this.strContent = "读取配置完成！";

                                                this.iProgressValue = 114;
                                                this.iCommunictionMode = 8;
                                                this.bDone = true;

                                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                                {
                                                    this.timer1.Enabled = true;
                                                });
                                                this.Invoke(this.myDelegateWithoutParameter);

                                                this.iProgressValue = 0;
                                                this.ReadScanWord();
                                                this.bHaveRead = true;
                                            }

                                        }
                                        else
                                        {
                                            // Step 75 reads group three's third zone in the other
                                            // modes.
                                            this.iProgressValue = 75;
                                            this.strContent = "读取区域组三防护区3边界";
                                            this.serialPortUploadProtectZone(3, 3);
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(3, 2);
                                    }
                                }
                                break;

                            // Group three, zone three (marker 0x39).
                            case 75:
                                {
                                    if (bDatasHaveDealt[1] == 0X39)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc3.pfProtectZone3);

                                        //根据psScan中的每一个区域组配置判断是否继续
                                        if (this.psScan.caseset[3].bEnabled == true)
                                        {
                                            // After zone three the same search from caseset[3]
                                            // runs as in step 74.
                                            this.iProgressValue = 76;
                                            this.strContent = "读取区域组四防护区1边界";
                                            this.serialPortUploadProtectZone(4, 1);
                                        }
                                        else if (this.psScan.caseset[4].bEnabled == true)
                                        {
                                            this.iProgressValue = 79;
                                            this.strContent = "读取区域组五防护区1边界";
                                            serialPortUploadProtectZone(5, 1);
                                        }
                                        else if (this.psScan.caseset[5].bEnabled == true)
                                        {
                                            this.iProgressValue = 82;
                                            this.strContent = "读取区域组六防护区1边界";
                                            serialPortUploadProtectZone(6, 1);
                                        }
                                        else if (this.psScan.caseset[6].bEnabled == true)
                                        {
                                            this.iProgressValue = 85;
                                            this.strContent = "读取区域组七防护区1边界";
                                            this.serialPortUploadProtectZone(7, 1);
                                        }
                                        else if (this.psScan.caseset[7].bEnabled == true)
                                        {
                                            this.iProgressValue = 88;
                                            this.strContent = "读取区域组八防护区1边界";
                                            serialPortUploadProtectZone(8, 1);
                                        }
                                        else if (this.psScan.caseset[8].bEnabled == true)
                                        {
                                            this.iProgressValue = 91;
                                            this.strContent = "读取区域组九防护区1边界";
                                            this.serialPortUploadProtectZone(9, 1);
                                        }
                                        else if (this.psScan.caseset[9].bEnabled == true)
                                        {
                                            this.iProgressValue = 94;
                                            this.strContent = "读取区域组十防护区1边界";
                                            this.serialPortUploadProtectZone(10, 1);
                                        }
                                        else if (this.psScan.caseset[10].bEnabled == true)
                                        {
                                            this.iProgressValue = 97;
                                            this.strContent = "读取区域组十一防护区1边界";
                                            this.serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (this.psScan.caseset[11].bEnabled == true)
                                        {
                                            this.iProgressValue = 100;
                                            this.strContent = "读取区域组十二防护区1边界";
                                            this.serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (this.psScan.caseset[12].bEnabled == true)
                                        {
                                            this.iProgressValue = 103;
                                            this.strContent = "读取区域组十三防护区1边界";
                                            this.serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (this.psScan.caseset[13].bEnabled == true)
                                        {
                                            this.iProgressValue = 106;
                                            this.strContent = "读取区域组十四防护区1边界";
                                            this.serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (this.psScan.caseset[14].bEnabled == true)
                                        {
                                            this.iProgressValue = 109;
                                            this.strContent = "读取区域组十五防护区1边界";
                                            this.serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (this.psScan.caseset[15].bEnabled == true)
                                        {
                                            this.iProgressValue = 112;
                                            this.strContent = "读取区域组十六防护区1边界";
                                            this.serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // This is the completion after group three's third
                                            // zone.
                                            this.strContent = "读取配置完成！";

                                            this.iProgressValue = 114;
                                            this.iCommunictionMode = 8;
                                            this.bDone = true;

                                            this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                            {
                                                this.timer1.Enabled = true;
                                            });
                                            this.Invoke(this.myDelegateWithoutParameter);

                                            this.iProgressValue = 0;
                                            this.ReadScanWord();
                                            this.bHaveRead = true;
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(3, 3);
                                    }
                                }
                                break;

                            // Group four, zone one (marker 0x47).
                            case 76:
                                {
                                    if (bDatasHaveDealt[1] == 0X47)
                                    {
                                        // fsc4.pfProtectZone1 receives the decoded frame; step 77
                                        // comes next.
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc4.pfProtectZone1);
                                        this.iProgressValue = 77;
                                        this.strContent = "读取区域组四防护区2边界";
                                        this.serialPortUploadProtectZone(4, 2);
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(4, 1);
                                    }
                                }
                                break;

                            // Group four, zone two (marker 0x48).
                            case 77:
                                {
                                    if (bDatasHaveDealt[1] == 0X48)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc4.pfProtectZone2);

                                        // The mode split decides between the next group and step
                                        // 78.
                                        if (this.psScan.iOperateMode == 0 || this.psScan.iOperateMode == 1)
                                        {
                                            //根据psScan中的每一个区域组配置判断是否继续
                                            if (this.psScan.caseset[4].bEnabled == true)
                                            {
                                                // Example: with caseset[4] enabled, progress becomes
                                                // 79 = 67 + 3 × 4.
                                                this.iProgressValue = 79;
                                                this.strContent = "读取区域组五防护区1边界";
                                                this.serialPortUploadProtectZone(5, 1);
                                            }
                                            else if (this.psScan.caseset[5].bEnabled == true)
                                            {
                                                this.iProgressValue = 82;
                                                this.strContent = "读取区域组六防护区1边界";
                                                serialPortUploadProtectZone(6, 1);
                                            }
                                            else if (this.psScan.caseset[6].bEnabled == true)
                                            {
                                                this.iProgressValue = 85;
                                                this.strContent = "读取区域组七防护区1边界";
                                                this.serialPortUploadProtectZone(7, 1);
                                            }
                                            else if (this.psScan.caseset[7].bEnabled == true)
                                            {
                                                this.iProgressValue = 88;
                                                this.strContent = "读取区域组八防护区1边界";
                                                serialPortUploadProtectZone(8, 1);
                                            }
                                            else if (this.psScan.caseset[8].bEnabled == true)
                                            {
                                                this.iProgressValue = 91;
                                                this.strContent = "读取区域组九防护区1边界";
                                                this.serialPortUploadProtectZone(9, 1);
                                            }
                                            else if (this.psScan.caseset[9].bEnabled == true)
                                            {
                                                this.iProgressValue = 94;
                                                this.strContent = "读取区域组十防护区1边界";
                                                this.serialPortUploadProtectZone(10, 1);
                                            }
                                            else if (this.psScan.caseset[10].bEnabled == true)
                                            {
                                                this.iProgressValue = 97;
                                                this.strContent = "读取区域组十一防护区1边界";
                                                this.serialPortUploadProtectZone(11, 1);
                                            }
                                            else if (this.psScan.caseset[11].bEnabled == true)
                                            {
                                                this.iProgressValue = 100;
                                                this.strContent = "读取区域组十二防护区1边界";
                                                this.serialPortUploadProtectZone(12, 1);
                                            }
                                            else if (this.psScan.caseset[12].bEnabled == true)
                                            {
                                                this.iProgressValue = 103;
                                                this.strContent = "读取区域组十三防护区1边界";
                                                this.serialPortUploadProtectZone(13, 1);
                                            }
                                            else if (this.psScan.caseset[13].bEnabled == true)
                                            {
                                                this.iProgressValue = 106;
                                                this.strContent = "读取区域组十四防护区1边界";
                                                this.serialPortUploadProtectZone(14, 1);
                                            }
                                            else if (this.psScan.caseset[14].bEnabled == true)
                                            {
                                                this.iProgressValue = 109;
                                                this.strContent = "读取区域组十五防护区1边界";
                                                this.serialPortUploadProtectZone(15, 1);
                                            }
                                            else if (this.psScan.caseset[15].bEnabled == true)
                                            {
                                                this.iProgressValue = 112;
                                                this.strContent = "读取区域组十六防护区1边界";
                                                this.serialPortUploadProtectZone(16, 1);
                                            }
                                            else
                                            {
                                                // Groups five to sixteen are all disabled, so the
                                                // read ends after group four's second zone.
                                                this.strContent = "读取配置完成！";

                                                this.iProgressValue = 114;
                                                this.iCommunictionMode = 8;
                                                this.bDone = true;

                                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                                {
                                                    this.timer1.Enabled = true;
                                                });
                                                this.Invoke(this.myDelegateWithoutParameter);

                                                this.iProgressValue = 0;
                                                this.ReadScanWord();
                                                this.bHaveRead = true;
                                            }

                                        }
                                        else
                                        {
                                            // Step 78 reads group four's third zone in the other
                                            // modes.
                                            this.iProgressValue = 78;
                                            this.strContent = "读取区域组四防护区3边界";
                                            this.serialPortUploadProtectZone(4, 3);
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(4, 2);
                                    }
                                }
                                break;

                            // Group four, zone three (marker 0x49).
                            case 78:
                                {
                                    if (bDatasHaveDealt[1] == 0X49)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc4.pfProtectZone3);

                                        //根据psScan中的每一个区域组配置判断是否继续
                                        if (this.psScan.caseset[4].bEnabled == true)
                                        {
                                            // The search continues from caseset[4], as after zone
                                            // two.
                                            this.iProgressValue = 79;
                                            this.strContent = "读取区域组五防护区1边界";
                                            serialPortUploadProtectZone(5, 1);
                                        }
                                        else if (this.psScan.caseset[5].bEnabled == true)
                                        {
                                            this.iProgressValue = 82;
                                            this.strContent = "读取区域组六防护区1边界";
                                            serialPortUploadProtectZone(6, 1);
                                        }
                                        else if (this.psScan.caseset[6].bEnabled == true)
                                        {
                                            this.iProgressValue = 85;
                                            this.strContent = "读取区域组七防护区1边界";
                                            this.serialPortUploadProtectZone(7, 1);
                                        }
                                        else if (this.psScan.caseset[7].bEnabled == true)
                                        {
                                            this.iProgressValue = 88;
                                            this.strContent = "读取区域组八防护区1边界";
                                            serialPortUploadProtectZone(8, 1);
                                        }
                                        else if (this.psScan.caseset[8].bEnabled == true)
                                        {
                                            this.iProgressValue = 91;
                                            this.strContent = "读取区域组九防护区1边界";
                                            this.serialPortUploadProtectZone(9, 1);
                                        }
                                        else if (this.psScan.caseset[9].bEnabled == true)
                                        {
                                            this.iProgressValue = 94;
                                            this.strContent = "读取区域组十防护区1边界";
                                            this.serialPortUploadProtectZone(10, 1);
                                        }
                                        else if (this.psScan.caseset[10].bEnabled == true)
                                        {
                                            this.iProgressValue = 97;
                                            this.strContent = "读取区域组十一防护区1边界";
                                            this.serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (this.psScan.caseset[11].bEnabled == true)
                                        {
                                            this.iProgressValue = 100;
                                            this.strContent = "读取区域组十二防护区1边界";
                                            this.serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (this.psScan.caseset[12].bEnabled == true)
                                        {
                                            this.iProgressValue = 103;
                                            this.strContent = "读取区域组十三防护区1边界";
                                            this.serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (this.psScan.caseset[13].bEnabled == true)
                                        {
                                            this.iProgressValue = 106;
                                            this.strContent = "读取区域组十四防护区1边界";
                                            this.serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (this.psScan.caseset[14].bEnabled == true)
                                        {
                                            this.iProgressValue = 109;
                                            this.strContent = "读取区域组十五防护区1边界";
                                            this.serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (this.psScan.caseset[15].bEnabled == true)
                                        {
                                            this.iProgressValue = 112;
                                            this.strContent = "读取区域组十六防护区1边界";
                                            this.serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // This is the completion after group four's third
                                            // zone.
                                            this.strContent = "读取配置完成！";

                                            this.iProgressValue = 114;
                                            this.iCommunictionMode = 8;
                                            this.bDone = true;

                                            this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                            {
                                                this.timer1.Enabled = true;
                                            });
                                            this.Invoke(this.myDelegateWithoutParameter);

                                            this.iProgressValue = 0;
                                            this.ReadScanWord();
                                            this.bHaveRead = true;
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(4, 3);
                                    }
                                }
                                break;

                            // Group five, zone one (marker 0x57), step 79.
                            case 79:
                                {
                                    if (bDatasHaveDealt[1] == 0X57)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc5.pfProtectZone1);
                                        this.iProgressValue = 80;
                                        this.strContent = "读取区域组五防护区2边界";
                                        this.serialPortUploadProtectZone(5, 2);
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(5, 1);
                                    }
                                }
                                break;

                            // Group five, zone two (marker 0x58), step 80.
                            case 80:
                                {
                                    if (bDatasHaveDealt[1] == 0X58)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc5.pfProtectZone2);

                                        // Modes 0 and 1 leave fsc5.pfProtectZone3 untouched and
                                        // move on.
                                        if (this.psScan.iOperateMode == 0 || this.psScan.iOperateMode == 1)
                                        {
                                            //根据psScan中的每一个区域组配置判断是否继续
                                            if (this.psScan.caseset[5].bEnabled == true)
                                            {
                                                // The search starts at caseset[5]: group six is step
                                                // 82, group seven 85, and so on in steps of three.
                                                this.iProgressValue = 82;
                                                this.strContent = "读取区域组六防护区1边界";
                                                serialPortUploadProtectZone(6, 1);
                                            }
                                            else if (this.psScan.caseset[6].bEnabled == true)
                                            {
                                                this.iProgressValue = 85;
                                                this.strContent = "读取区域组七防护区1边界";
                                                this.serialPortUploadProtectZone(7, 1);
                                            }
                                            else if (this.psScan.caseset[7].bEnabled == true)
                                            {
                                                this.iProgressValue = 88;
                                                this.strContent = "读取区域组八防护区1边界";
                                                serialPortUploadProtectZone(8, 1);
                                            }
                                            else if (this.psScan.caseset[8].bEnabled == true)
                                            {
                                                this.iProgressValue = 91;
                                                this.strContent = "读取区域组九防护区1边界";
                                                this.serialPortUploadProtectZone(9, 1);
                                            }
                                            else if (this.psScan.caseset[9].bEnabled == true)
                                            {
                                                this.iProgressValue = 94;
                                                this.strContent = "读取区域组十防护区1边界";
                                                this.serialPortUploadProtectZone(10, 1);
                                            }
                                            else if (this.psScan.caseset[10].bEnabled == true)
                                            {
                                                this.iProgressValue = 97;
                                                this.strContent = "读取区域组十一防护区1边界";
                                                this.serialPortUploadProtectZone(11, 1);
                                            }
                                            else if (this.psScan.caseset[11].bEnabled == true)
                                            {
                                                this.iProgressValue = 100;
                                                this.strContent = "读取区域组十二防护区1边界";
                                                this.serialPortUploadProtectZone(12, 1);
                                            }
                                            else if (this.psScan.caseset[12].bEnabled == true)
                                            {
                                                this.iProgressValue = 103;
                                                this.strContent = "读取区域组十三防护区1边界";
                                                this.serialPortUploadProtectZone(13, 1);
                                            }
                                            else if (this.psScan.caseset[13].bEnabled == true)
                                            {
                                                this.iProgressValue = 106;
                                                this.strContent = "读取区域组十四防护区1边界";
                                                this.serialPortUploadProtectZone(14, 1);
                                            }
                                            else if (this.psScan.caseset[14].bEnabled == true)
                                            {
                                                this.iProgressValue = 109;
                                                this.strContent = "读取区域组十五防护区1边界";
                                                this.serialPortUploadProtectZone(15, 1);
                                            }
                                            else if (this.psScan.caseset[15].bEnabled == true)
                                            {
                                                this.iProgressValue = 112;
                                                this.strContent = "读取区域组十六防护区1边界";
                                                this.serialPortUploadProtectZone(16, 1);
                                            }
                                            else
                                            {
                                                // This is the completion after group five's second
                                                // zone.
                                                this.strContent = "读取配置完成！";

                                                this.iProgressValue = 114;
                                                this.iCommunictionMode = 8;
                                                this.bDone = true;

                                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                                {
                                                    this.timer1.Enabled = true;
                                                });
                                                this.Invoke(this.myDelegateWithoutParameter);

                                                this.iProgressValue = 0;
                                                this.ReadScanWord();
                                                this.bHaveRead = true;
                                            }

                                        }
                                        else
                                        {
                                            // Step 81 reads group five's third zone in the other
                                            // modes.
                                            this.iProgressValue = 81;
                                            this.strContent = "读取区域组五防护区3边界";
                                            this.serialPortUploadProtectZone(5, 3);
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(5, 2);
                                    }
                                }
                                break;

                            // Group five, zone three (marker 0x59).
                            case 81:
                                {
                                    if (bDatasHaveDealt[1] == 0X59)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc5.pfProtectZone3);

                                        //根据psScan中的每一个区域组配置判断是否继续
                                        if (this.psScan.caseset[5].bEnabled == true)
                                        {
                                            // After group five's third zone the same search from
                                            // caseset[5] runs.
                                            this.iProgressValue = 82;
                                            this.strContent = "读取区域组六防护区1边界";
                                            serialPortUploadProtectZone(6, 1);
                                        }
                                        else if (this.psScan.caseset[6].bEnabled == true)
                                        {
                                            this.iProgressValue = 85;
                                            this.strContent = "读取区域组七防护区1边界";
                                            this.serialPortUploadProtectZone(7, 1);
                                        }
                                        else if (this.psScan.caseset[7].bEnabled == true)
                                        {
                                            this.iProgressValue = 88;
                                            this.strContent = "读取区域组八防护区1边界";
                                            serialPortUploadProtectZone(8, 1);
                                        }
                                        else if (this.psScan.caseset[8].bEnabled == true)
                                        {
                                            this.iProgressValue = 91;
                                            this.strContent = "读取区域组九防护区1边界";
                                            this.serialPortUploadProtectZone(9, 1);
                                        }
                                        else if (this.psScan.caseset[9].bEnabled == true)
                                        {
                                            this.iProgressValue = 94;
                                            this.strContent = "读取区域组十防护区1边界";
                                            this.serialPortUploadProtectZone(10, 1);
                                        }
                                        else if (this.psScan.caseset[10].bEnabled == true)
                                        {
                                            this.iProgressValue = 97;
                                            this.strContent = "读取区域组十一防护区1边界";
                                            this.serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (this.psScan.caseset[11].bEnabled == true)
                                        {
                                            this.iProgressValue = 100;
                                            this.strContent = "读取区域组十二防护区1边界";
                                            this.serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (this.psScan.caseset[12].bEnabled == true)
                                        {
                                            this.iProgressValue = 103;
                                            this.strContent = "读取区域组十三防护区1边界";
                                            this.serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (this.psScan.caseset[13].bEnabled == true)
                                        {
                                            this.iProgressValue = 106;
                                            this.strContent = "读取区域组十四防护区1边界";
                                            this.serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (this.psScan.caseset[14].bEnabled == true)
                                        {
                                            this.iProgressValue = 109;
                                            this.strContent = "读取区域组十五防护区1边界";
                                            this.serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (this.psScan.caseset[15].bEnabled == true)
                                        {
                                            this.iProgressValue = 112;
                                            this.strContent = "读取区域组十六防护区1边界";
                                            this.serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // This is the completion after group five's third
                                            // zone.
                                            this.strContent = "读取配置完成！";

                                            this.iProgressValue = 114;
                                            this.iCommunictionMode = 8;
                                            this.bDone = true;

                                            this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                            {
                                                this.timer1.Enabled = true;
                                            });
                                            this.Invoke(this.myDelegateWithoutParameter);

                                            this.iProgressValue = 0;
                                            this.ReadScanWord();
                                            this.bHaveRead = true;
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(5, 3);
                                    }
                                }
                                break;

                            // Group six, zone one (marker 0x67), step 82.
                            case 82:
                                {
                                    if (bDatasHaveDealt[1] == 0X67)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc6.pfProtectZone1);
                                        this.iProgressValue = 83;
                                        this.strContent = "读取区域组六防护区2边界";
                                        this.serialPortUploadProtectZone(6, 2);
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(6, 1);
                                    }
                                }
                                break;

                            // Group six, zone two (marker 0x68), step 83.
                            case 83:
                                {
                                    if (bDatasHaveDealt[1] == 0X68)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc6.pfProtectZone2);

                                        if (this.psScan.iOperateMode == 0 || this.psScan.iOperateMode == 1)
                                        {
                                            //根据psScan中的每一个区域组配置判断是否继续
                                            if (this.psScan.caseset[6].bEnabled == true)
                                            {
                                                // The search starts at caseset[6]; for example, if
                                                // caseset[6] and caseset[7] are disabled and
                                                // caseset[8] is enabled, progress becomes 91.
                                                this.iProgressValue = 85;
                                                this.strContent = "读取区域组七防护区1边界";
                                                this.serialPortUploadProtectZone(7, 1);
                                            }
                                            else if (this.psScan.caseset[7].bEnabled == true)
                                            {
                                                this.iProgressValue = 88;
                                                this.strContent = "读取区域组八防护区1边界";
                                                serialPortUploadProtectZone(8, 1);
                                            }
                                            else if (this.psScan.caseset[8].bEnabled == true)
                                            {
                                                this.iProgressValue = 91;
                                                this.strContent = "读取区域组九防护区1边界";
                                                this.serialPortUploadProtectZone(9, 1);
                                            }
                                            else if (this.psScan.caseset[9].bEnabled == true)
                                            {
                                                this.iProgressValue = 94;
                                                this.strContent = "读取区域组十防护区1边界";
                                                this.serialPortUploadProtectZone(10, 1);
                                            }
                                            else if (this.psScan.caseset[10].bEnabled == true)
                                            {
                                                this.iProgressValue = 97;
                                                this.strContent = "读取区域组十一防护区1边界";
                                                this.serialPortUploadProtectZone(11, 1);
                                            }
                                            else if (this.psScan.caseset[11].bEnabled == true)
                                            {
                                                this.iProgressValue = 100;
                                                this.strContent = "读取区域组十二防护区1边界";
                                                this.serialPortUploadProtectZone(12, 1);
                                            }
                                            else if (this.psScan.caseset[12].bEnabled == true)
                                            {
                                                this.iProgressValue = 103;
                                                this.strContent = "读取区域组十三防护区1边界";
                                                this.serialPortUploadProtectZone(13, 1);
                                            }
                                            else if (this.psScan.caseset[13].bEnabled == true)
                                            {
                                                this.iProgressValue = 106;
                                                this.strContent = "读取区域组十四防护区1边界";
                                                this.serialPortUploadProtectZone(14, 1);
                                            }
                                            else if (this.psScan.caseset[14].bEnabled == true)
                                            {
                                                this.iProgressValue = 109;
                                                this.strContent = "读取区域组十五防护区1边界";
                                                this.serialPortUploadProtectZone(15, 1);
                                            }
                                            else if (this.psScan.caseset[15].bEnabled == true)
                                            {
                                                this.iProgressValue = 112;
                                                this.strContent = "读取区域组十六防护区1边界";
                                                this.serialPortUploadProtectZone(16, 1);
                                            }
                                            else
                                            {
                                                // This is the completion after group six's second
                                                // zone.
                                                this.strContent = "读取配置完成！";

                                                this.iProgressValue = 114;
                                                this.iCommunictionMode = 8;
                                                this.bDone = true;

                                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                                {
                                                    this.timer1.Enabled = true;
                                                });
                                                this.Invoke(this.myDelegateWithoutParameter);

                                                this.iProgressValue = 0;
                                                this.ReadScanWord();
                                                this.bHaveRead = true;
                                            }

                                        }
                                        else
                                        {
                                            // Step 84 reads group six's third zone in the other
                                            // modes.
                                            this.iProgressValue = 84;
                                            this.strContent = "读取区域组六防护区3边界";
                                            this.serialPortUploadProtectZone(6, 3);
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(6, 2);
                                    }
                                }
                                break;

                            // Group six, zone three (marker 0x69).
                            case 84:
                                {
                                    if (bDatasHaveDealt[1] == 0X69)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc6.pfProtectZone3);

                                        //根据psScan中的每一个区域组配置判断是否继续
                                        if (this.psScan.caseset[6].bEnabled == true)
                                        {
                                            this.iProgressValue = 85;
                                            this.strContent = "读取区域组七防护区1边界";
                                            this.serialPortUploadProtectZone(7, 1);
                                        }
                                        else if (this.psScan.caseset[7].bEnabled == true)
                                        {
                                            this.iProgressValue = 88;
                                            this.strContent = "读取区域组八防护区1边界";
                                            serialPortUploadProtectZone(8, 1);
                                        }
                                        else if (this.psScan.caseset[8].bEnabled == true)
                                        {
                                            this.iProgressValue = 91;
                                            this.strContent = "读取区域组九防护区1边界";
                                            this.serialPortUploadProtectZone(9, 1);
                                        }
                                        else if (this.psScan.caseset[9].bEnabled == true)
                                        {
                                            this.iProgressValue = 94;
                                            this.strContent = "读取区域组十防护区1边界";
                                            this.serialPortUploadProtectZone(10, 1);
                                        }
                                        else if (this.psScan.caseset[10].bEnabled == true)
                                        {
                                            this.iProgressValue = 97;
                                            this.strContent = "读取区域组十一防护区1边界";
                                            this.serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (this.psScan.caseset[11].bEnabled == true)
                                        {
                                            this.iProgressValue = 100;
                                            this.strContent = "读取区域组十二防护区1边界";
                                            this.serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (this.psScan.caseset[12].bEnabled == true)
                                        {
                                            this.iProgressValue = 103;
                                            this.strContent = "读取区域组十三防护区1边界";
                                            this.serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (this.psScan.caseset[13].bEnabled == true)
                                        {
                                            this.iProgressValue = 106;
                                            this.strContent = "读取区域组十四防护区1边界";
                                            this.serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (this.psScan.caseset[14].bEnabled == true)
                                        {
                                            this.iProgressValue = 109;
                                            this.strContent = "读取区域组十五防护区1边界";
                                            this.serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (this.psScan.caseset[15].bEnabled == true)
                                        {
                                            this.iProgressValue = 112;
                                            this.strContent = "读取区域组十六防护区1边界";
                                            this.serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // This is the completion after group six's third zone
                                            // when no later group is enabled.
                                            this.strContent = "读取配置完成！";

                                            this.iProgressValue = 114;
                                            this.iCommunictionMode = 8;
                                            this.bDone = true;

                                            this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                            {
                                                this.timer1.Enabled = true;
                                            });
                                            this.Invoke(this.myDelegateWithoutParameter);

                                            this.iProgressValue = 0;
                                            this.ReadScanWord();
                                            this.bHaveRead = true;
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(6, 3);
                                    }
                                }
                                break;

                            // Group seven, zone one, step 85.
                            case 85:
                                {
                                    // Group seven's first zone is accepted only with byte 1 =
                                    // 0x76; anything else repeats the request with progress 85.
                                    if (bDatasHaveDealt[1] == 0X76)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc7.pfProtectZone1);
                                        this.iProgressValue = 86;
                                        this.strContent = "读取区域组七防护区2边界";
                                        this.serialPortUploadProtectZone(7, 2);
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(7, 1);
                                    }
                                }
                                break;

                            // Group seven, zone two, step 86.
                            case 86:
                                {
                                    // The second zone of group seven is accepted with byte 1 =
                                    // 0x78.
                                    if (bDatasHaveDealt[1] == 0X78)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc7.pfProtectZone2);

                                        if (this.psScan.iOperateMode == 0 || this.psScan.iOperateMode == 1)
                                        {
                                            //根据psScan中的每一个区域组配置判断是否继续
                                            if (this.psScan.caseset[7].bEnabled == true)
                                            {
                                                // The search starts at caseset[7]; group eight is
                                                // step 88.
                                                this.iProgressValue = 88;
                                                this.strContent = "读取区域组八防护区1边界";
                                                serialPortUploadProtectZone(8, 1);
                                            }
                                            else if (this.psScan.caseset[8].bEnabled == true)
                                            {
                                                this.iProgressValue = 91;
                                                this.strContent = "读取区域组九防护区1边界";
                                                this.serialPortUploadProtectZone(9, 1);
                                            }
                                            else if (this.psScan.caseset[9].bEnabled == true)
                                            {
                                                this.iProgressValue = 94;
                                                this.strContent = "读取区域组十防护区1边界";
                                                this.serialPortUploadProtectZone(10, 1);
                                            }
                                            else if (this.psScan.caseset[10].bEnabled == true)
                                            {
                                                this.iProgressValue = 97;
                                                this.strContent = "读取区域组十一防护区1边界";
                                                this.serialPortUploadProtectZone(11, 1);
                                            }
                                            else if (this.psScan.caseset[11].bEnabled == true)
                                            {
                                                this.iProgressValue = 100;
                                                this.strContent = "读取区域组十二防护区1边界";
                                                this.serialPortUploadProtectZone(12, 1);
                                            }
                                            else if (this.psScan.caseset[12].bEnabled == true)
                                            {
                                                this.iProgressValue = 103;
                                                this.strContent = "读取区域组十三防护区1边界";
                                                this.serialPortUploadProtectZone(13, 1);
                                            }
                                            else if (this.psScan.caseset[13].bEnabled == true)
                                            {
                                                this.iProgressValue = 106;
                                                this.strContent = "读取区域组十四防护区1边界";
                                                this.serialPortUploadProtectZone(14, 1);
                                            }
                                            else if (this.psScan.caseset[14].bEnabled == true)
                                            {
                                                this.iProgressValue = 109;
                                                this.strContent = "读取区域组十五防护区1边界";
                                                this.serialPortUploadProtectZone(15, 1);
                                            }
                                            else if (this.psScan.caseset[15].bEnabled == true)
                                            {
                                                this.iProgressValue = 112;
                                                this.strContent = "读取区域组十六防护区1边界";
                                                this.serialPortUploadProtectZone(16, 1);
                                            }
                                            else
                                            {
                                                // This is the completion after group seven's second
                                                // zone.
                                                this.strContent = "读取配置完成！";

                                                this.iProgressValue = 114;
                                                this.iCommunictionMode = 8;
                                                this.bDone = true;

                                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                                {
                                                    this.timer1.Enabled = true;
                                                });
                                                this.Invoke(this.myDelegateWithoutParameter);

                                                this.iProgressValue = 0;
                                                this.ReadScanWord();
                                                this.bHaveRead = true;
                                            }

                                        }
                                        else
                                        {
                                            // Step 87 reads group seven's third zone in the other
                                            // modes.
                                            this.iProgressValue = 87;
                                            this.strContent = "读取区域组七防护区3边界";
                                            this.serialPortUploadProtectZone(7, 3);
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(7, 2);
                                    }
                                }
                                break;

                            // Group seven, zone three (marker 0x79).
                            case 87:
                                {
                                    if (bDatasHaveDealt[1] == 0X79)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc7.pfProtectZone3);

                                        //根据psScan中的每一个区域组配置判断是否继续
                                        if (this.psScan.caseset[7].bEnabled == true)
                                        {
                                            this.iProgressValue = 88;
                                            this.strContent = "读取区域组八防护区1边界";
                                            serialPortUploadProtectZone(8, 1);
                                        }
                                        else if (this.psScan.caseset[8].bEnabled == true)
                                        {
                                            this.iProgressValue = 91;
                                            this.strContent = "读取区域组九防护区1边界";
                                            this.serialPortUploadProtectZone(9, 1);
                                        }
                                        else if (this.psScan.caseset[9].bEnabled == true)
                                        {
                                            this.iProgressValue = 94;
                                            this.strContent = "读取区域组十防护区1边界";
                                            this.serialPortUploadProtectZone(10, 1);
                                        }
                                        else if (this.psScan.caseset[10].bEnabled == true)
                                        {
                                            this.iProgressValue = 97;
                                            this.strContent = "读取区域组十一防护区1边界";
                                            this.serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (this.psScan.caseset[11].bEnabled == true)
                                        {
                                            this.iProgressValue = 100;
                                            this.strContent = "读取区域组十二防护区1边界";
                                            this.serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (this.psScan.caseset[12].bEnabled == true)
                                        {
                                            this.iProgressValue = 103;
                                            this.strContent = "读取区域组十三防护区1边界";
                                            this.serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (this.psScan.caseset[13].bEnabled == true)
                                        {
                                            this.iProgressValue = 106;
                                            this.strContent = "读取区域组十四防护区1边界";
                                            this.serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (this.psScan.caseset[14].bEnabled == true)
                                        {
                                            this.iProgressValue = 109;
                                            this.strContent = "读取区域组十五防护区1边界";
                                            this.serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (this.psScan.caseset[15].bEnabled == true)
                                        {
                                            this.iProgressValue = 112;
                                            this.strContent = "读取区域组十六防护区1边界";
                                            this.serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // This is the completion after group seven's third
                                            // zone.
                                            this.strContent = "读取配置完成！";

                                            this.iProgressValue = 114;
                                            this.iCommunictionMode = 8;
                                            this.bDone = true;

                                            this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                            {
                                                this.timer1.Enabled = true;
                                            });
                                            this.Invoke(this.myDelegateWithoutParameter);

                                            this.iProgressValue = 0;
                                            this.ReadScanWord();
                                            this.bHaveRead = true;
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(7, 3);
                                    }
                                }
                                break;

                            // Group eight, zone one (marker 0x87), step 88.
                            case 88:
                                {
                                    if (bDatasHaveDealt[1] == 0X87)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc8.pfProtectZone1);
                                        this.iProgressValue = 89;
                                        this.strContent = "读取区域组八防护区2边界";
                                        this.serialPortUploadProtectZone(8, 2);
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(8, 1);
                                    }
                                }
                                break;

                            // Group eight, zone two (marker 0x88), step 89.
                            case 89:
                                {
                                    if (bDatasHaveDealt[1] == 0X88)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc8.pfProtectZone2);

                                        if (this.psScan.iOperateMode == 0 || this.psScan.iOperateMode == 1)
                                        {
                                            //根据psScan中的每一个区域组配置判断是否继续
                                            if (this.psScan.caseset[8].bEnabled == true)
                                            {
                                                // The search starts at caseset[8]; group nine is
                                                // step 91 = 67 + 3 × 8.
                                                this.iProgressValue = 91;
                                                this.strContent = "读取区域组九防护区1边界";
                                                this.serialPortUploadProtectZone(9, 1);
                                            }
                                            else if (this.psScan.caseset[9].bEnabled == true)
                                            {
                                                this.iProgressValue = 94;
                                                this.strContent = "读取区域组十防护区1边界";
                                                this.serialPortUploadProtectZone(10, 1);
                                            }
                                            else if (this.psScan.caseset[10].bEnabled == true)
                                            {
                                                this.iProgressValue = 97;
                                                this.strContent = "读取区域组十一防护区1边界";
                                                this.serialPortUploadProtectZone(11, 1);
                                            }
                                            else if (this.psScan.caseset[11].bEnabled == true)
                                            {
                                                this.iProgressValue = 100;
                                                this.strContent = "读取区域组十二防护区1边界";
                                                this.serialPortUploadProtectZone(12, 1);
                                            }
                                            else if (this.psScan.caseset[12].bEnabled == true)
                                            {
                                                this.iProgressValue = 103;
                                                this.strContent = "读取区域组十三防护区1边界";
                                                this.serialPortUploadProtectZone(13, 1);
                                            }
                                            else if (this.psScan.caseset[13].bEnabled == true)
                                            {
                                                this.iProgressValue = 106;
                                                this.strContent = "读取区域组十四防护区1边界";
                                                this.serialPortUploadProtectZone(14, 1);
                                            }
                                            else if (this.psScan.caseset[14].bEnabled == true)
                                            {
                                                this.iProgressValue = 109;
                                                this.strContent = "读取区域组十五防护区1边界";
                                                this.serialPortUploadProtectZone(15, 1);
                                            }
                                            else if (this.psScan.caseset[15].bEnabled == true)
                                            {
                                                this.iProgressValue = 112;
                                                this.strContent = "读取区域组十六防护区1边界";
                                                this.serialPortUploadProtectZone(16, 1);
                                            }
                                            else
                                            {
                                                // This is the completion after group eight's second
                                                // zone.
                                                this.strContent = "读取配置完成！";

                                                this.iProgressValue = 114;
                                                this.iCommunictionMode = 8;
                                                this.bDone = true;

                                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                                {
                                                    this.timer1.Enabled = true;
                                                });
                                                this.Invoke(this.myDelegateWithoutParameter);

                                                this.iProgressValue = 0;
                                                this.ReadScanWord();
                                                this.bHaveRead = true;
                                            }

                                        }
                                        else
                                        {
                                            // Step 90 reads group eight's third zone in the other
                                            // modes.
                                            this.iProgressValue = 90;
                                            this.strContent = "读取区域组八防护区3边界";
                                            this.serialPortUploadProtectZone(8, 3);
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(8, 2);
                                    }
                                }
                                break;

                            // Group eight, zone three (marker 0x89).
                            case 90:
                                {
                                    if (bDatasHaveDealt[1] == 0X89)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc8.pfProtectZone3);

                                        //根据psScan中的每一个区域组配置判断是否继续
                                        if (this.psScan.caseset[8].bEnabled == true)
                                        {
                                            this.iProgressValue = 91;
                                            this.strContent = "读取区域组九防护区1边界";
                                            this.serialPortUploadProtectZone(9, 1);
                                        }
                                        else if (this.psScan.caseset[9].bEnabled == true)
                                        {
                                            this.iProgressValue = 94;
                                            this.strContent = "读取区域组十防护区1边界";
                                            this.serialPortUploadProtectZone(10, 1);
                                        }
                                        else if (this.psScan.caseset[10].bEnabled == true)
                                        {
                                            this.iProgressValue = 97;
                                            this.strContent = "读取区域组十一防护区1边界";
                                            this.serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (this.psScan.caseset[11].bEnabled == true)
                                        {
                                            this.iProgressValue = 100;
                                            this.strContent = "读取区域组十二防护区1边界";
                                            this.serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (this.psScan.caseset[12].bEnabled == true)
                                        {
                                            this.iProgressValue = 103;
                                            this.strContent = "读取区域组十三防护区1边界";
                                            this.serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (this.psScan.caseset[13].bEnabled == true)
                                        {
                                            this.iProgressValue = 106;
                                            this.strContent = "读取区域组十四防护区1边界";
                                            this.serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (this.psScan.caseset[14].bEnabled == true)
                                        {
                                            this.iProgressValue = 109;
                                            this.strContent = "读取区域组十五防护区1边界";
                                            this.serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (this.psScan.caseset[15].bEnabled == true)
                                        {
                                            this.iProgressValue = 112;
                                            this.strContent = "读取区域组十六防护区1边界";
                                            this.serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // This is the completion after group eight's third
                                            // zone.
                                            this.strContent = "读取配置完成！";

                                            this.iProgressValue = 114;
                                            this.iCommunictionMode = 8;
                                            this.bDone = true;

                                            this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                            {
                                                this.timer1.Enabled = true;
                                            });
                                            this.Invoke(this.myDelegateWithoutParameter);

                                            this.iProgressValue = 0;
                                            this.ReadScanWord();
                                            this.bHaveRead = true;
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(8, 3);
                                    }
                                }
                                break;

                            // Group nine, zone one (marker 0x97), step 91.
                            case 91:
                                {
                                    if (bDatasHaveDealt[1] == 0X97)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc9.pfProtectZone1);
                                        this.iProgressValue = 92;
                                        this.strContent = "读取区域组九防护区2边界";
                                        this.serialPortUploadProtectZone(9, 2);
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(9, 1);
                                    }
                                }
                                break;

                            // Group nine, zone two (marker 0x98), step 92.
                            case 92:
                                {
                                    if (bDatasHaveDealt[1] == 0X98)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc9.pfProtectZone2);

                                        if (this.psScan.iOperateMode == 0 || this.psScan.iOperateMode == 1)
                                        {
                                            //根据psScan中的每一个区域组配置判断是否继续
                                            if (this.psScan.caseset[9].bEnabled == true)
                                            {
                                                // The search starts at caseset[9]; group ten is step
                                                // 94.
                                                this.iProgressValue = 94;
                                                this.strContent = "读取区域组十防护区1边界";
                                                this.serialPortUploadProtectZone(10, 1);
                                            }
                                            else if (this.psScan.caseset[10].bEnabled == true)
                                            {
                                                this.iProgressValue = 97;
                                                this.strContent = "读取区域组十一防护区1边界";
                                                this.serialPortUploadProtectZone(11, 1);
                                            }
                                            else if (this.psScan.caseset[11].bEnabled == true)
                                            {
                                                this.iProgressValue = 100;
                                                this.strContent = "读取区域组十二防护区1边界";
                                                this.serialPortUploadProtectZone(12, 1);
                                            }
                                            else if (this.psScan.caseset[12].bEnabled == true)
                                            {
                                                this.iProgressValue = 103;
                                                this.strContent = "读取区域组十三防护区1边界";
                                                this.serialPortUploadProtectZone(13, 1);
                                            }
                                            else if (this.psScan.caseset[13].bEnabled == true)
                                            {
                                                this.iProgressValue = 106;
                                                this.strContent = "读取区域组十四防护区1边界";
                                                this.serialPortUploadProtectZone(14, 1);
                                            }
                                            else if (this.psScan.caseset[14].bEnabled == true)
                                            {
                                                this.iProgressValue = 109;
                                                this.strContent = "读取区域组十五防护区1边界";
                                                this.serialPortUploadProtectZone(15, 1);
                                            }
                                            else if (this.psScan.caseset[15].bEnabled == true)
                                            {
                                                this.iProgressValue = 112;
                                                this.strContent = "读取区域组十六防护区1边界";
                                                this.serialPortUploadProtectZone(16, 1);
                                            }
                                            else
                                            {
                                                // This is the completion after group nine's second
                                                // zone.
                                                this.strContent = "读取配置完成！";

                                                this.iProgressValue = 114;
                                                this.iCommunictionMode = 8;
                                                this.bDone = true;

                                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                                {
                                                    this.timer1.Enabled = true;
                                                });
                                                this.Invoke(this.myDelegateWithoutParameter);

                                                this.iProgressValue = 0;
                                                this.ReadScanWord();
                                                this.bHaveRead = true;
                                            }

                                        }
                                        else
                                        {
                                            // Step 93 reads group nine's third zone in the other
                                            // modes.
                                            this.iProgressValue = 93;
                                            this.strContent = "读取区域组九防护区3边界";
                                            this.serialPortUploadProtectZone(9, 3);
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(9, 2);
                                    }
                                }
                                break;

                            // Group nine, zone three (marker 0x99).
                            case 93:
                                {
                                    if (bDatasHaveDealt[1] == 0X99)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc9.pfProtectZone3);

                                        //根据psScan中的每一个区域组配置判断是否继续
                                        if (this.psScan.caseset[9].bEnabled == true)
                                        {
                                            this.iProgressValue = 94;
                                            this.strContent = "读取区域组十防护区1边界";
                                            this.serialPortUploadProtectZone(10, 1);
                                        }
                                        else if (this.psScan.caseset[10].bEnabled == true)
                                        {
                                            this.iProgressValue = 97;
                                            this.strContent = "读取区域组十一防护区1边界";
                                            this.serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (this.psScan.caseset[11].bEnabled == true)
                                        {
                                            this.iProgressValue = 100;
                                            this.strContent = "读取区域组十二防护区1边界";
                                            this.serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (this.psScan.caseset[12].bEnabled == true)
                                        {
                                            this.iProgressValue = 103;
                                            this.strContent = "读取区域组十三防护区1边界";
                                            this.serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (this.psScan.caseset[13].bEnabled == true)
                                        {
                                            this.iProgressValue = 106;
                                            this.strContent = "读取区域组十四防护区1边界";
                                            this.serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (this.psScan.caseset[14].bEnabled == true)
                                        {
                                            this.iProgressValue = 109;
                                            this.strContent = "读取区域组十五防护区1边界";
                                            this.serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (this.psScan.caseset[15].bEnabled == true)
                                        {
                                            this.iProgressValue = 112;
                                            this.strContent = "读取区域组十六防护区1边界";
                                            this.serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // This is the completion after group nine's third
                                            // zone.
                                            this.strContent = "读取配置完成！";

                                            this.iProgressValue = 114;
                                            this.iCommunictionMode = 8;
                                            this.bDone = true;

                                            this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                            {
                                                this.timer1.Enabled = true;
                                            });
                                            this.Invoke(this.myDelegateWithoutParameter);

                                            this.iProgressValue = 0;
                                            this.ReadScanWord();
                                            this.bHaveRead = true;
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(9, 3);
                                    }
                                }
                                break;

                            // Group ten, zone one, step 94.
                            case 94:
                                {
                                    // Group ten's first zone is accepted with byte 1 = 0x93.
                                    if (bDatasHaveDealt[1] == 0X93)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc10.pfProtectZone1);
                                        this.iProgressValue = 95;
                                        this.strContent = "读取区域组十防护区2边界";
                                        this.serialPortUploadProtectZone(10, 2);
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(10, 1);
                                    }
                                }
                                break;

                            // Group ten, zone two, step 95.
                            case 95:
                                {
                                    // The second zone of group ten is accepted with byte 1 = 0x94.
                                    if (bDatasHaveDealt[1] == 0X94)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc10.pfProtectZone2);

                                        if (this.psScan.iOperateMode == 0 || this.psScan.iOperateMode == 1)
                                        {
                                            //根据psScan中的每一个区域组配置判断是否继续
                                            if (this.psScan.caseset[10].bEnabled == true)
                                            {
                                                // The search starts at caseset[10]; group eleven is
                                                // step 97.
                                                this.iProgressValue = 97;
                                                this.strContent = "读取区域组十一防护区1边界";
                                                this.serialPortUploadProtectZone(11, 1);
                                            }
                                            else if (this.psScan.caseset[11].bEnabled == true)
                                            {
                                                this.iProgressValue = 100;
                                                this.strContent = "读取区域组十二防护区1边界";
                                                this.serialPortUploadProtectZone(12, 1);
                                            }
                                            else if (this.psScan.caseset[12].bEnabled == true)
                                            {
                                                this.iProgressValue = 103;
                                                this.strContent = "读取区域组十三防护区1边界";
                                                this.serialPortUploadProtectZone(13, 1);
                                            }
                                            else if (this.psScan.caseset[13].bEnabled == true)
                                            {
                                                this.iProgressValue = 106;
                                                this.strContent = "读取区域组十四防护区1边界";
                                                this.serialPortUploadProtectZone(14, 1);
                                            }
                                            else if (this.psScan.caseset[14].bEnabled == true)
                                            {
                                                this.iProgressValue = 109;
                                                this.strContent = "读取区域组十五防护区1边界";
                                                this.serialPortUploadProtectZone(15, 1);
                                            }
                                            else if (this.psScan.caseset[15].bEnabled == true)
                                            {
                                                this.iProgressValue = 112;
                                                this.strContent = "读取区域组十六防护区1边界";
                                                this.serialPortUploadProtectZone(16, 1);
                                            }
                                            else
                                            {
                                                this.strContent = "读取配置完成！";

                                                this.iProgressValue = 114;
                                                this.iCommunictionMode = 8;
                                                this.bDone = true;

                                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                                {
                                                    this.timer1.Enabled = true;
                                                });
                                                this.Invoke(this.myDelegateWithoutParameter);

                                                this.iProgressValue = 0;
                                                this.ReadScanWord();
                                                this.bHaveRead = true;
                                            }

                                        }
                                        else
                                        {
                                            // Step 96 reads group ten's third zone in the other
                                            // modes.
                                            this.iProgressValue = 96;
                                            this.strContent = "读取区域组十防护区3边界";
                                            this.serialPortUploadProtectZone(10, 3);
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(10, 2);
                                    }
                                }
                                break;

                            // Group ten, zone three, step 96.
                            case 96:
                                {
                                    // The third zone of group ten is accepted with byte 1 = 0x96.
                                    if (bDatasHaveDealt[1] == 0X96)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc10.pfProtectZone3);

                                        //根据psScan中的每一个区域组配置判断是否继续
                                        if (this.psScan.caseset[10].bEnabled == true)
                                        {
                                            this.iProgressValue = 97;
                                            this.strContent = "读取区域组十一防护区1边界";
                                            this.serialPortUploadProtectZone(11, 1);
                                        }
                                        else if (this.psScan.caseset[11].bEnabled == true)
                                        {
                                            this.iProgressValue = 100;
                                            this.strContent = "读取区域组十二防护区1边界";
                                            this.serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (this.psScan.caseset[12].bEnabled == true)
                                        {
                                            this.iProgressValue = 103;
                                            this.strContent = "读取区域组十三防护区1边界";
                                            this.serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (this.psScan.caseset[13].bEnabled == true)
                                        {
                                            this.iProgressValue = 106;
                                            this.strContent = "读取区域组十四防护区1边界";
                                            this.serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (this.psScan.caseset[14].bEnabled == true)
                                        {
                                            this.iProgressValue = 109;
                                            this.strContent = "读取区域组十五防护区1边界";
                                            this.serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (this.psScan.caseset[15].bEnabled == true)
                                        {
                                            this.iProgressValue = 112;
                                            this.strContent = "读取区域组十六防护区1边界";
                                            this.serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            this.strContent = "读取配置完成！";

                                            this.iProgressValue = 114;
                                            this.iCommunictionMode = 8;
                                            this.bDone = true;

                                            this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                            {
                                                this.timer1.Enabled = true;
                                            });
                                            this.Invoke(this.myDelegateWithoutParameter);

                                            this.iProgressValue = 0;
                                            this.ReadScanWord();
                                            this.bHaveRead = true;
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(10, 3);
                                    }
                                }
                                break;

                            // Group eleven, zone one (marker 0xB7), step 97.
                            case 97:
                                {
                                    if (bDatasHaveDealt[1] == 0XB7)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc11.pfProtectZone1);
                                        this.iProgressValue = 98;
                                        this.strContent = "读取区域组十一防护区2边界";
                                        this.serialPortUploadProtectZone(11, 2);
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(11, 1);
                                    }
                                }
                                break;

                            // Group eleven, zone two (marker 0xB8), step 98.
                            case 98:
                                {
                                    if (bDatasHaveDealt[1] == 0XB8)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc11.pfProtectZone2);

                                        if (this.psScan.iOperateMode == 0 || this.psScan.iOperateMode == 1)
                                        {
                                            //根据psScan中的每一个区域组配置判断是否继续
                                            if (this.psScan.caseset[11].bEnabled == true)
                                            {
                                                // The search starts at caseset[11]; group twelve is
                                                // step 100.
                                                this.iProgressValue = 100;
                                                this.strContent = "读取区域组十二防护区1边界";
                                                this.serialPortUploadProtectZone(12, 1);
                                            }
                                            else if (this.psScan.caseset[12].bEnabled == true)
                                            {
                                                this.iProgressValue = 103;
                                                this.strContent = "读取区域组十三防护区1边界";
                                                this.serialPortUploadProtectZone(13, 1);
                                            }
                                            else if (this.psScan.caseset[13].bEnabled == true)
                                            {
                                                this.iProgressValue = 106;
                                                this.strContent = "读取区域组十四防护区1边界";
                                                this.serialPortUploadProtectZone(14, 1);
                                            }
                                            else if (this.psScan.caseset[14].bEnabled == true)
                                            {
                                                this.iProgressValue = 109;
                                                this.strContent = "读取区域组十五防护区1边界";
                                                this.serialPortUploadProtectZone(15, 1);
                                            }
                                            else if (this.psScan.caseset[15].bEnabled == true)
                                            {
                                                this.iProgressValue = 112;
                                                this.strContent = "读取区域组十六防护区1边界";
                                                this.serialPortUploadProtectZone(16, 1);
                                            }
                                            else
                                            {
                                                // This is the completion after group eleven's second
                                                // zone.
                                                this.strContent = "读取配置完成！";

                                                this.iProgressValue = 114;
                                                this.iCommunictionMode = 8;
                                                this.bDone = true;

                                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                                {
                                                    this.timer1.Enabled = true;
                                                });
                                                this.Invoke(this.myDelegateWithoutParameter);

                                                this.iProgressValue = 0;
                                                this.ReadScanWord();
                                                this.bHaveRead = true;
                                            }

                                        }
                                        else
                                        {
                                            this.iProgressValue = 99;
                                            this.strContent = "读取区域组十一防护区3边界";
                                            this.serialPortUploadProtectZone(11, 3);
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(11, 2);
                                    }
                                }
                                break;

                            // Group eleven, zone three (marker 0xB9), step 99.
                            case 99:
                                {
                                    if (bDatasHaveDealt[1] == 0XB9)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc11.pfProtectZone3);

                                        //根据psScan中的每一个区域组配置判断是否继续
                                        if (this.psScan.caseset[11].bEnabled == true)
                                        {
                                            this.iProgressValue = 100;
                                            this.strContent = "读取区域组十二防护区1边界";
                                            this.serialPortUploadProtectZone(12, 1);
                                        }
                                        else if (this.psScan.caseset[12].bEnabled == true)
                                        {
                                            this.iProgressValue = 103;
                                            this.strContent = "读取区域组十三防护区1边界";
                                            this.serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (this.psScan.caseset[13].bEnabled == true)
                                        {
                                            this.iProgressValue = 106;
                                            this.strContent = "读取区域组十四防护区1边界";
                                            this.serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (this.psScan.caseset[14].bEnabled == true)
                                        {
                                            this.iProgressValue = 109;
                                            this.strContent = "读取区域组十五防护区1边界";
                                            this.serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (this.psScan.caseset[15].bEnabled == true)
                                        {
                                            this.iProgressValue = 112;
                                            this.strContent = "读取区域组十六防护区1边界";
                                            this.serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // This is the completion after group eleven's third
                                            // zone.
                                            this.strContent = "读取配置完成！";

                                            this.iProgressValue = 114;
                                            this.iCommunictionMode = 8;
                                            this.bDone = true;

                                            this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                            {
                                                this.timer1.Enabled = true;
                                            });
                                            this.Invoke(this.myDelegateWithoutParameter);

                                            this.iProgressValue = 0;
                                            this.ReadScanWord();
                                            this.bHaveRead = true;
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(11, 3);
                                    }
                                }
                                break;

                            // Group twelve, zone one (marker 0xC7), step 100.
                            case 100:
                                {
                                    if (bDatasHaveDealt[1] == 0XC7)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc12.pfProtectZone1);
                                        this.iProgressValue = 101;
                                        this.strContent = "读取区域组十二防护区2边界";
                                        this.serialPortUploadProtectZone(12, 2);
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(12, 1);
                                    }
                                }
                                break;

                            // Group twelve, zone two (marker 0xC8), step 101.
                            case 101:
                                {
                                    if (bDatasHaveDealt[1] == 0XC8)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc12.pfProtectZone2);

                                        if (this.psScan.iOperateMode == 0 || this.psScan.iOperateMode == 1)
                                        {
                                            //根据psScan中的每一个区域组配置判断是否继续
                                            if (this.psScan.caseset[12].bEnabled == true)
                                            {
                                                // The search starts at caseset[12]; group thirteen
                                                // is step 103.
                                                this.iProgressValue = 103;
                                                this.strContent = "读取区域组十三防护区1边界";
                                                this.serialPortUploadProtectZone(13, 1);
                                            }
                                            else if (this.psScan.caseset[13].bEnabled == true)
                                            {
                                                this.iProgressValue = 106;
                                                this.strContent = "读取区域组十四防护区1边界";
                                                this.serialPortUploadProtectZone(14, 1);
                                            }
                                            else if (this.psScan.caseset[14].bEnabled == true)
                                            {
                                                this.iProgressValue = 109;
                                                this.strContent = "读取区域组十五防护区1边界";
                                                this.serialPortUploadProtectZone(15, 1);
                                            }
                                            else if (this.psScan.caseset[15].bEnabled == true)
                                            {
                                                this.iProgressValue = 112;
                                                this.strContent = "读取区域组十六防护区1边界";
                                                this.serialPortUploadProtectZone(16, 1);
                                            }
                                            else
                                            {
                                                this.strContent = "读取配置完成！";

                                                this.iProgressValue = 114;
                                                this.iCommunictionMode = 8;
                                                this.bDone = true;

                                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                                {
                                                    this.timer1.Enabled = true;
                                                });
                                                this.Invoke(this.myDelegateWithoutParameter);

                                                this.iProgressValue = 0;
                                                this.ReadScanWord();
                                                this.bHaveRead = true;
                                            }

                                        }
                                        else
                                        {
                                            // Step 102 reads group twelve's third zone in the
                                            // other modes.
                                            this.iProgressValue = 102;
                                            this.strContent = "读取区域组十二防护区3边界";
                                            this.serialPortUploadProtectZone(12, 3);
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(12, 2);
                                    }
                                }
                                break;

                            // Group twelve, zone three (marker 0xC9).
                            case 102:
                                {
                                    if (bDatasHaveDealt[1] == 0XC9)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc12.pfProtectZone3);

                                        //根据psScan中的每一个区域组配置判断是否继续
                                        if (this.psScan.caseset[12].bEnabled == true)
                                        {
                                            this.iProgressValue = 103;
                                            this.strContent = "读取区域组十三防护区1边界";
                                            this.serialPortUploadProtectZone(13, 1);
                                        }
                                        else if (this.psScan.caseset[13].bEnabled == true)
                                        {
                                            this.iProgressValue = 106;
                                            this.strContent = "读取区域组十四防护区1边界";
                                            this.serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (this.psScan.caseset[14].bEnabled == true)
                                        {
                                            this.iProgressValue = 109;
                                            this.strContent = "读取区域组十五防护区1边界";
                                            this.serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (this.psScan.caseset[15].bEnabled == true)
                                        {
                                            this.iProgressValue = 112;
                                            this.strContent = "读取区域组十六防护区1边界";
                                            this.serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // This is the completion after group twelve's third
                                            // zone.
                                            this.strContent = "读取配置完成！";

                                            this.iProgressValue = 114;
                                            this.iCommunictionMode = 8;
                                            this.bDone = true;

                                            this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                            {
                                                this.timer1.Enabled = true;
                                            });
                                            this.Invoke(this.myDelegateWithoutParameter);

                                            this.iProgressValue = 0;
                                            this.ReadScanWord();
                                            this.bHaveRead = true;
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(12, 3);
                                    }
                                }
                                break;

                            // Group thirteen, zone one (marker 0xD7), step 103.
                            case 103:
                                {
                                    if (bDatasHaveDealt[1] == 0XD7)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc13.pfProtectZone1);
                                        this.iProgressValue = 104;
                                        this.strContent = "读取区域组十三防护区2边界";
                                        this.serialPortUploadProtectZone(13, 2);
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(13, 1);
                                    }
                                }
                                break;

                            // Group thirteen, zone two (marker 0xD8), step 104.
                            case 104:
                                {
                                    if (bDatasHaveDealt[1] == 0XD8)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc13.pfProtectZone2);

                                        if (this.psScan.iOperateMode == 0 || this.psScan.iOperateMode == 1)
                                        {
                                            //根据psScan中的每一个区域组配置判断是否继续
                                            if (this.psScan.caseset[13].bEnabled == true)
                                            {
                                                // Only three candidates remain: group fourteen at
                                                // 106, fifteen at 109 and sixteen at 112.
                                                this.iProgressValue = 106;
                                                this.strContent = "读取区域组十四防护区1边界";
                                                this.serialPortUploadProtectZone(14, 1);
                                            }
                                            else if (this.psScan.caseset[14].bEnabled == true)
                                            {
                                                this.iProgressValue = 109;
                                                this.strContent = "读取区域组十五防护区1边界";
                                                this.serialPortUploadProtectZone(15, 1);
                                            }
                                            else if (this.psScan.caseset[15].bEnabled == true)
                                            {
                                                this.iProgressValue = 112;
                                                this.strContent = "读取区域组十六防护区1边界";
                                                this.serialPortUploadProtectZone(16, 1);
                                            }
                                            else
                                            {
                                                // This is the completion after group thirteen's
                                                // second zone.
                                                this.strContent = "读取配置完成！";

                                                this.iProgressValue = 114;
                                                this.iCommunictionMode = 8;
                                                this.bDone = true;

                                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                                {
                                                    this.timer1.Enabled = true;
                                                });
                                                this.Invoke(this.myDelegateWithoutParameter);

                                                this.iProgressValue = 0;
                                                this.ReadScanWord();
                                                this.bHaveRead = true;
                                            }

                                        }
                                        else
                                        {
                                            this.iProgressValue = 105;
                                            this.strContent = "读取区域组十三防护区3边界";
                                            this.serialPortUploadProtectZone(13, 3);
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(13, 2);
                                    }
                                }
                                break;

                            // Group thirteen, zone three (marker 0xD9), step 105.
                            case 105:
                                {
                                    if (bDatasHaveDealt[1] == 0XD9)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc13.pfProtectZone3);

                                        //根据psScan中的每一个区域组配置判断是否继续
                                        if (this.psScan.caseset[13].bEnabled == true)
                                        {
                                            this.iProgressValue = 106;
                                            this.strContent = "读取区域组十四防护区1边界";
                                            this.serialPortUploadProtectZone(14, 1);
                                        }
                                        else if (this.psScan.caseset[14].bEnabled == true)
                                        {
                                            this.iProgressValue = 109;
                                            this.strContent = "读取区域组十五防护区1边界";
                                            this.serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (this.psScan.caseset[15].bEnabled == true)
                                        {
                                            this.iProgressValue = 112;
                                            this.strContent = "读取区域组十六防护区1边界";
                                            this.serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // This is the completion after group thirteen's third
                                            // zone.
                                            this.strContent = "读取配置完成！";

                                            this.iProgressValue = 114;
                                            this.iCommunictionMode = 8;
                                            this.bDone = true;

                                            this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                            {
                                                this.timer1.Enabled = true;
                                            });
                                            this.Invoke(this.myDelegateWithoutParameter);

                                            this.iProgressValue = 0;
                                            this.ReadScanWord();
                                            this.bHaveRead = true;
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(13, 3);
                                    }
                                }
                                break;

                            // Group fourteen, zone one (marker 0xE7), step 106.
                            case 106:
                                {
                                    if (bDatasHaveDealt[1] == 0XE7)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc14.pfProtectZone1);
                                        this.iProgressValue = 107;
                                        this.strContent = "读取区域组十四防护区2边界";
                                        this.serialPortUploadProtectZone(14, 2);
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(14, 1);
                                    }
                                }
                                break;

                            // Group fourteen, zone two (marker 0xE8), step 107.
                            case 107:
                                {
                                    if (bDatasHaveDealt[1] == 0XE8)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc14.pfProtectZone2);

                                        if (this.psScan.iOperateMode == 0 || this.psScan.iOperateMode == 1)
                                        {
                                            //根据psScan中的每一个区域组配置判断是否继续
                                            if (this.psScan.caseset[14].bEnabled == true)
                                            {
                                                // Only groups fifteen (step 109) and sixteen (step
                                                // 112) remain to be checked.
                                                this.iProgressValue = 109;
                                                this.strContent = "读取区域组十五防护区1边界";
                                                this.serialPortUploadProtectZone(15, 1);
                                            }
                                            else if (this.psScan.caseset[15].bEnabled == true)
                                            {
                                                this.iProgressValue = 112;
                                                this.strContent = "读取区域组十六防护区1边界";
                                                this.serialPortUploadProtectZone(16, 1);
                                            }
                                            else
                                            {
                                                // This is the completion after group fourteen's
                                                // second zone.
                                                this.strContent = "读取配置完成！";

                                                this.iProgressValue = 114;
                                                this.iCommunictionMode = 8;
                                                this.bDone = true;

                                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                                {
                                                    this.timer1.Enabled = true;
                                                });
                                                this.Invoke(this.myDelegateWithoutParameter);

                                                this.iProgressValue = 0;
                                                this.ReadScanWord();
                                                this.bHaveRead = true;
                                            }

                                        }
                                        else
                                        {
                                            // Step 108 reads group fourteen's third zone in the
                                            // other modes.
                                            this.iProgressValue = 108;
                                            this.strContent = "读取区域组十四防护区3边界";
                                            this.serialPortUploadProtectZone(14, 3);
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(14, 2);
                                    }
                                }
                                break;

                            // Group fourteen, zone three (marker 0xE9).
                            case 108:
                                {
                                    if (bDatasHaveDealt[1] == 0XE9)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc14.pfProtectZone3);

                                        //根据psScan中的每一个区域组配置判断是否继续
                                        if (this.psScan.caseset[14].bEnabled == true)
                                        {
                                            // The search after zone three checks the same two
                                            // remaining groups.
                                            this.iProgressValue = 109;
                                            this.strContent = "读取区域组十五防护区1边界";
                                            this.serialPortUploadProtectZone(15, 1);
                                        }
                                        else if (this.psScan.caseset[15].bEnabled == true)
                                        {
                                            this.iProgressValue = 112;
                                            this.strContent = "读取区域组十六防护区1边界";
                                            this.serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // This is the completion after group fourteen's third
                                            // zone.
                                            this.strContent = "读取配置完成！";

                                            this.iProgressValue = 114;
                                            this.iCommunictionMode = 8;
                                            this.bDone = true;

                                            this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                            {
                                                this.timer1.Enabled = true;
                                            });
                                            this.Invoke(this.myDelegateWithoutParameter);

                                            this.iProgressValue = 0;
                                            this.ReadScanWord();
                                            this.bHaveRead = true;
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(14, 3);
                                    }
                                }
                                break;

                            // Group fifteen, zone one (marker 0xF7), step 109.
                            case 109:
                                {
                                    if (bDatasHaveDealt[1] == 0XF7)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc15.pfProtectZone1);
                                        this.iProgressValue = 110;
                                        this.strContent = "读取区域组十五防护区2边界";
                                        this.serialPortUploadProtectZone(15, 2);
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(15, 1);
                                    }
                                }
                                break;

                            // Group fifteen, zone two (marker 0xF8), step 110.
                            case 110:
                                {
                                    if (bDatasHaveDealt[1] == 0XF8)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc15.pfProtectZone2);

                                        // Modes 0 and 1 check only group sixteen next; the other
                                        // modes read zone three at step 111 first.
                                        if (this.psScan.iOperateMode == 0 || this.psScan.iOperateMode == 1)
                                        {
                                            //根据psScan中的每一个区域组配置判断是否继续
                                            if (this.psScan.caseset[15].bEnabled == true)
                                            {
                                                // Group sixteen, the only remaining candidate,
                                                // starts at step 112.
                                                this.iProgressValue = 112;
                                                this.strContent = "读取区域组十六防护区1边界";
                                                this.serialPortUploadProtectZone(16, 1);
                                            }
                                            else
                                            {
                                                // caseset[15] is disabled, so the read ends after
                                                // group fifteen's second zone.
                                                this.strContent = "读取配置完成！";

                                                this.iProgressValue = 114;
                                                this.iCommunictionMode = 8;
                                                this.bDone = true;

                                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                                {
                                                    this.timer1.Enabled = true;
                                                });
                                                this.Invoke(this.myDelegateWithoutParameter);

                                                this.iProgressValue = 0;
                                                this.ReadScanWord();
                                                this.bHaveRead = true;
                                            }

                                        }
                                        else
                                        {
                                            // Step 111 reads group fifteen's third zone.
                                            this.iProgressValue = 111;
                                            this.strContent = "读取区域组十五防护区3边界";
                                            this.serialPortUploadProtectZone(15, 3);
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(15, 2);
                                    }
                                }
                                break;

                            // Group fifteen, zone three (marker 0xF9).
                            case 111:
                                {
                                    if (bDatasHaveDealt[1] == 0XF9)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc15.pfProtectZone3);

                                        //根据psScan中的每一个区域组配置判断是否继续
                                        if (this.psScan.caseset[15].bEnabled == true)
                                        {
                                            // After zone three only group sixteen is left to
                                            // check.
                                            this.iProgressValue = 112;
                                            this.strContent = "读取区域组十六防护区1边界";
                                            this.serialPortUploadProtectZone(16, 1);
                                        }
                                        else
                                        {
                                            // This is the completion after group fifteen's third
                                            // zone.
                                            this.strContent = "读取配置完成！";

                                            this.iProgressValue = 114;
                                            this.iCommunictionMode = 8;
                                            this.bDone = true;

                                            this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                            {
                                                this.timer1.Enabled = true;
                                            });
                                            this.Invoke(this.myDelegateWithoutParameter);

                                            this.iProgressValue = 0;
                                            this.ReadScanWord();
                                            this.bHaveRead = true;
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(15, 3);
                                    }
                                }
                                break;

                            // Group sixteen, zone one, step 112.
                            case 112:
                                {
                                    // Group sixteen's markers are 0x07, 0x08 and 0x09; this step
                                    // accepts 0x07.
                                    if (bDatasHaveDealt[1] == 0X07)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc16.pfProtectZone1);
                                        this.iProgressValue = 113;
                                        this.strContent = "读取区域组十六防护区2边界";
                                        this.serialPortUploadProtectZone(16, 2);
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(16, 1);
                                    }
                                }
                                break;

                            // Group sixteen, zone two (marker 0x08), step 113.
                            case 113:
                                {
                                    if (bDatasHaveDealt[1] == 0X08)
                                    {
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc16.pfProtectZone2);

                                        // Group sixteen is the last group, so in modes 0 and 1 no
                                        // search is needed and the read completes at once.
                                        if (this.psScan.iOperateMode == 0 || this.psScan.iOperateMode == 1)
                                        {
                                            // This is the completion in modes 0 and 1 once group
                                            // sixteen's second zone has been stored.
                                            this.strContent = "读取配置完成！";

                                            this.iProgressValue = 114;
                                            this.iCommunictionMode = 8;
                                            this.bDone = true;

                                            this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                            {
                                                this.timer1.Enabled = true;
                                            });
                                            this.Invoke(this.myDelegateWithoutParameter);

                                            this.iProgressValue = 0;
                                            this.ReadScanWord();
                                            this.bHaveRead = true;
                                        }
                                        else
                                        {
                                            // Progress 114 is both group sixteen's zone-three step
                                            // and the value written at every completion; here it
                                            // routes the next frame to case 114.
                                            this.iProgressValue = 114;
                                            this.strContent = "读取区域组十六防护区3边界";
                                            this.serialPortUploadProtectZone(16, 3);
                                        }
                                    }
                                    else
                                    {
                                        this.serialPortUploadProtectZone(16, 2);
                                    }
                                }
                                break;

                            // Group sixteen, zone three: the final boundary step.
                            case 114:
                                {
                                    // This step ends the read whatever the mode, because no group
                                    // follows; a wrong marker repeats the zone-three request
                                    // instead.
                                    if (bDatasHaveDealt[1] == 0X09)
                                    {
                                        // fsc16.pfProtectZone3 is filled before the completion
                                        // steps run.
                                        this.serialPortGetProtectBoundary(bDatasHaveDealt, this.fsc16.pfProtectZone3);

                                        // The completion status is set before the timer is enabled
                                        // and the follow-up call is made.
                                        this.strContent = "读取配置完成！";

                                        this.iProgressValue = 114;
                                        this.iCommunictionMode = 8;
                                        this.bDone = true;

                                        this.myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                                        {
                                            this.timer1.Enabled = true;
                                        });
                                        // Invoke blocks until timer1 is enabled on the form's
                                        // thread.
                                        this.Invoke(this.myDelegateWithoutParameter);

                                        this.iProgressValue = 0;
                                        this.ReadScanWord();
                                        this.bHaveRead = true;
                                    }
                                    else
                                    {
                                        // The retry asks again for group sixteen, zone three, with
                                        // progress still 114.
                                        this.serialPortUploadProtectZone(16, 3);
                                    }
                                }
                                break;

                            // A progress value outside 67 to 114 reaches this default, which
                            // neither stores nor sends anything.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // A long frame that failed CheckDataLong is handled here. The input and
                        // output buffers are discarded and the 8 bytes currently in bsnd are
                        // written again. Progress stays at the boundary step, so the repeated
                        // answer is again parsed as a long frame.
                        this.serialPort1.DiscardInBuffer();
                        this.serialPort1.DiscardOutBuffer();
                        this.serialPort1.Write(this.bsnd, 0, 8);
                    }
                }
            }
            catch
            {
                // Any exception ends the read with mode 2 and bDone, as in the no-configuration
                // case. iProgressValue is not reset, so it still names the step that failed.
                this.iCommunictionMode = 2;
                // The failure text goes to strTranslateResult, not strContent, so strContent keeps
                // the text of the last step that was started.
                this.strTranslateResult = "读取配置异常！";
                this.bDone = true;
            }

        }

    }
}
