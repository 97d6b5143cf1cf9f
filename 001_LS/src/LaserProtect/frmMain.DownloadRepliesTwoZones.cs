/*
 * Advances a configuration download to the scanner by one reply at a time. Each call takes the
 * first 8-byte frame that starts with 0xaa from the bytes just read, lets CheckData accept or
 * reject it, and compares its second byte with the reply expected at the current iProgressValue.
 * An expected reply moves iProgressValue on, sets the status label in strContent and sends the
 * next frame through SampleFrequent, operateMode, CaseAvtice or serialPortDownloadProtectZone. A
 * wrong reply calls the sender for the same step once more, and a rejected frame causes the
 * contents of bsnd to be written again. The order is connection test, sampling, operating mode,
 * the sixteen group headers, then protection and warning boundaries only for groups whose
 * ps.caseset entry is enabled, then a final check. Everything that carries over between calls
 * lives in form fields, chiefly iProgressValue, bsnd and serialPort1, and the outcome is left in
 * iCommunictionMode, strTranslateResult and bDone.
 */
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.Sockets;
using System.Management;
using System.Drawing.Drawing2D;


namespace LaserProtect
{
    public partial class frmMain : Form
    {
        #region serialPortDownload()

        /// <summary>
        /// Handles one reply from the scanner during a configuration download and sends the frame
        /// for the next step. iProgressValue is the step number. Steps 0 to 18 cover the connection
        /// test, sampling, operating mode and the sixteen zone-group headers, and use 8-byte
        /// frames. Steps 19 to 50 carry the protection and warning boundaries. Step 51 and above
        /// wait for the final confirmation. The method returns nothing; the outcome is reported
        /// only through strTranslateResult, iCommunictionMode and bDone.
        /// </summary>
        private void serialPortDownload1(byte[] bDatasHaveRead)
        {
            // Any exception ends the download as a read failure through the catch below. That
            // includes a null read buffer, whose Length access throws, and a Write that throws
            // because bsnd is shorter than the count being resent.
            try
            {
                // The scan position is declared before the loop and reset to 0 by the for
                // statement on every call. A frame start seen in an earlier read is therefore not
                // remembered, and each call looks only at the bytes passed in this time.
                int i;
                // A new buffer is allocated on every call, so nothing from an earlier reply
                // carries over. If no start byte is found, the buffer keeps its initial contents
                // and is still passed to CheckData below.
                byte[] bDatasHaveGot = new byte[8];


                // The bound Length - 7 keeps i + 7 inside the array, so the 8-byte copy never runs
                // past the end. For example, 10 bytes scan start positions 0 to 2, and a start at
                // 2 copies indexes 2 to 9. A read shorter than 8 bytes does not enter the loop at
                // all.
                for (i = 0; i < bDatasHaveRead.Length - 7; i++)
                {
                    // The first 0xaa found is taken as the start of the frame, and the scan stops
                    // there. Bytes before it are skipped. A stray 0xaa ahead of the real frame
                    // would shift the 8-byte slice, and CheckData then decides whether that slice
                    // is accepted.
                    if (bDatasHaveRead[i] == 0xaa)//帧头为AA
                    {
                        // j is the offset within the candidate frame and runs from 0 to 7. Because
                        // copying starts at the 0xaa byte, bDatasHaveGot[0] is that start byte and
                        // bDatasHaveGot[1] is the reply code that the steps below read. For
                        // example, with a 9-byte read whose second byte is 0xaa, the scan stops at
                        // i = 1, bytes 1 to 8 are copied, and the byte right after 0xaa becomes
                        // the reply code.
                        for (int j = 0; j < 8; j++)
                        {
                            // Copies bytes i to i + 7. The loop bound guarantees that all eight
                            // positions exist.
                            bDatasHaveGot[j] = (byte)bDatasHaveRead[i + j];
                        }
                        // Only one frame per call is examined. Any further frames in the same read
                        // are ignored and are not kept for the next call.
                        break;
                    }
                }

                // The step range decides how a rejected frame is resent. Below 19 the first 8
                // bytes of bsnd go out again. From 19 to 50 the full 1086 bytes go out. From 51
                // on, 8 bytes go out again. Moving a step across these boundaries changes how much
                // is resent.
                if (this.iProgressValue < 19)
                {
                    // Index 1 is examined only after CheckData accepts the whole slice, and the
                    // step number alone selects the constant it must equal. A valid frame meant
                    // for another step therefore counts as a wrong reply. In that case the current
                    // step's frame is sent again and the step stays where it is.
                    if (CheckData(bDatasHaveGot))//帧校验
                    {
                        // Header steps advance by exactly one. In each case from 3 to 17, step k
                        // accepts the reply to CaseAvtice(k - 3) and then sends CaseAvtice(k - 2).
                        // For example, step 9 accepts 0x7a for group seven and sends CaseAvtice(7)
                        // for group eight. A wrong reply sends CaseAvtice(k - 3) again.
                        switch (this.iProgressValue)
                        {
                            // For a download to begin with the connection test, iProgressValue
                            // must already be 0 when the first reply arrives, because nothing in
                            // this method sets it to 0. TransferStart appears only in this case,
                            // which makes it the sender for step 0.
                            case 0:														//与上位机连接测试
                                // 0x55 is the reply accepted for the connection test. Any other
                                // frame that passes the check restarts the test through
                                // TransferStart rather than moving on.
                                if (bDatasHaveGot[1] == 0x55)
                                {
                                    // The step is advanced before the next frame is written, so
                                    // the reply to that frame is checked against the new step and
                                    // not the one just finished.
                                    this.iProgressValue += 1;
                                    // In this method strContent is only written and never cleared.
                                    // The catch at the end leaves it alone, so if a later send
                                    // throws, it still holds the label of the step that was
                                    // running when the exception occurred.
                                    this.strContent = "采样次数配置";
                                    // The status text is set before the send, so it names the step
                                    // now in progress and not the one just acknowledged.
                                    SampleFrequent();//采样配置
                                }
                                else
                                {
                                    // Only the connection test is repeated. Nothing after it has
                                    // been sent yet at this step.
                                    TransferStart();
                                }

                                break;
                            // Step 1 can be entered only from case 0 after 0x55 arrives, because
                            // no other branch in this method gives iProgressValue the value 1.
                            case 1:														//采样次数配置
                                // 0xa1 is the reply accepted for the sampling setting.
                                if (bDatasHaveGot[1] == 0xa1)
                                {
                                    // Adding one to 1 gives 2, so the reply to the operating-mode
                                    // frame sent two lines below is matched by case 2 and not by
                                    // this case.
                                    this.iProgressValue += 1;
                                    this.strContent = "操作模式配置";
                                    // operateMode is called only after both the step and the label
                                    // have been updated. If it throws, the catch reports a read
                                    // failure while iProgressValue already reads 2.
                                    operateMode();//操作模式配置
                                }
                                else
                                {
                                    // The sampling frame is rebuilt and sent again. The step stays
                                    // at 1 until 0xa1 arrives.
                                    SampleFrequent();
                                }
                                break;
                            // Success here is the only path in this method from the fixed settings
                            // into the zone-group headers. A failure keeps resending operateMode,
                            // so the headers are never sent until the operating-mode reply
                            // matches.
                            case 2:														//操作模式配置
                                // The operating-mode reply is compared with the field
                                // iInfoRunStatusBit, not a constant. Whatever that field holds
                                // when this reply arrives is the only value that advances the
                                // step.
                                if (bDatasHaveGot[1] == this.iInfoRunStatusBit)
                                {
                                    // The step moves to 3, the first header step. From here to 18
                                    // each success adds one, so group n's header reply is checked
                                    // at step n + 2. Group one is checked at 3 and group sixteen
                                    // at 18.
                                    this.iProgressValue += 1;
                                    this.strContent = "区域组一配置";
                                    // CaseAvtice takes the zero-based group index, so group one is
                                    // CaseAvtice(0).
                                    CaseAvtice(0);
                                }
                                else
                                {
                                    // The operating-mode frame is rebuilt and sent again. The step
                                    // stays at 2 until the reply matches iInfoRunStatusBit.
                                    operateMode();
                                }
                                break;
                            // The reply expected for a zone-group header has the group number in
                            // the high nibble and 0xa in the low nibble. Group one is 0x1a and
                            // group twelve is 0xca. Group sixteen wraps to 0x0a. Group three
                            // is 0x3a.
                            case 3:														//区域组一配置
                                // 0x1a is 26 in decimal, with group one in the high nibble and 0xa
                                // below it. Group one's boundary replies later are 30 (0x1e) and
                                // 31 (0x1f). All three of its replies share the high nibble and
                                // differ only in the low one.
                                if (bDatasHaveGot[1] == 0x1a)
                                {
                                    // The step becomes 4, where 0x2a for group two is expected
                                    // next.
                                    this.iProgressValue += 1;
                                    this.strContent = "区域组二配置";
                                    // Group one's header was accepted with 0x1a; group two's
                                    // header, at index 1, goes out next.
                                    CaseAvtice(1);
                                }
                                else
                                {
                                    // A valid frame with any other reply byte at step 3 resends
                                    // group one's header, index 0. The step does not move back to
                                    // 2, so the operating mode is not sent again.
                                    CaseAvtice(0);
                                }
                                break;
                            // Step 4 is group two's header step, n + 2 with n = 2.
                            case 4:														//区域组二配置
                                // 0x2a is 42. Group two's boundary replies later are 46 (0x2e) and
                                // 47 (0x2f), so one byte value never serves two purposes within a
                                // group.
                                if (bDatasHaveGot[1] == 0x2a)
                                {
                                    this.iProgressValue += 1;
                                    this.strContent = "区域组三配置";
                                    // Index 2 is group three's header. Its reply, 0x3a or 58, is
                                    // matched next by case 5.
                                    CaseAvtice(2);
                                }
                                else
                                {
                                    // A wrong reply at step 4 sends index 1 again, which is the
                                    // header whose reply is still awaited.
                                    CaseAvtice(1);
                                }
                                break;
                            case 5:														//区域组三配置
                                // Group three's header reply is 0x3a. Like every other header
                                // step, it compares against a fixed byte.
                                if (bDatasHaveGot[1] == 0x3a)
                                {
                                    this.iProgressValue += 1;
                                    this.strContent = "区域组四配置";
                                    // Group four's header, index 3, is checked next at step 6
                                    // against 0x4a, which is 74.
                                    CaseAvtice(3);
                                }
                                else
                                {
                                    CaseAvtice(2);
                                }
                                break;
                            // Step 6 is group four's header step, 4 + 2.
                            case 6:														//区域组四配置
                                // 0x4a is 74. Group four's boundary replies at steps 25 and 26 are
                                // 78 (0x4e) and 79 (0x4f).
                                if (bDatasHaveGot[1] == 0x4a)
                                {
                                    this.iProgressValue += 1;
                                    this.strContent = "区域组五配置";
                                    // Index 4 sends group five's header. Its reply, 0x5a or 90, is
                                    // checked at step 7.
                                    CaseAvtice(4);
                                }
                                else
                                {
                                    CaseAvtice(3);
                                }
                                break;
                            case 7:														//区域组五配置
                                // 0x5a is 90. The same group's boundary replies at steps 27 and 28
                                // are 94 (0x5e) and 95 (0x5f).
                                if (bDatasHaveGot[1] == 0x5a)
                                {
                                    this.iProgressValue += 1;
                                    this.strContent = "区域组六配置";
                                    CaseAvtice(5);
                                }
                                else
                                {
                                    CaseAvtice(4);
                                }
                                break;
                            // Step 8 is group six's header step.
                            case 8:														//区域组六配置
                                // 0x6a is 106. Group six's boundary replies at steps 29 and 30 are
                                // 110 (0x6e) and 111 (0x6f).
                                if (bDatasHaveGot[1] == 0x6a)
                                {
                                    this.iProgressValue += 1;
                                    this.strContent = "区域组七配置";
                                    CaseAvtice(6);
                                }
                                else
                                {
                                    CaseAvtice(5);
                                }
                                break;
                            case 9:														//区域组七配置
                                // 0x7a is 122. Group seven's boundary replies at steps 31 and 32
                                // are 126 (0x7e) and 127 (0x7f).
                                if (bDatasHaveGot[1] == 0x7a)
                                {
                                    this.iProgressValue += 1;
                                    this.strContent = "区域组八配置";
                                    CaseAvtice(7);
                                }
                                else
                                {
                                    CaseAvtice(6);
                                }
                                break;
                            // Step 10 is group eight's header step, 8 + 2.
                            case 10:													//区域组八配置
                                // 0x8a is 138. Group eight's boundary replies at steps 33 and 34
                                // are 142 (0x8e) and 143 (0x8f).
                                if (bDatasHaveGot[1] == 0x8a)
                                {
                                    this.iProgressValue += 1;
                                    this.strContent = "区域组九配置";
                                    CaseAvtice(8);
                                }
                                else
                                {
                                    CaseAvtice(7);
                                }
                                break;
                            // Step 11 is group nine's header step.
                            case 11:													//区域组九配置
                                // 0x9a is 154. Boundary replies 158 (0x9e) and 159 (0x9f) follow
                                // for group nine at steps 35 and 36.
                                if (bDatasHaveGot[1] == 0x9a)
                                {
                                    this.iProgressValue += 1;
                                    this.strContent = "区域组十配置";
                                    CaseAvtice(9);
                                }
                                else
                                {
                                    CaseAvtice(8);
                                }
                                break;
                            case 12:													//区域组十配置
                                // The reply for group ten is 0xaa, the same value as the frame
                                // start byte. The scan stops at the first 0xaa, so a 0xaa at index
                                // 1 stays inside the slice and is read as the reply byte.
                                if (bDatasHaveGot[1] == 0xaa)
                                {
                                    // The step becomes 13. Group ten's boundary replies at steps
                                    // 37 and 38 are 160 (0xa0) and 175 (0xaf).
                                    this.iProgressValue += 1;
                                    this.strContent = "区域组十一配置";
                                    CaseAvtice(10);
                                }
                                else
                                {
                                    CaseAvtice(9);
                                }
                                break;
                            // Step 13 is group eleven's header step.
                            case 13:													//区域组十一配置
                                // 0xba is 186. Group eleven's boundary replies at steps 39 and 40
                                // are 190 (0xbe) and 191 (0xbf).
                                if (bDatasHaveGot[1] == 0xba)
                                {
                                    this.iProgressValue += 1;
                                    this.strContent = "区域组十二配置";
                                    CaseAvtice(11);
                                }
                                else
                                {
                                    CaseAvtice(10);
                                }
                                break;
                            // Step 14 is group twelve's header step.
                            case 14:													//区域组十二配置
                                // 0xca is 202. Group twelve's boundary replies at steps 41 and 42
                                // are 206 (0xce) and 207 (0xcf).
                                if (bDatasHaveGot[1] == 0xca)
                                {
                                    this.iProgressValue += 1;
                                    this.strContent = "区域组十三配置";
                                    CaseAvtice(12);
                                }
                                else
                                {
                                    CaseAvtice(11);
                                }
                                break;
                            // Step 15 is group thirteen's header step.
                            case 15:													//区域组十三配置
                                // 0xda is 218. Group thirteen's boundary replies at steps 43 and
                                // 44 are 222 (0xde) and 223 (0xdf).
                                if (bDatasHaveGot[1] == 0xda)
                                {
                                    this.iProgressValue += 1;
                                    this.strContent = "区域组十四配置";
                                    CaseAvtice(13);
                                }
                                else
                                {
                                    CaseAvtice(12);
                                }
                                break;
                            // Step 16 is group fourteen's header step.
                            case 16:													//区域组十四配置
                                // 0xea is 234. Group fourteen's boundary replies at steps 45 and
                                // 46 are 224 (0xe0) and 239 (0xef).
                                if (bDatasHaveGot[1] == 0xea)
                                {
                                    this.iProgressValue += 1;
                                    this.strContent = "区域组十五配置";
                                    CaseAvtice(14);
                                }
                                else
                                {
                                    CaseAvtice(13);
                                }
                                break;
                            // Step 17 is group fifteen's header step, 15 + 2.
                            case 17:													//区域组十五配置
                                // 0xfa is 250, the last header reply below 256. Group fifteen's
                                // boundary replies at steps 47 and 48 are 254 (0xfe) and 255
                                // (0xff).
                                if (bDatasHaveGot[1] == 0xfa)
                                {
                                    this.iProgressValue += 1;
                                    this.strContent = "区域组十六配置";
                                    // Group sixteen's header goes out with index 15. Its reply is
                                    // handled in case 18.
                                    CaseAvtice(15);
                                }
                                else
                                {
                                    // Index 14 is resent, and the step stays at 17 until 0xfa
                                    // arrives in a valid frame.
                                    CaseAvtice(14);
                                }
                                break;
                            // Step 18 is the only way out of the header phase. On success it
                            // assigns the next step directly instead of adding one, because the
                            // next step depends on which groups are enabled.
                            case 18:													//区域组十六配置
                                // Group sixteen's header reply is 0x0a, which is the nibble
                                // pattern wrapped past 0xfa. After it the download leaves the
                                // header phase and jumps straight into the boundary phase.
                                if (bDatasHaveGot[1] == 0x0a)
                                {
                                    // Boundaries are sent only for enabled groups, starting with
                                    // the lowest enabled one. caseset index k belongs to group k +
                                    // 1, whose protection step is 17 + 2(k + 1). For example,
                                    // caseset[4] is group five, with step 27. Disabled groups are
                                    // skipped entirely and get no boundary frames.
                                    if (this.ps.caseset[0].bEnabled == true)
                                    {
                                        // In each branch the label comes first, then the step and
                                        // the threshold, and the send comes last. If the send
                                        // throws, the catch runs with the step already set to the
                                        // chosen group's protection step.
                                        this.strContent = "区域组一保护区边界";
                                        // Group one enters the boundary phase at step 19, its
                                        // protection step.
                                        this.iProgressValue = 19;
                                        // The threshold is set here on entry to the boundary phase
                                        // and nowhere in cases 20 to 50. It therefore stays at
                                        // 1086 for every later boundary frame, and nothing in this
                                        // method sets it back.
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        // serialPortDownloadProtectZone takes a one-based group
                                        // number, while CaseAvtice above takes a zero-based index.
                                        // Group one is CaseAvtice(0) but
                                        // serialPortDownloadProtectZone(1, 1). The second argument
                                        // is 1 at every protection step and 2 at every warning
                                        // step.
                                        serialPortDownloadProtectZone(1, 1);
                                    }
                                    else if (this.ps.caseset[1].bEnabled == true)
                                    {
                                        this.strContent = "区域组二保护区边界";
                                        this.iProgressValue = 21;
                                        // SerialPort raises DataReceived only once this many bytes
                                        // are waiting in its input buffer. The threshold is raised
                                        // to 1086 when the boundary phase starts.
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        // Group two starts at step 21. Steps 19 and 20, which
                                        // belong to group one, are skipped because group one is
                                        // disabled.
                                        serialPortDownloadProtectZone(2, 1);
                                    }
                                    else if (this.ps.caseset[2].bEnabled == true)
                                    {
                                        // Groups one and two are disabled on this path, so group
                                        // three begins at step 23 and steps 19 to 22 are never
                                        // visited.
                                        this.strContent = "区域组三保护区边界";
                                        this.iProgressValue = 23;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(3, 1);
                                    }
                                    else if (this.ps.caseset[3].bEnabled == true)
                                    {
                                        // With groups one to three disabled, group four begins at
                                        // step 25, which is 17 + 2 × 4.
                                        this.strContent = "区域组四保护区边界";
                                        this.iProgressValue = 25;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(4, 1);
                                    }
                                    else if (this.ps.caseset[4].bEnabled == true)
                                    {
                                        // When group five is the first enabled group, it begins at
                                        // step 27. Its entry is caseset[4] and its header index
                                        // was 4 as well.
                                        this.strContent = "区域组五保护区边界";
                                        this.iProgressValue = 27;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(5, 1);
                                    }
                                    else if (this.ps.caseset[5].bEnabled == true)
                                    {
                                        this.strContent = "区域组六保护区边界";
                                        this.iProgressValue = 29;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(6, 1);
                                    }
                                    else if (this.ps.caseset[6].bEnabled == true)
                                    {
                                        this.strContent = "区域组七保护区边界";
                                        this.iProgressValue = 31;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (this.ps.caseset[7].bEnabled == true)
                                    {
                                        this.strContent = "区域组八保护区边界";
                                        this.iProgressValue = 33;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (this.ps.caseset[8].bEnabled == true)
                                    {
                                        // Group nine begins at step 35 when caseset[0] to
                                        // caseset[7] are all false.
                                        this.strContent = "区域组九保护区边界";
                                        this.iProgressValue = 35;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (this.ps.caseset[9].bEnabled == true)
                                    {
                                        // Group ten's entry is caseset[9], and it begins at step
                                        // 37.
                                        this.strContent = "区域组十保护区边界";
                                        this.iProgressValue = 37;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (this.ps.caseset[10].bEnabled == true)
                                    {
                                        // Group eleven begins at step 39, where the protection
                                        // reply checked is 190.
                                        this.strContent = "区域组十一保护区边界";
                                        this.iProgressValue = 39;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (this.ps.caseset[11].bEnabled == true)
                                    {
                                        this.strContent = "区域组十二保护区边界";
                                        this.iProgressValue = 41;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (this.ps.caseset[12].bEnabled == true)
                                    {
                                        // Group thirteen begins at step 43. Only three groups can
                                        // follow it, so at most three more searches happen.
                                        this.strContent = "区域组十三保护区边界";
                                        this.iProgressValue = 43;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (this.ps.caseset[13].bEnabled == true)
                                    {
                                        this.strContent = "区域组十四保护区边界";
                                        this.iProgressValue = 45;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (this.ps.caseset[14].bEnabled == true)
                                    {
                                        // Group fifteen begins at step 47. After its warning reply
                                        // at step 48, only caseset[15] is still checked.
                                        this.strContent = "区域组十五保护区边界";
                                        this.iProgressValue = 47;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (this.ps.caseset[15].bEnabled == true)
                                    {
                                        // Group sixteen's protection step is 49, the last odd
                                        // boundary step.
                                        this.strContent = "区域组十六保护区边界";
                                        this.iProgressValue = 49;
                                        serialPort1.ReceivedBytesThreshold = 1086;
                                        // Group sixteen is reached here only when groups one to
                                        // fifteen are all disabled, so the download sends just one
                                        // group's boundaries.
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                }
                                else
                                {
                                    // A wrong reply after group sixteen's header resends only that
                                    // header. The earlier groups are not repeated.
                                    CaseAvtice(15);
                                }
                                break;
                            // A header-range step with no matching case does the same: a valid
                            // frame is consumed, nothing is sent, and the step is unchanged.
                            default:
                                // Every step from 0 to 18 has its own case, so in this range only
                                // a negative iProgressValue reaches the default.
                                break;

                        }
                    }
                    else//帧校验失败
                    {
                        // Both buffers are cleared before resending, so a partial or corrupt reply
                        // still waiting in the input buffer cannot trigger another pass through
                        // this method with stale bytes.
                        serialPort1.DiscardInBuffer();
                        // Here input is discarded before output, the reverse of the boundary
                        // branch. Both calls complete before the Write below, so the resent frame
                        // itself is not discarded.
                        serialPort1.DiscardOutBuffer();

                        // The frame goes out again exactly as it is in bsnd and is not rebuilt
                        // here. This differs from a frame that passes the check but carries the
                        // wrong reply byte: in that case the step's own send method is called
                        // again.
                        serialPort1.Write(bsnd, 0, 8);
                    }
                }
                else if (this.iProgressValue < 51)
                {
                    // Replies in the boundary phase are still judged on the same 8-byte slice.
                    // Only the outgoing resend grows to 1086 bytes; the reply format checked here
                    // does not change.
                    if (CheckData(bDatasHaveGot))
                    {
                        // The step number gives the group and the kind. For odd steps (step - 17)
                        // / 2 is the group, and for even steps (step - 18) / 2 is. For example,
                        // step 33 is group eight's protection step and step 34 is its warning
                        // step.
                        switch (this.iProgressValue)
                        {
                            // Boundary steps come in pairs per group. Group n uses step 17 + 2n
                            // for the protection boundary and 18 + 2n for the warning boundary.
                            // Group one is 19 and 20; group sixteen is 49 and 50. Odd steps send
                            // kind 1 and even steps send kind 2 to serialPortDownloadProtectZone.
                            case 19:
                                // The warning reply for group n is (16(n + 1) - 1) mod 256. Group
                                // five gives 95. Group sixteen gives 271 mod 256 = 15. Most
                                // protection replies are one below their warning reply. Groups
                                // ten and fourteen use 160 and 224.
                                if (bDatasHaveGot[1] == 30)
                                {
                                    // The next step is 20. The group-one warning reply is matched
                                    // only by case 20.
                                    this.iProgressValue = 20;
                                    this.strContent = "区域组一告警区边界";
                                    // Kind 2 for the same group is sent next. The group number
                                    // does not change between a group's two boundary steps, so
                                    // group one's warning frame always follows its protection
                                    // frame.
                                    serialPortDownloadProtectZone(1, 2);
                                }
                                else
                                {
                                    // The protection frame is rebuilt through
                                    // serialPortDownloadProtectZone. The raw 1086-byte resend from
                                    // bsnd is used only when CheckData rejects the frame.
                                    serialPortDownloadProtectZone(1, 1);
                                }
                                break;
                            // Step 20 is group one's warning step. Its success branch scans
                            // caseset[1] to caseset[15] in order, the longest search in this
                            // method, and the first enabled entry fixes both the next group and
                            // the next step.
                            case 20:
                                // After a group's warning reply, the search for the next enabled
                                // group starts at caseset[n], which is group n + 1. If none is
                                // enabled, the download is marked complete at step 51 instead.
                                if (bDatasHaveGot[1] == 31)
                                {
                                    // Only groups after the current one are considered. Earlier
                                    // groups were either sent already or skipped as disabled, so
                                    // the download never moves backwards.
                                    if (this.ps.caseset[1].bEnabled == true)
                                    {
                                        this.strContent = "区域组二保护区边界";
                                        // The next step is always the odd protection step of the
                                        // chosen group: 21 for group two, 23 for group three, and
                                        // so on up to 49.
                                        this.iProgressValue = 21;
                                        // Group two's protection reply, checked next at step 21,
                                        // is 46.
                                        serialPortDownloadProtectZone(2, 1);
                                    }
                                    else if (this.ps.caseset[2].bEnabled == true)
                                    {
                                        // Group three is chosen when caseset[1] is false, so steps
                                        // 21 and 22 are skipped.
                                        this.strContent = "区域组三保护区边界";
                                        this.iProgressValue = 23;
                                        serialPortDownloadProtectZone(3, 1);
                                    }
                                    else if (this.ps.caseset[3].bEnabled == true)
                                    {
                                        this.strContent = "区域组四保护区边界";
                                        this.iProgressValue = 25;
                                        serialPortDownloadProtectZone(4, 1);
                                    }
                                    else if (this.ps.caseset[4].bEnabled == true)
                                    {
                                        this.strContent = "区域组五保护区边界";
                                        this.iProgressValue = 27;
                                        serialPortDownloadProtectZone(5, 1);
                                    }
                                    else if (this.ps.caseset[5].bEnabled == true)
                                    {
                                        this.strContent = "区域组六保护区边界";
                                        this.iProgressValue = 29;
                                        serialPortDownloadProtectZone(6, 1);
                                    }
                                    else if (this.ps.caseset[6].bEnabled == true)
                                    {
                                        this.strContent = "区域组七保护区边界";
                                        this.iProgressValue = 31;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (this.ps.caseset[7].bEnabled == true)
                                    {
                                        this.strContent = "区域组八保护区边界";
                                        this.iProgressValue = 33;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (this.ps.caseset[8].bEnabled == true)
                                    {
                                        this.strContent = "区域组九保护区边界";
                                        this.iProgressValue = 35;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (this.ps.caseset[9].bEnabled == true)
                                    {
                                        this.strContent = "区域组十保护区边界";
                                        this.iProgressValue = 37;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (this.ps.caseset[10].bEnabled == true)
                                    {
                                        this.strContent = "区域组十一保护区边界";
                                        this.iProgressValue = 39;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (this.ps.caseset[11].bEnabled == true)
                                    {
                                        this.strContent = "区域组十二保护区边界";
                                        this.iProgressValue = 41;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (this.ps.caseset[12].bEnabled == true)
                                    {
                                        this.strContent = "区域组十三保护区边界";
                                        this.iProgressValue = 43;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (this.ps.caseset[13].bEnabled == true)
                                    {
                                        this.strContent = "区域组十四保护区边界";
                                        this.iProgressValue = 45;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (this.ps.caseset[14].bEnabled == true)
                                    {
                                        this.strContent = "区域组十五保护区边界";
                                        this.iProgressValue = 47;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (this.ps.caseset[15].bEnabled == true)
                                    {
                                        this.strContent = "区域组十六保护区边界";
                                        this.iProgressValue = 49;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Step 51 sends the next reply that passes the check into
                                        // the final branch, where it is reported as success.
                                        this.strContent = "配置传输完毕！";
                                        // Step 51 is one past the highest boundary step, so the
                                        // next call takes the final branch. There, any frame that
                                        // passes CheckData ends the download.
                                        this.iProgressValue = 51;
                                        // CommunicationClose runs after the step has been set to
                                        // 51. If it throws, the catch reports a read failure with
                                        // iProgressValue already at 51.
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    // A wrong reply during a warning step resends only the warning
                                    // boundary of the same group. The protection boundary that was
                                    // already acknowledged is not repeated.
                                    serialPortDownloadProtectZone(1, 2);
                                }
                                break;
                            // Step 21 is group two's protection step, 17 + 2 × 2.
                            case 21:
                                // 46 is 0x2e. On success the step moves to 22 and kind 2 is sent
                                // for group two.
                                if (bDatasHaveGot[1] == 46)
                                {
                                    this.strContent = "区域组二告警区边界";
                                    this.iProgressValue = 22;
                                    // Group two's warning reply, 47, is checked at step 22.
                                    serialPortDownloadProtectZone(2, 2);
                                }
                                else
                                {
                                    // A wrong reply during a protection step resends the same
                                    // group's protection boundary. The step stays at 21 until the
                                    // expected reply arrives.
                                    serialPortDownloadProtectZone(2, 1);
                                }
                                break;
                            // Step 22 is group two's warning step, 18 + 2 × 2. Its search starts
                            // at caseset[2] and never looks at caseset[0] or caseset[1].
                            case 22:
                                if (bDatasHaveGot[1] == 47)
                                {
                                    if (this.ps.caseset[2].bEnabled == true)
                                    {
                                        // From group two's warning reply, the search starts at
                                        // group three, because caseset[2] is group three.
                                        this.strContent = "区域组三保护区边界";
                                        this.iProgressValue = 23;
                                        serialPortDownloadProtectZone(3, 1);
                                    }
                                    else if (this.ps.caseset[3].bEnabled == true)
                                    {
                                        this.strContent = "区域组四保护区边界";
                                        this.iProgressValue = 25;
                                        serialPortDownloadProtectZone(4, 1);
                                    }
                                    else if (this.ps.caseset[4].bEnabled == true)
                                    {
                                        this.strContent = "区域组五保护区边界";
                                        this.iProgressValue = 27;
                                        serialPortDownloadProtectZone(5, 1);
                                    }
                                    else if (this.ps.caseset[5].bEnabled == true)
                                    {
                                        this.strContent = "区域组六保护区边界";
                                        this.iProgressValue = 29;
                                        serialPortDownloadProtectZone(6, 1);
                                    }
                                    else if (this.ps.caseset[6].bEnabled == true)
                                    {
                                        this.strContent = "区域组七保护区边界";
                                        this.iProgressValue = 31;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (this.ps.caseset[7].bEnabled == true)
                                    {
                                        this.strContent = "区域组八保护区边界";
                                        this.iProgressValue = 33;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (this.ps.caseset[8].bEnabled == true)
                                    {
                                        this.strContent = "区域组九保护区边界";
                                        this.iProgressValue = 35;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (this.ps.caseset[9].bEnabled == true)
                                    {
                                        this.strContent = "区域组十保护区边界";
                                        this.iProgressValue = 37;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (this.ps.caseset[10].bEnabled == true)
                                    {
                                        this.strContent = "区域组十一保护区边界";
                                        this.iProgressValue = 39;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (this.ps.caseset[11].bEnabled == true)
                                    {
                                        this.strContent = "区域组十二保护区边界";
                                        this.iProgressValue = 41;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (this.ps.caseset[12].bEnabled == true)
                                    {
                                        this.strContent = "区域组十三保护区边界";
                                        this.iProgressValue = 43;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (this.ps.caseset[13].bEnabled == true)
                                    {
                                        this.strContent = "区域组十四保护区边界";
                                        this.iProgressValue = 45;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (this.ps.caseset[14].bEnabled == true)
                                    {
                                        this.strContent = "区域组十五保护区边界";
                                        this.iProgressValue = 47;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (this.ps.caseset[15].bEnabled == true)
                                    {
                                        this.strContent = "区域组十六保护区边界";
                                        this.iProgressValue = 49;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // This is reached when caseset[2] to caseset[15] are all
                                        // false after group two. The label changes to the
                                        // completion text before CommunicationClose runs.
                                        this.strContent = "配置传输完毕！";
                                        this.iProgressValue = 51;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(2, 2);
                                }
                                break;
                            // Step 23 is group three's protection step, 17 + 2 × 3. 62 is 0x3e.
                            case 23:
                                // Group three's protection reply is 62. Its warning reply in
                                // case 24 is the literal 63.
                                if (bDatasHaveGot[1] == 62)
                                {
                                    this.strContent = "区域组三告警区边界";
                                    this.iProgressValue = 24;
                                    serialPortDownloadProtectZone(3, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(3, 1);
                                }
                                break;
                            // Step 24 is group three's warning step, 18 + 2 × 3. 63 is 0x3f.
                            case 24:
                                // 63 is (16 × 4 - 1), which follows the warning-reply rule for
                                // group three.
                                if (bDatasHaveGot[1] == 63)
                                {
                                    // The search after group three starts at caseset[3], group
                                    // four, and the first enabled group from there on is sent
                                    // next.
                                    if (this.ps.caseset[3].bEnabled == true)
                                    {
                                        this.strContent = "区域组四保护区边界";
                                        this.iProgressValue = 25;
                                        serialPortDownloadProtectZone(4, 1);
                                    }
                                    else if (this.ps.caseset[4].bEnabled == true)
                                    {
                                        this.strContent = "区域组五保护区边界";
                                        this.iProgressValue = 27;
                                        serialPortDownloadProtectZone(5, 1);
                                    }
                                    else if (this.ps.caseset[5].bEnabled == true)
                                    {
                                        this.strContent = "区域组六保护区边界";
                                        this.iProgressValue = 29;
                                        serialPortDownloadProtectZone(6, 1);
                                    }
                                    else if (this.ps.caseset[6].bEnabled == true)
                                    {
                                        this.strContent = "区域组七保护区边界";
                                        this.iProgressValue = 31;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (this.ps.caseset[7].bEnabled == true)
                                    {
                                        this.strContent = "区域组八保护区边界";
                                        this.iProgressValue = 33;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (this.ps.caseset[8].bEnabled == true)
                                    {
                                        this.strContent = "区域组九保护区边界";
                                        this.iProgressValue = 35;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (this.ps.caseset[9].bEnabled == true)
                                    {
                                        this.strContent = "区域组十保护区边界";
                                        this.iProgressValue = 37;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (this.ps.caseset[10].bEnabled == true)
                                    {
                                        this.strContent = "区域组十一保护区边界";
                                        this.iProgressValue = 39;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (this.ps.caseset[11].bEnabled == true)
                                    {
                                        this.strContent = "区域组十二保护区边界";
                                        this.iProgressValue = 41;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (this.ps.caseset[12].bEnabled == true)
                                    {
                                        this.strContent = "区域组十三保护区边界";
                                        this.iProgressValue = 43;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (this.ps.caseset[13].bEnabled == true)
                                    {
                                        this.strContent = "区域组十四保护区边界";
                                        this.iProgressValue = 45;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (this.ps.caseset[14].bEnabled == true)
                                    {
                                        this.strContent = "区域组十五保护区边界";
                                        this.iProgressValue = 47;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (this.ps.caseset[15].bEnabled == true)
                                    {
                                        this.strContent = "区域组十六保护区边界";
                                        this.iProgressValue = 49;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        this.strContent = "配置传输完毕！";
                                        this.iProgressValue = 51;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(3, 2);
                                }
                                break;
                            // Step 25 is group four's protection step.
                            case 25:
                                // 78 is 0x4e. Success moves to step 26 and sends kind 2 for group
                                // four.
                                if (bDatasHaveGot[1] == 78)
                                {
                                    this.strContent = "区域组四告警区边界";
                                    this.iProgressValue = 26;
                                    serialPortDownloadProtectZone(4, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(4, 1);
                                }
                                break;
                            // Step 26 is group four's warning step, and its reply 79 is 0x4f.
                            case 26:
                                if (bDatasHaveGot[1] == 79)
                                {
                                    // The search begins at caseset[4], group five. It reaches
                                    // completion if caseset[4] to caseset[15] are all false.
                                    if (this.ps.caseset[4].bEnabled == true)
                                    {
                                        this.strContent = "区域组五保护区边界";
                                        this.iProgressValue = 27;
                                        serialPortDownloadProtectZone(5, 1);
                                    }
                                    else if (this.ps.caseset[5].bEnabled == true)
                                    {
                                        this.strContent = "区域组六保护区边界";
                                        this.iProgressValue = 29;
                                        serialPortDownloadProtectZone(6, 1);
                                    }
                                    else if (this.ps.caseset[6].bEnabled == true)
                                    {
                                        this.strContent = "区域组七保护区边界";
                                        this.iProgressValue = 31;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (this.ps.caseset[7].bEnabled == true)
                                    {
                                        this.strContent = "区域组八保护区边界";
                                        this.iProgressValue = 33;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (this.ps.caseset[8].bEnabled == true)
                                    {
                                        this.strContent = "区域组九保护区边界";
                                        this.iProgressValue = 35;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (this.ps.caseset[9].bEnabled == true)
                                    {
                                        this.strContent = "区域组十保护区边界";
                                        this.iProgressValue = 37;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (this.ps.caseset[10].bEnabled == true)
                                    {
                                        this.strContent = "区域组十一保护区边界";
                                        this.iProgressValue = 39;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (this.ps.caseset[11].bEnabled == true)
                                    {
                                        this.strContent = "区域组十二保护区边界";
                                        this.iProgressValue = 41;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (this.ps.caseset[12].bEnabled == true)
                                    {
                                        this.strContent = "区域组十三保护区边界";
                                        this.iProgressValue = 43;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (this.ps.caseset[13].bEnabled == true)
                                    {
                                        this.strContent = "区域组十四保护区边界";
                                        this.iProgressValue = 45;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (this.ps.caseset[14].bEnabled == true)
                                    {
                                        this.strContent = "区域组十五保护区边界";
                                        this.iProgressValue = 47;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (this.ps.caseset[15].bEnabled == true)
                                    {
                                        this.strContent = "区域组十六保护区边界";
                                        this.iProgressValue = 49;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        this.strContent = "配置传输完毕！";
                                        this.iProgressValue = 51;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(4, 2);
                                }
                                break;
                            // Step 27 is group five's protection step.
                            case 27:
                                // 94 is 0x5e. Group five was CaseAvtice(4) in the header phase and
                                // is serialPortDownloadProtectZone(5, 1) and (5, 2) here.
                                if (bDatasHaveGot[1] == 94)
                                {
                                    this.strContent = "区域组五告警区边界";
                                    this.iProgressValue = 28;
                                    serialPortDownloadProtectZone(5, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(5, 1);
                                }
                                break;
                            // Step 28 is group five's warning step, with reply 95 (0x5f).
                            case 28:
                                if (bDatasHaveGot[1] == 95)
                                {
                                    // The search starts at caseset[5], group six, whose protection
                                    // step is 29.
                                    if (this.ps.caseset[5].bEnabled == true)
                                    {
                                        this.strContent = "区域组六保护区边界";
                                        this.iProgressValue = 29;
                                        serialPortDownloadProtectZone(6, 1);
                                    }
                                    else if (this.ps.caseset[6].bEnabled == true)
                                    {
                                        this.strContent = "区域组七保护区边界";
                                        this.iProgressValue = 31;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (this.ps.caseset[7].bEnabled == true)
                                    {
                                        this.strContent = "区域组八保护区边界";
                                        this.iProgressValue = 33;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (this.ps.caseset[8].bEnabled == true)
                                    {
                                        this.strContent = "区域组九保护区边界";
                                        this.iProgressValue = 35;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (this.ps.caseset[9].bEnabled == true)
                                    {
                                        this.strContent = "区域组十保护区边界";
                                        this.iProgressValue = 37;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (this.ps.caseset[10].bEnabled == true)
                                    {
                                        this.strContent = "区域组十一保护区边界";
                                        this.iProgressValue = 39;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (this.ps.caseset[11].bEnabled == true)
                                    {
                                        this.strContent = "区域组十二保护区边界";
                                        this.iProgressValue = 41;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (this.ps.caseset[12].bEnabled == true)
                                    {
                                        this.strContent = "区域组十三保护区边界";
                                        this.iProgressValue = 43;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (this.ps.caseset[13].bEnabled == true)
                                    {
                                        this.strContent = "区域组十四保护区边界";
                                        this.iProgressValue = 45;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (this.ps.caseset[14].bEnabled == true)
                                    {
                                        this.strContent = "区域组十五保护区边界";
                                        this.iProgressValue = 47;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (this.ps.caseset[15].bEnabled == true)
                                    {
                                        this.strContent = "区域组十六保护区边界";
                                        this.iProgressValue = 49;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        this.strContent = "配置传输完毕！";
                                        this.iProgressValue = 51;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(5, 2);
                                }
                                break;
                            // Step 29 is group six's protection step, 17 + 2 × 6.
                            case 29:
                                // 110 is 0x6e. On success the step moves to 30 for group six's
                                // warning frame.
                                if (bDatasHaveGot[1] == 110)
                                {
                                    this.strContent = "区域组六告警区边界";
                                    this.iProgressValue = 30;
                                    serialPortDownloadProtectZone(6, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(6, 1);
                                }
                                break;
                            // Step 30 is group six's warning step, and its reply 111 is 0x6f.
                            case 30:
                                if (bDatasHaveGot[1] == 111)
                                {
                                    // The search starts at caseset[6], group seven, whose
                                    // protection step is 31.
                                    if (this.ps.caseset[6].bEnabled == true)
                                    {
                                        this.strContent = "区域组七保护区边界";
                                        this.iProgressValue = 31;
                                        serialPortDownloadProtectZone(7, 1);
                                    }
                                    else if (this.ps.caseset[7].bEnabled == true)
                                    {
                                        this.strContent = "区域组八保护区边界";
                                        this.iProgressValue = 33;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (this.ps.caseset[8].bEnabled == true)
                                    {
                                        this.strContent = "区域组九保护区边界";
                                        this.iProgressValue = 35;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (this.ps.caseset[9].bEnabled == true)
                                    {
                                        this.strContent = "区域组十保护区边界";
                                        this.iProgressValue = 37;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (this.ps.caseset[10].bEnabled == true)
                                    {
                                        this.strContent = "区域组十一保护区边界";
                                        this.iProgressValue = 39;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (this.ps.caseset[11].bEnabled == true)
                                    {
                                        this.strContent = "区域组十二保护区边界";
                                        this.iProgressValue = 41;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (this.ps.caseset[12].bEnabled == true)
                                    {
                                        this.strContent = "区域组十三保护区边界";
                                        this.iProgressValue = 43;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (this.ps.caseset[13].bEnabled == true)
                                    {
                                        this.strContent = "区域组十四保护区边界";
                                        this.iProgressValue = 45;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (this.ps.caseset[14].bEnabled == true)
                                    {
                                        this.strContent = "区域组十五保护区边界";
                                        this.iProgressValue = 47;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (this.ps.caseset[15].bEnabled == true)
                                    {
                                        this.strContent = "区域组十六保护区边界";
                                        this.iProgressValue = 49;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        this.strContent = "配置传输完毕！";
                                        this.iProgressValue = 51;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(6, 2);
                                }
                                break;
                            // Step 31 is group seven's protection step. 126 is 0x7e, and a wrong
                            // reply rebuilds kind 1 for group seven.
                            case 31:
                                if (bDatasHaveGot[1] == 126)
                                {
                                    this.strContent = "区域组七告警区边界";
                                    // Group seven's warning step is 32, which is 18 + 2 × 7.
                                    this.iProgressValue = 32;
                                    serialPortDownloadProtectZone(7, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(7, 1);
                                }
                                break;
                            // Step 32 is group seven's warning step.
                            case 32:
                                if (bDatasHaveGot[1] == 127)
                                {
                                    // The search starts at caseset[7], group eight. If groups
                                    // eight to sixteen are all disabled, the download closes here
                                    // after group seven.
                                    if (this.ps.caseset[7].bEnabled == true)
                                    {
                                        this.strContent = "区域组八保护区边界";
                                        this.iProgressValue = 33;
                                        serialPortDownloadProtectZone(8, 1);
                                    }
                                    else if (this.ps.caseset[8].bEnabled == true)
                                    {
                                        this.strContent = "区域组九保护区边界";
                                        this.iProgressValue = 35;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (this.ps.caseset[9].bEnabled == true)
                                    {
                                        this.strContent = "区域组十保护区边界";
                                        this.iProgressValue = 37;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (this.ps.caseset[10].bEnabled == true)
                                    {
                                        this.strContent = "区域组十一保护区边界";
                                        this.iProgressValue = 39;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (this.ps.caseset[11].bEnabled == true)
                                    {
                                        this.strContent = "区域组十二保护区边界";
                                        this.iProgressValue = 41;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (this.ps.caseset[12].bEnabled == true)
                                    {
                                        this.strContent = "区域组十三保护区边界";
                                        this.iProgressValue = 43;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (this.ps.caseset[13].bEnabled == true)
                                    {
                                        this.strContent = "区域组十四保护区边界";
                                        this.iProgressValue = 45;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (this.ps.caseset[14].bEnabled == true)
                                    {
                                        this.strContent = "区域组十五保护区边界";
                                        this.iProgressValue = 47;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (this.ps.caseset[15].bEnabled == true)
                                    {
                                        this.strContent = "区域组十六保护区边界";
                                        this.iProgressValue = 49;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        this.strContent = "配置传输完毕！";
                                        this.iProgressValue = 51;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    // A wrong reply during group seven's warning step resends kind
                                    // 2 for group seven. 127 is (16 × 8 - 1).
                                    serialPortDownloadProtectZone(7, 2);
                                }
                                break;
                            // Step 33 is group eight's protection step.
                            case 33:
                                // 142 is 0x8e, the protection reply. 143 (0x8f) follows at step
                                // 34.
                                if (bDatasHaveGot[1] == 142)
                                {
                                    this.strContent = "区域组八告警区边界";
                                    this.iProgressValue = 34;
                                    serialPortDownloadProtectZone(8, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(8, 1);
                                }
                                break;
                            // Step 34 is group eight's warning step.
                            case 34:
                                if (bDatasHaveGot[1] == 143)
                                {
                                    // After 143, caseset[8] is checked first. That entry is group
                                    // nine, with protection step 35.
                                    if (this.ps.caseset[8].bEnabled == true)
                                    {
                                        this.strContent = "区域组九保护区边界";
                                        this.iProgressValue = 35;
                                        serialPortDownloadProtectZone(9, 1);
                                    }
                                    else if (this.ps.caseset[9].bEnabled == true)
                                    {
                                        this.strContent = "区域组十保护区边界";
                                        this.iProgressValue = 37;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (this.ps.caseset[10].bEnabled == true)
                                    {
                                        this.strContent = "区域组十一保护区边界";
                                        this.iProgressValue = 39;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (this.ps.caseset[11].bEnabled == true)
                                    {
                                        this.strContent = "区域组十二保护区边界";
                                        this.iProgressValue = 41;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (this.ps.caseset[12].bEnabled == true)
                                    {
                                        this.strContent = "区域组十三保护区边界";
                                        this.iProgressValue = 43;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (this.ps.caseset[13].bEnabled == true)
                                    {
                                        this.strContent = "区域组十四保护区边界";
                                        this.iProgressValue = 45;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (this.ps.caseset[14].bEnabled == true)
                                    {
                                        this.strContent = "区域组十五保护区边界";
                                        this.iProgressValue = 47;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (this.ps.caseset[15].bEnabled == true)
                                    {
                                        this.strContent = "区域组十六保护区边界";
                                        this.iProgressValue = 49;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        this.strContent = "配置传输完毕！";
                                        this.iProgressValue = 51;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(8, 2);
                                }
                                break;
                            // Step 35 is group nine's protection step, and 158 is 0x9e.
                            case 35:
                                if (bDatasHaveGot[1] == 158)
                                {
                                    this.strContent = "区域组九告警区边界";
                                    // Group nine's warning step is 36, which is 18 + 2 × 9. Its
                                    // expected reply, 159, is (16 × 10 - 1).
                                    this.iProgressValue = 36;
                                    serialPortDownloadProtectZone(9, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(9, 1);
                                }
                                break;
                            // Step 36 is group nine's warning step.
                            case 36:
                                if (bDatasHaveGot[1] == 159)
                                {
                                    // The search runs from caseset[9], group ten, so at most seven
                                    // entries remain to check, caseset[9] to caseset[15].
                                    if (this.ps.caseset[9].bEnabled == true)
                                    {
                                        this.strContent = "区域组十保护区边界";
                                        this.iProgressValue = 37;
                                        serialPortDownloadProtectZone(10, 1);
                                    }
                                    else if (this.ps.caseset[10].bEnabled == true)
                                    {
                                        this.strContent = "区域组十一保护区边界";
                                        this.iProgressValue = 39;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (this.ps.caseset[11].bEnabled == true)
                                    {
                                        this.strContent = "区域组十二保护区边界";
                                        this.iProgressValue = 41;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (this.ps.caseset[12].bEnabled == true)
                                    {
                                        this.strContent = "区域组十三保护区边界";
                                        this.iProgressValue = 43;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (this.ps.caseset[13].bEnabled == true)
                                    {
                                        this.strContent = "区域组十四保护区边界";
                                        this.iProgressValue = 45;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (this.ps.caseset[14].bEnabled == true)
                                    {
                                        this.strContent = "区域组十五保护区边界";
                                        this.iProgressValue = 47;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (this.ps.caseset[15].bEnabled == true)
                                    {
                                        this.strContent = "区域组十六保护区边界";
                                        this.iProgressValue = 49;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        this.strContent = "配置传输完毕！";
                                        this.iProgressValue = 51;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(9, 2);
                                }
                                break;
                            // Step 37 is group ten's protection step, 17 + 2 × 10. In hex its
                            // replies are 0xa0 here and 0xaf at step 38.
                            case 37:
                                // Group ten's protection reply is 160. Its warning reply below is
                                // 175, which is (16 × 11 - 1).
                                if (bDatasHaveGot[1] == 160)
                                {
                                    this.strContent = "区域组十告警区边界";
                                    this.iProgressValue = 38;
                                    serialPortDownloadProtectZone(10, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(10, 1);
                                }
                                break;
                            // Step 38 is group ten's warning step.
                            case 38:
                                if (bDatasHaveGot[1] == 175)
                                {
                                    // The search starts at caseset[10], group eleven, whose
                                    // protection step is 39.
                                    if (this.ps.caseset[10].bEnabled == true)
                                    {
                                        this.strContent = "区域组十一保护区边界";
                                        this.iProgressValue = 39;
                                        serialPortDownloadProtectZone(11, 1);
                                    }
                                    else if (this.ps.caseset[11].bEnabled == true)
                                    {
                                        this.strContent = "区域组十二保护区边界";
                                        this.iProgressValue = 41;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (this.ps.caseset[12].bEnabled == true)
                                    {
                                        this.strContent = "区域组十三保护区边界";
                                        this.iProgressValue = 43;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (this.ps.caseset[13].bEnabled == true)
                                    {
                                        this.strContent = "区域组十四保护区边界";
                                        this.iProgressValue = 45;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (this.ps.caseset[14].bEnabled == true)
                                    {
                                        this.strContent = "区域组十五保护区边界";
                                        this.iProgressValue = 47;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (this.ps.caseset[15].bEnabled == true)
                                    {
                                        this.strContent = "区域组十六保护区边界";
                                        this.iProgressValue = 49;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        this.strContent = "配置传输完毕！";
                                        this.iProgressValue = 51;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(10, 2);
                                }
                                break;
                            // Step 39 is group eleven's protection step.
                            case 39:
                                // 190 is 0xbe. 191 (0xbf) is expected at step 40.
                                if (bDatasHaveGot[1] == 190)
                                {
                                    this.strContent = "区域组十一告警区边界";
                                    this.iProgressValue = 40;
                                    serialPortDownloadProtectZone(11, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(11, 1);
                                }
                                break;
                            // Step 40 is group eleven's warning step.
                            case 40:
                                if (bDatasHaveGot[1] == 191)
                                {
                                    // This search covers caseset[11] to caseset[15], groups twelve
                                    // to sixteen.
                                    if (this.ps.caseset[11].bEnabled == true)
                                    {
                                        this.strContent = "区域组十二保护区边界";
                                        this.iProgressValue = 41;
                                        serialPortDownloadProtectZone(12, 1);
                                    }
                                    else if (this.ps.caseset[12].bEnabled == true)
                                    {
                                        this.strContent = "区域组十三保护区边界";
                                        this.iProgressValue = 43;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (this.ps.caseset[13].bEnabled == true)
                                    {
                                        this.strContent = "区域组十四保护区边界";
                                        this.iProgressValue = 45;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (this.ps.caseset[14].bEnabled == true)
                                    {
                                        this.strContent = "区域组十五保护区边界";
                                        this.iProgressValue = 47;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (this.ps.caseset[15].bEnabled == true)
                                    {
                                        this.strContent = "区域组十六保护区边界";
                                        this.iProgressValue = 49;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        this.strContent = "配置传输完毕！";
                                        this.iProgressValue = 51;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(11, 2);
                                }
                                break;
                            // Step 41 is group twelve's protection step.
                            case 41:
                                // 206 is 0xce. On success group twelve's warning frame goes out
                                // and the step becomes 42.
                                if (bDatasHaveGot[1] == 206)
                                {
                                    this.strContent = "区域组十二告警区边界";
                                    this.iProgressValue = 42;
                                    serialPortDownloadProtectZone(12, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(12, 1);
                                }
                                break;
                            // Step 42 is group twelve's warning step, and 207 is 0xcf.
                            case 42:
                                if (bDatasHaveGot[1] == 207)
                                {
                                    // The search starts at caseset[12], group thirteen.
                                    if (this.ps.caseset[12].bEnabled == true)
                                    {
                                        this.strContent = "区域组十三保护区边界";
                                        this.iProgressValue = 43;
                                        serialPortDownloadProtectZone(13, 1);
                                    }
                                    else if (this.ps.caseset[13].bEnabled == true)
                                    {
                                        this.strContent = "区域组十四保护区边界";
                                        this.iProgressValue = 45;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (this.ps.caseset[14].bEnabled == true)
                                    {
                                        this.strContent = "区域组十五保护区边界";
                                        this.iProgressValue = 47;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (this.ps.caseset[15].bEnabled == true)
                                    {
                                        this.strContent = "区域组十六保护区边界";
                                        this.iProgressValue = 49;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        // Completion can be reached from any warning step once no
                                        // later group is enabled. Here that means groups thirteen
                                        // to sixteen are all disabled.
                                        this.strContent = "配置传输完毕！";
                                        this.iProgressValue = 51;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(12, 2);
                                }
                                break;
                            // Step 43 is group thirteen's protection step.
                            case 43:
                                // 222 is 0xde. 223 (0xdf) follows at step 44.
                                if (bDatasHaveGot[1] == 222)
                                {
                                    this.strContent = "区域组十三告警区边界";
                                    this.iProgressValue = 44;
                                    serialPortDownloadProtectZone(13, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(13, 1);
                                }
                                break;
                            // Step 44 is group thirteen's warning step.
                            case 44:
                                if (bDatasHaveGot[1] == 223)
                                {
                                    // Only groups fourteen to sixteen remain to be checked from
                                    // here.
                                    if (this.ps.caseset[13].bEnabled == true)
                                    {
                                        this.strContent = "区域组十四保护区边界";
                                        this.iProgressValue = 45;
                                        serialPortDownloadProtectZone(14, 1);
                                    }
                                    else if (this.ps.caseset[14].bEnabled == true)
                                    {
                                        this.strContent = "区域组十五保护区边界";
                                        this.iProgressValue = 47;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (this.ps.caseset[15].bEnabled == true)
                                    {
                                        this.strContent = "区域组十六保护区边界";
                                        this.iProgressValue = 49;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        this.strContent = "配置传输完毕！";
                                        this.iProgressValue = 51;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(13, 2);
                                }
                                break;
                            // Step 45 is group fourteen's protection step, 17 + 2 × 14.
                            case 45:
                                // Group fourteen's protection reply is 224. Its warning reply
                                // below is 239, which is (16 × 15 - 1).
                                if (bDatasHaveGot[1] == 224)
                                {
                                    this.strContent = "区域组十四告警区边界";
                                    this.iProgressValue = 46;
                                    serialPortDownloadProtectZone(14, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(14, 1);
                                }
                                break;
                            // Step 46 is group fourteen's warning step.
                            case 46:
                                if (bDatasHaveGot[1] == 239)
                                {
                                    // The search starts at caseset[14], group fifteen, and two
                                    // entries remain.
                                    if (this.ps.caseset[14].bEnabled == true)
                                    {
                                        this.strContent = "区域组十五保护区边界";
                                        this.iProgressValue = 47;
                                        serialPortDownloadProtectZone(15, 1);
                                    }
                                    else if (this.ps.caseset[15].bEnabled == true)
                                    {
                                        this.strContent = "区域组十六保护区边界";
                                        this.iProgressValue = 49;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        this.strContent = "配置传输完毕！";
                                        this.iProgressValue = 51;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(14, 2);
                                }
                                break;
                            // Step 47 is group fifteen's protection step, 17 + 2 × 15.
                            case 47:
                                // Group fifteen's protection reply is 254, and its warning reply
                                // is 255. These are the largest values a byte can hold before the
                                // pattern wraps for group sixteen.
                                if (bDatasHaveGot[1] == 254)
                                {
                                    this.strContent = "区域组十五告警区边界";
                                    this.iProgressValue = 48;
                                    serialPortDownloadProtectZone(15, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(15, 1);
                                }
                                break;
                            case 48:
                                // After group fifteen, only caseset[15] (group sixteen) is left to
                                // check. If it is disabled, the download finishes here.
                                if (bDatasHaveGot[1] == 255)
                                {
                                    // This is the highest caseset index this method reads. Group
                                    // sixteen is sent only if it is enabled.
                                    if (this.ps.caseset[15].bEnabled == true)
                                    {
                                        this.strContent = "区域组十六保护区边界";
                                        this.iProgressValue = 49;
                                        serialPortDownloadProtectZone(16, 1);
                                    }
                                    else
                                    {
                                        this.strContent = "配置传输完毕！";
                                        this.iProgressValue = 51;
                                        CommunicationClose();
                                    }
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(15, 2);
                                }
                                break;
                            // Step 49 is group sixteen's protection step, 17 + 2 × 16, and 14 is
                            // 0x0e.
                            case 49:
                                // Group sixteen's replies are 14 and 15, the byte-wrapped forms of
                                // 270 and 271. A wider type in this comparison would never match
                                // them.
                                if (bDatasHaveGot[1] == 14)
                                {
                                    this.strContent = "区域组十六告警区边界";
                                    // Group sixteen's warning step is 50, the highest boundary
                                    // step. Any step from 51 on is handled by the final branch.
                                    this.iProgressValue = 50;
                                    serialPortDownloadProtectZone(16, 2);
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(16, 1);
                                }
                                break;
                            // Step 50 is group sixteen's warning step, and 15 is 0x0f.
                            case 50:
                                // Group sixteen is the last group, so its warning reply always
                                // finishes the download with no search for further groups.
                                if (bDatasHaveGot[1] == 15)
                                {
                                    // The completion label is set here on the path that has run
                                    // every enabled group up to and including group sixteen.
                                    this.strContent = "配置传输完毕！";
                                    this.iProgressValue = 51;
                                    // In every completion branch of this method,
                                    // CommunicationClose follows the change of step to 51. The
                                    // confirmation it leads to is therefore checked on a later
                                    // call by the final branch.
                                    CommunicationClose();
                                }
                                else
                                {
                                    serialPortDownloadProtectZone(16, 2);
                                }
                                break;
                            // A step value in 19 to 50 with no matching case lets a valid frame
                            // pass without sending anything and without changing the step.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Boundary-step resend. Pending output is dropped so the resend does not
                        // queue behind part of an earlier frame. Pending input is dropped so
                        // leftover bytes from the rejected reply are not read as the answer to the
                        // resend.
                        serialPort1.DiscardOutBuffer();
                        // Here output is discarded before input. Both calls complete before the
                        // Write below, so only stale bytes are dropped and not the resend.
                        serialPort1.DiscardInBuffer();
                        //此民主函数中使用的常量1086为尾帧与保护区、告
                        //警区边界点总长度，不要直接改1086此常量。
                        serialPort1.Write(bsnd, 0, 1086);
                    }
                }
                else
                {
                    // Final step: any frame that passes CheckData counts as success. The byte at
                    // index 1 is not compared here, unlike every earlier step, so no particular
                    // reply value is required to finish.
                    if (CheckData(bDatasHaveGot))
                    {
                        // Mode 2 together with bDone marks the end of the download. The same pair
                        // is set on failure, so only the result text differs.
                        this.iCommunictionMode = 2;
                        // Success is reported only after the final confirmation frame passes the
                        // check, not when the last boundary reply arrives.
                        this.strTranslateResult = "配置成功！";
                        // In both the success path and the catch, bDone is assigned after
                        // iCommunictionMode and strTranslateResult.
                        bDone = true;
                    }
                    else
                    {
                        // A rejected confirmation frame leaves iProgressValue at its current
                        // value, 51 or higher, so the next reply lands in this branch again.
                        serialPort1.DiscardInBuffer();
                        serialPort1.DiscardOutBuffer();

                        // The final confirmation is resent as an 8-byte frame from bsnd, the same
                        // as in the header steps, even though the step before it sent a boundary
                        // frame.
                        serialPort1.Write(bsnd, 0, 8);
                    }
                }
            }
            catch
            {
                // Failure sets the same iCommunictionMode value and bDone flag as success, so code
                // waiting on bDone cannot tell the two apart without reading strTranslateResult.
                this.iCommunictionMode = 2;
                // This text marks an exception raised anywhere in this method, including during a
                // send inside one of the step methods called above.
                this.strTranslateResult = "读取数据异常！";
                // Any exception, whether from frame scanning, CheckData or a send, ends in these
                // same three assignments. iProgressValue and strContent keep whatever values they
                // held when the exception was thrown.
                bDone = true;
            }

        }

        #endregion
    }
}
