/*
 * Runs a stop-and-wait exchange on serialPort1, one reply per call: it takes one 8-byte frame
 * starting with byte 170 and, if CheckData accepts it, compares the frame's second byte with the
 * value the current step expects. The shared field iProgressValue is that step: 0–18 cover the
 * start and setup requests, 19–50 two boundary requests for each enabled entry of ps.caseset, 51
 * and above the closing reply. A match advances and sends the next request, a mismatch repeats the
 * current one, and a rejected frame resends bsnd. bDone and strTranslateResult report the end,
 * whether the exchange succeeds or throws.
 */
using System.IO.Ports;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace LS
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Handles one batch of received bytes and returns nothing; its whole effect is on fields
        /// and on what it writes to the port. Each call moves the exchange at most one step,
        /// because only one frame is examined. Step 0 is the wait for the answer to TransferStart,
        /// since the mismatch branch of case 0 calls TransferStart again, so iProgressValue must be
        /// 0 before the first reply arrives. Requests are sent from inside this method, which means
        /// the reply to each one is handled by a later call, under the step this call left in
        /// iProgressValue.
        /// </summary>
        private void serialPortDownload1(byte[] bDatasHaveRead)
        {
            // Every path below, including the array indexing, the ps.caseset lookups and the
            // SerialPort calls, runs inside this try, so any exception ends the whole exchange
            // through the catch at the bottom instead of reaching the caller. A Write on a port
            // that is not open, for instance, throws InvalidOperationException and is reported
            // exactly like any other failure here, with the same status text and the same
            // completion flag.
            try
            {
                // Holds the one frame this call acts on. It is allocated and zero-filled on every
                // call, so nothing from an earlier batch carries over into this one. If the scan
                // below finds no usable start byte, these eight zero bytes are what CheckData
                // receives, and the outcome then depends only on how CheckData treats them.
                byte[] array = new byte[8];
                int i;
                // The bound Length - 7 keeps i + 7, the last index copied, inside the input. With
                // exactly 8 bytes read only i = 0 is tried; with 20 bytes i runs from 0 to 12, so
                // a 170 at index 13 or later is never taken as a frame start because fewer than
                // eight bytes follow it. With fewer than 8 bytes, or an empty array, the body
                // never runs and the buffer stays zero. A null argument throws on Length and goes
                // to the catch.
                for (i = 0; i < bDatasHaveRead.Length - 7; i = i + 1)
                {
                    // The first byte equal to 170 is taken as the start of a frame, wherever it
                    // sits in the batch, and any bytes before it are skipped. Nothing else about
                    // the frame is checked during the scan; whether the eight bytes form a usable
                    // reply is left entirely to CheckData below.
                    bool flag = bDatasHaveRead[i] == 170;
                    if (flag)
                    {
                        int j;
                        // Copies exactly eight bytes starting at the marker, so array[0] is 170
                        // whenever a marker was found, and array[1] is the byte that every case in
                        // the two switches below compares with its expected reply value.
                        for (j = 0; j < 8; j = j + 1)
                        {
                            array[j] = bDatasHaveRead[i + j];
                        }
                        // Only the first frame in the batch is used and any later frames in the
                        // same read are ignored, so at most one step is taken per call. Only 8
                        // bytes are ever examined, even in the boundary phase.
                        break;
                    }
                }
                // Splits the work into three phases by iProgressValue: below 19 the setup
                // requests, 19 to 50 the per-group boundary requests, 51 or more the closing
                // reply. The phase also fixes how many bytes of bsnd go out again when a frame is
                // rejected: 8 in the first and last phases, 1086 in the boundary phase.
                bool flag2 = this.iProgressValue < 19;
                if (flag2)
                {
                    // CheckData decides whether the frame is usable at all; its rules are not part
                    // of this method. Only an accepted frame can advance the step, and a rejected
                    // one leaves iProgressValue and strContent exactly as they were.
                    bool flag3 = this.CheckData(array);
                    if (flag3)
                    {
                        // Each case waits for one reply and has one fixed expected value for
                        // array[1]. On a match it moves iProgressValue to the next step, names
                        // that step in strContent and sends the next request; on any other value
                        // it calls the same request method that moved the exchange into this step,
                        // so the peer is asked again while the step stays put. A negative step
                        // matches no case, and the frame is then dropped without anything being
                        // sent.
                        int num = this.iProgressValue;
                        switch (num)
                        {
                            // Step 0 waits for the answer to TransferStart and accepts 85 as the
                            // reply byte. Because a mismatch here calls TransferStart rather than
                            // any later request, this is the step the exchange has to start in.
                            case 0:
                                {
                                    bool flag4 = array[1] == 85;
                                    if (flag4)
                                    {
                                        // The step and its label are set before the request is
                                        // sent, so the reply to SampleFrequent is matched against
                                        // case 1 in a later call. The label 采样次数配置 (sample-count
                                        // configuration) names the step now in progress, not the
                                        // one just finished; every later branch follows the same
                                        // order.
                                        this.iProgressValue = 1;
                                        this.strContent = "采样次数配置";
                                        this.SampleFrequent();
                                    }
                                    else
                                    {
                                        // Any other reply byte sends the start request again.
                                        // iProgressValue stays 0, so the next accepted frame is
                                        // checked against 85 once more.
                                        this.TransferStart();
                                    }
                                    break;
                                }
                            // Step 1 waits for the answer to SampleFrequent, expecting 161. On a
                            // match the exchange moves to step 2 and sends operateMode under the
                            // label 操作模式配置 (operation-mode configuration); on any other accepted
                            // byte SampleFrequent goes out again and step 1 is kept.
                            case 1:
                                {
                                    bool flag5 = array[1] == 161;
                                    if (flag5)
                                    {
                                        // Setting step 2 before operateMode is sent keeps the rule
                                        // that holds throughout these switches: iProgressValue
                                        // always names the reply that is still outstanding.
                                        this.iProgressValue = 2;
                                        this.strContent = "操作模式配置";
                                        this.operateMode();
                                    }
                                    else
                                    {
                                        // The operation-mode step has not been reached, so the
                                        // sample-count request is repeated under step 1.
                                        this.SampleFrequent();
                                    }
                                    break;
                                }
                            // Step 2 waits for the answer to operateMode, expecting 68. A match
                            // opens the run of sixteen CaseAvtice requests at index 0 and step 3.
                            // From here to step 18 the CaseAvtice index sent is always the new
                            // step minus 3: step 3 sends CaseAvtice(0), step 10 sends
                            // CaseAvtice(7), step 18 sends CaseAvtice(15).
                            case 2:
                                {
                                    bool flag6 = array[1] == 68;
                                    if (flag6)
                                    {
                                        this.iProgressValue = 3;
                                        this.strContent = "区域组一配置";
                                        this.CaseAvtice(0);
                                    }
                                    else
                                    {
                                        // Wrong reply byte for the operation-mode request:
                                        // operateMode is sent again and the step stays at 2.
                                        this.operateMode();
                                    }
                                    break;
                                }
                            // Step 3 waits for the answer to CaseAvtice(0), expecting 26. From
                            // here to step 18 the expected byte for the reply to CaseAvtice(k) is
                            // 16 × (k + 1) + 10 taken modulo 256: k = 0 gives 26, k = 1 gives 42,
                            // and k = 15 gives 266, which wraps to the 10 tested in case 18. A
                            // match sends CaseAvtice(1) under step 4 with the label for zone group
                            // two.
                            case 3:
                                {
                                    bool flag7 = array[1] == 26;
                                    if (flag7)
                                    {
                                        this.iProgressValue = 4;
                                        this.strContent = "区域组二配置";
                                        this.CaseAvtice(1);
                                    }
                                    else
                                    {
                                        // The reply did not confirm index 0, so CaseAvtice(0) is
                                        // sent again; the mismatch index is always the step minus
                                        // 3, the same index sent when this step was entered.
                                        this.CaseAvtice(0);
                                    }
                                    break;
                                }
                            // Step 4 waits for the answer to CaseAvtice(1), expecting 42, that is
                            // 16 × 2 + 10. On a match step 5 sends CaseAvtice(2); otherwise
                            // CaseAvtice(1) is repeated, the same index case 3 sent when it set
                            // step 4.
                            case 4:
                                {
                                    bool flag8 = array[1] == 42;
                                    if (flag8)
                                    {
                                        this.iProgressValue = 5;
                                        this.strContent = "区域组三配置";
                                        this.CaseAvtice(2);
                                    }
                                    else
                                    {
                                        this.CaseAvtice(1);
                                    }
                                    break;
                                }
                            // Step 5 waits for the answer to CaseAvtice(2), expecting 58 (16 × 3 +
                            // 10). A match sends CaseAvtice(3) under step 6 with the label for
                            // zone group four; a mismatch repeats CaseAvtice(2).
                            case 5:
                                {
                                    bool flag9 = array[1] == 58;
                                    if (flag9)
                                    {
                                        this.iProgressValue = 6;
                                        this.strContent = "区域组四配置";
                                        this.CaseAvtice(3);
                                    }
                                    else
                                    {
                                        this.CaseAvtice(2);
                                    }
                                    break;
                                }
                            // Step 6 waits for the answer to CaseAvtice(3), expecting 74 (16 × 4 +
                            // 10). A match sends CaseAvtice(4) under step 7; a mismatch repeats
                            // CaseAvtice(3) and keeps step 6.
                            case 6:
                                {
                                    bool flag10 = array[1] == 74;
                                    if (flag10)
                                    {
                                        this.iProgressValue = 7;
                                        this.strContent = "区域组五配置";
                                        this.CaseAvtice(4);
                                    }
                                    else
                                    {
                                        this.CaseAvtice(3);
                                    }
                                    break;
                                }
                            // Step 7 waits for the answer to CaseAvtice(4), expecting 90 (16 × 5 +
                            // 10). A match sends CaseAvtice(5) under step 8; a mismatch repeats
                            // CaseAvtice(4).
                            case 7:
                                {
                                    bool flag11 = array[1] == 90;
                                    if (flag11)
                                    {
                                        this.iProgressValue = 8;
                                        this.strContent = "区域组六配置";
                                        this.CaseAvtice(5);
                                    }
                                    else
                                    {
                                        this.CaseAvtice(4);
                                    }
                                    break;
                                }
                            // Step 8 waits for the answer to CaseAvtice(5), expecting 106 (16 × 6
                            // + 10). A match sends CaseAvtice(6) under step 9 with the label for
                            // zone group seven; a mismatch repeats CaseAvtice(5).
                            case 8:
                                {
                                    bool flag12 = array[1] == 106;
                                    if (flag12)
                                    {
                                        this.iProgressValue = 9;
                                        this.strContent = "区域组七配置";
                                        this.CaseAvtice(6);
                                    }
                                    else
                                    {
                                        this.CaseAvtice(5);
                                    }
                                    break;
                                }
                            // Step 9 waits for the answer to CaseAvtice(6), expecting 122 (16 × 7
                            // + 10). A match sends CaseAvtice(7) under step 10; a mismatch repeats
                            // CaseAvtice(6).
                            case 9:
                                {
                                    bool flag13 = array[1] == 122;
                                    if (flag13)
                                    {
                                        this.iProgressValue = 10;
                                        this.strContent = "区域组八配置";
                                        this.CaseAvtice(7);
                                    }
                                    else
                                    {
                                        this.CaseAvtice(6);
                                    }
                                    break;
                                }
                            // Step 10 waits for the answer to CaseAvtice(7), expecting 138 (16 × 8
                            // + 10). A match sends CaseAvtice(8) under step 11; a mismatch repeats
                            // CaseAvtice(7).
                            case 10:
                                {
                                    bool flag14 = array[1] == 138;
                                    if (flag14)
                                    {
                                        this.iProgressValue = 11;
                                        this.strContent = "区域组九配置";
                                        this.CaseAvtice(8);
                                    }
                                    else
                                    {
                                        this.CaseAvtice(7);
                                    }
                                    break;
                                }
                            // Step 11 waits for the answer to CaseAvtice(8), expecting 154 (16 × 9
                            // + 10). A match sends CaseAvtice(9) under step 12 with the label for
                            // zone group ten; a mismatch repeats CaseAvtice(8).
                            case 11:
                                {
                                    bool flag15 = array[1] == 154;
                                    if (flag15)
                                    {
                                        this.iProgressValue = 12;
                                        this.strContent = "区域组十配置";
                                        this.CaseAvtice(9);
                                    }
                                    else
                                    {
                                        this.CaseAvtice(8);
                                    }
                                    break;
                                }
                            // Step 12 waits for the answer to CaseAvtice(9), expecting 170 (16 ×
                            // 10 + 10), the same value the scan uses as the frame marker. Because
                            // the scan stops at the first 170, a frame that begins 170, 170 is
                            // read with array[1] = 170 and matches here. A match sends
                            // CaseAvtice(10) under step 13; a mismatch repeats CaseAvtice(9).
                            case 12:
                                {
                                    bool flag16 = array[1] == 170;
                                    if (flag16)
                                    {
                                        this.iProgressValue = 13;
                                        this.strContent = "区域组十一配置";
                                        this.CaseAvtice(10);
                                    }
                                    else
                                    {
                                        this.CaseAvtice(9);
                                    }
                                    break;
                                }
                            // Step 13 waits for the answer to CaseAvtice(10), expecting 186 (16 ×
                            // 11 + 10). A match sends CaseAvtice(11) under step 14; a mismatch
                            // repeats CaseAvtice(10).
                            case 13:
                                {
                                    bool flag17 = array[1] == 186;
                                    if (flag17)
                                    {
                                        this.iProgressValue = 14;
                                        this.strContent = "区域组十二配置";
                                        this.CaseAvtice(11);
                                    }
                                    else
                                    {
                                        this.CaseAvtice(10);
                                    }
                                    break;
                                }
                            // Step 14 waits for the answer to CaseAvtice(11), expecting 202 (16 ×
                            // 12 + 10). A match sends CaseAvtice(12) under step 15; a mismatch
                            // repeats CaseAvtice(11).
                            case 14:
                                {
                                    bool flag18 = array[1] == 202;
                                    if (flag18)
                                    {
                                        this.iProgressValue = 15;
                                        this.strContent = "区域组十三配置";
                                        this.CaseAvtice(12);
                                    }
                                    else
                                    {
                                        this.CaseAvtice(11);
                                    }
                                    break;
                                }
                            // Step 15 waits for the answer to CaseAvtice(12), expecting 218 (16 ×
                            // 13 + 10). A match sends CaseAvtice(13) under step 16; a mismatch
                            // repeats CaseAvtice(12).
                            case 15:
                                {
                                    bool flag19 = array[1] == 218;
                                    if (flag19)
                                    {
                                        this.iProgressValue = 16;
                                        this.strContent = "区域组十四配置";
                                        this.CaseAvtice(13);
                                    }
                                    else
                                    {
                                        this.CaseAvtice(12);
                                    }
                                    break;
                                }
                            // Step 16 waits for the answer to CaseAvtice(13), expecting 234 (16 ×
                            // 14 + 10). A match sends CaseAvtice(14) under step 17 with the label
                            // for zone group fifteen; a mismatch repeats CaseAvtice(13).
                            case 16:
                                {
                                    bool flag20 = array[1] == 234;
                                    if (flag20)
                                    {
                                        this.iProgressValue = 17;
                                        this.strContent = "区域组十五配置";
                                        this.CaseAvtice(14);
                                    }
                                    else
                                    {
                                        this.CaseAvtice(13);
                                    }
                                    break;
                                }
                            // Step 17 waits for the answer to CaseAvtice(14), expecting 250 (16 ×
                            // 15 + 10), the largest value in this run before it wraps. A match
                            // sends CaseAvtice(15) under step 18; a mismatch repeats
                            // CaseAvtice(14).
                            case 17:
                                {
                                    bool flag21 = array[1] == 250;
                                    if (flag21)
                                    {
                                        this.iProgressValue = 18;
                                        this.strContent = "区域组十六配置";
                                        this.CaseAvtice(15);
                                    }
                                    else
                                    {
                                        this.CaseAvtice(14);
                                    }
                                    break;
                                }
                            // Step 18 waits for the answer to CaseAvtice(15), the last setup
                            // request. Its expected byte is 10, because 16 × 16 + 10 = 266 and 266
                            // - 256 = 10 in a byte. A match starts the boundary phase with the
                            // first group whose ps.caseset entry is enabled; a mismatch repeats
                            // CaseAvtice(15).
                            case 18:
                                {
                                    bool flag22 = array[1] == 10;
                                    if (flag22)
                                    {
                                        // Entries ps.caseset[0] through ps.caseset[15] are tested
                                        // in order. Entry k leads to group k + 1, step 2 × (k + 1)
                                        // + 17 and serialPortDownloadProtectZone(k + 1, 1): entry
                                        // 0 gives step 19, entry 4 gives step 27, entry 15 gives
                                        // step 49. Disabled groups are passed over without any
                                        // request, so with only entry 6 enabled the exchange goes
                                        // straight from step 18 to step 31.
                                        bool bEnabled = this.ps.caseset[0].bEnabled;
                                        if (bEnabled)
                                        {
                                            // The step-19 label 区域组一防区1边界 names zone group one,
                                            // first boundary; each later label in these chains
                                            // follows the same group-and-boundary form.
                                            this.strContent = "区域组一防区1边界";
                                            this.iProgressValue = 19;
                                            this.serialPortDownloadProtectZone(1, 1);
                                        }
                                        else
                                        {
                                            // Entry 0 is disabled, so group 2 is tried next; the
                                            // same test repeats one nesting level deeper for each
                                            // following entry, and the first enabled one wins.
                                            bool bEnabled2 = this.ps.caseset[1].bEnabled;
                                            if (bEnabled2)
                                            {
                                                this.strContent = "区域组二防区1边界";
                                                this.iProgressValue = 21;
                                                this.serialPortDownloadProtectZone(2, 1);
                                            }
                                            else
                                            {
                                                bool bEnabled3 = this.ps.caseset[2].bEnabled;
                                                if (bEnabled3)
                                                {
                                                    this.strContent = "区域组三防区1边界";
                                                    this.iProgressValue = 23;
                                                    this.serialPortDownloadProtectZone(3, 1);
                                                }
                                                else
                                                {
                                                    // Reached only when entries 0, 1 and 2 are all
                                                    // disabled; entry 3 maps to group 4 and step 2 × 4 +
                                                    // 17 = 25.
                                                    bool bEnabled4 = this.ps.caseset[3].bEnabled;
                                                    if (bEnabled4)
                                                    {
                                                        this.strContent = "区域组四防区1边界";
                                                        this.iProgressValue = 25;
                                                        this.serialPortDownloadProtectZone(4, 1);
                                                    }
                                                    else
                                                    {
                                                        bool bEnabled5 = this.ps.caseset[4].bEnabled;
                                                        if (bEnabled5)
                                                        {
                                                            this.strContent = "区域组五防区1边界";
                                                            this.iProgressValue = 27;
                                                            this.serialPortDownloadProtectZone(5, 1);
                                                        }
                                                        else
                                                        {
                                                            bool bEnabled6 = this.ps.caseset[5].bEnabled;
                                                            if (bEnabled6)
                                                            {
                                                                this.strContent = "区域组六防区1边界";
                                                                this.iProgressValue = 29;
                                                                this.serialPortDownloadProtectZone(6, 1);
                                                            }
                                                            else
                                                            {
                                                                bool bEnabled7 = this.ps.caseset[6].bEnabled;
                                                                if (bEnabled7)
                                                                {
                                                                    this.strContent = "区域组七防区1边界";
                                                                    this.iProgressValue = 31;
                                                                    this.serialPortDownloadProtectZone(7, 1);
                                                                }
                                                                else
                                                                {
                                                                    bool bEnabled8 = this.ps.caseset[7].bEnabled;
                                                                    if (bEnabled8)
                                                                    {
                                                                        this.strContent = "区域组八防区1边界";
                                                                        this.iProgressValue = 33;
                                                                        this.serialPortDownloadProtectZone(8, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        // Reached only when the first eight entries are
                                                                        // disabled; entry 8 maps to group 9 and step 35.
                                                                        bool bEnabled9 = this.ps.caseset[8].bEnabled;
                                                                        if (bEnabled9)
                                                                        {
                                                                            this.strContent = "区域组九防区1边界";
                                                                            this.iProgressValue = 35;
                                                                            this.serialPortDownloadProtectZone(9, 1);
                                                                        }
                                                                        else
                                                                        {
                                                                            bool bEnabled10 = this.ps.caseset[9].bEnabled;
                                                                            if (bEnabled10)
                                                                            {
                                                                                this.strContent = "区域组十防区1边界";
                                                                                this.iProgressValue = 37;
                                                                                this.serialPortDownloadProtectZone(10, 1);
                                                                            }
                                                                            else
                                                                            {
                                                                                bool bEnabled11 = this.ps.caseset[10].bEnabled;
                                                                                if (bEnabled11)
                                                                                {
                                                                                    this.strContent = "区域组十一防区1边界";
                                                                                    this.iProgressValue = 39;
                                                                                    this.serialPortDownloadProtectZone(11, 1);
                                                                                }
                                                                                else
                                                                                {
                                                                                    bool bEnabled12 = this.ps.caseset[11].bEnabled;
                                                                                    if (bEnabled12)
                                                                                    {
                                                                                        this.strContent = "区域组十二防区1边界";
                                                                                        this.iProgressValue = 41;
                                                                                        this.serialPortDownloadProtectZone(12, 1);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        bool bEnabled13 = this.ps.caseset[12].bEnabled;
                                                                                        if (bEnabled13)
                                                                                        {
                                                                                            this.strContent = "区域组十三防区1边界";
                                                                                            this.iProgressValue = 43;
                                                                                            this.serialPortDownloadProtectZone(13, 1);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            bool bEnabled14 = this.ps.caseset[13].bEnabled;
                                                                                            if (bEnabled14)
                                                                                            {
                                                                                                this.strContent = "区域组十四防区1边界";
                                                                                                this.iProgressValue = 45;
                                                                                                this.serialPortDownloadProtectZone(14, 1);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                bool bEnabled15 = this.ps.caseset[14].bEnabled;
                                                                                                if (bEnabled15)
                                                                                                {
                                                                                                    this.strContent = "区域组十五防区1边界";
                                                                                                    this.iProgressValue = 47;
                                                                                                    this.serialPortDownloadProtectZone(15, 1);
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    // Group 16 uses step 49, the highest first-boundary
                                                                                                    // step; its two replies are handled by cases 49 and
                                                                                                    // 50 of the boundary switch.
                                                                                                    bool bEnabled16 = this.ps.caseset[15].bEnabled;
                                                                                                    if (bEnabled16)
                                                                                                    {
                                                                                                        this.strContent = "区域组十六防区1边界";
                                                                                                        this.iProgressValue = 49;
                                                                                                        this.serialPortDownloadProtectZone(16, 1);
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Wrong reply byte for the last setup request:
                                        // CaseAvtice(15) is sent again and the step stays at 18,
                                        // so no boundary request starts until 10 arrives.
                                        this.CaseAvtice(15);
                                    }
                                    break;
                                }

                        }
                    }
                    else
                    {
                        // A frame CheckData rejects causes a raw resend rather than a call to any
                        // request method. Both serial buffers are cleared first, so stale unread
                        // replies are not scanned in a later call and unsent output is not mixed
                        // with the retry; then the first 8 bytes of bsnd are written. The step is
                        // not changed, so the retry is answered under the same case.
                        this.serialPort1.DiscardInBuffer();
                        this.serialPort1.DiscardOutBuffer();
                        // Eight bytes of bsnd are written, the same size as the frames read here.
                        // If bsnd holds fewer than 8 bytes, Write throws ArgumentException and the
                        // catch ends the exchange.
                        this.serialPort1.Write(this.bsnd, 0, 8);
                    }
                }
                else
                {
                    // Boundary phase, steps 19 to 50, two steps per group. Group n uses step 2n +
                    // 17 while the reply to serialPortDownloadProtectZone(n, 1) is outstanding and
                    // 2n + 18 for (n, 2): group 1 has steps 19 and 20, group 5 steps 27 and 28,
                    // group 16 steps 49 and 50.
                    bool flag54 = this.iProgressValue < 51;
                    if (flag54)
                    {
                        // Same acceptance gate and the same 8-byte frame as the setup phase; only
                        // the size of the resend on rejection differs.
                        bool flag55 = this.CheckData(array);
                        if (flag55)
                        {
                            // Odd steps wait for the first boundary reply and, on a match, move to
                            // the even step of the same group. Even steps wait for the second and,
                            // on a match, look for the next enabled group after this one, or end
                            // with step 51 and CommunicationClose when none is left. A mismatch in
                            // either repeats the request for the current group and boundary.
                            int num = this.iProgressValue;
                            switch (num)
                            {
                                // Group 1, first boundary (step 2 × 1 + 17 = 19): expected reply
                                // byte 30. On a match step 20 sends
                                // serialPortDownloadProtectZone(1, 2); otherwise (1, 1) goes out
                                // again and step 19 is kept.
                                case 19:
                                    {
                                        bool flag56 = array[1] == 30;
                                        if (flag56)
                                        {
                                            this.iProgressValue = 20;
                                            this.strContent = "区域组一防区2边界";
                                            this.serialPortDownloadProtectZone(1, 2);
                                        }
                                        else
                                        {
                                            // Wrong reply byte: the first boundary of group 1 is
                                            // requested again.
                                            this.serialPortDownloadProtectZone(1, 1);
                                        }
                                        break;
                                    }
                                // Group 1, second boundary: expected 31. Every group n expects 16n
                                // + 15 modulo 256 for its second boundary, so 47 for group 2 and
                                // 271, wrapped to 15, for group 16. The first and second values
                                // differ, so a repeated 30 arriving here makes (1, 2) go out again
                                // rather than skipping ahead. On a match the search for the next
                                // enabled group starts at ps.caseset[1].
                                case 20:
                                    {
                                        bool flag57 = array[1] == 31;
                                        if (flag57)
                                        {
                                            // Entry k still leads to group k + 1 and step 2(k + 1)
                                            // + 17, as in case 18, but group 1 is finished, so the
                                            // scan starts one entry later. With only entries 0 and
                                            // 3 enabled, the step goes from 20 to 25 and
                                            // serialPortDownloadProtectZone(4, 1) is sent.
                                            bool bEnabled17 = this.ps.caseset[1].bEnabled;
                                            if (bEnabled17)
                                            {
                                                this.strContent = "区域组二防区1边界";
                                                this.iProgressValue = 21;
                                                this.serialPortDownloadProtectZone(2, 1);
                                            }
                                            else
                                            {
                                                bool bEnabled18 = this.ps.caseset[2].bEnabled;
                                                if (bEnabled18)
                                                {
                                                    this.strContent = "区域组三防区1边界";
                                                    this.iProgressValue = 23;
                                                    this.serialPortDownloadProtectZone(3, 1);
                                                }
                                                else
                                                {
                                                    bool bEnabled19 = this.ps.caseset[3].bEnabled;
                                                    if (bEnabled19)
                                                    {
                                                        this.strContent = "区域组四防区1边界";
                                                        this.iProgressValue = 25;
                                                        this.serialPortDownloadProtectZone(4, 1);
                                                    }
                                                    else
                                                    {
                                                        bool bEnabled20 = this.ps.caseset[4].bEnabled;
                                                        if (bEnabled20)
                                                        {
                                                            this.strContent = "区域组五防区1边界";
                                                            this.iProgressValue = 27;
                                                            this.serialPortDownloadProtectZone(5, 1);
                                                        }
                                                        else
                                                        {
                                                            bool bEnabled21 = this.ps.caseset[5].bEnabled;
                                                            if (bEnabled21)
                                                            {
                                                                this.strContent = "区域组六防区1边界";
                                                                this.iProgressValue = 29;
                                                                this.serialPortDownloadProtectZone(6, 1);
                                                            }
                                                            else
                                                            {
                                                                bool bEnabled22 = this.ps.caseset[6].bEnabled;
                                                                if (bEnabled22)
                                                                {
                                                                    this.strContent = "区域组七防区1边界";
                                                                    this.iProgressValue = 31;
                                                                    this.serialPortDownloadProtectZone(7, 1);
                                                                }
                                                                else
                                                                {
                                                                    bool bEnabled23 = this.ps.caseset[7].bEnabled;
                                                                    if (bEnabled23)
                                                                    {
                                                                        this.strContent = "区域组八防区1边界";
                                                                        this.iProgressValue = 33;
                                                                        this.serialPortDownloadProtectZone(8, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        bool bEnabled24 = this.ps.caseset[8].bEnabled;
                                                                        if (bEnabled24)
                                                                        {
                                                                            this.strContent = "区域组九防区1边界";
                                                                            this.iProgressValue = 35;
                                                                            this.serialPortDownloadProtectZone(9, 1);
                                                                        }
                                                                        else
                                                                        {
                                                                            bool bEnabled25 = this.ps.caseset[9].bEnabled;
                                                                            if (bEnabled25)
                                                                            {
                                                                                this.strContent = "区域组十防区1边界";
                                                                                this.iProgressValue = 37;
                                                                                this.serialPortDownloadProtectZone(10, 1);
                                                                            }
                                                                            else
                                                                            {
                                                                                bool bEnabled26 = this.ps.caseset[10].bEnabled;
                                                                                if (bEnabled26)
                                                                                {
                                                                                    this.strContent = "区域组十一防区1边界";
                                                                                    this.iProgressValue = 39;
                                                                                    this.serialPortDownloadProtectZone(11, 1);
                                                                                }
                                                                                else
                                                                                {
                                                                                    bool bEnabled27 = this.ps.caseset[11].bEnabled;
                                                                                    if (bEnabled27)
                                                                                    {
                                                                                        this.strContent = "区域组十二防区1边界";
                                                                                        this.iProgressValue = 41;
                                                                                        this.serialPortDownloadProtectZone(12, 1);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        bool bEnabled28 = this.ps.caseset[12].bEnabled;
                                                                                        if (bEnabled28)
                                                                                        {
                                                                                            this.strContent = "区域组十三防区1边界";
                                                                                            this.iProgressValue = 43;
                                                                                            this.serialPortDownloadProtectZone(13, 1);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            bool bEnabled29 = this.ps.caseset[13].bEnabled;
                                                                                            if (bEnabled29)
                                                                                            {
                                                                                                this.strContent = "区域组十四防区1边界";
                                                                                                this.iProgressValue = 45;
                                                                                                this.serialPortDownloadProtectZone(14, 1);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                bool bEnabled30 = this.ps.caseset[14].bEnabled;
                                                                                                if (bEnabled30)
                                                                                                {
                                                                                                    this.strContent = "区域组十五防区1边界";
                                                                                                    this.iProgressValue = 47;
                                                                                                    this.serialPortDownloadProtectZone(15, 1);
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    bool bEnabled31 = this.ps.caseset[15].bEnabled;
                                                                                                    if (bEnabled31)
                                                                                                    {
                                                                                                        this.strContent = "区域组十六防区1边界";
                                                                                                        this.iProgressValue = 49;
                                                                                                        this.serialPortDownloadProtectZone(16, 1);
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        // No later group is enabled: the step jumps to 51,
                                                                                                        // the status text becomes 配置传输完毕！ (configuration
                                                                                                        // transfer finished) and CommunicationClose is
                                                                                                        // called. The next accepted frame is then handled by
                                                                                                        // the final phase, not by this switch.
                                                                                                        this.strContent = "配置传输完毕！";
                                                                                                        this.iProgressValue = 51;
                                                                                                        this.CommunicationClose();
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Wrong reply byte: the second boundary of group 1 is
                                            // requested again and the step stays at 20.
                                            this.serialPortDownloadProtectZone(1, 2);
                                        }
                                        break;
                                    }
                                // Group 2, first boundary (step 2 × 2 + 17 = 21): expected 46. A
                                // match moves to step 22 and sends
                                // serialPortDownloadProtectZone(2, 2); a mismatch repeats (2, 1).
                                case 21:
                                    {
                                        bool flag58 = array[1] == 46;
                                        if (flag58)
                                        {
                                            this.strContent = "区域组二防区2边界";
                                            this.iProgressValue = 22;
                                            this.serialPortDownloadProtectZone(2, 2);
                                        }
                                        else
                                        {
                                            this.serialPortDownloadProtectZone(2, 1);
                                        }
                                        break;
                                    }
                                // Group 2, second boundary: expected 47 (16 × 2 + 15). On a match
                                // the scan for the next group starts at ps.caseset[2], group 3. If
                                // entries 2 through 15 are all disabled, the chain falls through
                                // to the completion branch and the step goes straight from 22 to
                                // 51.
                                case 22:
                                    {
                                        bool flag59 = array[1] == 47;
                                        if (flag59)
                                        {
                                            bool bEnabled32 = this.ps.caseset[2].bEnabled;
                                            if (bEnabled32)
                                            {
                                                this.strContent = "区域组三防区1边界";
                                                this.iProgressValue = 23;
                                                this.serialPortDownloadProtectZone(3, 1);
                                            }
                                            else
                                            {
                                                bool bEnabled33 = this.ps.caseset[3].bEnabled;
                                                if (bEnabled33)
                                                {
                                                    this.strContent = "区域组四防区1边界";
                                                    this.iProgressValue = 25;
                                                    this.serialPortDownloadProtectZone(4, 1);
                                                }
                                                else
                                                {
                                                    bool bEnabled34 = this.ps.caseset[4].bEnabled;
                                                    if (bEnabled34)
                                                    {
                                                        this.strContent = "区域组五防区1边界";
                                                        this.iProgressValue = 27;
                                                        this.serialPortDownloadProtectZone(5, 1);
                                                    }
                                                    else
                                                    {
                                                        bool bEnabled35 = this.ps.caseset[5].bEnabled;
                                                        if (bEnabled35)
                                                        {
                                                            this.strContent = "区域组六防区1边界";
                                                            this.iProgressValue = 29;
                                                            this.serialPortDownloadProtectZone(6, 1);
                                                        }
                                                        else
                                                        {
                                                            bool bEnabled36 = this.ps.caseset[6].bEnabled;
                                                            if (bEnabled36)
                                                            {
                                                                this.strContent = "区域组七防区1边界";
                                                                this.iProgressValue = 31;
                                                                this.serialPortDownloadProtectZone(7, 1);
                                                            }
                                                            else
                                                            {
                                                                bool bEnabled37 = this.ps.caseset[7].bEnabled;
                                                                if (bEnabled37)
                                                                {
                                                                    this.strContent = "区域组八防区1边界";
                                                                    this.iProgressValue = 33;
                                                                    this.serialPortDownloadProtectZone(8, 1);
                                                                }
                                                                else
                                                                {
                                                                    bool bEnabled38 = this.ps.caseset[8].bEnabled;
                                                                    if (bEnabled38)
                                                                    {
                                                                        this.strContent = "区域组九防区1边界";
                                                                        this.iProgressValue = 35;
                                                                        this.serialPortDownloadProtectZone(9, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        bool bEnabled39 = this.ps.caseset[9].bEnabled;
                                                                        if (bEnabled39)
                                                                        {
                                                                            this.strContent = "区域组十防区1边界";
                                                                            this.iProgressValue = 37;
                                                                            this.serialPortDownloadProtectZone(10, 1);
                                                                        }
                                                                        else
                                                                        {
                                                                            bool bEnabled40 = this.ps.caseset[10].bEnabled;
                                                                            if (bEnabled40)
                                                                            {
                                                                                this.strContent = "区域组十一防区1边界";
                                                                                this.iProgressValue = 39;
                                                                                this.serialPortDownloadProtectZone(11, 1);
                                                                            }
                                                                            else
                                                                            {
                                                                                bool bEnabled41 = this.ps.caseset[11].bEnabled;
                                                                                if (bEnabled41)
                                                                                {
                                                                                    this.strContent = "区域组十二防区1边界";
                                                                                    this.iProgressValue = 41;
                                                                                    this.serialPortDownloadProtectZone(12, 1);
                                                                                }
                                                                                else
                                                                                {
                                                                                    bool bEnabled42 = this.ps.caseset[12].bEnabled;
                                                                                    if (bEnabled42)
                                                                                    {
                                                                                        this.strContent = "区域组十三防区1边界";
                                                                                        this.iProgressValue = 43;
                                                                                        this.serialPortDownloadProtectZone(13, 1);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        bool bEnabled43 = this.ps.caseset[13].bEnabled;
                                                                                        if (bEnabled43)
                                                                                        {
                                                                                            this.strContent = "区域组十四防区1边界";
                                                                                            this.iProgressValue = 45;
                                                                                            this.serialPortDownloadProtectZone(14, 1);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            bool bEnabled44 = this.ps.caseset[14].bEnabled;
                                                                                            if (bEnabled44)
                                                                                            {
                                                                                                this.strContent = "区域组十五防区1边界";
                                                                                                this.iProgressValue = 47;
                                                                                                this.serialPortDownloadProtectZone(15, 1);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                bool bEnabled45 = this.ps.caseset[15].bEnabled;
                                                                                                if (bEnabled45)
                                                                                                {
                                                                                                    this.strContent = "区域组十六防区1边界";
                                                                                                    this.iProgressValue = 49;
                                                                                                    this.serialPortDownloadProtectZone(16, 1);
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    // Reached only when entries 2 through 15 are
                                                                                                    // disabled; the transfer ends here exactly as it
                                                                                                    // does at the end of every other even-step chain.
                                                                                                    this.strContent = "配置传输完毕！";
                                                                                                    this.iProgressValue = 51;
                                                                                                    this.CommunicationClose();
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Wrong reply byte: the second boundary of group 2 is
                                            // requested again under step 22.
                                            this.serialPortDownloadProtectZone(2, 2);
                                        }
                                        break;
                                    }
                                // Group 3, first boundary (step 23): expected 62. A match moves to
                                // step 24 and sends serialPortDownloadProtectZone(3, 2); a
                                // mismatch repeats (3, 1).
                                case 23:
                                    {
                                        bool flag60 = array[1] == 62;
                                        if (flag60)
                                        {
                                            this.strContent = "区域组三防区2边界";
                                            this.iProgressValue = 24;
                                            this.serialPortDownloadProtectZone(3, 2);
                                        }
                                        else
                                        {
                                            this.serialPortDownloadProtectZone(3, 1);
                                        }
                                        break;
                                    }
                                // Group 3, second boundary: expected 63 (16 × 3 + 15). On a match
                                // the scan starts at ps.caseset[3]. With entries 3 and 4 disabled
                                // and entry 5 enabled, the step goes from 24 to 2 × 6 + 17 = 29
                                // and serialPortDownloadProtectZone(6, 1) is sent.
                                case 24:
                                    {
                                        bool flag61 = array[1] == 63;
                                        if (flag61)
                                        {
                                            bool bEnabled46 = this.ps.caseset[3].bEnabled;
                                            if (bEnabled46)
                                            {
                                                this.strContent = "区域组四防区1边界";
                                                this.iProgressValue = 25;
                                                this.serialPortDownloadProtectZone(4, 1);
                                            }
                                            else
                                            {
                                                bool bEnabled47 = this.ps.caseset[4].bEnabled;
                                                if (bEnabled47)
                                                {
                                                    this.strContent = "区域组五防区1边界";
                                                    this.iProgressValue = 27;
                                                    this.serialPortDownloadProtectZone(5, 1);
                                                }
                                                else
                                                {
                                                    bool bEnabled48 = this.ps.caseset[5].bEnabled;
                                                    if (bEnabled48)
                                                    {
                                                        this.strContent = "区域组六防区1边界";
                                                        this.iProgressValue = 29;
                                                        this.serialPortDownloadProtectZone(6, 1);
                                                    }
                                                    else
                                                    {
                                                        bool bEnabled49 = this.ps.caseset[6].bEnabled;
                                                        if (bEnabled49)
                                                        {
                                                            this.strContent = "区域组七防区1边界";
                                                            this.iProgressValue = 31;
                                                            this.serialPortDownloadProtectZone(7, 1);
                                                        }
                                                        else
                                                        {
                                                            bool bEnabled50 = this.ps.caseset[7].bEnabled;
                                                            if (bEnabled50)
                                                            {
                                                                this.strContent = "区域组八防区1边界";
                                                                this.iProgressValue = 33;
                                                                this.serialPortDownloadProtectZone(8, 1);
                                                            }
                                                            else
                                                            {
                                                                bool bEnabled51 = this.ps.caseset[8].bEnabled;
                                                                if (bEnabled51)
                                                                {
                                                                    this.strContent = "区域组九防区1边界";
                                                                    this.iProgressValue = 35;
                                                                    this.serialPortDownloadProtectZone(9, 1);
                                                                }
                                                                else
                                                                {
                                                                    bool bEnabled52 = this.ps.caseset[9].bEnabled;
                                                                    if (bEnabled52)
                                                                    {
                                                                        this.strContent = "区域组十防区1边界";
                                                                        this.iProgressValue = 37;
                                                                        this.serialPortDownloadProtectZone(10, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        bool bEnabled53 = this.ps.caseset[10].bEnabled;
                                                                        if (bEnabled53)
                                                                        {
                                                                            this.strContent = "区域组十一防区1边界";
                                                                            this.iProgressValue = 39;
                                                                            this.serialPortDownloadProtectZone(11, 1);
                                                                        }
                                                                        else
                                                                        {
                                                                            bool bEnabled54 = this.ps.caseset[11].bEnabled;
                                                                            if (bEnabled54)
                                                                            {
                                                                                this.strContent = "区域组十二防区1边界";
                                                                                this.iProgressValue = 41;
                                                                                this.serialPortDownloadProtectZone(12, 1);
                                                                            }
                                                                            else
                                                                            {
                                                                                bool bEnabled55 = this.ps.caseset[12].bEnabled;
                                                                                if (bEnabled55)
                                                                                {
                                                                                    this.strContent = "区域组十三防区1边界";
                                                                                    this.iProgressValue = 43;
                                                                                    this.serialPortDownloadProtectZone(13, 1);
                                                                                }
                                                                                else
                                                                                {
                                                                                    bool bEnabled56 = this.ps.caseset[13].bEnabled;
                                                                                    if (bEnabled56)
                                                                                    {
                                                                                        this.strContent = "区域组十四防区1边界";
                                                                                        this.iProgressValue = 45;
                                                                                        this.serialPortDownloadProtectZone(14, 1);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        bool bEnabled57 = this.ps.caseset[14].bEnabled;
                                                                                        if (bEnabled57)
                                                                                        {
                                                                                            this.strContent = "区域组十五防区1边界";
                                                                                            this.iProgressValue = 47;
                                                                                            this.serialPortDownloadProtectZone(15, 1);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            bool bEnabled58 = this.ps.caseset[15].bEnabled;
                                                                                            if (bEnabled58)
                                                                                            {
                                                                                                this.strContent = "区域组十六防区1边界";
                                                                                                this.iProgressValue = 49;
                                                                                                this.serialPortDownloadProtectZone(16, 1);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                this.strContent = "配置传输完毕！";
                                                                                                this.iProgressValue = 51;
                                                                                                this.CommunicationClose();
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Wrong reply byte: the second boundary of group 3 is
                                            // requested again.
                                            this.serialPortDownloadProtectZone(3, 2);
                                        }
                                        break;
                                    }
                                // Group 4, first boundary (step 25): expected 78. A match moves to
                                // step 26 and sends serialPortDownloadProtectZone(4, 2); a
                                // mismatch repeats (4, 1).
                                case 25:
                                    {
                                        bool flag62 = array[1] == 78;
                                        if (flag62)
                                        {
                                            this.strContent = "区域组四防区2边界";
                                            this.iProgressValue = 26;
                                            this.serialPortDownloadProtectZone(4, 2);
                                        }
                                        else
                                        {
                                            this.serialPortDownloadProtectZone(4, 1);
                                        }
                                        break;
                                    }
                                // Group 4, second boundary: expected 79 (16 × 4 + 15). On a match
                                // the scan starts at ps.caseset[4]; if that entry is enabled the
                                // step goes from 26 to 27 and serialPortDownloadProtectZone(5, 1)
                                // is sent, the only case where the next step is one higher.
                                case 26:
                                    {
                                        bool flag63 = array[1] == 79;
                                        if (flag63)
                                        {
                                            bool bEnabled59 = this.ps.caseset[4].bEnabled;
                                            if (bEnabled59)
                                            {
                                                this.strContent = "区域组五防区1边界";
                                                this.iProgressValue = 27;
                                                this.serialPortDownloadProtectZone(5, 1);
                                            }
                                            else
                                            {
                                                bool bEnabled60 = this.ps.caseset[5].bEnabled;
                                                if (bEnabled60)
                                                {
                                                    this.strContent = "区域组六防区1边界";
                                                    this.iProgressValue = 29;
                                                    this.serialPortDownloadProtectZone(6, 1);
                                                }
                                                else
                                                {
                                                    bool bEnabled61 = this.ps.caseset[6].bEnabled;
                                                    if (bEnabled61)
                                                    {
                                                        this.strContent = "区域组七防区1边界";
                                                        this.iProgressValue = 31;
                                                        this.serialPortDownloadProtectZone(7, 1);
                                                    }
                                                    else
                                                    {
                                                        bool bEnabled62 = this.ps.caseset[7].bEnabled;
                                                        if (bEnabled62)
                                                        {
                                                            this.strContent = "区域组八防区1边界";
                                                            this.iProgressValue = 33;
                                                            this.serialPortDownloadProtectZone(8, 1);
                                                        }
                                                        else
                                                        {
                                                            bool bEnabled63 = this.ps.caseset[8].bEnabled;
                                                            if (bEnabled63)
                                                            {
                                                                this.strContent = "区域组九防区1边界";
                                                                this.iProgressValue = 35;
                                                                this.serialPortDownloadProtectZone(9, 1);
                                                            }
                                                            else
                                                            {
                                                                bool bEnabled64 = this.ps.caseset[9].bEnabled;
                                                                if (bEnabled64)
                                                                {
                                                                    this.strContent = "区域组十防区1边界";
                                                                    this.iProgressValue = 37;
                                                                    this.serialPortDownloadProtectZone(10, 1);
                                                                }
                                                                else
                                                                {
                                                                    bool bEnabled65 = this.ps.caseset[10].bEnabled;
                                                                    if (bEnabled65)
                                                                    {
                                                                        this.strContent = "区域组十一防区1边界";
                                                                        this.iProgressValue = 39;
                                                                        this.serialPortDownloadProtectZone(11, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        bool bEnabled66 = this.ps.caseset[11].bEnabled;
                                                                        if (bEnabled66)
                                                                        {
                                                                            this.strContent = "区域组十二防区1边界";
                                                                            this.iProgressValue = 41;
                                                                            this.serialPortDownloadProtectZone(12, 1);
                                                                        }
                                                                        else
                                                                        {
                                                                            bool bEnabled67 = this.ps.caseset[12].bEnabled;
                                                                            if (bEnabled67)
                                                                            {
                                                                                this.strContent = "区域组十三防区1边界";
                                                                                this.iProgressValue = 43;
                                                                                this.serialPortDownloadProtectZone(13, 1);
                                                                            }
                                                                            else
                                                                            {
                                                                                bool bEnabled68 = this.ps.caseset[13].bEnabled;
                                                                                if (bEnabled68)
                                                                                {
                                                                                    this.strContent = "区域组十四防区1边界";
                                                                                    this.iProgressValue = 45;
                                                                                    this.serialPortDownloadProtectZone(14, 1);
                                                                                }
                                                                                else
                                                                                {
                                                                                    bool bEnabled69 = this.ps.caseset[14].bEnabled;
                                                                                    if (bEnabled69)
                                                                                    {
                                                                                        this.strContent = "区域组十五防区1边界";
                                                                                        this.iProgressValue = 47;
                                                                                        this.serialPortDownloadProtectZone(15, 1);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        bool bEnabled70 = this.ps.caseset[15].bEnabled;
                                                                                        if (bEnabled70)
                                                                                        {
                                                                                            this.strContent = "区域组十六防区1边界";
                                                                                            this.iProgressValue = 49;
                                                                                            this.serialPortDownloadProtectZone(16, 1);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            this.strContent = "配置传输完毕！";
                                                                                            this.iProgressValue = 51;
                                                                                            this.CommunicationClose();
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Wrong reply byte: the second boundary of group 4 is
                                            // requested again under step 26.
                                            this.serialPortDownloadProtectZone(4, 2);
                                        }
                                        break;
                                    }
                                // Group 5, first boundary (step 27): expected 94. A match moves to
                                // step 28 and sends serialPortDownloadProtectZone(5, 2); a
                                // mismatch repeats (5, 1).
                                case 27:
                                    {
                                        bool flag64 = array[1] == 94;
                                        if (flag64)
                                        {
                                            this.strContent = "区域组五防区2边界";
                                            this.iProgressValue = 28;
                                            this.serialPortDownloadProtectZone(5, 2);
                                        }
                                        else
                                        {
                                            this.serialPortDownloadProtectZone(5, 1);
                                        }
                                        break;
                                    }
                                // Group 5, second boundary: expected 95 (16 × 5 + 15). On a match
                                // the scan starts at ps.caseset[5]. If entry 9 is the only later
                                // one enabled, the step goes from 28 to 2 × 10 + 17 = 37 with
                                // serialPortDownloadProtectZone(10, 1).
                                case 28:
                                    {
                                        bool flag65 = array[1] == 95;
                                        if (flag65)
                                        {
                                            bool bEnabled71 = this.ps.caseset[5].bEnabled;
                                            if (bEnabled71)
                                            {
                                                this.strContent = "区域组六防区1边界";
                                                this.iProgressValue = 29;
                                                this.serialPortDownloadProtectZone(6, 1);
                                            }
                                            else
                                            {
                                                bool bEnabled72 = this.ps.caseset[6].bEnabled;
                                                if (bEnabled72)
                                                {
                                                    this.strContent = "区域组七防区1边界";
                                                    this.iProgressValue = 31;
                                                    this.serialPortDownloadProtectZone(7, 1);
                                                }
                                                else
                                                {
                                                    bool bEnabled73 = this.ps.caseset[7].bEnabled;
                                                    if (bEnabled73)
                                                    {
                                                        this.strContent = "区域组八防区1边界";
                                                        this.iProgressValue = 33;
                                                        this.serialPortDownloadProtectZone(8, 1);
                                                    }
                                                    else
                                                    {
                                                        bool bEnabled74 = this.ps.caseset[8].bEnabled;
                                                        if (bEnabled74)
                                                        {
                                                            this.strContent = "区域组九防区1边界";
                                                            this.iProgressValue = 35;
                                                            this.serialPortDownloadProtectZone(9, 1);
                                                        }
                                                        else
                                                        {
                                                            bool bEnabled75 = this.ps.caseset[9].bEnabled;
                                                            if (bEnabled75)
                                                            {
                                                                this.strContent = "区域组十防区1边界";
                                                                this.iProgressValue = 37;
                                                                this.serialPortDownloadProtectZone(10, 1);
                                                            }
                                                            else
                                                            {
                                                                bool bEnabled76 = this.ps.caseset[10].bEnabled;
                                                                if (bEnabled76)
                                                                {
                                                                    this.strContent = "区域组十一防区1边界";
                                                                    this.iProgressValue = 39;
                                                                    this.serialPortDownloadProtectZone(11, 1);
                                                                }
                                                                else
                                                                {
                                                                    bool bEnabled77 = this.ps.caseset[11].bEnabled;
                                                                    if (bEnabled77)
                                                                    {
                                                                        this.strContent = "区域组十二防区1边界";
                                                                        this.iProgressValue = 41;
                                                                        this.serialPortDownloadProtectZone(12, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        bool bEnabled78 = this.ps.caseset[12].bEnabled;
                                                                        if (bEnabled78)
                                                                        {
                                                                            this.strContent = "区域组十三防区1边界";
                                                                            this.iProgressValue = 43;
                                                                            this.serialPortDownloadProtectZone(13, 1);
                                                                        }
                                                                        else
                                                                        {
                                                                            bool bEnabled79 = this.ps.caseset[13].bEnabled;
                                                                            if (bEnabled79)
                                                                            {
                                                                                this.strContent = "区域组十四防区1边界";
                                                                                this.iProgressValue = 45;
                                                                                this.serialPortDownloadProtectZone(14, 1);
                                                                            }
                                                                            else
                                                                            {
                                                                                bool bEnabled80 = this.ps.caseset[14].bEnabled;
                                                                                if (bEnabled80)
                                                                                {
                                                                                    this.strContent = "区域组十五防区1边界";
                                                                                    this.iProgressValue = 47;
                                                                                    this.serialPortDownloadProtectZone(15, 1);
                                                                                }
                                                                                else
                                                                                {
                                                                                    bool bEnabled81 = this.ps.caseset[15].bEnabled;
                                                                                    if (bEnabled81)
                                                                                    {
                                                                                        this.strContent = "区域组十六防区1边界";
                                                                                        this.iProgressValue = 49;
                                                                                        this.serialPortDownloadProtectZone(16, 1);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        this.strContent = "配置传输完毕！";
                                                                                        this.iProgressValue = 51;
                                                                                        this.CommunicationClose();
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Wrong reply byte: the second boundary of group 5 is
                                            // requested again.
                                            this.serialPortDownloadProtectZone(5, 2);
                                        }
                                        break;
                                    }
                                // Group 6, first boundary (step 29): expected 110. A match moves
                                // to step 30 and sends serialPortDownloadProtectZone(6, 2); a
                                // mismatch repeats (6, 1).
                                case 29:
                                    {
                                        bool flag66 = array[1] == 110;
                                        if (flag66)
                                        {
                                            this.strContent = "区域组六防区2边界";
                                            this.iProgressValue = 30;
                                            this.serialPortDownloadProtectZone(6, 2);
                                        }
                                        else
                                        {
                                            this.serialPortDownloadProtectZone(6, 1);
                                        }
                                        break;
                                    }
                                // Group 6, second boundary: expected 111 (16 × 6 + 15). On a match
                                // the scan starts at ps.caseset[6]. If only entry 15 remains
                                // enabled, the step goes from 30 to 49 and
                                // serialPortDownloadProtectZone(16, 1) is sent.
                                case 30:
                                    {
                                        bool flag67 = array[1] == 111;
                                        if (flag67)
                                        {
                                            bool bEnabled82 = this.ps.caseset[6].bEnabled;
                                            if (bEnabled82)
                                            {
                                                this.strContent = "区域组七防区1边界";
                                                this.iProgressValue = 31;
                                                this.serialPortDownloadProtectZone(7, 1);
                                            }
                                            else
                                            {
                                                bool bEnabled83 = this.ps.caseset[7].bEnabled;
                                                if (bEnabled83)
                                                {
                                                    this.strContent = "区域组八防区1边界";
                                                    this.iProgressValue = 33;
                                                    this.serialPortDownloadProtectZone(8, 1);
                                                }
                                                else
                                                {
                                                    bool bEnabled84 = this.ps.caseset[8].bEnabled;
                                                    if (bEnabled84)
                                                    {
                                                        this.strContent = "区域组九防区1边界";
                                                        this.iProgressValue = 35;
                                                        this.serialPortDownloadProtectZone(9, 1);
                                                    }
                                                    else
                                                    {
                                                        bool bEnabled85 = this.ps.caseset[9].bEnabled;
                                                        if (bEnabled85)
                                                        {
                                                            this.strContent = "区域组十防区1边界";
                                                            this.iProgressValue = 37;
                                                            this.serialPortDownloadProtectZone(10, 1);
                                                        }
                                                        else
                                                        {
                                                            bool bEnabled86 = this.ps.caseset[10].bEnabled;
                                                            if (bEnabled86)
                                                            {
                                                                this.strContent = "区域组十一防区1边界";
                                                                this.iProgressValue = 39;
                                                                this.serialPortDownloadProtectZone(11, 1);
                                                            }
                                                            else
                                                            {
                                                                bool bEnabled87 = this.ps.caseset[11].bEnabled;
                                                                if (bEnabled87)
                                                                {
                                                                    this.strContent = "区域组十二防区1边界";
                                                                    this.iProgressValue = 41;
                                                                    this.serialPortDownloadProtectZone(12, 1);
                                                                }
                                                                else
                                                                {
                                                                    bool bEnabled88 = this.ps.caseset[12].bEnabled;
                                                                    if (bEnabled88)
                                                                    {
                                                                        this.strContent = "区域组十三防区1边界";
                                                                        this.iProgressValue = 43;
                                                                        this.serialPortDownloadProtectZone(13, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        bool bEnabled89 = this.ps.caseset[13].bEnabled;
                                                                        if (bEnabled89)
                                                                        {
                                                                            this.strContent = "区域组十四防区1边界";
                                                                            this.iProgressValue = 45;
                                                                            this.serialPortDownloadProtectZone(14, 1);
                                                                        }
                                                                        else
                                                                        {
                                                                            bool bEnabled90 = this.ps.caseset[14].bEnabled;
                                                                            if (bEnabled90)
                                                                            {
                                                                                this.strContent = "区域组十五防区1边界";
                                                                                this.iProgressValue = 47;
                                                                                this.serialPortDownloadProtectZone(15, 1);
                                                                            }
                                                                            else
                                                                            {
                                                                                bool bEnabled91 = this.ps.caseset[15].bEnabled;
                                                                                if (bEnabled91)
                                                                                {
                                                                                    this.strContent = "区域组十六防区1边界";
                                                                                    this.iProgressValue = 49;
                                                                                    this.serialPortDownloadProtectZone(16, 1);
                                                                                }
                                                                                else
                                                                                {
                                                                                    this.strContent = "配置传输完毕！";
                                                                                    this.iProgressValue = 51;
                                                                                    this.CommunicationClose();
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Wrong reply byte: the second boundary of group 6 is
                                            // requested again under step 30.
                                            this.serialPortDownloadProtectZone(6, 2);
                                        }
                                        break;
                                    }
                                // Group 7, first boundary (step 31): expected 126. A match moves
                                // to step 32 and sends serialPortDownloadProtectZone(7, 2); a
                                // mismatch repeats (7, 1).
                                case 31:
                                    {
                                        bool flag68 = array[1] == 126;
                                        if (flag68)
                                        {
                                            this.strContent = "区域组七防区2边界";
                                            this.iProgressValue = 32;
                                            this.serialPortDownloadProtectZone(7, 2);
                                        }
                                        else
                                        {
                                            this.serialPortDownloadProtectZone(7, 1);
                                        }
                                        break;
                                    }
                                // Group 7, second boundary: expected 127 (16 × 7 + 15). On a match
                                // the scan starts at ps.caseset[7], group 8; if that entry is
                                // enabled the step goes to 33 with
                                // serialPortDownloadProtectZone(8, 1).
                                case 32:
                                    {
                                        bool flag69 = array[1] == 127;
                                        if (flag69)
                                        {
                                            bool bEnabled92 = this.ps.caseset[7].bEnabled;
                                            if (bEnabled92)
                                            {
                                                this.strContent = "区域组八防区1边界";
                                                this.iProgressValue = 33;
                                                this.serialPortDownloadProtectZone(8, 1);
                                            }
                                            else
                                            {
                                                bool bEnabled93 = this.ps.caseset[8].bEnabled;
                                                if (bEnabled93)
                                                {
                                                    this.strContent = "区域组九防区1边界";
                                                    this.iProgressValue = 35;
                                                    this.serialPortDownloadProtectZone(9, 1);
                                                }
                                                else
                                                {
                                                    bool bEnabled94 = this.ps.caseset[9].bEnabled;
                                                    if (bEnabled94)
                                                    {
                                                        this.strContent = "区域组十防区1边界";
                                                        this.iProgressValue = 37;
                                                        this.serialPortDownloadProtectZone(10, 1);
                                                    }
                                                    else
                                                    {
                                                        bool bEnabled95 = this.ps.caseset[10].bEnabled;
                                                        if (bEnabled95)
                                                        {
                                                            this.strContent = "区域组十一防区1边界";
                                                            this.iProgressValue = 39;
                                                            this.serialPortDownloadProtectZone(11, 1);
                                                        }
                                                        else
                                                        {
                                                            bool bEnabled96 = this.ps.caseset[11].bEnabled;
                                                            if (bEnabled96)
                                                            {
                                                                this.strContent = "区域组十二防区1边界";
                                                                this.iProgressValue = 41;
                                                                this.serialPortDownloadProtectZone(12, 1);
                                                            }
                                                            else
                                                            {
                                                                bool bEnabled97 = this.ps.caseset[12].bEnabled;
                                                                if (bEnabled97)
                                                                {
                                                                    this.strContent = "区域组十三防区1边界";
                                                                    this.iProgressValue = 43;
                                                                    this.serialPortDownloadProtectZone(13, 1);
                                                                }
                                                                else
                                                                {
                                                                    bool bEnabled98 = this.ps.caseset[13].bEnabled;
                                                                    if (bEnabled98)
                                                                    {
                                                                        this.strContent = "区域组十四防区1边界";
                                                                        this.iProgressValue = 45;
                                                                        this.serialPortDownloadProtectZone(14, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        bool bEnabled99 = this.ps.caseset[14].bEnabled;
                                                                        if (bEnabled99)
                                                                        {
                                                                            this.strContent = "区域组十五防区1边界";
                                                                            this.iProgressValue = 47;
                                                                            this.serialPortDownloadProtectZone(15, 1);
                                                                        }
                                                                        else
                                                                        {
                                                                            bool bEnabled100 = this.ps.caseset[15].bEnabled;
                                                                            if (bEnabled100)
                                                                            {
                                                                                this.strContent = "区域组十六防区1边界";
                                                                                this.iProgressValue = 49;
                                                                                this.serialPortDownloadProtectZone(16, 1);
                                                                            }
                                                                            else
                                                                            {
                                                                                this.strContent = "配置传输完毕！";
                                                                                this.iProgressValue = 51;
                                                                                this.CommunicationClose();
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Wrong reply byte: the second boundary of group 7 is
                                            // requested again.
                                            this.serialPortDownloadProtectZone(7, 2);
                                        }
                                        break;
                                    }
                                // Group 8, first boundary (step 33): expected 142. A match moves
                                // to step 34 and sends serialPortDownloadProtectZone(8, 2); a
                                // mismatch repeats (8, 1).
                                case 33:
                                    {
                                        bool flag70 = array[1] == 142;
                                        if (flag70)
                                        {
                                            this.strContent = "区域组八防区2边界";
                                            this.iProgressValue = 34;
                                            this.serialPortDownloadProtectZone(8, 2);
                                        }
                                        else
                                        {
                                            this.serialPortDownloadProtectZone(8, 1);
                                        }
                                        break;
                                    }
                                // Group 8, second boundary: expected 143 (16 × 8 + 15). On a match
                                // the scan starts at ps.caseset[8]. If entry 12 is the next
                                // enabled one, the step goes from 34 to 2 × 13 + 17 = 43 with
                                // serialPortDownloadProtectZone(13, 1).
                                case 34:
                                    {
                                        bool flag71 = array[1] == 143;
                                        if (flag71)
                                        {
                                            bool bEnabled101 = this.ps.caseset[8].bEnabled;
                                            if (bEnabled101)
                                            {
                                                this.strContent = "区域组九防区1边界";
                                                this.iProgressValue = 35;
                                                this.serialPortDownloadProtectZone(9, 1);
                                            }
                                            else
                                            {
                                                bool bEnabled102 = this.ps.caseset[9].bEnabled;
                                                if (bEnabled102)
                                                {
                                                    this.strContent = "区域组十防区1边界";
                                                    this.iProgressValue = 37;
                                                    this.serialPortDownloadProtectZone(10, 1);
                                                }
                                                else
                                                {
                                                    bool bEnabled103 = this.ps.caseset[10].bEnabled;
                                                    if (bEnabled103)
                                                    {
                                                        this.strContent = "区域组十一防区1边界";
                                                        this.iProgressValue = 39;
                                                        this.serialPortDownloadProtectZone(11, 1);
                                                    }
                                                    else
                                                    {
                                                        bool bEnabled104 = this.ps.caseset[11].bEnabled;
                                                        if (bEnabled104)
                                                        {
                                                            this.strContent = "区域组十二防区1边界";
                                                            this.iProgressValue = 41;
                                                            this.serialPortDownloadProtectZone(12, 1);
                                                        }
                                                        else
                                                        {
                                                            bool bEnabled105 = this.ps.caseset[12].bEnabled;
                                                            if (bEnabled105)
                                                            {
                                                                this.strContent = "区域组十三防区1边界";
                                                                this.iProgressValue = 43;
                                                                this.serialPortDownloadProtectZone(13, 1);
                                                            }
                                                            else
                                                            {
                                                                bool bEnabled106 = this.ps.caseset[13].bEnabled;
                                                                if (bEnabled106)
                                                                {
                                                                    this.strContent = "区域组十四防区1边界";
                                                                    this.iProgressValue = 45;
                                                                    this.serialPortDownloadProtectZone(14, 1);
                                                                }
                                                                else
                                                                {
                                                                    bool bEnabled107 = this.ps.caseset[14].bEnabled;
                                                                    if (bEnabled107)
                                                                    {
                                                                        this.strContent = "区域组十五防区1边界";
                                                                        this.iProgressValue = 47;
                                                                        this.serialPortDownloadProtectZone(15, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        bool bEnabled108 = this.ps.caseset[15].bEnabled;
                                                                        if (bEnabled108)
                                                                        {
                                                                            this.strContent = "区域组十六防区1边界";
                                                                            this.iProgressValue = 49;
                                                                            this.serialPortDownloadProtectZone(16, 1);
                                                                        }
                                                                        else
                                                                        {
                                                                            this.strContent = "配置传输完毕！";
                                                                            this.iProgressValue = 51;
                                                                            this.CommunicationClose();
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Wrong reply byte: the second boundary of group 8 is
                                            // requested again under step 34.
                                            this.serialPortDownloadProtectZone(8, 2);
                                        }
                                        break;
                                    }
                                // Group 9, first boundary (step 35): expected 158. A match moves
                                // to step 36 and sends serialPortDownloadProtectZone(9, 2); a
                                // mismatch repeats (9, 1).
                                case 35:
                                    {
                                        bool flag72 = array[1] == 158;
                                        if (flag72)
                                        {
                                            this.strContent = "区域组九防区2边界";
                                            this.iProgressValue = 36;
                                            this.serialPortDownloadProtectZone(9, 2);
                                        }
                                        else
                                        {
                                            this.serialPortDownloadProtectZone(9, 1);
                                        }
                                        break;
                                    }
                                // Group 9, second boundary: expected 159 (16 × 9 + 15). On a match
                                // the scan starts at ps.caseset[9]; if that entry is enabled the
                                // step goes to 37 and serialPortDownloadProtectZone(10, 1) is
                                // sent.
                                case 36:
                                    {
                                        bool flag73 = array[1] == 159;
                                        if (flag73)
                                        {
                                            bool bEnabled109 = this.ps.caseset[9].bEnabled;
                                            if (bEnabled109)
                                            {
                                                this.strContent = "区域组十防区1边界";
                                                this.iProgressValue = 37;
                                                this.serialPortDownloadProtectZone(10, 1);
                                            }
                                            else
                                            {
                                                bool bEnabled110 = this.ps.caseset[10].bEnabled;
                                                if (bEnabled110)
                                                {
                                                    this.strContent = "区域组十一防区1边界";
                                                    this.iProgressValue = 39;
                                                    this.serialPortDownloadProtectZone(11, 1);
                                                }
                                                else
                                                {
                                                    bool bEnabled111 = this.ps.caseset[11].bEnabled;
                                                    if (bEnabled111)
                                                    {
                                                        this.strContent = "区域组十二防区1边界";
                                                        this.iProgressValue = 41;
                                                        this.serialPortDownloadProtectZone(12, 1);
                                                    }
                                                    else
                                                    {
                                                        bool bEnabled112 = this.ps.caseset[12].bEnabled;
                                                        if (bEnabled112)
                                                        {
                                                            this.strContent = "区域组十三防区1边界";
                                                            this.iProgressValue = 43;
                                                            this.serialPortDownloadProtectZone(13, 1);
                                                        }
                                                        else
                                                        {
                                                            bool bEnabled113 = this.ps.caseset[13].bEnabled;
                                                            if (bEnabled113)
                                                            {
                                                                this.strContent = "区域组十四防区1边界";
                                                                this.iProgressValue = 45;
                                                                this.serialPortDownloadProtectZone(14, 1);
                                                            }
                                                            else
                                                            {
                                                                bool bEnabled114 = this.ps.caseset[14].bEnabled;
                                                                if (bEnabled114)
                                                                {
                                                                    this.strContent = "区域组十五防区1边界";
                                                                    this.iProgressValue = 47;
                                                                    this.serialPortDownloadProtectZone(15, 1);
                                                                }
                                                                else
                                                                {
                                                                    bool bEnabled115 = this.ps.caseset[15].bEnabled;
                                                                    if (bEnabled115)
                                                                    {
                                                                        this.strContent = "区域组十六防区1边界";
                                                                        this.iProgressValue = 49;
                                                                        this.serialPortDownloadProtectZone(16, 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        this.strContent = "配置传输完毕！";
                                                                        this.iProgressValue = 51;
                                                                        this.CommunicationClose();
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Wrong reply byte: the second boundary of group 9 is
                                            // requested again.
                                            this.serialPortDownloadProtectZone(9, 2);
                                        }
                                        break;
                                    }
                                // Group 10, first boundary (step 37): expected reply byte 160. A
                                // match moves to step 38 and sends
                                // serialPortDownloadProtectZone(10, 2); a mismatch repeats (10,
                                // 1).
                                case 37:
                                    {
                                        bool flag74 = array[1] == 160;
                                        if (flag74)
                                        {
                                            this.strContent = "区域组十防区2边界";
                                            this.iProgressValue = 38;
                                            this.serialPortDownloadProtectZone(10, 2);
                                        }
                                        else
                                        {
                                            this.serialPortDownloadProtectZone(10, 1);
                                        }
                                        break;
                                    }
                                // Group 10, second boundary: expected 175 (16 × 10 + 15). On a
                                // match the scan starts at ps.caseset[10]. If entry 11 is the next
                                // enabled one, the step goes from 38 to 2 × 12 + 17 = 41 with
                                // serialPortDownloadProtectZone(12, 1).
                                case 38:
                                    {
                                        bool flag75 = array[1] == 175;
                                        if (flag75)
                                        {
                                            bool bEnabled116 = this.ps.caseset[10].bEnabled;
                                            if (bEnabled116)
                                            {
                                                this.strContent = "区域组十一防区1边界";
                                                this.iProgressValue = 39;
                                                this.serialPortDownloadProtectZone(11, 1);
                                            }
                                            else
                                            {
                                                bool bEnabled117 = this.ps.caseset[11].bEnabled;
                                                if (bEnabled117)
                                                {
                                                    this.strContent = "区域组十二防区1边界";
                                                    this.iProgressValue = 41;
                                                    this.serialPortDownloadProtectZone(12, 1);
                                                }
                                                else
                                                {
                                                    bool bEnabled118 = this.ps.caseset[12].bEnabled;
                                                    if (bEnabled118)
                                                    {
                                                        this.strContent = "区域组十三防区1边界";
                                                        this.iProgressValue = 43;
                                                        this.serialPortDownloadProtectZone(13, 1);
                                                    }
                                                    else
                                                    {
                                                        bool bEnabled119 = this.ps.caseset[13].bEnabled;
                                                        if (bEnabled119)
                                                        {
                                                            this.strContent = "区域组十四防区1边界";
                                                            this.iProgressValue = 45;
                                                            this.serialPortDownloadProtectZone(14, 1);
                                                        }
                                                        else
                                                        {
                                                            bool bEnabled120 = this.ps.caseset[14].bEnabled;
                                                            if (bEnabled120)
                                                            {
                                                                this.strContent = "区域组十五防区1边界";
                                                                this.iProgressValue = 47;
                                                                this.serialPortDownloadProtectZone(15, 1);
                                                            }
                                                            else
                                                            {
                                                                bool bEnabled121 = this.ps.caseset[15].bEnabled;
                                                                if (bEnabled121)
                                                                {
                                                                    this.strContent = "区域组十六防区1边界";
                                                                    this.iProgressValue = 49;
                                                                    this.serialPortDownloadProtectZone(16, 1);
                                                                }
                                                                else
                                                                {
                                                                    this.strContent = "配置传输完毕！";
                                                                    this.iProgressValue = 51;
                                                                    this.CommunicationClose();
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Wrong reply byte: the second boundary of group 10 is
                                            // requested again under step 38.
                                            this.serialPortDownloadProtectZone(10, 2);
                                        }
                                        break;
                                    }
                                // Group 11, first boundary (step 39): expected 190. A match moves
                                // to step 40 and sends serialPortDownloadProtectZone(11, 2); a
                                // mismatch repeats (11, 1).
                                case 39:
                                    {
                                        bool flag76 = array[1] == 190;
                                        if (flag76)
                                        {
                                            this.strContent = "区域组十一防区2边界";
                                            this.iProgressValue = 40;
                                            this.serialPortDownloadProtectZone(11, 2);
                                        }
                                        else
                                        {
                                            this.serialPortDownloadProtectZone(11, 1);
                                        }
                                        break;
                                    }
                                // Group 11, second boundary: expected 191 (16 × 11 + 15). On a
                                // match the scan starts at ps.caseset[11]. If entry 13 is the next
                                // enabled one, the step goes from 40 to 45 with
                                // serialPortDownloadProtectZone(14, 1).
                                case 40:
                                    {
                                        bool flag77 = array[1] == 191;
                                        if (flag77)
                                        {
                                            bool bEnabled122 = this.ps.caseset[11].bEnabled;
                                            if (bEnabled122)
                                            {
                                                this.strContent = "区域组十二防区1边界";
                                                this.iProgressValue = 41;
                                                this.serialPortDownloadProtectZone(12, 1);
                                            }
                                            else
                                            {
                                                bool bEnabled123 = this.ps.caseset[12].bEnabled;
                                                if (bEnabled123)
                                                {
                                                    this.strContent = "区域组十三防区1边界";
                                                    this.iProgressValue = 43;
                                                    this.serialPortDownloadProtectZone(13, 1);
                                                }
                                                else
                                                {
                                                    bool bEnabled124 = this.ps.caseset[13].bEnabled;
                                                    if (bEnabled124)
                                                    {
                                                        this.strContent = "区域组十四防区1边界";
                                                        this.iProgressValue = 45;
                                                        this.serialPortDownloadProtectZone(14, 1);
                                                    }
                                                    else
                                                    {
                                                        bool bEnabled125 = this.ps.caseset[14].bEnabled;
                                                        if (bEnabled125)
                                                        {
                                                            this.strContent = "区域组十五防区1边界";
                                                            this.iProgressValue = 47;
                                                            this.serialPortDownloadProtectZone(15, 1);
                                                        }
                                                        else
                                                        {
                                                            bool bEnabled126 = this.ps.caseset[15].bEnabled;
                                                            if (bEnabled126)
                                                            {
                                                                this.strContent = "区域组十六防区1边界";
                                                                this.iProgressValue = 49;
                                                                this.serialPortDownloadProtectZone(16, 1);
                                                            }
                                                            else
                                                            {
                                                                this.strContent = "配置传输完毕！";
                                                                this.iProgressValue = 51;
                                                                this.CommunicationClose();
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Wrong reply byte: the second boundary of group 11 is
                                            // requested again.
                                            this.serialPortDownloadProtectZone(11, 2);
                                        }
                                        break;
                                    }
                                // Group 12, first boundary (step 41): expected 206. A match moves
                                // to step 42 and sends serialPortDownloadProtectZone(12, 2); a
                                // mismatch repeats (12, 1).
                                case 41:
                                    {
                                        bool flag78 = array[1] == 206;
                                        if (flag78)
                                        {
                                            this.strContent = "区域组十二防区2边界";
                                            this.iProgressValue = 42;
                                            this.serialPortDownloadProtectZone(12, 2);
                                        }
                                        else
                                        {
                                            this.serialPortDownloadProtectZone(12, 1);
                                        }
                                        break;
                                    }
                                // Group 12, second boundary: expected 207 (16 × 12 + 15). On a
                                // match only entries 12 to 15 are left to test; if none of the
                                // four is enabled the exchange finishes from step 42.
                                case 42:
                                    {
                                        bool flag79 = array[1] == 207;
                                        if (flag79)
                                        {
                                            bool bEnabled127 = this.ps.caseset[12].bEnabled;
                                            if (bEnabled127)
                                            {
                                                this.strContent = "区域组十三防区1边界";
                                                this.iProgressValue = 43;
                                                this.serialPortDownloadProtectZone(13, 1);
                                            }
                                            else
                                            {
                                                bool bEnabled128 = this.ps.caseset[13].bEnabled;
                                                if (bEnabled128)
                                                {
                                                    this.strContent = "区域组十四防区1边界";
                                                    this.iProgressValue = 45;
                                                    this.serialPortDownloadProtectZone(14, 1);
                                                }
                                                else
                                                {
                                                    bool bEnabled129 = this.ps.caseset[14].bEnabled;
                                                    if (bEnabled129)
                                                    {
                                                        this.strContent = "区域组十五防区1边界";
                                                        this.iProgressValue = 47;
                                                        this.serialPortDownloadProtectZone(15, 1);
                                                    }
                                                    else
                                                    {
                                                        bool bEnabled130 = this.ps.caseset[15].bEnabled;
                                                        if (bEnabled130)
                                                        {
                                                            this.strContent = "区域组十六防区1边界";
                                                            this.iProgressValue = 49;
                                                            this.serialPortDownloadProtectZone(16, 1);
                                                        }
                                                        else
                                                        {
                                                            this.strContent = "配置传输完毕！";
                                                            this.iProgressValue = 51;
                                                            this.CommunicationClose();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Wrong reply byte: the second boundary of group 12 is
                                            // requested again under step 42.
                                            this.serialPortDownloadProtectZone(12, 2);
                                        }
                                        break;
                                    }
                                // Group 13, first boundary (step 43): expected 222. A match moves
                                // to step 44 and sends serialPortDownloadProtectZone(13, 2); a
                                // mismatch repeats (13, 1).
                                case 43:
                                    {
                                        bool flag80 = array[1] == 222;
                                        if (flag80)
                                        {
                                            this.strContent = "区域组十三防区2边界";
                                            this.iProgressValue = 44;
                                            this.serialPortDownloadProtectZone(13, 2);
                                        }
                                        else
                                        {
                                            this.serialPortDownloadProtectZone(13, 1);
                                        }
                                        break;
                                    }
                                // Group 13, second boundary: expected 223 (16 × 13 + 15). On a
                                // match three entries remain; with entry 13 disabled and entry 14
                                // enabled the step goes from 44 to 47 with
                                // serialPortDownloadProtectZone(15, 1).
                                case 44:
                                    {
                                        bool flag81 = array[1] == 223;
                                        if (flag81)
                                        {
                                            bool bEnabled131 = this.ps.caseset[13].bEnabled;
                                            if (bEnabled131)
                                            {
                                                this.strContent = "区域组十四防区1边界";
                                                this.iProgressValue = 45;
                                                this.serialPortDownloadProtectZone(14, 1);
                                            }
                                            else
                                            {
                                                bool bEnabled132 = this.ps.caseset[14].bEnabled;
                                                if (bEnabled132)
                                                {
                                                    this.strContent = "区域组十五防区1边界";
                                                    this.iProgressValue = 47;
                                                    this.serialPortDownloadProtectZone(15, 1);
                                                }
                                                else
                                                {
                                                    bool bEnabled133 = this.ps.caseset[15].bEnabled;
                                                    if (bEnabled133)
                                                    {
                                                        this.strContent = "区域组十六防区1边界";
                                                        this.iProgressValue = 49;
                                                        this.serialPortDownloadProtectZone(16, 1);
                                                    }
                                                    else
                                                    {
                                                        this.strContent = "配置传输完毕！";
                                                        this.iProgressValue = 51;
                                                        this.CommunicationClose();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Wrong reply byte: the second boundary of group 13 is
                                            // requested again.
                                            this.serialPortDownloadProtectZone(13, 2);
                                        }
                                        break;
                                    }
                                // Group 14, first boundary (step 45): expected reply byte 224. A
                                // match moves to step 46 and sends
                                // serialPortDownloadProtectZone(14, 2); a mismatch repeats (14,
                                // 1).
                                case 45:
                                    {
                                        bool flag82 = array[1] == 224;
                                        if (flag82)
                                        {
                                            this.strContent = "区域组十四防区2边界";
                                            this.iProgressValue = 46;
                                            this.serialPortDownloadProtectZone(14, 2);
                                        }
                                        else
                                        {
                                            this.serialPortDownloadProtectZone(14, 1);
                                        }
                                        break;
                                    }
                                // Group 14, second boundary: expected 239 (16 × 14 + 15). On a
                                // match only entries 14 and 15 are left, so the next step is 47,
                                // 49 or, with both disabled, 51.
                                case 46:
                                    {
                                        bool flag83 = array[1] == 239;
                                        if (flag83)
                                        {
                                            bool bEnabled134 = this.ps.caseset[14].bEnabled;
                                            if (bEnabled134)
                                            {
                                                this.strContent = "区域组十五防区1边界";
                                                this.iProgressValue = 47;
                                                this.serialPortDownloadProtectZone(15, 1);
                                            }
                                            else
                                            {
                                                bool bEnabled135 = this.ps.caseset[15].bEnabled;
                                                if (bEnabled135)
                                                {
                                                    this.strContent = "区域组十六防区1边界";
                                                    this.iProgressValue = 49;
                                                    this.serialPortDownloadProtectZone(16, 1);
                                                }
                                                else
                                                {
                                                    this.strContent = "配置传输完毕！";
                                                    this.iProgressValue = 51;
                                                    this.CommunicationClose();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Wrong reply byte: the second boundary of group 14 is
                                            // requested again under step 46.
                                            this.serialPortDownloadProtectZone(14, 2);
                                        }
                                        break;
                                    }
                                // Group 15, first boundary (step 47): expected 254. A match moves
                                // to step 48 and sends serialPortDownloadProtectZone(15, 2); a
                                // mismatch repeats (15, 1).
                                case 47:
                                    {
                                        bool flag84 = array[1] == 254;
                                        if (flag84)
                                        {
                                            this.strContent = "区域组十五防区2边界";
                                            this.iProgressValue = 48;
                                            this.serialPortDownloadProtectZone(15, 2);
                                        }
                                        else
                                        {
                                            this.serialPortDownloadProtectZone(15, 1);
                                        }
                                        break;
                                    }
                                // Group 15, second boundary: expected 255 (16 × 15 + 15), the
                                // largest byte value. Only ps.caseset[15] is left: enabled leads
                                // to step 49 and group 16, disabled ends the transfer with step
                                // 51.
                                case 48:
                                    {
                                        bool flag85 = array[1] == 255;
                                        if (flag85)
                                        {
                                            bool bEnabled136 = this.ps.caseset[15].bEnabled;
                                            if (bEnabled136)
                                            {
                                                this.strContent = "区域组十六防区1边界";
                                                this.iProgressValue = 49;
                                                this.serialPortDownloadProtectZone(16, 1);
                                            }
                                            else
                                            {
                                                // Group 16 is disabled, so the boundary phase ends
                                                // after group 15 and CommunicationClose is called
                                                // from step 48.
                                                this.strContent = "配置传输完毕！";
                                                this.iProgressValue = 51;
                                                this.CommunicationClose();
                                            }
                                        }
                                        else
                                        {
                                            // Wrong reply byte: the second boundary of group 15 is
                                            // requested again.
                                            this.serialPortDownloadProtectZone(15, 2);
                                        }
                                        break;
                                    }
                                // Group 16, first boundary (step 2 × 16 + 17 = 49): expected reply
                                // byte 14. A match moves to step 50 and sends
                                // serialPortDownloadProtectZone(16, 2); a mismatch repeats (16,
                                // 1).
                                case 49:
                                    {
                                        bool flag86 = array[1] == 14;
                                        if (flag86)
                                        {
                                            this.strContent = "区域组十六防区2边界";
                                            this.iProgressValue = 50;
                                            this.serialPortDownloadProtectZone(16, 2);
                                        }
                                        else
                                        {
                                            this.serialPortDownloadProtectZone(16, 1);
                                        }
                                        break;
                                    }
                                // Group 16, second boundary: expected 15, since 16 × 16 + 15 = 271
                                // and 271 - 256 = 15 in a byte. No group follows, so a match
                                // always ends the transfer with step 51 and CommunicationClose,
                                // without any scan of ps.caseset.
                                case 50:
                                    {
                                        bool flag87 = array[1] == 15;
                                        if (flag87)
                                        {
                                            this.strContent = "配置传输完毕！";
                                            this.iProgressValue = 51;
                                            this.CommunicationClose();
                                        }
                                        else
                                        {
                                            // Wrong reply byte: the last boundary request is sent
                                            // again and the step stays at 50.
                                            this.serialPortDownloadProtectZone(16, 2);
                                        }
                                        break;
                                    }

                            }
                        }
                        else
                        {
                            // Rejected frame in the boundary phase: both serial buffers are
                            // cleared and bsnd is written again, as in the setup phase, but with a
                            // larger byte count. The step and status text stay as they were, so
                            // the retry's reply is handled by the same case.
                            this.serialPort1.DiscardOutBuffer();
                            this.serialPort1.DiscardInBuffer();
                            // 1086 bytes of bsnd are written here instead of 8; if bsnd is shorter
                            // than that, Write throws ArgumentException and the catch ends the
                            // exchange with the failure text.
                            this.serialPort1.Write(this.bsnd, 0, 1086);
                        }
                    }
                    else
                    {
                        // Final phase, step 51 or higher, entered after CommunicationClose. Unlike
                        // every earlier step, array[1] is not compared: any frame CheckData
                        // accepts ends the exchange.
                        bool flag89 = this.CheckData(array);
                        if (flag89)
                        {
                            // iCommunictionMode is set to 2 on both this path and the catch path,
                            // so strTranslateResult, here 配置成功！ (configuration succeeded), is what
                            // tells success from failure. bDone is set last of the three.
                            this.iCommunictionMode = 2;
                            this.strTranslateResult = "配置成功！";
                            this.bDone = true;
                        }
                        else
                        {
                            // Rejected closing reply: buffers are cleared and 8 bytes of bsnd are
                            // written again, the same resend as the setup phase; the step stays at
                            // 51 or above.
                            this.serialPort1.DiscardInBuffer();
                            this.serialPort1.DiscardOutBuffer();
                            this.serialPort1.Write(this.bsnd, 0, 8);
                        }
                    }
                }
            }
            catch
            {
                // A bare catch takes every exception type, so none reaches the caller.
                // iProgressValue is left wherever it was when the exception occurred; only the
                // mode, the text 读取数据异常！ (data read error) and bDone are set, the same three
                // fields the success path sets.
                this.iCommunictionMode = 2;
                this.strTranslateResult = "读取数据异常！";
                this.bDone = true;
            }
        }
    }
}
