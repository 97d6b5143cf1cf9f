/*
 * Runs a step-by-step configuration download over serialPort1, one received batch per call. Each
 * call cuts the first 8-byte frame starting with 0xAA out of the incoming bytes, and the shared
 * iProgressValue decides which acknowledgement that frame must carry. States 0 to 18 send the
 * setup requests and the sixteen CaseAvtice groups. Higher states send three boundary blocks for
 * each enabled ps.caseset group through serialPortDownloadProtectZone, and a last state waits for
 * a final confirmation. A matching reply advances the state and sends the next request, a wrong
 * command byte repeats the current request, and a frame CheckData rejects makes the port write
 * bsnd again.
 */
using System.Windows.Forms;
using System.Management;

namespace LaserProtect
{
    //主窗口

    public partial class frmMain : Form
    {
        /// <summary>
        /// Handles one batch of received bytes during a configuration download. It returns nothing.
        /// Its whole effect is the next serial write plus the shared fields it changes:
        /// iProgressValue, strContent, serialPort1 settings, timer4, iCommunictionMode,
        /// strTranslateResult and bDone. Each state handles the reply to the request issued when
        /// that state was entered. State 0 repeats TransferStart on a mismatch, so it is the state
        /// that judges the answer to that call.
        /// </summary>
        private void serialPortDownload2(byte[] bDatasHaveRead)
        {
            // The bare catch at the end turns any exception raised in this block into a finished
            // run with an error text instead of letting it leave the method. That includes a null
            // bDatasHaveRead (reading Length throws), a failing serial write, or an exception
            // thrown inside one of the request senders called from the switch.
            try
            {
                // The array starts zero-filled and is rebuilt on every call. When no frame start
                // is found below, CheckData therefore receives eight zero bytes rather than bytes
                // left over from an earlier call.
                byte[] bArrayReadData = new byte[8];

                // The bound Length − 7 keeps i + 7 inside the array. With 20 bytes, i runs from 0
                // to 12, and a start byte at 12 copies bytes 12 to 19. A start byte in the last
                // seven positions is not examined, and input shorter than 8 bytes skips the loop
                // entirely.
                for (int i = 0; i < bDatasHaveRead.Length - 7; i++)
                {
                    // Frames are located only by their first byte. Anything before the first 0xAA
                    // in the batch, such as the tail of an earlier reply, is stepped over.
                    if (bDatasHaveRead[i] == 0xAA)
                    {
                        // Copies exactly 8 bytes from the start byte onward. Index 1 of this copy
                        // is the command byte that every case below and the final branch compare
                        // against.
                        for (int j = 0; j < 8; j++)
                        {
                            bArrayReadData[j] = bDatasHaveRead[i + j];
                        }
                        // Only the first 0xAA found is used. Any later frame in the same batch is
                        // ignored during this call.
                        break;
                    }
                }

                // iProgressValue splits the work into three phases. Below 19 are the 8-byte setup
                // steps. From 19 up to the value held by iInfoIsSupportIntenBit are the zone
                // boundary downloads. Anything at or above that field is the final confirmation.
                // The completion paths set iProgressValue to iInfoIsSupportIntenBit, which routes
                // the next reply to the last branch, because a value is never less than itself.
                if (iProgressValue < 19)
                {
                    // Nothing advances unless CheckData accepts the frame. A rejected frame goes
                    // to the resend branch at the end of this phase. An accepted frame whose
                    // command byte is wrong is answered inside the switch by repeating the step's
                    // own request.
                    if (CheckData(bArrayReadData) == true)
                    {
                        // Each case label names the step whose reply is awaited. On a match it
                        // moves iProgressValue on, updates the progress text and sends the next
                        // request. Otherwise iProgressValue stays put and the request that opened
                        // the step is sent again. An iProgressValue below 19 without a matching
                        // label, such as a negative one, sends nothing at all.
                        switch (iProgressValue)
                        {
                            // State 0 judges the reply to TransferStart; that is the call it
                            // repeats when the command byte is wrong.
                            case 0:
                                // 0x55 is the only command byte state 0 accepts. Any other byte in
                                // a valid frame keeps the download at its very first step.
                                if (bArrayReadData[1] == 0x55)
                                {
                                    iProgressValue = 1;
                                    // Progress text "sample count configuration". strContent is
                                    // overwritten at every step, so it only ever holds the most
                                    // recent step's label.
                                    strContent = "采样次数配置";
                                    // The state is set to 1 before SampleFrequent runs. The reply
                                    // to that request is therefore judged by case 1 on the next
                                    // call, not by this one.
                                    SampleFrequent();
                                }
                                else
                                {
                                    // A mismatch repeats TransferStart and leaves iProgressValue
                                    // at 0, so the next valid frame is again tested for 0x55.
                                    TransferStart();
                                }
                                break;
                            // State 1 expects command byte 0xA1 as the acknowledgement of
                            // SampleFrequent.
                            case 1:
                                if (bArrayReadData[1] == 0xA1)
                                {
                                    iProgressValue = 2;
                                    // Progress text "operating mode configuration", shown while
                                    // the reply to operateMode is awaited in state 2.
                                    strContent = "操作模式配置";
                                    operateMode();
                                }
                                else
                                {
                                    // Each valid frame that does not carry 0xA1 triggers one more
                                    // SampleFrequent. The repeats are not counted in this method.
                                    SampleFrequent();
                                }
                                break;
                            // Unlike the neighbouring states, the expected byte here is the field
                            // iInfoRunStatusBit rather than a literal. Whatever that field holds
                            // at the moment of the comparison decides what counts as the
                            // acknowledgement of operateMode.
                            case 2:
                                if (bArrayReadData[1] == iInfoRunStatusBit)
                                {
                                    iProgressValue = 3;
                                    strContent = "区域组一配置";
                                    // Starts the run of sixteen CaseAvtice requests, numbered 0 to
                                    // 15, one per state from 3 to 18. A state s entered in this
                                    // phase sends CaseAvtice(s − 3): state 3 sends CaseAvtice(0)
                                    // and state 18 sends CaseAvtice(15).
                                    CaseAvtice(0);
                                }
                                else
                                {
                                    operateMode();
                                }
                                break;
                            // For states 3 to 18 the literal expected bytes follow (s − 2) × 16 +
                            // 0x0A, cut to the low byte. State 3 expects 0x1A, state 12 expects
                            // 0xAA, and state 18 expects 0x10A & 0xFF = 0x0A. State 5 compares
                            // against the field iInfoSoftVerBit instead of a literal from this
                            // series.
                            case 3:
                                if (bArrayReadData[1] == 0x1A)
                                {
                                    iProgressValue = 4;
                                    strContent = "区域组二配置";
                                    // Progress text "zone group 2 configuration". The status text
                                    // counts groups from one, while the CaseAvtice argument counts
                                    // from zero, so group two is CaseAvtice(1).
                                    CaseAvtice(1);
                                }
                                else
                                {
                                    // A mismatch repeats CaseAvtice(0), the request this state was
                                    // entered with, and iProgressValue stays at 3.
                                    CaseAvtice(0);
                                }
                                break;
                            case 4:
                                // Expects 0x2A, which is (4 − 2) × 16 + 0x0A, as the
                                // acknowledgement of CaseAvtice(1).
                                if (bArrayReadData[1] == 0x2A)
                                {
                                    iProgressValue = 5;
                                    strContent = "区域组三配置";
                                    CaseAvtice(2);
                                }
                                else
                                {
                                    // Repeats CaseAvtice(1) until a valid frame carries 0x2A.
                                    CaseAvtice(1);
                                }
                                break;
                            case 5:
                                // This group step takes its expected byte from the field
                                // iInfoSoftVerBit rather than from the literal series used by
                                // states 3, 4 and 6 to 18.
                                if (bArrayReadData[1] == iInfoSoftVerBit)
                                {
                                    iProgressValue = 6;
                                    strContent = "区域组四配置";
                                    // Progress text "zone group 4 configuration", paired with
                                    // CaseAvtice(3); state 6 judges the reply.
                                    CaseAvtice(3);
                                }
                                else
                                {
                                    CaseAvtice(2);
                                }
                                break;
                            case 6:
                                // Expects 0x4A, which is (6 − 2) × 16 + 0x0A, as the
                                // acknowledgement of CaseAvtice(3).
                                if (bArrayReadData[1] == 0x4A)
                                {
                                    iProgressValue = 7;
                                    strContent = "区域组五配置";
                                    CaseAvtice(4);
                                }
                                else
                                {
                                    CaseAvtice(3);
                                }
                                break;
                            case 7:
                                // Expects 0x5A, which is (7 − 2) × 16 + 0x0A, for CaseAvtice(4).
                                if (bArrayReadData[1] == 0x5A)
                                {
                                    iProgressValue = 8;
                                    strContent = "区域组六配置";
                                    CaseAvtice(5);
                                }
                                else
                                {
                                    CaseAvtice(4);
                                }
                                break;
                            case 8:
                                // Expects 0x6A, which is (8 − 2) × 16 + 0x0A, for CaseAvtice(5).
                                if (bArrayReadData[1] == 0x6A)
                                {
                                    iProgressValue = 9;
                                    strContent = "区域组七配置";
                                    CaseAvtice(6);
                                }
                                else
                                {
                                    CaseAvtice(5);
                                }
                                break;
                            case 9:
                                // Expects 0x7A, which is (9 − 2) × 16 + 0x0A, for CaseAvtice(6).
                                if (bArrayReadData[1] == 0x7A)
                                {
                                    iProgressValue = 10;
                                    strContent = "区域组八配置";
                                    CaseAvtice(7);
                                }
                                else
                                {
                                    CaseAvtice(6);
                                }
                                break;
                            case 10:
                                // Expects 0x8A, which is (10 − 2) × 16 + 0x0A, for CaseAvtice(7).
                                if (bArrayReadData[1] == 0x8A)
                                {
                                    iProgressValue = 11;
                                    strContent = "区域组九配置";
                                    CaseAvtice(8);
                                }
                                else
                                {
                                    CaseAvtice(7);
                                }
                                break;
                            case 11:
                                // Expects 0x9A, which is (11 − 2) × 16 + 0x0A, for CaseAvtice(8).
                                if (bArrayReadData[1] == 0x9A)
                                {
                                    iProgressValue = 12;
                                    strContent = "区域组十配置";
                                    CaseAvtice(9);
                                }
                                else
                                {
                                    CaseAvtice(8);
                                }
                                break;
                            case 12:
                                // Expects 0xAA, which is (12 − 2) × 16 + 0x0A, the same value the
                                // frame search uses as its start byte. The search stops at the
                                // first 0xAA, which is index 0 of a frame that begins the batch,
                                // so the copy still holds this byte at index 1.
                                if (bArrayReadData[1] == 0xAA)
                                {
                                    iProgressValue = 13;
                                    strContent = "区域组十一配置";
                                    CaseAvtice(10);
                                }
                                else
                                {
                                    CaseAvtice(9);
                                }
                                break;
                            case 13:
                                // Expects 0xBA, which is (13 − 2) × 16 + 0x0A, for CaseAvtice(10).
                                if (bArrayReadData[1] == 0xBA)
                                {
                                    iProgressValue = 14;
                                    strContent = "区域组十二配置";
                                    CaseAvtice(11);
                                }
                                else
                                {
                                    CaseAvtice(10);
                                }
                                break;
                            case 14:
                                // Expects 0xCA, which is (14 − 2) × 16 + 0x0A, for CaseAvtice(11).
                                if (bArrayReadData[1] == 0xCA)
                                {
                                    iProgressValue = 15;
                                    strContent = "区域组十三配置";
                                    CaseAvtice(12);
                                }
                                else
                                {
                                    CaseAvtice(11);
                                }
                                break;
                            case 15:
                                // Expects 0xDA, which is (15 − 2) × 16 + 0x0A, for CaseAvtice(12).
                                if (bArrayReadData[1] == 0xDA)
                                {
                                    iProgressValue = 16;
                                    strContent = "区域组十四配置";
                                    CaseAvtice(13);
                                }
                                else
                                {
                                    CaseAvtice(12);
                                }
                                break;
                            case 16:
                                // Expects 0xEA, which is (16 − 2) × 16 + 0x0A, for CaseAvtice(13).
                                if (bArrayReadData[1] == 0xEA)
                                {
                                    iProgressValue = 17;
                                    strContent = "区域组十五配置";
                                    CaseAvtice(14);
                                }
                                else
                                {
                                    CaseAvtice(13);
                                }
                                break;
                            case 17:
                                // Expects 0xFA, which is (17 − 2) × 16 + 0x0A, for CaseAvtice(14).
                                if (bArrayReadData[1] == 0xFA)
                                {
                                    iProgressValue = 18;
                                    strContent = "区域组十六配置";
                                    // CaseAvtice(15) is the last group request of the setup phase;
                                    // its reply is judged in state 18.
                                    CaseAvtice(15);
                                }
                                else
                                {
                                    CaseAvtice(14);
                                }
                                break;
                            // Closes the setup phase. Once 0x0A acknowledges CaseAvtice(15), the
                            // enabled flags of ps.caseset[0] to ps.caseset[15] are tested in
                            // order, and the first enabled group starts the boundary phase.
                            // Disabled groups receive no boundary requests at all.
                            case 18:
                                if (bArrayReadData[1] == 0x0A)
                                {
                                    // timer4 gets an interval of 50 just before the boundary phase
                                    // begins. Within this method, this is the only place its
                                    // interval is set.
                                    timer4.Interval = 50;
                                    // Example: if only ps.caseset[2] and ps.caseset[7] are
                                    // enabled, this chain skips to state 25 for group 3. After
                                    // group 3's third block, case 27 resumes the search at
                                    // ps.caseset[3] and lands on state 40 for group 8. After group
                                    // 8's third block, case 42 finds nothing further and
                                    // completes.
                                    if (ps.caseset[0].bEnabled == true)
                                    {
                                        strContent = "区域组一保护区边界";
                                        // Progress text "zone group 1 protection zone boundary".
                                        // Literal boundary states are numbered 19 + 3 × (group −
                                        // 1) for a group's first block: 19 for group 1, 22 for
                                        // group 2, 64 for group 16. The group's two further blocks
                                        // use the next two values.
                                        iProgressValue = 19;
                                        // On System.IO.Ports.SerialPort, ReceivedBytesThreshold is
                                        // the number of buffered bytes needed before the
                                        // DataReceived event fires. It is raised to 1086 as the
                                        // boundary phase starts, which is also the byte count the
                                        // boundary-phase resend writes from bsnd.
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        // The arguments are the group number, 1 to 16, and the
                                        // block number, 1 to 3. Group 1 block 1 is answered in
                                        // case 19.
                                        serialPortDownloadProtectZone(1, 1);
                                    }
                                    else if (ps.caseset[1].bEnabled == true)
                                    {
                                        strContent = "区域组二保护区边界";
                                        // Group 2 starts at 19 + 3 × 1 = 22. This branch is
                                        // reached directly when group 1 is disabled.
                                        iProgressValue = 22;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(2, 1);
                                    }
                                    else if (ps.caseset[2].bEnabled == true)
                                    {
                                        strContent = "区域组三保护区边界";
                                        // Group 3 starts at 19 + 3 × 2 = 25.
                                        iProgressValue = 25;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(3, 1);
                                    }
                                    else if (ps.caseset[3].bEnabled == true)
                                    {
                                        strContent = "区域组四保护区边界";
                                        iProgressValue = 28;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(4, 1);
                                    }
                                    else if (ps.caseset[4].bEnabled == true)
                                    {
                                        strContent = "区域组五保护区边界";
                                        // Group 5 starts at 19 + 3 × 4 = 31.
                                        iProgressValue = 31;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(5, 1);
                                    }
                                    else if (ps.caseset[5].bEnabled == true)
                                    {
                                        strContent = "区域组六保护区边界";
                                        iProgressValue = 34;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(6, 1);
                                    }
                                    else if (ps.caseset[6].bEnabled == true)
                                    {
                                        strContent = "区域组七保护区边界";
                                        // Group 7 starts at 19 + 3 × 6 = 37.
                                        iProgressValue = 37;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (ps.caseset[7].bEnabled == true)
                                    {
                                        strContent = "区域组八保护区边界";
                                        iProgressValue = 40;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (ps.caseset[8].bEnabled == true)
                                    {
                                        strContent = "区域组九保护区边界";
                                        // Group 9 starts at 19 + 3 × 8 = 43.
                                        iProgressValue = 43;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (ps.caseset[9].bEnabled == true)
                                    {
                                        strContent = "区域组十保护区边界";
                                        iProgressValue = 46;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled == true)
                                    {
                                        strContent = "区域组十一保护区边界";
                                        // Group 11 starts at 19 + 3 × 10 = 49.
                                        iProgressValue = 49;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled == true)
                                    {
                                        strContent = "区域组十二保护区边界";
                                        // The numbering would put group 12 at 19 + 3 × 11 = 52,
                                        // but here the state comes from the field iInfoDaResBit.
                                        // Its first reply is handled by whichever case label
                                        // equals that field's value; case 52 is the label that
                                        // judges group 12's first block.
                                        iProgressValue = iInfoDaResBit;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled == true)
                                    {
                                        strContent = "区域组十三保护区边界";
                                        // Group 13 starts at 19 + 3 × 12 = 55.
                                        iProgressValue = 55;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled == true)
                                    {
                                        strContent = "区域组十四保护区边界";
                                        // Group 14's first state comes from the field
                                        // iInfoSoftVerBit. Case 58, which is 19 + 3 × 13, is the
                                        // label that judges the reply to block (14, 1).
                                        iProgressValue = iInfoSoftVerBit;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled == true)
                                    {
                                        strContent = "区域组十五保护区边界";
                                        // Group 15 starts at 19 + 3 × 14 = 61.
                                        iProgressValue = 61;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled == true)
                                    {
                                        strContent = "区域组十六保护区边界";
                                        // Group 16 starts at 19 + 3 × 15 = 64, the highest
                                        // first-block state.
                                        iProgressValue = 64;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Progress text "configuration complete". No group is
                                        // enabled, so the boundary phase is skipped entirely.
                                        strContent = "配置完成";
                                        // Setting iProgressValue to iInfoIsSupportIntenBit sends
                                        // the next reply to the final branch. That branch tests it
                                        // for 0x66 and repeats CommunicationClose on any other
                                        // command byte.
                                        iProgressValue = iInfoIsSupportIntenBit;
                                        // Returns the receive threshold to 8, the size of the
                                        // frames the final branch reads.
                                        serialPort1.ReceivedBytesThreshold = 8;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    // Repeats CaseAvtice(15) until a valid frame carries 0x0A.
                                    // ps.caseset is not read on this path.
                                    CaseAvtice(15);
                                }
                                break;
                        }
                    }
                    else
                    {
                        // CheckData rejected the frame. Both port buffers are cleared so the
                        // remaining bytes of the bad reply do not mix into the next batch. Then
                        // the first 8 bytes of bsnd are written again, without calling a request
                        // sender, and iProgressValue stays unchanged.
                        serialPort1.DiscardInBuffer();
                        serialPort1.DiscardOutBuffer();
                        serialPort1.Write(bsnd, 0, 8);
                    }
                }
                else if (iProgressValue < iInfoIsSupportIntenBit)
                {
                    // The same frame gate as in the setup phase. A rejected frame leads to the
                    // larger resend at the end of this branch.
                    if (CheckData(bArrayReadData) == true)
                    {
                        switch (iProgressValue)
                        {
                            // Group 1 first block. For groups 1 to 9, the literal expectations are
                            // group × 16 plus 0x0E, 0x0F and 0x0D for blocks 1, 2 and 3. Group 1
                            // expects 0x1E, 0x1F and 0x1D; group 7 expects 0x7E, 0x7F and 0x7D.
                            // Group 3's first block compares against iInfoHardVerBit instead.
                            case 19:
                                if (bArrayReadData[1] == 0x1E)
                                {
                                    // The second block's state is taken from iInfoDevTypeBit. Case
                                    // 20 is the label that judges the reply to block (1, 2), so
                                    // the next reply lands there when that field holds 20.
                                    iProgressValue = iInfoDevTypeBit;
                                    // Progress text "zone group 1 warning zone boundary".
                                    strContent = "区域组一告警区边界";
                                    serialPortDownloadProtectZone(1, 2);
                                }
                                else
                                {
                                    // Repeats block (1, 1) until a valid frame carries 0x1E.
                                    serialPortDownloadProtectZone(1, 1);
                                }
                                break;
                            case 20:
                                // Expects 0x1F, which is 1 × 16 + 0x0F, as the acknowledgement of
                                // group 1 block 2.
                                if (bArrayReadData[1] == 0x1F)
                                {
                                    iProgressValue = 21;
                                    // Progress text "zone group 1 warning zone 2 boundary"; block
                                    // 3 follows.
                                    strContent = "区域组一告警区2边界";
                                    serialPortDownloadProtectZone(1, 3);
                                }
                                else
                                {
                                    // Repeats block (1, 2) while the command byte is not 0x1F.
                                    serialPortDownloadProtectZone(1, 2);
                                }
                                break;
                            case 21:
                                // The last block of group 1 is acknowledged with 0x1D. The search
                                // for the next enabled group starts at ps.caseset[1], the
                                // zero-based index of group 2. Each later last-block state (24, 27
                                // and so on up to 63) starts one index further on, so earlier
                                // groups are never revisited.
                                if (bArrayReadData[1] == 0x1D)
                                {
                                    if (ps.caseset[1].bEnabled == true)
                                    {
                                        strContent = "区域组二保护区边界";
                                        iProgressValue = 22;
                                        // Group 2 first block, state 22. The receive threshold set
                                        // when the phase began is left as it is on this path.
                                        serialPortDownloadProtectZone(2, 1);
                                    }
                                    else if (ps.caseset[2].bEnabled == true)
                                    {
                                        strContent = "区域组三保护区边界";
                                        iProgressValue = 25;
                                        serialPortDownloadProtectZone(3, 1);
                                    }
                                    else if (ps.caseset[3].bEnabled == true)
                                    {
                                        strContent = "区域组四保护区边界";
                                        iProgressValue = 28;
                                        serialPortDownloadProtectZone(4, 1);
                                    }
                                    else if (ps.caseset[4].bEnabled == true)
                                    {
                                        strContent = "区域组五保护区边界";
                                        iProgressValue = 31;
                                        serialPortDownloadProtectZone(5, 1);
                                    }
                                    else if (ps.caseset[5].bEnabled == true)
                                    {
                                        strContent = "区域组六保护区边界";
                                        iProgressValue = 34;
                                        serialPortDownloadProtectZone(6, 1);
                                    }
                                    else if (ps.caseset[6].bEnabled == true)
                                    {
                                        strContent = "区域组七保护区边界";
                                        iProgressValue = 37;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (ps.caseset[7].bEnabled == true)
                                    {
                                        strContent = "区域组八保护区边界";
                                        iProgressValue = 40;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (ps.caseset[8].bEnabled == true)
                                    {
                                        strContent = "区域组九保护区边界";
                                        iProgressValue = 43;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (ps.caseset[9].bEnabled == true)
                                    {
                                        strContent = "区域组十保护区边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled == true)
                                    {
                                        strContent = "区域组十一保护区边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled == true)
                                    {
                                        strContent = "区域组十二保护区边界";
                                        iProgressValue = iInfoDaResBit;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled == true)
                                    {
                                        strContent = "区域组十三保护区边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled == true)
                                    {
                                        strContent = "区域组十四保护区边界";
                                        iProgressValue = iInfoSoftVerBit;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled == true)
                                    {
                                        strContent = "区域组十五保护区边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled == true)
                                    {
                                        strContent = "区域组十六保护区边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Every later group is disabled, so the download moves to
                                        // the final confirmation. iProgressValue set to
                                        // iInfoIsSupportIntenBit routes the next reply to the last
                                        // branch.
                                        strContent = "配置完成";
                                        iProgressValue = iInfoIsSupportIntenBit;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    // Repeats block (1, 3) until a valid frame carries 0x1D.
                                    serialPortDownloadProtectZone(1, 3);
                                }
                                break;
                            case 22:
                                // Group 2 first block expects 0x2E, which is 2 × 16 + 0x0E.
                                if (bArrayReadData[1] == 0x2E)
                                {
                                    // Progress text "zone group 2 warning zone 1 boundary"; block
                                    // 2 is sent next.
                                    strContent = "区域组二告警区1边界";
                                    iProgressValue = 23;
                                    serialPortDownloadProtectZone(2, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(2, 1);
                                }
                                break;
                            case 23:
                                // Expects 0x2F, which is 2 × 16 + 0x0F, for group 2 block 2.
                                if (bArrayReadData[1] == 0x2F)
                                {
                                    strContent = "区域组二告警区2边界";
                                    iProgressValue = 24;
                                    serialPortDownloadProtectZone(2, 3);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(2, 2);
                                }
                                break;
                            case 24:
                                // Last block of group 2, acknowledged with 0x2D, which is 2 × 16 +
                                // 0x0D.
                                if (bArrayReadData[1] == 0x2D)
                                {
                                    // The search resumes at ps.caseset[2], group 3. Example: with
                                    // groups 3 to 6 disabled and group 7 enabled, the chain falls
                                    // through to state 37.
                                    if (ps.caseset[2].bEnabled == true)
                                    {
                                        strContent = "区域组三保护区边界";
                                        iProgressValue = 25;
                                        serialPortDownloadProtectZone(3, 1);
                                    }
                                    else if (ps.caseset[3].bEnabled == true)
                                    {
                                        strContent = "区域组四保护区边界";
                                        iProgressValue = 28;
                                        serialPortDownloadProtectZone(4, 1);
                                    }
                                    else if (ps.caseset[4].bEnabled == true)
                                    {
                                        strContent = "区域组五保护区边界";
                                        iProgressValue = 31;
                                        serialPortDownloadProtectZone(5, 1);
                                    }
                                    else if (ps.caseset[5].bEnabled == true)
                                    {
                                        strContent = "区域组六保护区边界";
                                        iProgressValue = 34;
                                        serialPortDownloadProtectZone(6, 1);
                                    }
                                    else if (ps.caseset[6].bEnabled == true)
                                    {
                                        strContent = "区域组七保护区边界";
                                        iProgressValue = 37;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (ps.caseset[7].bEnabled == true)
                                    {
                                        strContent = "区域组八保护区边界";
                                        iProgressValue = 40;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (ps.caseset[8].bEnabled == true)
                                    {
                                        strContent = "区域组九保护区边界";
                                        iProgressValue = 43;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (ps.caseset[9].bEnabled == true)
                                    {
                                        strContent = "区域组十保护区边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled == true)
                                    {
                                        strContent = "区域组十一保护区边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled == true)
                                    {
                                        strContent = "区域组十二保护区边界";
                                        iProgressValue = iInfoDaResBit;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled == true)
                                    {
                                        strContent = "区域组十三保护区边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled == true)
                                    {
                                        strContent = "区域组十四保护区边界";
                                        iProgressValue = iInfoSoftVerBit;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled == true)
                                    {
                                        strContent = "区域组十五保护区边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled == true)
                                    {
                                        strContent = "区域组十六保护区边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = iInfoIsSupportIntenBit;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    // Repeats block (2, 3) until a valid frame carries 0x2D.
                                    serialPortDownloadProtectZone(2, 3);
                                }
                                break;
                            case 25:
                                // Group 3's first block is acknowledged by whatever value the
                                // field iInfoHardVerBit holds at the time, not by a literal.
                                if (bArrayReadData[1] == iInfoHardVerBit)
                                {
                                    // Progress text "read zone group 3 protective zone 2
                                    // boundary", shown while block (3, 2) is awaited.
                                    strContent = "读取区域组三防护区2边界";
                                    iProgressValue = 26;
                                    serialPortDownloadProtectZone(3, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(3, 1);
                                }
                                break;
                            case 26:
                                // Expects 0x3F, which is 3 × 16 + 0x0F, for group 3 block 2.
                                if (bArrayReadData[1] == 0x3F)
                                {
                                    strContent = "读取区域组三防护区3边界";
                                    iProgressValue = 27;
                                    serialPortDownloadProtectZone(3, 3);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(3, 2);
                                }
                                break;
                            case 27:
                                // Last block of group 3 expects 0x3D; the next search starts at
                                // ps.caseset[3].
                                if (bArrayReadData[1] == 0x3D)
                                {
                                    if (ps.caseset[3].bEnabled == true)
                                    {
                                        strContent = "区域组四保护区边界";
                                        iProgressValue = 28;
                                        serialPortDownloadProtectZone(4, 1);
                                    }
                                    else if (ps.caseset[4].bEnabled == true)
                                    {
                                        strContent = "区域组五保护区边界";
                                        iProgressValue = 31;
                                        serialPortDownloadProtectZone(5, 1);
                                    }
                                    else if (ps.caseset[5].bEnabled == true)
                                    {
                                        strContent = "区域组六保护区边界";
                                        iProgressValue = 34;
                                        serialPortDownloadProtectZone(6, 1);
                                    }
                                    else if (ps.caseset[6].bEnabled == true)
                                    {
                                        strContent = "区域组七保护区边界";
                                        iProgressValue = 37;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (ps.caseset[7].bEnabled == true)
                                    {
                                        strContent = "区域组八保护区边界";
                                        iProgressValue = 40;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (ps.caseset[8].bEnabled == true)
                                    {
                                        strContent = "区域组九保护区边界";
                                        iProgressValue = 43;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (ps.caseset[9].bEnabled == true)
                                    {
                                        strContent = "区域组十保护区边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled == true)
                                    {
                                        strContent = "区域组十一保护区边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled == true)
                                    {
                                        strContent = "区域组十二保护区边界";
                                        iProgressValue = iInfoDaResBit;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled == true)
                                    {
                                        strContent = "区域组十三保护区边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled == true)
                                    {
                                        strContent = "区域组十四保护区边界";
                                        iProgressValue = iInfoSoftVerBit;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled == true)
                                    {
                                        strContent = "区域组十五保护区边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled == true)
                                    {
                                        strContent = "区域组十六保护区边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = iInfoIsSupportIntenBit;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    // Repeats block (3, 3) until a valid frame carries 0x3D.
                                    serialPortDownloadProtectZone(3, 3);
                                }
                                break;
                            case 28:
                                // Group 4 first block expects 0x4E, which is 4 × 16 + 0x0E. Its
                                // states run 28, 29 and 30.
                                if (bArrayReadData[1] == 0x4E)
                                {
                                    strContent = "读取区域组四防护区2边界";
                                    iProgressValue = 29;
                                    serialPortDownloadProtectZone(4, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(4, 1);
                                }
                                break;
                            case 29:
                                // Expects 0x4F for group 4 block 2.
                                if (bArrayReadData[1] == 0x4F)
                                {
                                    strContent = "读取区域组四防护区3边界";
                                    iProgressValue = 30;
                                    serialPortDownloadProtectZone(4, 3);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(4, 2);
                                }
                                break;
                            case 30:
                                // Last block of group 4 expects 0x4D; the next search begins at
                                // ps.caseset[4], group 5.
                                if (bArrayReadData[1] == 0x4D)
                                {
                                    if (ps.caseset[4].bEnabled == true)
                                    {
                                        strContent = "区域组五保护区边界";
                                        iProgressValue = 31;
                                        serialPortDownloadProtectZone(5, 1);
                                    }
                                    else if (ps.caseset[5].bEnabled == true)
                                    {
                                        strContent = "区域组六保护区边界";
                                        iProgressValue = 34;
                                        serialPortDownloadProtectZone(6, 1);
                                    }
                                    else if (ps.caseset[6].bEnabled == true)
                                    {
                                        strContent = "区域组七保护区边界";
                                        iProgressValue = 37;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (ps.caseset[7].bEnabled == true)
                                    {
                                        strContent = "区域组八保护区边界";
                                        iProgressValue = 40;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (ps.caseset[8].bEnabled == true)
                                    {
                                        strContent = "区域组九保护区边界";
                                        iProgressValue = 43;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (ps.caseset[9].bEnabled == true)
                                    {
                                        strContent = "区域组十保护区边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled == true)
                                    {
                                        strContent = "区域组十一保护区边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled == true)
                                    {
                                        strContent = "区域组十二保护区边界";
                                        iProgressValue = iInfoDaResBit;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled == true)
                                    {
                                        strContent = "区域组十三保护区边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled == true)
                                    {
                                        strContent = "区域组十四保护区边界";
                                        iProgressValue = iInfoSoftVerBit;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled == true)
                                    {
                                        strContent = "区域组十五保护区边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled == true)
                                    {
                                        strContent = "区域组十六保护区边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = iInfoIsSupportIntenBit;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    // Repeats block (4, 3) until a valid frame carries 0x4D.
                                    serialPortDownloadProtectZone(4, 3);
                                }
                                break;
                            case 31:
                                // Group 5, states 31 to 33, expects 0x5E, 0x5F and 0x5D in turn.
                                if (bArrayReadData[1] == 0x5E)
                                {
                                    // Progress text "zone group 5 protective zone 2 boundary".
                                    strContent = "区域组五防护区2边界";
                                    iProgressValue = 32;
                                    serialPortDownloadProtectZone(5, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(5, 1);
                                }
                                break;
                            case 32:
                                if (bArrayReadData[1] == 0x5F)
                                {
                                    strContent = "区域组五防护区3边界";
                                    iProgressValue = 33;
                                    serialPortDownloadProtectZone(5, 3);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(5, 2);
                                }
                                break;
                            case 33:
                                // Last block of group 5. From here the search covers ps.caseset[5]
                                // to ps.caseset[15], groups 6 to 16.
                                if (bArrayReadData[1] == 0x5D)
                                {
                                    if (ps.caseset[5].bEnabled == true)
                                    {
                                        strContent = "区域组六保护区边界";
                                        iProgressValue = 34;
                                        serialPortDownloadProtectZone(6, 1);
                                    }
                                    else if (ps.caseset[6].bEnabled == true)
                                    {
                                        strContent = "区域组七保护区边界";
                                        iProgressValue = 37;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (ps.caseset[7].bEnabled == true)
                                    {
                                        strContent = "区域组八保护区边界";
                                        iProgressValue = 40;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (ps.caseset[8].bEnabled == true)
                                    {
                                        strContent = "区域组九保护区边界";
                                        iProgressValue = 43;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (ps.caseset[9].bEnabled == true)
                                    {
                                        strContent = "区域组十保护区边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled == true)
                                    {
                                        strContent = "区域组十一保护区边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled == true)
                                    {
                                        strContent = "区域组十二保护区边界";
                                        iProgressValue = iInfoDaResBit;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled == true)
                                    {
                                        strContent = "区域组十三保护区边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled == true)
                                    {
                                        strContent = "区域组十四保护区边界";
                                        iProgressValue = iInfoSoftVerBit;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled == true)
                                    {
                                        strContent = "区域组十五保护区边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled == true)
                                    {
                                        strContent = "区域组十六保护区边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = iInfoIsSupportIntenBit;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(5, 3);
                                }
                                break;
                            case 34:
                                // Group 6, states 34 to 36, expects 0x6E, 0x6F and 0x6D.
                                if (bArrayReadData[1] == 0x6E)
                                {
                                    strContent = "区域组六防护区2边界";
                                    iProgressValue = 35;
                                    serialPortDownloadProtectZone(6, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(6, 1);
                                }
                                break;
                            case 35:
                                if (bArrayReadData[1] == 0x6F)
                                {
                                    strContent = "区域组六防护区3边界";
                                    iProgressValue = 36;
                                    serialPortDownloadProtectZone(6, 3);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(6, 2);
                                }
                                break;
                            case 36:
                                // Last block of group 6 expects 0x6D; the search resumes at
                                // ps.caseset[6].
                                if (bArrayReadData[1] == 0x6D)
                                {
                                    if (ps.caseset[6].bEnabled == true)
                                    {
                                        strContent = "区域组七保护区边界";
                                        iProgressValue = 37;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (ps.caseset[7].bEnabled == true)
                                    {
                                        strContent = "区域组八保护区边界";
                                        iProgressValue = 40;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (ps.caseset[8].bEnabled == true)
                                    {
                                        strContent = "区域组九保护区边界";
                                        iProgressValue = 43;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (ps.caseset[9].bEnabled == true)
                                    {
                                        strContent = "区域组十保护区边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled == true)
                                    {
                                        strContent = "区域组十一保护区边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled == true)
                                    {
                                        strContent = "区域组十二保护区边界";
                                        iProgressValue = iInfoDaResBit;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled == true)
                                    {
                                        strContent = "区域组十三保护区边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled == true)
                                    {
                                        strContent = "区域组十四保护区边界";
                                        iProgressValue = iInfoSoftVerBit;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled == true)
                                    {
                                        strContent = "区域组十五保护区边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled == true)
                                    {
                                        strContent = "区域组十六保护区边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = iInfoIsSupportIntenBit;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(6, 3);
                                }
                                break;
                            case 37:
                                // Group 7, states 37 to 39, expects 0x7E, 0x7F and 0x7D.
                                if (bArrayReadData[1] == 0x7E)
                                {
                                    strContent = "区域组七防护区2边界";
                                    iProgressValue = 38;
                                    serialPortDownloadProtectZone(7, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(7, 1);
                                }
                                break;
                            case 38:
                                if (bArrayReadData[1] == 0x7F)
                                {
                                    strContent = "区域组七防护区3边界";
                                    iProgressValue = 39;
                                    serialPortDownloadProtectZone(7, 3);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(7, 2);
                                }
                                break;
                            case 39:
                                // Last block of group 7 expects 0x7D; the search resumes at
                                // ps.caseset[7].
                                if (bArrayReadData[1] == 0x7D)
                                {
                                    if (ps.caseset[7].bEnabled == true)
                                    {
                                        strContent = "区域组八保护区边界";
                                        iProgressValue = 40;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (ps.caseset[8].bEnabled == true)
                                    {
                                        strContent = "区域组九保护区边界";
                                        iProgressValue = 43;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (ps.caseset[9].bEnabled == true)
                                    {
                                        strContent = "区域组十保护区边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled == true)
                                    {
                                        strContent = "区域组十一保护区边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled == true)
                                    {
                                        strContent = "区域组十二保护区边界";
                                        iProgressValue = iInfoDaResBit;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled == true)
                                    {
                                        strContent = "区域组十三保护区边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled == true)
                                    {
                                        strContent = "区域组十四保护区边界";
                                        iProgressValue = iInfoSoftVerBit;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled == true)
                                    {
                                        strContent = "区域组十五保护区边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled == true)
                                    {
                                        strContent = "区域组十六保护区边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = iInfoIsSupportIntenBit;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(7, 3);
                                }
                                break;
                            case 40:
                                // Group 8, states 40 to 42, expects 0x8E, 0x8F and 0x8D.
                                if (bArrayReadData[1] == 0x8E)
                                {
                                    strContent = "区域组八防护区2边界";
                                    iProgressValue = 41;
                                    serialPortDownloadProtectZone(8, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(8, 1);
                                }
                                break;
                            case 41:
                                if (bArrayReadData[1] == 0x8F)
                                {
                                    strContent = "区域组八防护区3边界";
                                    iProgressValue = 42;
                                    serialPortDownloadProtectZone(8, 3);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(8, 2);
                                }
                                break;
                            case 42:
                                // Last block of group 8 expects 0x8D; the search resumes at
                                // ps.caseset[8].
                                if (bArrayReadData[1] == 0x8D)
                                {
                                    if (ps.caseset[8].bEnabled == true)
                                    {
                                        strContent = "区域组九保护区边界";
                                        iProgressValue = 43;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (ps.caseset[9].bEnabled == true)
                                    {
                                        strContent = "区域组十保护区边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled == true)
                                    {
                                        strContent = "区域组十一保护区边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled == true)
                                    {
                                        strContent = "区域组十二保护区边界";
                                        iProgressValue = iInfoDaResBit;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled == true)
                                    {
                                        strContent = "区域组十三保护区边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled == true)
                                    {
                                        strContent = "区域组十四保护区边界";
                                        iProgressValue = iInfoSoftVerBit;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled == true)
                                    {
                                        strContent = "区域组十五保护区边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled == true)
                                    {
                                        strContent = "区域组十六保护区边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = iInfoIsSupportIntenBit;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(8, 3);
                                }
                                break;
                            case 43:
                                // Group 9, states 43 to 45, expects 0x9E, 0x9F and 0x9D, the last
                                // group whose bytes follow group × 16 without exception.
                                if (bArrayReadData[1] == 0x9E)
                                {
                                    strContent = "区域组九防护区2边界";
                                    iProgressValue = 44;
                                    serialPortDownloadProtectZone(9, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(9, 1);
                                }
                                break;
                            case 44:
                                if (bArrayReadData[1] == 0x9F)
                                {
                                    strContent = "区域组九防护区3边界";
                                    iProgressValue = 45;
                                    serialPortDownloadProtectZone(9, 3);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(9, 2);
                                }
                                break;
                            case 45:
                                // Last block of group 9 expects 0x9D; the search resumes at
                                // ps.caseset[9].
                                if (bArrayReadData[1] == 0x9D)
                                {
                                    if (ps.caseset[9].bEnabled == true)
                                    {
                                        strContent = "区域组十保护区边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled == true)
                                    {
                                        strContent = "区域组十一保护区边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled == true)
                                    {
                                        strContent = "区域组十二保护区边界";
                                        iProgressValue = iInfoDaResBit;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled == true)
                                    {
                                        strContent = "区域组十三保护区边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled == true)
                                    {
                                        strContent = "区域组十四保护区边界";
                                        iProgressValue = iInfoSoftVerBit;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled == true)
                                    {
                                        strContent = "区域组十五保护区边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled == true)
                                    {
                                        strContent = "区域组十六保护区边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = iInfoIsSupportIntenBit;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(9, 3);
                                }
                                break;
                            case 46:
                                // Group 10, states 46 to 48, takes its expected bytes from
                                // literals outside the group × 16 series: 0xA0 here, 0xAF at state
                                // 47 and 0x9C at state 48.
                                if (bArrayReadData[1] == 0xA0)
                                {
                                    // Progress text "zone group 10 protective zone 2 boundary".
                                    strContent = "区域组十防护区2边界";
                                    iProgressValue = 47;
                                    serialPortDownloadProtectZone(10, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(10, 1);
                                }
                                break;
                            case 47:
                                // Expects 0xAF for group 10 block 2.
                                if (bArrayReadData[1] == 0xAF)
                                {
                                    strContent = "区域组十防护区3边界";
                                    iProgressValue = 48;
                                    serialPortDownloadProtectZone(10, 3);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(10, 2);
                                }
                                break;
                            case 48:
                                // Last block of group 10 expects 0x9C; the search resumes at
                                // ps.caseset[10].
                                if (bArrayReadData[1] == 0x9C)
                                {
                                    if (ps.caseset[10].bEnabled == true)
                                    {
                                        strContent = "区域组十一保护区边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled == true)
                                    {
                                        strContent = "区域组十二保护区边界";
                                        iProgressValue = iInfoDaResBit;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled == true)
                                    {
                                        strContent = "区域组十三保护区边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled == true)
                                    {
                                        strContent = "区域组十四保护区边界";
                                        iProgressValue = iInfoSoftVerBit;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled == true)
                                    {
                                        strContent = "区域组十五保护区边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled == true)
                                    {
                                        strContent = "区域组十六保护区边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = iInfoIsSupportIntenBit;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    // Repeats block (10, 3) until a valid frame carries 0x9C.
                                    serialPortDownloadProtectZone(10, 3);
                                }
                                break;
                            case 49:
                                // Group 11, states 49 to 51, expects 0xBE, 0xBF and 0xBD.
                                if (bArrayReadData[1] == 0xBE)
                                {
                                    strContent = "区域组十一防护区2边界";
                                    iProgressValue = 50;
                                    serialPortDownloadProtectZone(11, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(11, 1);
                                }
                                break;
                            case 50:
                                if (bArrayReadData[1] == 0xBF)
                                {
                                    strContent = "区域组十一防护区3边界";
                                    iProgressValue = 51;
                                    serialPortDownloadProtectZone(11, 3);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(11, 2);
                                }
                                break;
                            case 51:
                                // Last block of group 11 expects 0xBD. The search starts at
                                // ps.caseset[11], whose first branch assigns iInfoDaResBit as the
                                // state.
                                if (bArrayReadData[1] == 0xBD)
                                {
                                    if (ps.caseset[11].bEnabled == true)
                                    {
                                        strContent = "区域组十二保护区边界";
                                        iProgressValue = iInfoDaResBit;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled == true)
                                    {
                                        strContent = "区域组十三保护区边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled == true)
                                    {
                                        strContent = "区域组十四保护区边界";
                                        iProgressValue = iInfoSoftVerBit;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled == true)
                                    {
                                        strContent = "区域组十五保护区边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled == true)
                                    {
                                        strContent = "区域组十六保护区边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = iInfoIsSupportIntenBit;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(11, 3);
                                }
                                break;
                            case 52:
                                // Matched only when iProgressValue holds 52. Within this method,
                                // group 12's first state is entered by assigning iInfoDaResBit, so
                                // this label sees the reply when that field equals 52. It expects
                                // 0xCE.
                                if (bArrayReadData[1] == 0xCE)
                                {
                                    strContent = "区域组十二防护区2边界";
                                    iProgressValue = 53;
                                    serialPortDownloadProtectZone(12, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(12, 1);
                                }
                                break;
                            case 53:
                                // Expects 0xCF for group 12 block 2. The state for block 3 is then
                                // taken from the field iInfoProResBit, and case 54 is the label
                                // that judges that reply.
                                if (bArrayReadData[1] == 0xCF)
                                {
                                    strContent = "区域组十二防护区3边界";
                                    iProgressValue = iInfoProResBit;
                                    serialPortDownloadProtectZone(12, 3);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(12, 2);
                                }
                                break;
                            case 54:
                                // Last block of group 12 expects 0xCD. Only ps.caseset[12] to
                                // ps.caseset[15], groups 13 to 16, remain to be searched.
                                if (bArrayReadData[1] == 0xCD)
                                {
                                    if (ps.caseset[12].bEnabled == true)
                                    {
                                        strContent = "区域组十三保护区边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled == true)
                                    {
                                        strContent = "区域组十四保护区边界";
                                        iProgressValue = iInfoSoftVerBit;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled == true)
                                    {
                                        strContent = "区域组十五保护区边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled == true)
                                    {
                                        strContent = "区域组十六保护区边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = iInfoIsSupportIntenBit;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(12, 3);
                                }
                                break;
                            case 55:
                                // Group 13 first block expects 0xDE. The next state comes from
                                // iInfoSampleCountBit, and case 56 is the label that judges block
                                // (13, 2).
                                if (bArrayReadData[1] == 0xDE)
                                {
                                    strContent = "区域组十三防护区2边界";
                                    iProgressValue = iInfoSampleCountBit;
                                    serialPortDownloadProtectZone(13, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(13, 1);
                                }
                                break;
                            case 56:
                                // Expects 0xDF for group 13 block 2.
                                if (bArrayReadData[1] == 0xDF)
                                {
                                    strContent = "区域组十三防护区3边界";
                                    iProgressValue = 57;
                                    serialPortDownloadProtectZone(13, 3);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(13, 2);
                                }
                                break;
                            case 57:
                                // Last block of group 13 expects 0xDD. Moving on to group 14
                                // assigns iInfoSoftVerBit, which case 58 is paired with.
                                if (bArrayReadData[1] == 0xDD)
                                {
                                    if (ps.caseset[13].bEnabled == true)
                                    {
                                        strContent = "区域组十四保护区边界";
                                        iProgressValue = iInfoSoftVerBit;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled == true)
                                    {
                                        strContent = "区域组十五保护区边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled == true)
                                    {
                                        strContent = "区域组十六保护区边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = iInfoIsSupportIntenBit;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(13, 3);
                                }
                                break;
                            case 58:
                                // Group 14, states 58 to 60, expects 0xE0, 0xEF and 0xED.
                                if (bArrayReadData[1] == 0xE0)
                                {
                                    strContent = "区域组十四防护区2边界";
                                    iProgressValue = 59;
                                    serialPortDownloadProtectZone(14, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(14, 1);
                                }
                                break;
                            case 59:
                                if (bArrayReadData[1] == 0xEF)
                                {
                                    strContent = "区域组十四防护区3边界";
                                    iProgressValue = 60;
                                    serialPortDownloadProtectZone(14, 3);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(14, 2);
                                }
                                break;
                            case 60:
                                // Last block of group 14 expects 0xED. Only groups 15 and 16
                                // remain to be checked.
                                if (bArrayReadData[1] == 0xED)
                                {
                                    if (ps.caseset[14].bEnabled == true)
                                    {
                                        strContent = "区域组十五保护区边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled == true)
                                    {
                                        strContent = "区域组十六保护区边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = iInfoIsSupportIntenBit;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(14, 3);
                                }
                                break;
                            case 61:
                                // Group 15 first block expects 0xFE. The next state comes from
                                // iInfoHardVerBit, and case 62 is the label that judges block (15,
                                // 2).
                                if (bArrayReadData[1] == 0xFE)
                                {
                                    strContent = "区域组十五防护区2边界";
                                    iProgressValue = iInfoHardVerBit;
                                    serialPortDownloadProtectZone(15, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(15, 1);
                                }
                                break;
                            case 62:
                                // Expects 0xFF for group 15 block 2.
                                if (bArrayReadData[1] == 0xFF)
                                {
                                    strContent = "区域组十五防护区3边界";
                                    iProgressValue = 63;
                                    serialPortDownloadProtectZone(15, 3);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(15, 2);
                                }
                                break;
                            case 63:
                                // Last block of group 15 expects 0xFD. Only ps.caseset[15] is
                                // left: either group 16 starts at state 64 or the download moves
                                // to the final confirmation.
                                if (bArrayReadData[1] == 0xFD)
                                {
                                    if (ps.caseset[15].bEnabled == true)
                                    {
                                        strContent = "区域组十六保护区边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = iInfoIsSupportIntenBit;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(15, 3);
                                }
                                break;
                            case 64:
                                // Group 16 expects 0x0E, 0x0F and 0x0D. By the group × 16 series,
                                // 16 × 16 = 0x100, and cut to a byte that leaves 0x00, so (0x100 +
                                // 0x0E) & 0xFF = 0x0E.
                                if (bArrayReadData[1] == 0x0E)
                                {
                                    strContent = "区域组十六防护区2边界";
                                    iProgressValue = 65;
                                    serialPortDownloadProtectZone(16, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(16, 1);
                                }
                                break;
                            case 65:
                                // Expects 0x0F for group 16 block 2. The state for block 3 is
                                // taken from iInfoIsHiResBit, and case 66 is the label that judges
                                // that reply.
                                if (bArrayReadData[1] == 0x0F)
                                {
                                    strContent = "区域组十六防护区3边界";
                                    iProgressValue = iInfoIsHiResBit;
                                    serialPortDownloadProtectZone(16, 3);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(16, 2);
                                }
                                break;
                            case 66:
                                // Last block of the last group. No enabled flags remain to check,
                                // so 0x0D goes straight to the final confirmation.
                                if (bArrayReadData[1] == 0x0D)
                                {
                                    strContent = "配置完成";
                                    iProgressValue = iInfoIsSupportIntenBit;
                                    CommunicationClose();
                                }
                                else
                                {
                                    // Repeats block (16, 3) until a valid frame carries 0x0D.
                                    serialPortDownloadProtectZone(16, 3);
                                }
                                break;
                        }
                    }
                    else
                    {
                        // Boundary-phase resend. Both buffers are cleared, then 1086 bytes of bsnd
                        // are written instead of the 8 used in the setup and final phases, the
                        // same count as the receive threshold set for this phase. iProgressValue
                        // is left untouched, so the next valid frame is judged by the same case.
                        serialPort1.DiscardOutBuffer();
                        serialPort1.DiscardInBuffer();
                        serialPort1.Write(bsnd, 0, 1086);
                    }
                }
                else //传输完毕，校验结果
                {
                    // The final branch still requires CheckData to accept the frame before its
                    // command byte is read.
                    if (CheckData(bArrayReadData) == true)
                    {
                        // 0x66 is the only byte that ends the run successfully.
                        if (bArrayReadData[1] == 0x66)
                        {
                            // iCommunictionMode is set to 2 both here and in the exception
                            // handler. Success and failure leave the same mode and are told apart
                            // only by strTranslateResult.
                            iCommunictionMode = 2;
                            // Result text "configuration succeeded!".
                            strTranslateResult = "配置成功！";
                            // bDone is set only here and in the catch, so a run that keeps getting
                            // wrong command bytes never reports completion through it.
                            bDone = true;
                        }
                        else
                        {
                            // A valid frame with another command byte repeats CommunicationClose.
                            // iProgressValue is not changed, so the next reply comes back to this
                            // branch.
                            CommunicationClose();
                        }
                    }
                    else
                    {
                        // A rejected frame in the final phase clears both buffers and writes 8
                        // bytes of bsnd again, the same size as the setup-phase resend.
                        serialPort1.DiscardOutBuffer();
                        serialPort1.DiscardInBuffer();
                        serialPort1.Write(bsnd, 0, 8);
                    }
                }
            }
            catch
            {
                // Any exception ends the run. Mode 2 and bDone are set exactly as on success, so
                // only the result text differs.
                iCommunictionMode = 2;
                // Result text "data read error!". It is used for every exception caught here,
                // including those raised by serial writes or request senders.
                strTranslateResult = "读取数据异常！";
                // bDone is set even though the download did not finish. iProgressValue keeps the
                // state reached when the exception occurred.
                bDone = true;
            }
        }
    }
}
