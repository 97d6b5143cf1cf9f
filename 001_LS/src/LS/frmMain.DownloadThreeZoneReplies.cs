/*
 * Handles each reply of a stepwise serial download. The received buffer is scanned for an 8-byte
 * frame starting with 0xaa, checked with CheckData, then compared with the byte expected at the
 * stage held in iProgressValue. A match advances the stage and sends the next request, a mismatch
 * resends the current stage's request, and a failed check rewrites bsnd to serialPort1. Stages 0
 * to 18 cover setup and sixteen group entries, stages 19 to 66 cover three zone boundaries for
 * each enabled group, and stage 67 handles the closing reply that sets bDone. Any exception ends
 * the run with an error text.
 */
using System.Windows.Forms;
using System.IO.Ports;

namespace LS
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Called once for each received buffer. It keeps no local state between calls, so the
        /// whole sequence position lives in the iProgressValue field. Each branch either moves that
        /// field forward and sends the next request, or leaves it unchanged and repeats a request.
        /// Results are reported only through fields: strContent holds progress, and
        /// iCommunictionMode, strTranslateResult and bDone are set when the run ends in success or
        /// error. Each branch makes at most one call to a request helper or to serialPort1.Write.
        /// </summary>
        private void serialPortDownload2(byte[] bDatasHaveRead)
        {
            // The bare catch covers everything in this method. That includes a null buffer,
            // because reading its Length throws, and any exception thrown by serialPort1 or by the
            // request helpers. All of these end the run the same way, at the bottom of the method.
            try {
                // The frame is always 8 bytes. If no 0xaa start byte is found, this array keeps
                // its default contents and is still passed to CheckData. The outcome for a buffer
                // with no frame therefore depends entirely on what CheckData returns for that
                // array.
                byte[] bDatasRead = new byte[8];
                // Declared outside the loop only so the loop can use it as a running index. Its
                // value after the loop is never read.
                int iIndex = 0;
                // The bound Length - 7 keeps a full 8-byte window. For a 10-byte buffer, iIndex
                // runs from 0 to 2, and a start at 2 copies indices 2 to 9. A buffer shorter than
                // 8 bytes skips the loop entirely. Bytes before the first usable 0xaa are ignored.
                for (; iIndex < bDatasHaveRead.Length - 7; iIndex++)
                {
                    // Only the first 0xaa that still has 7 bytes after it is used. A second frame
                    // later in the same buffer is dropped. An 0xaa that appears earlier as a data
                    // byte would be taken as the frame start.
                    if (bDatasHaveRead[iIndex] == 0xaa)
                    {
                        // Copies the frame byte by byte. When a frame is found, bDatasRead[0] is
                        // therefore 0xaa, and bDatasRead[1] holds the reply byte that every stage
                        // below compares.
                        for (var iBytes = 0; iBytes < 8; iBytes++)
                        {
                            bDatasRead[iBytes] = bDatasHaveRead[iIndex + iBytes];
                        }
                        // Stops at the first frame, so a later 0xaa in the same buffer cannot
                        // overwrite it.
                        break;
                    }
                }
                // Assigned separately in each of the three stage ranges below. Each range has its
                // own retransmit length when the check fails.
                bool bCheckResult;
                // Stages 0 to 18 form the setup range. A failed check here resends 8 bytes of
                // bsnd, while the zone range resends 1086. A stage number that lands in the wrong
                // range therefore changes how much is retransmitted.
                if (iProgressValue < 19)
                {
                    // CheckData receives the extracted 8-byte frame, not the raw buffer. The reply
                    // byte is trusted for the stage switch only when it returns true.
                    bCheckResult = CheckData(bDatasRead);
                    // When the frame passes, the switch below runs. When it fails, the else at the
                    // end of this range resends bsnd instead. The stage stays the same both on a
                    // failed check and on a wrong reply byte.
                    if (bCheckResult)
                    {
                        // Every case follows one rule. If bDatasRead[1] equals the stage's
                        // expected byte, the next stage and progress label are set and then the
                        // next request is sent. Otherwise, the request the current stage is
                        // waiting on is resent and iProgressValue is kept. Because the stage is
                        // set before the send, a helper that throws leaves iProgressValue already
                        // advanced when the catch ends the run.
                        switch (iProgressValue)
                        {
                            // Stage 0 expects 0x55. On a match the run moves to stage 1 and
                            // SampleFrequent sends the next request. On any other byte,
                            // TransferStart is called again.
                            case 0:
                                if (bDatasRead[1] == 0x55)
                                {
                                    // strContent only carries the progress label. No branch in
                                    // this method reads it, so changing a label does not change
                                    // the sequence.
                                    iProgressValue = 1; strContent = "采样次数配置";
                                    SampleFrequent();
                                }
                                else
                                {
                                    // Retry for stage 0. The stage stays 0, so the next reply is
                                    // again checked against 0x55.
                                    TransferStart();
                                }
                                break;
                            // Stage 1 expects 0xa1 and leads to operateMode at stage 2. Any other
                            // byte repeats SampleFrequent, the request that was sent when stage 1
                            // was entered.
                            case 1:
                                if (bDatasRead[1] == 0xa1)
                                {
                                    // operateMode opens stage 2, and stage 2's own retry calls
                                    // operateMode again. The request sent on entry and the request
                                    // sent on retry stay the same.
                                    iProgressValue = 2; strContent = "操作模式配置";
                                    operateMode();
                                }
                                else
                                {
                                    SampleFrequent();
                                }
                                break;
                            // Stage 2 expects 68 (decimal) and then starts the group entries with
                            // CaseAvtice(0). From here on, CaseAvtice takes a zero-based index,
                            // and each stage retries the index equal to its stage number minus
                            // three. Stage 3 retries CaseAvtice(0), and stage 18 retries
                            // CaseAvtice(15).
                            case 2:
                                if (bDatasRead[1] == 68)
                                {
                                    iProgressValue = 3; strContent = "区域组一配置";
                                    // CaseAvtice(0) is sent here, on the move from stage 2 to
                                    // stage 3. Stage 3 sends it again on a wrong byte, so entry
                                    // and retry send the same request.
                                    CaseAvtice(0);
                                }
                                else
                                {
                                    operateMode();
                                }
                                break;
                            // Stages 3 to 17 expect bytes that rise by 16 per stage, from 26 at
                            // stage 3 to 250 at stage 17. A match advances the stage and sends the
                            // next index. For example, stage 3 on reply 26 goes to stage 4 and
                            // sends CaseAvtice(1).
                            case 3:
                                if (bDatasRead[1] == 26)
                                {
                                    iProgressValue = 4; strContent = "区域组二配置";
                                    CaseAvtice(1);
                                }
                                else
                                {
                                    // A wrong byte at stage 3 repeats CaseAvtice(0), the request
                                    // that led here from stage 2.
                                    CaseAvtice(0);
                                }
                                break;
                            // Stage 4 uses index 1 on retry and index 2 on success. The same
                            // pairing holds for every later case up to stage 18: retry index =
                            // stage - 3, and success index = stage - 2.
                            case 4:
                                if (bDatasRead[1] == 42)
                                {
                                    iProgressValue = 5; strContent = "区域组三配置";
                                    CaseAvtice(2);
                                }
                                else
                                {
                                    CaseAvtice(1);
                                }
                                break;
                            case 5:
                                if (bDatasRead[1] == 58)
                                {
                                    iProgressValue = 6; strContent = "区域组四配置";
                                    CaseAvtice(3);
                                }
                                else
                                {
                                    CaseAvtice(2);
                                }
                                break;
                            // Stage 6 expects 74, which is 26 + 3 × 16. This matches the step
                            // pattern of stages 3 to 17.
                            case 6:
                                if (bDatasRead[1] == 74)
                                {
                                    iProgressValue = 7; strContent = "区域组五配置";
                                    CaseAvtice(4);
                                }
                                else
                                {
                                    CaseAvtice(3);
                                }
                                break;
                            case 7:
                                if (bDatasRead[1] == 90)
                                {
                                    iProgressValue = 8; strContent = "区域组六配置";
                                    CaseAvtice(5);
                                }
                                else
                                {
                                    CaseAvtice(4);
                                }
                                break;
                            // Stage 8 expects 106 and sends index 6 on success. When editing any
                            // case, keep its retry index equal to the index sent when that stage
                            // was entered. Otherwise a repeat would send a different group.
                            case 8:
                                if (bDatasRead[1] == 106)
                                {
                                    iProgressValue = 9; strContent = "区域组七配置";
                                    CaseAvtice(6);
                                }
                                else
                                {
                                    CaseAvtice(5);
                                }
                                break;
                            case 9:
                                if (bDatasRead[1] == 122)
                                {
                                    iProgressValue = 10; strContent = "区域组八配置";
                                    CaseAvtice(7);
                                }
                                else
                                {
                                    CaseAvtice(6);
                                }
                                break;
                            // Stage 10 expects 138. Its success call, CaseAvtice(8), is also the
                            // retry that stage 11 makes on a wrong byte.
                            case 10:
                                if (bDatasRead[1] == 138)
                                {
                                    iProgressValue = 11; strContent = "区域组九配置";
                                    CaseAvtice(8);
                                }
                                else
                                {
                                    CaseAvtice(7);
                                }
                                break;
                            case 11:
                                if (bDatasRead[1] == 154)
                                {
                                    iProgressValue = 12; strContent = "区域组十配置";
                                    CaseAvtice(9);
                                }
                                else
                                {
                                    CaseAvtice(8);
                                }
                                break;
                            // Stage 12 expects 170. It sends index 10 on success and index 9 on
                            // retry, following the stage - 2 and stage - 3 rule.
                            case 12:
                                if (bDatasRead[1] == 170)
                                {
                                    iProgressValue = 13; strContent = "区域组十一配置";
                                    CaseAvtice(10);
                                }
                                else
                                {
                                    CaseAvtice(9);
                                }
                                break;
                            case 13:
                                if (bDatasRead[1] == 186)
                                {
                                    iProgressValue = 14; strContent = "区域组十二配置";
                                    CaseAvtice(11);
                                }
                                else
                                {
                                    CaseAvtice(10);
                                }
                                break;
                            // Stage 14 expects 202. Success sends index 12, which stage 15 repeats
                            // if its own reply is wrong.
                            case 14:
                                if (bDatasRead[1] == 202)
                                {
                                    iProgressValue = 15; strContent = "区域组十三配置";
                                    CaseAvtice(12);
                                }
                                else
                                {
                                    CaseAvtice(11);
                                }
                                break;
                            case 15:
                                if (bDatasRead[1] == 218)
                                {
                                    iProgressValue = 16; strContent = "区域组十四配置";
                                    CaseAvtice(13);
                                }
                                else
                                {
                                    CaseAvtice(12);
                                }
                                break;
                            // Stage 16 expects 234 and sends index 14 on success. On a wrong byte
                            // it resends index 13.
                            case 16:
                                if (bDatasRead[1] == 234)
                                {
                                    iProgressValue = 17; strContent = "区域组十五配置";
                                    CaseAvtice(14);
                                }
                                else
                                {
                                    CaseAvtice(13);
                                }
                                break;
                            case 17:
                                // Stage 17 expects 250, the last value of the step-16 run, and
                                // sends the final index, 15.
                                if (bDatasRead[1] == 250)
                                {
                                    iProgressValue = 18; strContent = "区域组十六配置";
                                    CaseAvtice(15);
                                }
                                else
                                {
                                    CaseAvtice(14);
                                }
                                break;
                            // Stage 18 ends the setup range. Its expected byte, 10, continues the
                            // step-16 run past one byte: 250 + 16 = 266, and 266 - 256 = 10. A
                            // match picks the first zone stage from the enabled groups.
                            case 18:
                                // A match here is the only entry into the zone range from setup.
                                // The zone stages are never reached by counting up from 18,
                                // because stage 19 is set only when group 1 is enabled.
                                if (bDatasRead[1] == 10)
                                {
                                    // The interval of timer4 is changed only here in this method,
                                    // on the transition into the zone range. No zone stage below
                                    // touches it.
                                    timer4.Interval = 50;
                                    // The group cascade checks ps.caseset from index 0 upward and
                                    // enters the first enabled group. Index k maps to group k + 1
                                    // in serialPortDownloadProtectZone and to stage 19 + 3k.
                                    // Example: with groups 1 and 2 disabled and group 3 enabled,
                                    // the cascade skips caseset[0] and caseset[1], then picks
                                    // caseset[2], stage 25 and serialPortDownloadProtectZone(3,
                                    // 1).
                                    if (ps.caseset[0].bEnabled)
                                    {
                                        strContent = "区域组一防区1边界";
                                        iProgressValue = 19;
                                        // Group 1 zone 1 is stage 19. The reply to this request is
                                        // judged in the zone range below, not in this setup
                                        // switch.
                                        serialPortDownloadProtectZone(1, 1);
                                    }
                                    else if (ps.caseset[1].bEnabled)
                                    {
                                        strContent = "区域组二防区1边界";
                                        iProgressValue = 22;
                                        serialPortDownloadProtectZone(2, 1);
                                    }
                                    else if (ps.caseset[2].bEnabled)
                                    {
                                        strContent = "区域组三防区1边界";
                                        iProgressValue = 25;
                                        serialPortDownloadProtectZone(3, 1);
                                    }
                                    else if (ps.caseset[3].bEnabled)
                                    {
                                        strContent = "区域组四防区1边界";
                                        iProgressValue = 28;
                                        serialPortDownloadProtectZone(4, 1);
                                    }
                                    else if (ps.caseset[4].bEnabled)
                                    {
                                        strContent = "区域组五防区1边界";
                                        iProgressValue = 31;
                                        serialPortDownloadProtectZone(5, 1);
                                    }
                                    else if (ps.caseset[5].bEnabled)
                                    {
                                        strContent = "区域组六防区1边界";
                                        iProgressValue = 34;
                                        serialPortDownloadProtectZone(6, 1);
                                    }
                                    else if (ps.caseset[6].bEnabled)
                                    {
                                        strContent = "区域组七防区1边界";
                                        iProgressValue = 37;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (ps.caseset[7].bEnabled)
                                    {
                                        strContent = "区域组八防区1边界";
                                        iProgressValue = 40;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (ps.caseset[8].bEnabled)
                                    {
                                        strContent = "区域组九防区1边界";
                                        iProgressValue = 43;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (ps.caseset[9].bEnabled)
                                    {
                                        strContent = "区域组十防区1边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled)
                                    {
                                        strContent = "区域组十一防区1边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled)
                                    {
                                        strContent = "区域组十二防区1边界";
                                        iProgressValue = 52;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled)
                                    {
                                        strContent = "区域组十三防区1边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled)
                                    {
                                        strContent = "区域组十四防区1边界";
                                        iProgressValue = 58;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled)
                                    {
                                        strContent = "区域组十五防区1边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled)
                                    {
                                        strContent = "区域组十六防区1边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // With no group enabled, the zone range is skipped
                                        // entirely. The run goes straight from stage 18 to the
                                        // closing stage.
                                        strContent = "配置完成";
                                        iProgressValue = 67;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    // Wrong code: index 15 is sent again, and the stage and timer
                                    // stay as they were.
                                    CaseAvtice(15);
                                }
                                break;
                        }
                    }
                    else
                    {
                        // A frame that fails CheckData in the setup range leaves the stage
                        // unchanged. Both buffers are cleared before the resend, so leftover input
                        // is not read together with the reply to the resend, and any output not
                        // yet sent is dropped.
                        serialPort1.DiscardInBuffer();
                        serialPort1.DiscardOutBuffer();
                        // Resends the first 8 bytes of bsnd. This retry repeats the last request
                        // only if bsnd still holds it. If bsnd is shorter than 8 bytes, Write
                        // throws and the catch ends the run.
                        serialPort1.Write(bsnd, 0, 8);
                    }
                }
                else if (iProgressValue < 67)
                {
                    // Stages 19 to 66 form the zone range, with three stages per group. Group g
                    // uses stages 19 + 3(g - 1) to 21 + 3(g - 1), so group 1 is 19 to 21 and group
                    // 16 ends at 66.
                    bCheckResult = CheckData(bDatasRead);
                    if (bCheckResult)
                    {
                        // Within a group the pattern is fixed. The first stage sends zone 2 on
                        // success, the second sends zone 3, and the third moves to the next
                        // enabled group or closes. A wrong byte always resends the zone that the
                        // stage was entered with.
                        switch (iProgressValue)
                        {
                            // Stage 19 expects 0x1e. On a match, zone 2 of group 1 is requested
                            // and the stage becomes 20.
                            case 19:
                                if (bDatasRead[1] == 0x1e)
                                {
                                    iProgressValue = 20; strContent = "区域组一防区2边界";
                                    serialPortDownloadProtectZone(1, 2);
                                }
                                else
                                {
                                    // Repeats zone 1 of group 1, the request sent when stage 19
                                    // was entered from stage 18.
                                    serialPortDownloadProtectZone(1, 1);
                                }
                                break;
                            // Stage 20 expects 0x1f and moves on to zone 3 of group 1 at stage 21.
                            case 20:
                                if (bDatasRead[1] == 0x1f)
                                {
                                    iProgressValue = 21; strContent = "区域组一防区3边界";
                                    serialPortDownloadProtectZone(1, 3);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(1, 2);
                                }
                                break;
                            // Stage 21 expects 0x1d and finishes group 1. The cascade below starts
                            // at caseset[1], so group 1's own flag is not checked again.
                            case 21:
                                if (bDatasRead[1] == 0x1d)
                                {
                                    // Checks group 2's flag first. Group 1 was just finished, so
                                    // the search only moves forward and never returns to a
                                    // finished group.
                                    if (ps.caseset[1].bEnabled)
                                    {
                                        strContent = "区域组二防区1边界";
                                        iProgressValue = 22;
                                        serialPortDownloadProtectZone(2, 1);
                                    }
                                    else if (ps.caseset[2].bEnabled)
                                    {
                                        strContent = "区域组三防区1边界";
                                        iProgressValue = 25;
                                        serialPortDownloadProtectZone(3, 1);
                                    }
                                    else if (ps.caseset[3].bEnabled)
                                    {
                                        strContent = "区域组四防区1边界";
                                        iProgressValue = 28;
                                        serialPortDownloadProtectZone(4, 1);
                                    }
                                    else if (ps.caseset[4].bEnabled)
                                    {
                                        strContent = "区域组五防区1边界";
                                        iProgressValue = 31;
                                        serialPortDownloadProtectZone(5, 1);
                                    }
                                    else if (ps.caseset[5].bEnabled)
                                    {
                                        strContent = "区域组六防区1边界";
                                        iProgressValue = 34;
                                        serialPortDownloadProtectZone(6, 1);
                                    }
                                    else if (ps.caseset[6].bEnabled)
                                    {
                                        strContent = "区域组七防区1边界";
                                        iProgressValue = 37;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (ps.caseset[7].bEnabled)
                                    {
                                        strContent = "区域组八防区1边界";
                                        iProgressValue = 40;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (ps.caseset[8].bEnabled)
                                    {
                                        strContent = "区域组九防区1边界";
                                        iProgressValue = 43;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (ps.caseset[9].bEnabled)
                                    {
                                        strContent = "区域组十防区1边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled)
                                    {
                                        strContent = "区域组十一防区1边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled)
                                    {
                                        strContent = "区域组十二防区1边界";
                                        iProgressValue = 52;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled)
                                    {
                                        strContent = "区域组十三防区1边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled)
                                    {
                                        strContent = "区域组十四防区1边界";
                                        iProgressValue = 58;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled)
                                    {
                                        strContent = "区域组十五防区1边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled)
                                    {
                                        strContent = "区域组十六防区1边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        // No later group is enabled, so the sequence goes to
                                        // closing stage 67.
                                        iProgressValue = 67;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    // A wrong byte at stage 21 repeats zone 3 of group 1 and keeps
                                    // the stage.
                                    serialPortDownloadProtectZone(1, 3);
                                }
                                break;
                            // Group 2 runs at stages 22 to 24, with expected bytes 0x2e, 0x2f and
                            // 0x2d. It is reached either from stage 18 or from stage 21.
                            case 22:
                                if (bDatasRead[1] == 0x2e)
                                {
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
                                if (bDatasRead[1] == 0x2f)
                                {
                                    strContent = "区域组二防区3边界";
                                    iProgressValue = 24;
                                    serialPortDownloadProtectZone(2, 3);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(2, 2);
                                }
                                break;
                            // Stage 24 ends group 2, and its cascade starts at caseset[2].
                            // Example: if groups 3 to 16 are all disabled, every check fails, so
                            // it sets stage 67 and calls CommunicationClose.
                            case 24:
                                if (bDatasRead[1] == 0x2d)
                                {
                                    if (ps.caseset[2].bEnabled)
                                    {
                                        strContent = "区域组三防区1边界";
                                        iProgressValue = 25;
                                        serialPortDownloadProtectZone(3, 1);
                                    }
                                    else if (ps.caseset[3].bEnabled)
                                    {
                                        strContent = "区域组四防区1边界";
                                        iProgressValue = 28;
                                        serialPortDownloadProtectZone(4, 1);
                                    }
                                    else if (ps.caseset[4].bEnabled)
                                    {
                                        strContent = "区域组五防区1边界";
                                        iProgressValue = 31;
                                        serialPortDownloadProtectZone(5, 1);
                                    }
                                    else if (ps.caseset[5].bEnabled)
                                    {
                                        strContent = "区域组六防区1边界";
                                        iProgressValue = 34;
                                        serialPortDownloadProtectZone(6, 1);
                                    }
                                    else if (ps.caseset[6].bEnabled)
                                    {
                                        strContent = "区域组七防区1边界";
                                        iProgressValue = 37;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (ps.caseset[7].bEnabled)
                                    {
                                        strContent = "区域组八防区1边界";
                                        iProgressValue = 40;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (ps.caseset[8].bEnabled)
                                    {
                                        strContent = "区域组九防区1边界";
                                        iProgressValue = 43;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (ps.caseset[9].bEnabled)
                                    {
                                        strContent = "区域组十防区1边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled)
                                    {
                                        strContent = "区域组十一防区1边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled)
                                    {
                                        strContent = "区域组十二防区1边界";
                                        iProgressValue = 52;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled)
                                    {
                                        strContent = "区域组十三防区1边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled)
                                    {
                                        strContent = "区域组十四防区1边界";
                                        iProgressValue = 58;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled)
                                    {
                                        strContent = "区域组十五防区1边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled)
                                    {
                                        strContent = "区域组十六防区1边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = 67;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    // Repeats zone 3 of group 2 and keeps stage 24.
                                    serialPortDownloadProtectZone(2, 3);
                                }
                                break;
                            // Group 3 occupies stages 25 to 27, starting at 19 + 3 × 2 = 25, and
                            // expects 0x3e, 0x3f and 0x3d in turn.
                            case 25:
                                if (bDatasRead[1] == 0x3e)
                                {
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
                                // The else of stage 26 has no braces. The single retry call below
                                // it is its whole body, so any added statement needs braces to
                                // stay in the else.
                                if (bDatasRead[1] == 0x3f)
                                {
                                    strContent = "读取区域组三防护区3边界";
                                    iProgressValue = 27;
                                    serialPortDownloadProtectZone(3, 3);
                                }
                                else
                                    serialPortDownloadProtectZone(3, 2);
                                break;
                            // Stage 27 ends group 3 and searches from caseset[3], which is group 4
                            // at stage 28.
                            case 27:
                                if (bDatasRead[1] == 0x3d)
                                {
                                    if (ps.caseset[3].bEnabled)
                                    {
                                        strContent = "区域组四防区1边界";
                                        iProgressValue = 28;
                                        serialPortDownloadProtectZone(4, 1);
                                    }
                                    else if (ps.caseset[4].bEnabled)
                                    {
                                        strContent = "区域组五防区1边界";
                                        iProgressValue = 31;
                                        serialPortDownloadProtectZone(5, 1);
                                    }
                                    else if (ps.caseset[5].bEnabled)
                                    {
                                        strContent = "区域组六防区1边界";
                                        iProgressValue = 34;
                                        serialPortDownloadProtectZone(6, 1);
                                    }
                                    else if (ps.caseset[6].bEnabled)
                                    {
                                        strContent = "区域组七防区1边界";
                                        iProgressValue = 37;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (ps.caseset[7].bEnabled)
                                    {
                                        strContent = "区域组八防区1边界";
                                        iProgressValue = 40;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (ps.caseset[8].bEnabled)
                                    {
                                        strContent = "区域组九防区1边界";
                                        iProgressValue = 43;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (ps.caseset[9].bEnabled)
                                    {
                                        strContent = "区域组十防区1边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled)
                                    {
                                        strContent = "区域组十一防区1边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled)
                                    {
                                        strContent = "区域组十二防区1边界";
                                        iProgressValue = 52;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled)
                                    {
                                        strContent = "区域组十三防区1边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled)
                                    {
                                        strContent = "区域组十四防区1边界";
                                        iProgressValue = 58;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled)
                                    {
                                        strContent = "区域组十五防区1边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled)
                                    {
                                        strContent = "区域组十六防区1边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = 67;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(3, 3);
                                }
                                break;
                            // Group 4 uses stages 28 to 30, expecting 0x4e, 0x4f and 0x4d.
                            case 28:
                                if (bDatasRead[1] == 0x4e)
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
                                if (bDatasRead[1] == 0x4f)
                                {
                                    strContent = "读取区域组四防护区3边界";
                                    iProgressValue = 30;
                                    serialPortDownloadProtectZone(4, 3);
                                }
                                else
                                    serialPortDownloadProtectZone(4, 2);
                                break;
                            // Stage 30 ends group 4. The cascade begins at caseset[4], which is
                            // group 5 at stage 31.
                            case 30:
                                if (bDatasRead[1] == 0x4d)
                                {
                                    if (ps.caseset[4].bEnabled)
                                    {
                                        strContent = "区域组五防区1边界";
                                        iProgressValue = 31;
                                        serialPortDownloadProtectZone(5, 1);
                                    }
                                    else if (ps.caseset[5].bEnabled)
                                    {
                                        strContent = "区域组六防区1边界";
                                        iProgressValue = 34;
                                        serialPortDownloadProtectZone(6, 1);
                                    }
                                    else if (ps.caseset[6].bEnabled)
                                    {
                                        strContent = "区域组七防区1边界";
                                        iProgressValue = 37;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (ps.caseset[7].bEnabled)
                                    {
                                        strContent = "区域组八防区1边界";
                                        iProgressValue = 40;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (ps.caseset[8].bEnabled)
                                    {
                                        strContent = "区域组九防区1边界";
                                        iProgressValue = 43;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (ps.caseset[9].bEnabled)
                                    {
                                        strContent = "区域组十防区1边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled)
                                    {
                                        strContent = "区域组十一防区1边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled)
                                    {
                                        strContent = "区域组十二防区1边界";
                                        iProgressValue = 52;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled)
                                    {
                                        strContent = "区域组十三防区1边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled)
                                    {
                                        strContent = "区域组十四防区1边界";
                                        iProgressValue = 58;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled)
                                    {
                                        strContent = "区域组十五防区1边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled)
                                    {
                                        strContent = "区域组十六防区1边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = 67;
                                        CommunicationClose();
                                    }
                                }
                                else
                                    serialPortDownloadProtectZone(4, 3);
                                break;
                            // Group 5 uses stages 31 to 33, expecting 0x5e, 0x5f and 0x5d.
                            case 31:
                                if (bDatasRead[1] == 0x5e)
                                {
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
                                if (bDatasRead[1] == 0x5f)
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
                            // Stage 33 ends group 5, and the search starts at caseset[5]. Example:
                            // with only group 9 still enabled, caseset[5] to caseset[7] are false,
                            // and caseset[8] selects stage 43 and serialPortDownloadProtectZone(9,
                            // 1).
                            case 33:
                                if (bDatasRead[1] == 0x5d)
                                {
                                    if (ps.caseset[5].bEnabled)
                                    {
                                        strContent = "区域组六防区1边界";
                                        iProgressValue = 34;
                                        serialPortDownloadProtectZone(6, 1);
                                    }
                                    else if (ps.caseset[6].bEnabled)
                                    {
                                        strContent = "区域组七防区1边界";
                                        iProgressValue = 37;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (ps.caseset[7].bEnabled)
                                    {
                                        strContent = "区域组八防区1边界";
                                        iProgressValue = 40;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (ps.caseset[8].bEnabled)
                                    {
                                        strContent = "区域组九防区1边界";
                                        iProgressValue = 43;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (ps.caseset[9].bEnabled)
                                    {
                                        strContent = "区域组十防区1边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled)
                                    {
                                        strContent = "区域组十一防区1边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled)
                                    {
                                        strContent = "区域组十二防区1边界";
                                        iProgressValue = 52;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled)
                                    {
                                        strContent = "区域组十三防区1边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled)
                                    {
                                        strContent = "区域组十四防区1边界";
                                        iProgressValue = 58;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled)
                                    {
                                        strContent = "区域组十五防区1边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled)
                                    {
                                        strContent = "区域组十六防区1边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = 67;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(5, 3);
                                }
                                break;
                            // Group 6 uses stages 34 to 36, expecting 0x6e, 0x6f and 0x6d.
                            case 34:
                                if (bDatasRead[1] == 0x6e)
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
                                if (bDatasRead[1] == 0x6f)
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
                            // Stage 36 ends group 6. The search starts at caseset[6], which is
                            // group 7 at stage 37.
                            case 36:
                                if (bDatasRead[1] == 0x6d)
                                {
                                    if (ps.caseset[6].bEnabled)
                                    {
                                        strContent = "区域组七防区1边界";
                                        iProgressValue = 37;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (ps.caseset[7].bEnabled)
                                    {
                                        strContent = "区域组八防区1边界";
                                        iProgressValue = 40;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (ps.caseset[8].bEnabled)
                                    {
                                        strContent = "区域组九防区1边界";
                                        iProgressValue = 43;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (ps.caseset[9].bEnabled)
                                    {
                                        strContent = "区域组十防区1边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled)
                                    {
                                        strContent = "区域组十一防区1边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled)
                                    {
                                        strContent = "区域组十二防区1边界";
                                        iProgressValue = 52;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled)
                                    {
                                        strContent = "区域组十三防区1边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled)
                                    {
                                        strContent = "区域组十四防区1边界";
                                        iProgressValue = 58;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled)
                                    {
                                        strContent = "区域组十五防区1边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled)
                                    {
                                        strContent = "区域组十六防区1边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = 67;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(6, 3);
                                }
                                break;
                            // Group 7 uses stages 37 to 39, expecting 0x7e, 0x7f and 0x7d.
                            case 37:
                                if (bDatasRead[1] == 0x7e)
                                {
                                    strContent = "区域组七防护区2边界";
                                    iProgressValue = 38;
                                    serialPortDownloadProtectZone(7, 2);
                                }
                                else
                                    serialPortDownloadProtectZone(7, 1);
                                break;
                            case 38:
                                if (bDatasRead[1] == 0x7f)
                                {
                                    strContent = "区域组七防护区3边界";
                                    iProgressValue = 39;
                                    serialPortDownloadProtectZone(7, 3);
                                }
                                else
                                    serialPortDownloadProtectZone(7, 2);
                                break;
                            // Stage 39 ends group 7. The search starts at caseset[7], which is
                            // group 8 at stage 40.
                            case 39:
                                if (bDatasRead[1] == 0x7d)
                                {
                                    if (ps.caseset[7].bEnabled)
                                    {
                                        strContent = "区域组八防区1边界";
                                        iProgressValue = 40;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (ps.caseset[8].bEnabled)
                                    {
                                        strContent = "区域组九防区1边界";
                                        iProgressValue = 43;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (ps.caseset[9].bEnabled)
                                    {
                                        strContent = "区域组十防区1边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled)
                                    {
                                        strContent = "区域组十一防区1边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled)
                                    {
                                        strContent = "区域组十二防区1边界";
                                        iProgressValue = 52;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled)
                                    {
                                        strContent = "区域组十三防区1边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled)
                                    {
                                        strContent = "区域组十四防区1边界";
                                        iProgressValue = 58;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled)
                                    {
                                        strContent = "区域组十五防区1边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled)
                                    {
                                        strContent = "区域组十六防区1边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = 67;
                                        CommunicationClose();
                                    }
                                }
                                else
                                    serialPortDownloadProtectZone(7, 3);
                                break;
                            // Group 8 uses stages 40 to 42, expecting 0x8e, 0x8f and 0x8d.
                            case 40:
                                if (bDatasRead[1] == 0x8e)
                                {
                                    strContent = "区域组八防护区2边界";
                                    iProgressValue = 41;
                                    serialPortDownloadProtectZone(8, 2);
                                }
                                else
                                    serialPortDownloadProtectZone(8, 1);
                                break;
                            case 41:
                                if (bDatasRead[1] == 0x8f)
                                {
                                    strContent = "区域组八防护区3边界";
                                    iProgressValue = 42;
                                    serialPortDownloadProtectZone(8, 3);
                                }
                                else
                                    serialPortDownloadProtectZone(8, 2);
                                break;
                            // Stage 42 ends group 8. The search starts at caseset[8], which is
                            // group 9 at stage 43.
                            case 42:
                                if (bDatasRead[1] == 0x8d)
                                {
                                    if (ps.caseset[8].bEnabled)
                                    {
                                        strContent = "区域组九防区1边界";
                                        iProgressValue = 43;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (ps.caseset[9].bEnabled)
                                    {
                                        strContent = "区域组十防区1边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled)
                                    {
                                        strContent = "区域组十一防区1边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled)
                                    {
                                        strContent = "区域组十二防区1边界";
                                        iProgressValue = 52;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled)
                                    {
                                        strContent = "区域组十三防区1边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled)
                                    {
                                        strContent = "区域组十四防区1边界";
                                        iProgressValue = 58;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled)
                                    {
                                        strContent = "区域组十五防区1边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled)
                                    {
                                        strContent = "区域组十六防区1边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = 67;
                                        CommunicationClose();
                                    }
                                }
                                else
                                    serialPortDownloadProtectZone(8, 3);
                                break;
                            // Group 9 uses stages 43 to 45, expecting 0x9e, 0x9f and 0x9d.
                            case 43:
                                if (bDatasRead[1] == 0x9e)
                                {
                                    strContent = "区域组九防护区2边界";
                                    iProgressValue = 44;
                                    serialPortDownloadProtectZone(9, 2);
                                }
                                else
                                    serialPortDownloadProtectZone(9, 1);
                                break;
                            case 44:
                                if (bDatasRead[1] == 0x9f)
                                {
                                    strContent = "区域组九防护区3边界";
                                    iProgressValue = 45;
                                    serialPortDownloadProtectZone(9, 3);
                                }
                                else
                                    serialPortDownloadProtectZone(9, 2);
                                break;
                            // Stage 45 ends group 9. The search starts at caseset[9], which is
                            // group 10 at stage 46 (19 + 3 × 9).
                            case 45:
                                if (bDatasRead[1] == 0x9d)
                                {
                                    if (ps.caseset[9].bEnabled)
                                    {
                                        strContent = "区域组十防区1边界";
                                        iProgressValue = 46;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (ps.caseset[10].bEnabled)
                                    {
                                        strContent = "区域组十一防区1边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled)
                                    {
                                        strContent = "区域组十二防区1边界";
                                        iProgressValue = 52;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled)
                                    {
                                        strContent = "区域组十三防区1边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled)
                                    {
                                        strContent = "区域组十四防区1边界";
                                        iProgressValue = 58;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled)
                                    {
                                        strContent = "区域组十五防区1边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled)
                                    {
                                        strContent = "区域组十六防区1边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = 67;
                                        CommunicationClose();
                                    }
                                }
                                else
                                    serialPortDownloadProtectZone(9, 3);
                                break;
                            // Group 10 uses stages 46 to 48, with expected bytes 0xa0, 0xaf and
                            // 0x9c. Each case carries its own literal, so a table-driven rewrite
                            // must copy these values exactly as they stand rather than compute
                            // them from the group number.
                            case 46:
                                if (bDatasRead[1] == 0xa0)
                                {
                                    strContent = "区域组十防护区2边界";
                                    iProgressValue = 47;
                                    serialPortDownloadProtectZone(10, 2);
                                }
                                else
                                    serialPortDownloadProtectZone(10, 1);
                                break;
                            case 47:
                                if (bDatasRead[1] == 0xaf)
                                {
                                    strContent = "区域组十防护区3边界";
                                    iProgressValue = 48;
                                    serialPortDownloadProtectZone(10, 3);
                                }
                                else
                                    serialPortDownloadProtectZone(10, 2);
                                break;
                            // Stage 48 ends group 10. The search starts at caseset[10], which is
                            // group 11 at stage 49.
                            case 48:
                                if (bDatasRead[1] == 0x9c)
                                {
                                    if (ps.caseset[10].bEnabled)
                                    {
                                        strContent = "区域组十一防区1边界";
                                        iProgressValue = 49;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (ps.caseset[11].bEnabled)
                                    {
                                        strContent = "区域组十二防区1边界";
                                        iProgressValue = 52;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled)
                                    {
                                        strContent = "区域组十三防区1边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled)
                                    {
                                        strContent = "区域组十四防区1边界";
                                        iProgressValue = 58;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled)
                                    {
                                        strContent = "区域组十五防区1边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled)
                                    {
                                        strContent = "区域组十六防区1边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = 67;
                                        CommunicationClose();
                                    }
                                }
                                else
                                    serialPortDownloadProtectZone(10, 3);
                                break;
                            // Group 11 uses stages 49 to 51, expecting 0xbe, 0xbf and 0xbd.
                            case 49:
                                if (bDatasRead[1] == 0xbe)
                                {
                                    strContent = "区域组十一防护区2边界";
                                    iProgressValue = 50;
                                    serialPortDownloadProtectZone(11, 2);
                                }
                                else
                                    serialPortDownloadProtectZone(11, 1);
                                break;
                            case 50:
                                if (bDatasRead[1] == 0xbf)
                                {
                                    strContent = "区域组十一防护区3边界";
                                    iProgressValue = 51;
                                    serialPortDownloadProtectZone(11, 3);
                                }
                                else
                                    serialPortDownloadProtectZone(11, 2);
                                break;
                            // Stage 51 ends group 11. The search starts at caseset[11], which is
                            // group 12 at stage 52.
                            case 51:
                                if (bDatasRead[1] == 0xbd)
                                {
                                    if (ps.caseset[11].bEnabled)
                                    {
                                        strContent = "区域组十二防区1边界";
                                        iProgressValue = 52;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (ps.caseset[12].bEnabled)
                                    {
                                        strContent = "区域组十三防区1边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled)
                                    {
                                        strContent = "区域组十四防区1边界";
                                        iProgressValue = 58;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled)
                                    {
                                        strContent = "区域组十五防区1边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled)
                                    {
                                        strContent = "区域组十六防区1边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = 67;
                                        CommunicationClose();
                                    }
                                }
                                else
                                    serialPortDownloadProtectZone(11, 3);
                                break;
                            // Group 12 uses stages 52 to 54, expecting 0xce, 0xcf and 0xcd.
                            case 52:
                                if (bDatasRead[1] == 0xce)
                                {
                                    strContent = "区域组十二防护区2边界";
                                    iProgressValue = 53;
                                    serialPortDownloadProtectZone(12, 2);
                                }
                                else
                                    serialPortDownloadProtectZone(12, 1);
                                break;
                            case 53:
                                if (bDatasRead[1] == 0xcf)
                                {
                                    strContent = "区域组十二防护区3边界";
                                    iProgressValue = 54;
                                    serialPortDownloadProtectZone(12, 3);
                                }
                                else
                                    serialPortDownloadProtectZone(12, 2);
                                break;
                            // Stage 54 ends group 12. Only caseset[12] to caseset[15] remain to be
                            // checked before closing.
                            case 54:
                                if (bDatasRead[1] == 0xcd)
                                {
                                    if (ps.caseset[12].bEnabled)
                                    {
                                        strContent = "区域组十三防区1边界";
                                        iProgressValue = 55;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (ps.caseset[13].bEnabled)
                                    {
                                        strContent = "区域组十四防区1边界";
                                        iProgressValue = 58;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled)
                                    {
                                        strContent = "区域组十五防区1边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled)
                                    {
                                        strContent = "区域组十六防区1边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = 67;
                                        CommunicationClose();
                                    }
                                }
                                else
                                    serialPortDownloadProtectZone(12, 3);
                                break;
                            // Group 13 uses stages 55 to 57, expecting 0xde, 0xdf and 0xdd.
                            case 55:
                                if (bDatasRead[1] == 0xde)
                                {
                                    strContent = "区域组十三防护区2边界";
                                    iProgressValue = 56;
                                    serialPortDownloadProtectZone(13, 2);
                                }
                                else
                                    serialPortDownloadProtectZone(13, 1);
                                break;
                            case 56:
                                if (bDatasRead[1] == 0xdf)
                                {
                                    strContent = "区域组十三防护区3边界";
                                    iProgressValue = 57;
                                    serialPortDownloadProtectZone(13, 3);
                                }
                                else
                                    serialPortDownloadProtectZone(13, 2);
                                break;
                            // Stage 57 ends group 13. Three flags remain to be checked:
                            // caseset[13], caseset[14] and caseset[15].
                            case 57:
                                if (bDatasRead[1] == 0xdd)
                                {
                                    if (ps.caseset[13].bEnabled)
                                    {
                                        strContent = "区域组十四防区1边界";
                                        iProgressValue = 58;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (ps.caseset[14].bEnabled)
                                    {
                                        strContent = "区域组十五防区1边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled)
                                    {
                                        strContent = "区域组十六防区1边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = 67;
                                        CommunicationClose();
                                    }
                                }
                                else
                                    serialPortDownloadProtectZone(13, 3);
                                break;
                            // Group 14 uses stages 58 to 60, expecting 0xe0, 0xef and 0xed exactly
                            // as written.
                            case 58:
                                if (bDatasRead[1] == 0xe0)
                                {
                                    strContent = "区域组十四防护区2边界";
                                    iProgressValue = 59;
                                    serialPortDownloadProtectZone(14, 2);
                                }
                                else
                                    serialPortDownloadProtectZone(14, 1);
                                break;
                            case 59:
                                if (bDatasRead[1] == 0xef)
                                {
                                    strContent = "区域组十四防护区3边界";
                                    iProgressValue = 60;
                                    serialPortDownloadProtectZone(14, 3);
                                }
                                else
                                    serialPortDownloadProtectZone(14, 2);
                                break;
                            // Stage 60 ends group 14. If caseset[14] and caseset[15] are both
                            // false, it goes straight to closing.
                            case 60:
                                if (bDatasRead[1] == 0xed)
                                {
                                    if (ps.caseset[14].bEnabled)
                                    {
                                        strContent = "区域组十五防区1边界";
                                        iProgressValue = 61;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (ps.caseset[15].bEnabled)
                                    {
                                        strContent = "区域组十六防区1边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = 67;
                                        CommunicationClose();
                                    }
                                }
                                else
                                    serialPortDownloadProtectZone(14, 3);
                                break;
                            // Group 15 uses stages 61 to 63, expecting 0xfe, 0xff and 0xfd.
                            case 61:
                                if (bDatasRead[1] == 0xfe)
                                {
                                    strContent = "区域组十五防护区2边界";
                                    iProgressValue = 62;
                                    serialPortDownloadProtectZone(15, 2);
                                }
                                else
                                    serialPortDownloadProtectZone(15, 1);
                                break;
                            case 62:
                                if (bDatasRead[1] == 0xff)
                                {
                                    strContent = "区域组十五防护区3边界";
                                    iProgressValue = 63;
                                    serialPortDownloadProtectZone(15, 3);
                                }
                                else
                                    serialPortDownloadProtectZone(15, 2);
                                break;
                            // Stage 63 ends group 15. Only group 16's flag is left to check.
                            case 63:
                                if (bDatasRead[1] == 0xfd)
                                {
                                    // If group 16 is disabled, the run closes right after group
                                    // 15.
                                    if (ps.caseset[15].bEnabled)
                                    {
                                        strContent = "区域组十六防区1边界";
                                        iProgressValue = 64;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        strContent = "配置完成";
                                        iProgressValue = 67;
                                        CommunicationClose();
                                    }
                                }
                                else
                                    serialPortDownloadProtectZone(15, 3);
                                break;
                            // Group 16 uses stages 64 to 66, expecting 0x0e, 0x0f and 0x0d. Stage
                            // 64 = 19 + 3 × 15 is also the stage that every cascade picks for
                            // caseset[15].
                            case 64:
                                if (bDatasRead[1] == 0x0e)
                                {
                                    strContent = "区域组十六防护区2边界";
                                    iProgressValue = 65;
                                    serialPortDownloadProtectZone(16, 2);
                                }
                                else
                                    serialPortDownloadProtectZone(16, 1);
                                break;
                            case 65:
                                if (bDatasRead[1] == 0x0f)
                                {
                                    strContent = "区域组十六防护区3边界";
                                    iProgressValue = 66;
                                    serialPortDownloadProtectZone(16, 3);
                                }
                                else
                                    serialPortDownloadProtectZone(16, 2);
                                break;
                            // Stage 66 has no flag to check. Group 16 is the last group, so a
                            // match always closes the run.
                            case 66:
                                if (bDatasRead[1] == 0x0d)
                                {
                                    strContent = "配置完成";
                                    iProgressValue = 67;
                                    // Sends the closing request. Its reply is handled by the final
                                    // branch of this method, now that iProgressValue is 67.
                                    CommunicationClose();
                                }
                                else
                                    serialPortDownloadProtectZone(16, 3);
                                break;
                        }
                    }
                    else
                    {
                        // A failed check in the zone range clears both buffers the same way as in
                        // setup, but the resend length is different.
                        serialPort1.DiscardOutBuffer();
                        serialPort1.DiscardInBuffer();
                        // Resends 1086 bytes of bsnd. This repeats a zone request only if bsnd
                        // still holds it. If bsnd is shorter than 1086 bytes, Write throws
                        // ArgumentException and the catch ends the run with the error text.
                        serialPort1.Write(bsnd, 0, 1086);
                    }
                }
                else
                {
                    // Any stage of 67 or more lands here. In this method, 67 is the highest value
                    // ever assigned, used after the last group or when no group is enabled.
                    bCheckResult = CheckData(bDatasRead);
                    if (bCheckResult)
                    {
                        // 0x66 is the only reply that finishes the run successfully.
                        if (bDatasRead[1] == 0x66)
                        {
                            // Both outcomes report the end of the run by setting iCommunictionMode
                            // to 2 and bDone: success here, and the exception path below. Only
                            // strTranslateResult tells them apart.
                            iCommunictionMode = 2;
                            strTranslateResult = "配置成功！";
                            // On both the success path and the error path, bDone is set after the
                            // mode and the result text.
                            bDone = true;
                        }
                        else
                        {
                            // Any other valid frame calls CommunicationClose again without
                            // changing the stage. The next reply is therefore again tested for
                            // 0x66.
                            CommunicationClose();
                        }
                    }
                    else
                    {
                        // A failed check at closing clears both buffers before resending, the same
                        // as in the other two ranges.
                        serialPort1.DiscardOutBuffer();
                        serialPort1.DiscardInBuffer();
                        // Resends 8 bytes of bsnd. The closing stage uses the same retry length as
                        // setup, not the zone length.
                        serialPort1.Write(bsnd, 0, 8);
                    }
                }
            }
            catch
            {
                // The exception path sets the same end-of-run fields as success. iProgressValue is
                // not reset here, so it still holds the stage where the exception happened.
                iCommunictionMode = 2;
                // This text is the only thing that separates this outcome from success. No
                // exception detail is kept.
                strTranslateResult = "读取数据异常！";
                // Ends the run even when the exception came from a helper called after
                // iProgressValue had already been advanced.
                bDone = true;
            }
        }
    }
}
