/*
 * Reads a device's stored configuration back one request at a time, and iProgressValue serves both
 * as the progress count and as the record of which reply is awaited.
 * serialPortRealTimeDetectReadConfig handles each incoming buffer. Below 67 it looks for an 8-byte
 * frame and walks through the config-present flag, the sample count, the operate mode and the four
 * Z values of sixteen case sets (steps 0 to 66). From 67 to 114 it looks for a 1086-byte frame and
 * reads up to three protect zone boundaries for each enabled case set. A matching reply stores its
 * value in psScan or an fscN object, advances iProgressValue and sends the next request; a valid
 * frame for the wrong item repeats the current request, and a frame that fails its check makes
 * bsnd go out again. serialPortReadNextEnabledCaseSet skips case sets whose Z values are all zero,
 * and serialPortReadConfigComplete ends the sequence by handing psScan to the UI thread and asking
 * for the scan word.
 */
using System.Windows.Forms;
using System.IO.Ports;

namespace LS
{
    public partial class frmMain : Form
    {

        #region 网口通讯相关

        //区域组序号的中文名称
        private static readonly string[] strCaseSetNumbers = new string[16] { "一", "二", "三", "四", "五", "六", "七", "八", "九", "十", "十一", "十二", "十三", "十四", "十五", "十六" };

        /// <summary>
        /// 解析实时检测读回的配置位（网口与串口）
        /// </summary>
        /// <param name="bDatasHaveRead">解析的数据</param>

        private void serialPortRealTimeDetectReadConfig(byte[] bDatasHaveRead)
        {
            // Every step runs inside this try. An exception from frame parsing, from sending the
            // next request or from the resend jumps to the catch at the end, which marks the read
            // as failed and sends nothing more. A null bDatasHaveRead also ends up there, because
            // reading its Length throws.
            try
            {
                //解析指令数据
                if (iProgressValue < 67)
                {
                    // A new, zero-filled 8-byte frame buffer is made on each call. If the search
                    // below finds no 0xAA with seven bytes after it, the buffer stays zero-filled
                    // and is still passed to CheckData, so acceptance then depends on that check
                    // alone.
                    byte[] bDataHaveRead = new byte[8];
                    //寻找8个字符为一组的数据头
                    for (int i = 0; i < bDatasHaveRead.Length - 7; i++)
                    {
                        // The loop stops at Length - 8, so i + 7 always stays inside the array.
                        // With a 10-byte buffer, i takes only 0, 1 and 2, and a buffer shorter
                        // than 8 bytes skips the loop entirely. The first 0xAA found is taken as
                        // the frame start, so a stray 0xAA earlier in the buffer shifts the copied
                        // frame and it will most likely fail CheckData.
                        if (bDatasHaveRead[i] == 0xAA)
                        {
                            //数据头赋值
                            for (int j = 0; j < 8; j++)
                            {
                                // Bytes are copied in order, so bDataHaveRead[0] is the 0xAA
                                // header and bDataHaveRead[5] is the value byte that every case
                                // below reads.
                                bDataHaveRead[j] = bDatasHaveRead[i + j];
                            }
                            // Only the first header is used. Any further frames in the same buffer
                            // are ignored on this call.
                            break;
                        }
                    }

                    // A frame is accepted only when CheckData passes and its second byte is 0xA5;
                    // anything else drops to the resend branch at the bottom. Acceptance alone
                    // does not advance the sequence, because each case below still checks the
                    // address carried in bytes 2 and 3.
                    if (CheckData(bDataHaveRead) && (bDataHaveRead[1]) == 0xA5)
                    {
                        // Bytes 2 and 3 form a big-endian 16-bit address for the item the reply
                        // carries. For example, 0x00 and 0x44 give 0x0044, the value step 2 waits
                        // for, and 0x01 and 0x02 give 258.
                        int iFirstCharacter = (bDataHaveRead[2] * 256) + bDataHaveRead[3];
                        // iProgressValue says which reply is expected. Steps 3 to 66 cover the
                        // case sets four at a time: case set index = (step - 3) / 4 and Z number =
                        // (step - 3) % 4 + 1. So step 27 gives index 6 (case set seven) and Z1. A
                        // step value with no case here changes no state and sends nothing.
                        switch (iProgressValue)
                        {
                            // Step 0 does not look at the address at all. Only byte 5 decides, and
                            // any value other than 1, such as 0 or 2, counts as no configuration.
                            case 0:
                                //这时判断是否有配置
                                if (bDataHaveRead[5] == 1)
                                {
                                    //读取配置没出错
                                    strContent = "读取采用次数配置";
                                    // iProgressValue moves on before the request is sent, so the
                                    // reply to ReadSample is handled by case 1. Every later step
                                    // keeps this same order: set the new step, then send.
                                    iProgressValue = 1;
                                    // ReadSample sends the request for the item at address 0x0010,
                                    // the address step 1 checks for.
                                    ReadSample();
                                }
                                else
                                {
                                    //设备没有配置
                                    strContent = "设备没有配置！";
                                    // With no configuration, nothing in psScan or fsc1 to fsc16 is
                                    // changed. bDone and bHaveRead are raised here on the calling
                                    // thread, while iProgressValue is reset only inside the
                                    // delegate below.
                                    bDone = true;
                                    bHaveRead = true;
                                    // The read ends as a warning rather than an error, the same
                                    // mode that serialPortReadConfigComplete uses on success.
                                    iCommunictionMode = (int)enuEachPageOperateType.EnuWarning;
                                    // myDelegateWithoutParameter is a shared field, and
                                    // serialPortReadConfigComplete also assigns it before
                                    // invoking. It is therefore set immediately before each Invoke
                                    // rather than reused.
                                    myDelegateWithoutParameter = () =>
                                    {
                                        // iProgressValue goes back to 0 before ReadScanWord is
                                        // sent, the same order serialPortReadConfigComplete
                                        // follows.
                                        iProgressValue = 0;
                                        ReadScanWord();
                                        // timer1 is re-enabled here on the UI thread, just as in
                                        // serialPortReadConfigComplete.
                                        timer1.Enabled = true;
                                        InitTools();
                                    };
                                    // Control.Invoke runs the delegate on the form's UI thread and
                                    // waits for it to finish. This handler therefore returns only
                                    // after the step reset, the scan word request, the timer and
                                    // InitTools have all run.
                                    Invoke(myDelegateWithoutParameter);
                                }
                                break;
                            // Step 1 waits for the sample count.
                            case 1:
                                // Only address 0x0010 is accepted. A valid frame for any other
                                // address, such as a late reply to an earlier request, does not
                                // advance the step.
                                if (iFirstCharacter == 0x0010)
                                {
                                    // Byte 5 is stored as the sample count as it stands, so the
                                    // value ranges from 0 to 255.
                                    psScan.resolution.iScanTtimes = bDataHaveRead[5];
                                    //采用次数读取正确
                                    iProgressValue = 2;
                                    strContent = "读取操作模式";
                                    // serialPortReadOperateMode sends the request that case 2
                                    // checks for address 0x44.
                                    serialPortReadOperateMode();
                                }
                                else
                                {
                                    // ReadSample is sent again and the step stays at 1, so the
                                    // next reply is matched against the same address.
                                    ReadSample();
                                }
                                break;
                            // Step 2 waits for the operate mode.
                            case 2:
                                // Address 0x44 is accepted. The stored mode is the device byte
                                // plus two, wrapped to the range 0..3: device 0 gives 2, 1 gives
                                // 3, 2 gives 0, 3 gives 1, and 5 gives 3. Modes 0 and 1 are the
                                // ones whose case sets are later read with only two protect zones.
                                if (iFirstCharacter == 0x44)
                                {
                                    //黑白线转换
                                    psScan.iOperateMode = (bDataHaveRead[5] + 2) % 4;
                                    //操作模式读取正确
                                    iProgressValue = 3;
                                    strContent = "读取区域组一Z1配置";
                                    // The case set reads start at address 0. From here on, the
                                    // number passed to ReadCaseSet in each case is the same
                                    // address the reply must carry, both for the next request and
                                    // for a retry.
                                    ReadCaseSet(0);
                                }
                                else
                                {
                                    // The operate mode request is repeated and the step stays at
                                    // 2.
                                    serialPortReadOperateMode();
                                }
                                break;
                            // Step 3 is Z1 of case set one (index 0).
                            case 3:
                                // Through step 18, the expected address is step - 3, so step 3
                                // waits for 0x0000.
                                if (iFirstCharacter == 0x0000)
                                {
                                    // Each Z value is the raw byte 5, so it falls in the range 0
                                    // to 255.
                                    psScan.caseset[0].bZ1 = bDataHaveRead[5];
                                    //区域组一Z1读取正确                                    
                                    iProgressValue = 4;
                                    strContent = "读取区域组一Z2配置";
                                    // ReadCaseSet(1) asks for address 0x0001, the address that
                                    // step 4 checks.
                                    ReadCaseSet(1);
                                }
                                else
                                {
                                    // A frame for another address repeats the request for address
                                    // 0 without changing the step, so this same case is tried
                                    // again on the next reply.
                                    ReadCaseSet(0);
                                }
                                break;
                            // Step 4 is Z2 of case set one: (4 - 3) / 4 = 0 and (4 - 3) % 4 + 1 =
                            // 2.
                            case 4:
                                // The expected address is 0x0001, which is 4 - 3.
                                if (iFirstCharacter == 0x0001)
                                {
                                    psScan.caseset[0].bZ2 = bDataHaveRead[5];
                                    //区域组一Z2读取正确
                                    iProgressValue = 5;
                                    strContent = "读取区域组一Z3配置";
                                    ReadCaseSet(2);
                                }
                                else
                                {
                                    // The step stays at 4, and the address 1 request is sent
                                    // again.
                                    ReadCaseSet(1);
                                }
                                break;
                            // Step 5 is Z3 of case set one, at address 0x0002.
                            case 5:
                                if (iFirstCharacter == 0x0002)
                                {
                                    psScan.caseset[0].bZ3 = bDataHaveRead[5];
                                    //区域组一Z3读取正确
                                    iProgressValue = 6;
                                    strContent = "读取区域组一Z4配置";
                                    ReadCaseSet(3);
                                }
                                else
                                {
                                    // The retry repeats the request for address 2, the same number
                                    // the previous step sent.
                                    ReadCaseSet(2);
                                }
                                break;
                            // Step 6 closes case set one with Z4, at address 0x0003.
                            case 6:
                                if (iFirstCharacter == 0x0003)
                                {
                                    psScan.caseset[0].bZ4 = bDataHaveRead[5];
                                    // A case set counts as enabled when any of its four Z values
                                    // is non-zero. For example, 0, 0, 3, 0 sums to 3 and gives
                                    // true, while 0, 0, 0, 0 gives false. Each value comes from
                                    // one byte, so the sum is at most 1020.
                                    // serialPortReadNextEnabledCaseSet later uses this flag to
                                    // decide which boundaries to read.
                                    psScan.caseset[0].bEnabled = (psScan.caseset[0].bZ1 + psScan.caseset[0].bZ2 + psScan.caseset[0].bZ3 + psScan.caseset[0].bZ4) > 0;
                                    iProgressValue = 7;
                                    strContent = "读取区域组二Z1配置";
                                    // ReadCaseSet(4) asks for address 0x0004, which is Z1 of case
                                    // set two (index 1).
                                    ReadCaseSet(4);
                                }
                                else
                                {
                                    ReadCaseSet(3);
                                }
                                break;
                            // Step 7 is Z1 of case set two: (7 - 3) / 4 = 1 and (7 - 3) % 4 + 1 =
                            // 1.
                            case 7:
                                // The expected address is 0x0004, which is 7 - 3.
                                if (iFirstCharacter == 0x0004)
                                {
                                    psScan.caseset[1].bZ1 = bDataHaveRead[5];
                                    //区域组二Z1读取正确
                                    iProgressValue = 8;
                                    strContent = "读取区域组二Z2配置";
                                    // The request goes out for address 5, which step 8 expects.
                                    ReadCaseSet(5);
                                }
                                else
                                {
                                    ReadCaseSet(4);
                                }
                                break;
                            // Step 8 is Z2 of case set two, at address 0x0005.
                            case 8:
                                if (iFirstCharacter == 0x0005)
                                {
                                    psScan.caseset[1].bZ2 = bDataHaveRead[5];
                                    //区域组二Z2读取正确
                                    iProgressValue = 9;
                                    strContent = "读取区域组二Z3配置";
                                    ReadCaseSet(6);
                                }
                                else
                                {
                                    ReadCaseSet(5);
                                }
                                break;
                            // Step 9 is Z3 of case set two, at address 0x0006.
                            case 9:
                                if (iFirstCharacter == 0x0006)
                                {
                                    psScan.caseset[1].bZ3 = bDataHaveRead[5];
                                    //区域组二Z3读取正确
                                    iProgressValue = 10;
                                    strContent = "读取区域组二Z4配置";
                                    ReadCaseSet(7);
                                }
                                else
                                {
                                    ReadCaseSet(6);
                                }
                                break;
                            // Step 10 is Z4 of case set two, at address 0x0007.
                            case 10:
                                if (iFirstCharacter == 0x0007)
                                {
                                    psScan.caseset[1].bZ4 = bDataHaveRead[5];
                                    // Case set two's enabled flag is decided here from its four Z
                                    // values, by the same rule as case set one.
                                    psScan.caseset[1].bEnabled = (psScan.caseset[1].bZ1 + psScan.caseset[1].bZ2 + psScan.caseset[1].bZ3 + psScan.caseset[1].bZ4) > 0;
                                    iProgressValue = 11;
                                    strContent = "读取区域组三Z1配置";
                                    ReadCaseSet(8);
                                }
                                else
                                {
                                    ReadCaseSet(7);
                                }
                                break;
                            // Step 11 is Z1 of case set three (index 2), at address 0x0008.
                            case 11:
                                if (iFirstCharacter == 0x0008)
                                {
                                    psScan.caseset[2].bZ1 = bDataHaveRead[5];
                                    //区域组三Z1读取正确
                                    iProgressValue = 12;
                                    strContent = "读取区域组三Z2配置";
                                    ReadCaseSet(9);
                                }
                                else
                                {
                                    ReadCaseSet(8);
                                }
                                break;
                            // Step 12 is Z2 of case set three, at address 0x0009.
                            case 12:
                                if (iFirstCharacter == 0x0009)
                                {
                                    psScan.caseset[2].bZ2 = bDataHaveRead[5];
                                    //区域组三Z2读取正确
                                    iProgressValue = 13;
                                    strContent = "读取区域组三Z3配置";
                                    ReadCaseSet(10);
                                }
                                else
                                {
                                    ReadCaseSet(9);
                                }
                                break;
                            // Step 13 is Z3 of case set three, at address 0x000A, which is 13 - 3.
                            case 13:
                                if (iFirstCharacter == 0x000A)
                                {
                                    psScan.caseset[2].bZ3 = bDataHaveRead[5];
                                    //区域组三Z3读取正确
                                    iProgressValue = 14;
                                    strContent = "读取区域组三Z4配置";
                                    ReadCaseSet(11);
                                }
                                else
                                {
                                    ReadCaseSet(10);
                                }
                                break;
                            // Step 14 is Z4 of case set three, at address 0x000B.
                            case 14:
                                if (iFirstCharacter == 0x000B)
                                {
                                    psScan.caseset[2].bZ4 = bDataHaveRead[5];
                                    // Case set three's enabled flag is set once its last Z value
                                    // has arrived.
                                    psScan.caseset[2].bEnabled = (psScan.caseset[2].bZ1 + psScan.caseset[2].bZ2 + psScan.caseset[2].bZ3 + psScan.caseset[2].bZ4) > 0;
                                    iProgressValue = 15;
                                    strContent = "读取区域组四Z1配置";
                                    ReadCaseSet(12);
                                }
                                else
                                {
                                    ReadCaseSet(11);
                                }
                                break;
                            // Step 15 is Z1 of case set four (index 3), at address 0x000C.
                            case 15:
                                if (iFirstCharacter == 0x000C)
                                {
                                    psScan.caseset[3].bZ1 = bDataHaveRead[5];
                                    //区域组四Z1读取正确
                                    iProgressValue = 16;
                                    strContent = "读取区域组四Z2配置";
                                    ReadCaseSet(13);
                                }
                                else
                                {
                                    ReadCaseSet(12);
                                }
                                break;
                            // Step 16 is Z2 of case set four, at address 0x000D.
                            case 16:
                                if (iFirstCharacter == 0x000D)
                                {
                                    psScan.caseset[3].bZ2 = bDataHaveRead[5];
                                    //区域组四Z2读取正确
                                    iProgressValue = 17;
                                    strContent = "读取区域组四Z3配置";
                                    ReadCaseSet(14);
                                }
                                else
                                {
                                    ReadCaseSet(13);
                                }
                                break;
                            // Step 17 is Z3 of case set four, at address 0x000E.
                            case 17:
                                if (iFirstCharacter == 0x000E)
                                {
                                    psScan.caseset[3].bZ3 = bDataHaveRead[5];
                                    //区域组四Z3读取正确
                                    iProgressValue = 18;
                                    strContent = "读取区域组四Z4配置";
                                    ReadCaseSet(15);
                                }
                                else
                                {
                                    ReadCaseSet(14);
                                }
                                break;
                            // Step 18 is Z4 of case set four, at address 0x000F. It is the last
                            // step where the address equals step - 3.
                            case 18:
                                if (iFirstCharacter == 0x000F)
                                {
                                    psScan.caseset[3].bZ4 = bDataHaveRead[5];
                                    // Case set four's enabled flag is set here, just before the
                                    // address jump.
                                    psScan.caseset[3].bEnabled = (psScan.caseset[3].bZ1 + psScan.caseset[3].bZ2 + psScan.caseset[3].bZ3 + psScan.caseset[3].bZ4) > 0;
                                    iProgressValue = 19;
                                    strContent = "读取区域组五Z1配置";
                                    // The requests jump from address 15 to 19, so addresses 0x10
                                    // to 0x12 are not part of the case set reads. 0x10 is the
                                    // address that step 1 accepts for the sample count. From step
                                    // 19 through step 59, the expected address equals the step
                                    // number.
                                    ReadCaseSet(19);
                                }
                                else
                                {
                                    // The retry repeats address 15, because the reply to the step
                                    // 18 request has not yet arrived.
                                    ReadCaseSet(15);
                                }
                                break;
                            // Step 19 is Z1 of case set five (index 4).
                            case 19:
                                // The expected address is 0x0013, which is 19, now equal to the
                                // step itself.
                                if (iFirstCharacter == 0x0013)
                                {
                                    psScan.caseset[4].bZ1 = bDataHaveRead[5];
                                    //区域组五Z1读取正确
                                    iProgressValue = 20;
                                    strContent = "读取区域组五Z2配置";
                                    ReadCaseSet(20);
                                }
                                else
                                {
                                    // The retry repeats address 19, the same number that step 18
                                    // sent.
                                    ReadCaseSet(19);
                                }
                                break;
                            // Step 20 is Z2 of case set five, at address 0x0014, which is 20.
                            case 20:
                                if (iFirstCharacter == 0x0014)
                                {
                                    psScan.caseset[4].bZ2 = bDataHaveRead[5];
                                    //区域组五Z2读取正确
                                    iProgressValue = 21;
                                    strContent = "读取区域组五Z3配置";
                                    ReadCaseSet(21);
                                }
                                else
                                {
                                    ReadCaseSet(20);
                                }
                                break;
                            // Step 21 is Z3 of case set five, at address 0x0015.
                            case 21:
                                if (iFirstCharacter == 0x0015)
                                {
                                    psScan.caseset[4].bZ3 = bDataHaveRead[5];
                                    //区域组五Z3读取正确
                                    iProgressValue = 22;
                                    strContent = "读取区域组五Z4配置";
                                    ReadCaseSet(22);
                                }
                                else
                                {
                                    ReadCaseSet(21);
                                }
                                break;
                            // Step 22 is Z4 of case set five, at address 0x0016.
                            case 22:
                                if (iFirstCharacter == 0x0016)
                                {
                                    psScan.caseset[4].bZ4 = bDataHaveRead[5];
                                    // Case set five's enabled flag is set here.
                                    psScan.caseset[4].bEnabled = (psScan.caseset[4].bZ1 + psScan.caseset[4].bZ2 + psScan.caseset[4].bZ3 + psScan.caseset[4].bZ4) > 0;
                                    iProgressValue = 23;
                                    strContent = "读取区域组六Z1配置";
                                    ReadCaseSet(23);
                                }
                                else
                                {
                                    ReadCaseSet(22);
                                }
                                break;
                            // Step 23 is Z1 of case set six (index 5): (23 - 3) / 4 = 5. The
                            // address is 0x0017.
                            case 23:
                                if (iFirstCharacter == 0x0017)
                                {
                                    psScan.caseset[5].bZ1 = bDataHaveRead[5];
                                    //区域组六Z1读取正确
                                    iProgressValue = 24;
                                    strContent = "读取区域组六Z2配置";
                                    ReadCaseSet(24);
                                }
                                else
                                {
                                    ReadCaseSet(23);
                                }
                                break;
                            // Step 24 is Z2 of case set six, at address 0x0018.
                            case 24:
                                if (iFirstCharacter == 0x0018)
                                {
                                    psScan.caseset[5].bZ2 = bDataHaveRead[5];
                                    //区域组六Z2读取正确
                                    iProgressValue = 25;
                                    strContent = "读取区域组六Z3配置";
                                    ReadCaseSet(25);
                                }
                                else
                                {
                                    ReadCaseSet(24);
                                }
                                break;
                            // Step 25 is Z3 of case set six, at address 0x0019.
                            case 25:
                                if (iFirstCharacter == 0x0019)
                                {
                                    psScan.caseset[5].bZ3 = bDataHaveRead[5];
                                    //区域组六Z3读取正确
                                    iProgressValue = 26;
                                    strContent = "读取区域组六Z4配置";
                                    ReadCaseSet(26);
                                }
                                else
                                {
                                    ReadCaseSet(25);
                                }
                                break;
                            // Step 26 is Z4 of case set six, at address 0x001A.
                            case 26:
                                if (iFirstCharacter == 0x001A)
                                {
                                    psScan.caseset[5].bZ4 = bDataHaveRead[5];
                                    // Case set six's enabled flag is set here.
                                    psScan.caseset[5].bEnabled = (psScan.caseset[5].bZ1 + psScan.caseset[5].bZ2 + psScan.caseset[5].bZ3 + psScan.caseset[5].bZ4) > 0;
                                    iProgressValue = 27;
                                    strContent = "读取区域组七Z1配置";
                                    ReadCaseSet(27);
                                }
                                else
                                {
                                    ReadCaseSet(26);
                                }
                                break;
                            // Step 27 is Z1 of case set seven (index 6), at address 0x001B, which
                            // is 27.
                            case 27:
                                if (iFirstCharacter == 0x001B)
                                {
                                    psScan.caseset[6].bZ1 = bDataHaveRead[5];
                                    //区域组七Z1读取正确
                                    iProgressValue = 28;
                                    strContent = "读取区域组七Z2配置";
                                    ReadCaseSet(28);
                                }
                                else
                                {
                                    ReadCaseSet(27);
                                }
                                break;
                            // Step 28 is Z2 of case set seven, at address 0x001C.
                            case 28:
                                if (iFirstCharacter == 0x001C)
                                {
                                    psScan.caseset[6].bZ2 = bDataHaveRead[5];
                                    //区域组七Z2读取正确
                                    iProgressValue = 29;
                                    strContent = "读取区域组七Z3配置";
                                    ReadCaseSet(29);
                                }
                                else
                                {
                                    ReadCaseSet(28);
                                }
                                break;
                            // Step 29 is Z3 of case set seven, at address 0x001D.
                            case 29:
                                if (iFirstCharacter == 0x001D)
                                {
                                    psScan.caseset[6].bZ3 = bDataHaveRead[5];
                                    //区域组七Z3读取正确
                                    iProgressValue = 30;
                                    strContent = "读取区域组七Z4配置";
                                    ReadCaseSet(30);
                                }
                                else
                                {
                                    ReadCaseSet(29);
                                }
                                break;
                            // Step 30 is Z4 of case set seven, at address 0x001E.
                            case 30:
                                if (iFirstCharacter == 0x001E)
                                {
                                    psScan.caseset[6].bZ4 = bDataHaveRead[5];
                                    // Case set seven's enabled flag is set here.
                                    psScan.caseset[6].bEnabled = (psScan.caseset[6].bZ1 + psScan.caseset[6].bZ2 + psScan.caseset[6].bZ3 + psScan.caseset[6].bZ4) > 0;
                                    iProgressValue = 31;
                                    strContent = "读取区域组八Z1配置";
                                    ReadCaseSet(31);
                                }
                                else
                                {
                                    ReadCaseSet(30);
                                }
                                break;
                            // Step 31 is Z1 of case set eight (index 7), at address 0x001F.
                            case 31:
                                if (iFirstCharacter == 0x001F)
                                {
                                    psScan.caseset[7].bZ1 = bDataHaveRead[5];
                                    //区域组八Z1读取正确
                                    iProgressValue = 32;
                                    strContent = "读取区域组八Z2配置";
                                    ReadCaseSet(32);
                                }
                                else
                                {
                                    ReadCaseSet(31);
                                }
                                break;
                            // Step 32 is Z2 of case set eight, at address 0x0020, which is 32.
                            case 32:
                                if (iFirstCharacter == 0x0020)
                                {
                                    psScan.caseset[7].bZ2 = bDataHaveRead[5];
                                    //区域组八Z2读取正确
                                    iProgressValue = 33;
                                    strContent = "读取区域组八Z3配置";
                                    ReadCaseSet(33);
                                }
                                else
                                {
                                    ReadCaseSet(32);
                                }
                                break;
                            // Step 33 is Z3 of case set eight, at address 0x0021.
                            case 33:
                                if (iFirstCharacter == 0x0021)
                                {
                                    psScan.caseset[7].bZ3 = bDataHaveRead[5];
                                    //区域组八Z3读取正确
                                    iProgressValue = 34;
                                    strContent = "读取区域组八Z4配置";
                                    ReadCaseSet(34);
                                }
                                else
                                {
                                    ReadCaseSet(33);
                                }
                                break;
                            // Step 34 is Z4 of case set eight, at address 0x0022.
                            case 34:
                                if (iFirstCharacter == 0x0022)
                                {
                                    psScan.caseset[7].bZ4 = bDataHaveRead[5];
                                    // Case set eight's enabled flag is set here.
                                    psScan.caseset[7].bEnabled = (psScan.caseset[7].bZ1 + psScan.caseset[7].bZ2 + psScan.caseset[7].bZ3 + psScan.caseset[7].bZ4) > 0;
                                    iProgressValue = 35;
                                    strContent = "读取区域组九Z1配置";
                                    ReadCaseSet(35);
                                }
                                else
                                {
                                    ReadCaseSet(34);
                                }
                                break;
                            // Step 35 is Z1 of case set nine (index 8): (35 - 3) / 4 = 8. The
                            // address is 0x0023.
                            case 35:
                                if (iFirstCharacter == 0x0023)
                                {
                                    psScan.caseset[8].bZ1 = bDataHaveRead[5];
                                    //区域组九Z1读取正确
                                    iProgressValue = 36;
                                    strContent = "读取区域组九Z2配置";
                                    ReadCaseSet(36);
                                }
                                else
                                {
                                    ReadCaseSet(35);
                                }
                                break;
                            // Step 36 is Z2 of case set nine, at address 0x0024.
                            case 36:
                                if (iFirstCharacter == 0x0024)
                                {
                                    psScan.caseset[8].bZ2 = bDataHaveRead[5];
                                    //区域组九Z2读取正确
                                    iProgressValue = 37;
                                    strContent = "读取区域组九Z3配置";
                                    ReadCaseSet(37);
                                }
                                else
                                {
                                    ReadCaseSet(36);
                                }
                                break;
                            // Step 37 is Z3 of case set nine, at address 0x0025.
                            case 37:
                                if (iFirstCharacter == 0x0025)
                                {
                                    psScan.caseset[8].bZ3 = bDataHaveRead[5];
                                    //区域组九Z3读取正确
                                    iProgressValue = 38;
                                    strContent = "读取区域组九Z4配置";
                                    ReadCaseSet(38);
                                }
                                else
                                {
                                    ReadCaseSet(37);
                                }
                                break;
                            // Step 38 is Z4 of case set nine, at address 0x0026.
                            case 38:
                                if (iFirstCharacter == 0x0026)
                                {
                                    psScan.caseset[8].bZ4 = bDataHaveRead[5];
                                    // Case set nine's enabled flag is set here.
                                    psScan.caseset[8].bEnabled = (psScan.caseset[8].bZ1 + psScan.caseset[8].bZ2 + psScan.caseset[8].bZ3 + psScan.caseset[8].bZ4) > 0;
                                    iProgressValue = 39;
                                    strContent = "读取区域组十Z1配置";
                                    ReadCaseSet(39);
                                }
                                else
                                {
                                    ReadCaseSet(38);
                                }
                                break;
                            // Step 39 is Z1 of case set ten (index 9), at address 0x0027, which is
                            // 39.
                            case 39:
                                if (iFirstCharacter == 0x0027)
                                {
                                    psScan.caseset[9].bZ1 = bDataHaveRead[5];
                                    //区域组十Z1读取正确
                                    iProgressValue = 40;
                                    strContent = "读取区域组十Z2配置";
                                    ReadCaseSet(40);
                                }
                                else
                                {
                                    ReadCaseSet(39);
                                }
                                break;
                            // Step 40 is Z2 of case set ten, at address 0x0028.
                            case 40:
                                if (iFirstCharacter == 0x0028)
                                {
                                    psScan.caseset[9].bZ2 = bDataHaveRead[5];
                                    //区域组十Z2读取正确
                                    iProgressValue = 41;
                                    strContent = "读取区域组十Z3配置";
                                    ReadCaseSet(41);
                                }
                                else
                                {
                                    ReadCaseSet(40);
                                }
                                break;
                            // Step 41 is Z3 of case set ten, at address 0x0029.
                            case 41:
                                if (iFirstCharacter == 0x0029)
                                {
                                    psScan.caseset[9].bZ3 = bDataHaveRead[5];
                                    //区域组十Z3读取正确
                                    iProgressValue = 42;
                                    strContent = "读取区域组十Z4配置";
                                    ReadCaseSet(42);
                                }
                                else
                                {
                                    ReadCaseSet(41);
                                }
                                break;
                            // Step 42 is Z4 of case set ten, at address 0x002A.
                            case 42:
                                if (iFirstCharacter == 0x002A)
                                {
                                    psScan.caseset[9].bZ4 = bDataHaveRead[5];
                                    // Case set ten's enabled flag is set here.
                                    psScan.caseset[9].bEnabled = (psScan.caseset[9].bZ1 + psScan.caseset[9].bZ2 + psScan.caseset[9].bZ3 + psScan.caseset[9].bZ4) > 0;
                                    iProgressValue = 43;
                                    strContent = "读取区域组十一Z1配置";
                                    ReadCaseSet(43);
                                }
                                else
                                {
                                    ReadCaseSet(42);
                                }
                                break;
                            // Step 43 is Z1 of case set eleven (index 10), at address 0x002B.
                            case 43:
                                if (iFirstCharacter == 0x002B)
                                {
                                    psScan.caseset[10].bZ1 = bDataHaveRead[5];
                                    //区域组十一Z1读取正确
                                    iProgressValue = 44;
                                    strContent = "读取区域组十一Z2配置";
                                    ReadCaseSet(44);
                                }
                                else
                                {
                                    ReadCaseSet(43);
                                }
                                break;
                            // Step 44 is Z2 of case set eleven, at address 0x002C.
                            case 44:
                                if (iFirstCharacter == 0x002C)
                                {
                                    psScan.caseset[10].bZ2 = bDataHaveRead[5];
                                    //区域组十一Z2读取正确
                                    iProgressValue = 45;
                                    strContent = "读取区域组十一Z3配置";
                                    ReadCaseSet(45);
                                }
                                else
                                {
                                    ReadCaseSet(44);
                                }
                                break;
                            // Step 45 is Z3 of case set eleven, at address 0x002D.
                            case 45:
                                if (iFirstCharacter == 0x002D)
                                {
                                    psScan.caseset[10].bZ3 = bDataHaveRead[5];
                                    //区域组十一Z3读取正确
                                    iProgressValue = 46;
                                    strContent = "读取区域组十一Z4配置";
                                    ReadCaseSet(46);
                                }
                                else
                                {
                                    ReadCaseSet(45);
                                }
                                break;
                            // Step 46 is Z4 of case set eleven, at address 0x002E.
                            case 46:
                                if (iFirstCharacter == 0x002E)
                                {
                                    psScan.caseset[10].bZ4 = bDataHaveRead[5];
                                    // Case set eleven's enabled flag is set here.
                                    psScan.caseset[10].bEnabled = (psScan.caseset[10].bZ1 + psScan.caseset[10].bZ2 + psScan.caseset[10].bZ3 + psScan.caseset[10].bZ4) > 0;
                                    iProgressValue = 47;
                                    strContent = "读取区域组十二Z1配置";
                                    ReadCaseSet(47);
                                }
                                else
                                {
                                    ReadCaseSet(46);
                                }
                                break;
                            // Step 47 is Z1 of case set twelve (index 11), at address 0x002F,
                            // which is 47.
                            case 47:
                                if (iFirstCharacter == 0x002F)
                                {
                                    psScan.caseset[11].bZ1 = bDataHaveRead[5];
                                    //区域组十二Z1读取正确
                                    iProgressValue = 48;
                                    strContent = "读取区域组十二Z2配置";
                                    ReadCaseSet(48);
                                }
                                else
                                {
                                    ReadCaseSet(47);
                                }
                                break;
                            // Step 48 is Z2 of case set twelve, at address 0x0030.
                            case 48:
                                if (iFirstCharacter == 0x0030)
                                {
                                    psScan.caseset[11].bZ2 = bDataHaveRead[5];
                                    //区域组十二Z2读取正确
                                    iProgressValue = 49;
                                    strContent = "读取区域组十二Z3配置";
                                    ReadCaseSet(49);
                                }
                                else
                                {
                                    ReadCaseSet(48);
                                }
                                break;
                            // Step 49 is Z3 of case set twelve, at address 0x0031.
                            case 49:
                                if (iFirstCharacter == 0x0031)
                                {
                                    psScan.caseset[11].bZ3 = bDataHaveRead[5];
                                    //区域组十二Z3读取正确
                                    iProgressValue = 50;
                                    strContent = "读取区域组十二Z4配置";
                                    ReadCaseSet(50);
                                }
                                else
                                {
                                    ReadCaseSet(49);
                                }
                                break;
                            // Step 50 is Z4 of case set twelve, at address 0x0032.
                            case 50:
                                if (iFirstCharacter == 0x0032)
                                {
                                    psScan.caseset[11].bZ4 = bDataHaveRead[5];
                                    // Case set twelve's enabled flag is set here.
                                    psScan.caseset[11].bEnabled = (psScan.caseset[11].bZ1 + psScan.caseset[11].bZ2 + psScan.caseset[11].bZ3 + psScan.caseset[11].bZ4) > 0;
                                    iProgressValue = 51;
                                    strContent = "读取区域组十三Z1配置";
                                    ReadCaseSet(51);
                                }
                                else
                                {
                                    ReadCaseSet(50);
                                }
                                break;
                            // Step 51 is Z1 of case set thirteen (index 12), at address 0x0033.
                            case 51:
                                if (iFirstCharacter == 0x0033)
                                {
                                    psScan.caseset[12].bZ1 = bDataHaveRead[5];
                                    //区域组十三Z1读取正确
                                    iProgressValue = 52;
                                    strContent = "读取区域组十三Z2配置";
                                    ReadCaseSet(52);
                                }
                                else
                                {
                                    ReadCaseSet(51);
                                }
                                break;
                            // Step 52 is Z2 of case set thirteen, at address 0x0034.
                            case 52:
                                if (iFirstCharacter == 0x0034)
                                {
                                    psScan.caseset[12].bZ2 = bDataHaveRead[5];
                                    //区域组十三Z2读取正确
                                    iProgressValue = 53;
                                    strContent = "读取区域组十三Z3配置";
                                    ReadCaseSet(53);
                                }
                                else
                                {
                                    ReadCaseSet(52);
                                }
                                break;
                            // Step 53 is Z3 of case set thirteen, at address 0x0035.
                            case 53:
                                if (iFirstCharacter == 0x0035)
                                {
                                    psScan.caseset[12].bZ3 = bDataHaveRead[5];
                                    //区域组十三Z3读取正确
                                    iProgressValue = 54;
                                    strContent = "读取区域组十三Z4配置";
                                    ReadCaseSet(54);
                                }
                                else
                                {
                                    ReadCaseSet(53);
                                }
                                break;
                            // Step 54 is Z4 of case set thirteen, at address 0x0036.
                            case 54:
                                if (iFirstCharacter == 0x0036)
                                {
                                    psScan.caseset[12].bZ4 = bDataHaveRead[5];
                                    // Case set thirteen's enabled flag is set here.
                                    psScan.caseset[12].bEnabled = (psScan.caseset[12].bZ1 + psScan.caseset[12].bZ2 + psScan.caseset[12].bZ3 + psScan.caseset[12].bZ4) > 0;
                                    iProgressValue = 55;
                                    strContent = "读取区域组十四Z1配置";
                                    ReadCaseSet(55);
                                }
                                else
                                {
                                    ReadCaseSet(54);
                                }
                                break;
                            // Step 55 is Z1 of case set fourteen (index 13), at address 0x0037,
                            // which is 55.
                            case 55:
                                if (iFirstCharacter == 0x0037)
                                {
                                    psScan.caseset[13].bZ1 = bDataHaveRead[5];
                                    //区域组十四Z1读取正确
                                    iProgressValue = 56;
                                    strContent = "读取区域组十四Z2配置";
                                    ReadCaseSet(56);
                                }
                                else
                                {
                                    ReadCaseSet(55);
                                }
                                break;
                            // Step 56 is Z2 of case set fourteen, at address 0x0038.
                            case 56:
                                if (iFirstCharacter == 0x0038)
                                {
                                    psScan.caseset[13].bZ2 = bDataHaveRead[5];
                                    //区域组十四Z2读取正确
                                    iProgressValue = 57;
                                    strContent = "读取区域组十四Z3配置";
                                    ReadCaseSet(57);
                                }
                                else
                                {
                                    ReadCaseSet(56);
                                }
                                break;
                            // Step 57 is Z3 of case set fourteen, at address 0x0039.
                            case 57:
                                if (iFirstCharacter == 0x0039)
                                {
                                    psScan.caseset[13].bZ3 = bDataHaveRead[5];
                                    //区域组十四Z3读取正确
                                    iProgressValue = 58;
                                    strContent = "读取区域组十四Z4配置";
                                    ReadCaseSet(58);
                                }
                                else
                                {
                                    ReadCaseSet(57);
                                }
                                break;
                            // Step 58 is Z4 of case set fourteen, at address 0x003A.
                            case 58:
                                if (iFirstCharacter == 0x003A)
                                {
                                    psScan.caseset[13].bZ4 = bDataHaveRead[5];
                                    // Case set fourteen's enabled flag is set here.
                                    psScan.caseset[13].bEnabled = (psScan.caseset[13].bZ1 + psScan.caseset[13].bZ2 + psScan.caseset[13].bZ3 + psScan.caseset[13].bZ4) > 0;
                                    iProgressValue = 59;
                                    strContent = "读取区域组十五Z1配置";
                                    ReadCaseSet(59);
                                }
                                else
                                {
                                    ReadCaseSet(58);
                                }
                                break;
                            // Step 59 is Z1 of case set fifteen (index 14), at address 0x003B,
                            // which is 59. It is the last step where address and step are equal.
                            case 59:
                                if (iFirstCharacter == 0x003B)
                                {
                                    psScan.caseset[14].bZ1 = bDataHaveRead[5];
                                    //区域组十五Z1读取正确
                                    iProgressValue = 60;
                                    strContent = "读取区域组十五Z2配置";
                                    // The requests jump from address 59 to 61, so 0x3C is never
                                    // requested in this sequence. From step 60 onward, the
                                    // expected address is the step plus one.
                                    ReadCaseSet(61);
                                }
                                else
                                {
                                    // The retry repeats address 59, the request that step 58 sent.
                                    ReadCaseSet(59);
                                }
                                break;
                            // Step 60 is Z2 of case set fifteen.
                            case 60:
                                // The expected address is 0x003D, which is 61, one more than the
                                // step.
                                if (iFirstCharacter == 0x003D)
                                {
                                    psScan.caseset[14].bZ2 = bDataHaveRead[5];
                                    //区域组十五Z2读取正确
                                    iProgressValue = 61;
                                    strContent = "读取区域组十五Z3配置";
                                    ReadCaseSet(62);
                                }
                                else
                                {
                                    // The retry asks for address 61, matching what this step
                                    // checks rather than the step number 60.
                                    ReadCaseSet(61);
                                }
                                break;
                            // Step 61 is Z3 of case set fifteen, at address 0x003E, which is 62.
                            case 61:
                                if (iFirstCharacter == 0x003E)
                                {
                                    psScan.caseset[14].bZ3 = bDataHaveRead[5];
                                    //区域组十五Z3读取正确
                                    iProgressValue = 62;
                                    strContent = "读取区域组十五Z4配置";
                                    ReadCaseSet(63);
                                }
                                else
                                {
                                    ReadCaseSet(62);
                                }
                                break;
                            // Step 62 is Z4 of case set fifteen, at address 0x003F.
                            case 62:
                                if (iFirstCharacter == 0x003F)
                                {
                                    psScan.caseset[14].bZ4 = bDataHaveRead[5];
                                    // Case set fifteen's enabled flag is set here.
                                    psScan.caseset[14].bEnabled = (psScan.caseset[14].bZ1 + psScan.caseset[14].bZ2 + psScan.caseset[14].bZ3 + psScan.caseset[14].bZ4) > 0;
                                    iProgressValue = 63;
                                    strContent = "读取区域组十六Z1配置";
                                    // ReadCaseSet(64) asks for 0x0040, which is Z1 of case set
                                    // sixteen and the address that step 63 checks.
                                    ReadCaseSet(64);
                                }
                                else
                                {
                                    ReadCaseSet(63);
                                }
                                break;
                            // Step 63 is Z1 of case set sixteen (index 15): (63 - 3) / 4 = 15. The
                            // address is 0x0040.
                            case 63:
                                if (iFirstCharacter == 0x0040)
                                {
                                    psScan.caseset[15].bZ1 = bDataHaveRead[5];
                                    //区域组十六Z1读取正确
                                    iProgressValue = 64;
                                    strContent = "读取区域组十六Z2配置";
                                    ReadCaseSet(65);
                                }
                                else
                                {
                                    ReadCaseSet(64);
                                }
                                break;
                            // Step 64 is Z2 of case set sixteen, at address 0x0041.
                            case 64:
                                if (iFirstCharacter == 0x0041)
                                {
                                    psScan.caseset[15].bZ2 = bDataHaveRead[5];
                                    //区域组十六Z2读取正确
                                    iProgressValue = 65;
                                    strContent = "读取区域组十六Z3配置";
                                    ReadCaseSet(66);
                                }
                                else
                                {
                                    ReadCaseSet(65);
                                }
                                break;
                            // Step 65 is Z3 of case set sixteen, at address 0x0042.
                            case 65:
                                if (iFirstCharacter == 0x0042)
                                {
                                    psScan.caseset[15].bZ3 = bDataHaveRead[5];
                                    //区域组十六Z3读取正确
                                    iProgressValue = 66;
                                    strContent = "读取区域组十六Z4配置";
                                    // ReadCaseSet(67) asks for 0x0043, the last case set address,
                                    // one below the 0x44 used for the operate mode.
                                    ReadCaseSet(67);
                                }
                                else
                                {
                                    ReadCaseSet(66);
                                }
                                break;
                            // Step 66 is the last short-frame step: Z4 of case set sixteen, at
                            // address 0x0043.
                            case 66:
                                // This case does not set iProgressValue itself. The hand-off below
                                // either sets it to 67 + index * 3 for the first enabled case set,
                                // or finishes the read at 114. Either way, the next reply goes to
                                // the long-frame branch.
                                if (iFirstCharacter == 0x0043)
                                {
                                    psScan.caseset[15].bZ4 = bDataHaveRead[5];
                                    // All sixteen enabled flags are known at this point, so the
                                    // boundary search can start from index 0.
                                    psScan.caseset[15].bEnabled = (psScan.caseset[15].bZ1 + psScan.caseset[15].bZ2 + psScan.caseset[15].bZ3 + psScan.caseset[15].bZ4) > 0;
                                    //从第一个已启用的区域组开始读取防护区边界
                                    serialPortReadNextEnabledCaseSet(0);
                                }
                                else
                                {
                                    // The retry repeats address 0x0043 and the step stays at 66.
                                    ReadCaseSet(67);
                                }
                                break;
                        }
                    }
                    else
                    {
                        // A frame that fails CheckData or lacks 0xA5 does not change the step.
                        // Pending bytes in both directions are dropped first, so stale data
                        // neither goes out with the resend nor mixes into the next reply.
                        serialPort1.DiscardOutBuffer();
                        serialPort1.DiscardInBuffer();
                        // Only the first eight bytes of bsnd are written, which is the length of
                        // the short request frames.
                        serialPort1.Write(bsnd, 0, 8);
                    }
                }
                else
                {
                    //解析长指令数据
                    byte[] bDataHaveRead = new byte[1086];
                    //寻找1086个字符为一组的数据头
                    for (int i = 0; i < bDatasHaveRead.Length - 1085; i++)
                    {
                        // Long replies are 1086 bytes. The loop runs only while i + 1085 stays
                        // inside the buffer, so a buffer shorter than 1086 bytes leaves the frame
                        // zero-filled. As in the short branch, the first 0xAA found is taken as
                        // the start.
                        if (bDatasHaveRead[i] == 0xAA)
                        {
                            //数据头赋值
                            for (int j = 0; j < 1086; j++)
                            {
                                // The copy is a fixed 1086 bytes from the header onward. Bytes
                                // that follow in the same buffer are ignored.
                                bDataHaveRead[j] = bDatasHaveRead[i + j];
                            }
                            // Only the first header is used on this call.
                            break;
                        }
                    }

                    // CheckDataLong checks the whole 1086-byte frame. There is no fixed
                    // second-byte test here, because each case compares byte 1 with the value for
                    // the zone it waits for.
                    if (CheckDataLong(bDataHaveRead))
                    { 
                        //自动读回保护区
                        switch (iProgressValue)
                        {
                            // Steps 67 to 114 give each case set three slots: step = 67 + index *
                            // 3 + (zone - 1). Step 67 is case set one, zone 1, and step 113 is
                            // case set sixteen (index 15), zone 2.
                            case 67:
                                // Zone 1 of case set one is accepted when byte 1 is 0x17. The
                                // boundary is parsed out of the frame straight into
                                // fsc1.pfProtectZone1.
                                if (bDataHaveRead[1] == 0x17)
                                {
                                    //解析保护区坐标                                
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc1.pfProtectZone1);
                                    //自动下载区域组一防护区2边界
                                    iProgressValue = 68;
                                    // Zone 2 always follows zone 1, whatever the operate mode.
                                    strContent = "读取区域组一防护区2边界";
                                    // serialPortUploadProtectZone takes the 1-based case set
                                    // number and zone number. Here that is case set 1, zone 2,
                                    // which matches step 68.
                                    serialPortUploadProtectZone(1, 2);
                                }
                                else
                                {
                                    // A valid long frame with a different byte 1 leaves the step
                                    // at 67 and asks again for zone 1 of case set one. Nothing in
                                    // this handler counts these retries.
                                    serialPortUploadProtectZone(1, 1);
                                }
                                break;
                            // Step 68 waits for zone 2 of case set one, with byte 1 equal to 0x18.
                            case 68:
                                if (bDataHaveRead[1] == 0x18)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc1.pfProtectZone2);
                                    // Zone 3 is read only in operate modes 2 and 3. In modes 0 and
                                    // 1, which come from device bytes 2 and 3 at step 2, each case
                                    // set has two boundaries and reading moves on to the next case
                                    // set.
                                    if ((psScan.iOperateMode == 0) || (psScan.iOperateMode == 1))
                                    {
                                        // The argument is a zero-based index, so 1 starts the
                                        // search at case set two. Disabled case sets are skipped,
                                        // and the callee sets iProgressValue.
                                        serialPortReadNextEnabledCaseSet(1);
                                    }
                                    else
                                    {
                                        //自动下载区域组一防护区3边界
                                        iProgressValue = 69;
                                        // Step 69 is zone 3 of case set one, which is 67 + 0 * 3 +
                                        // 2.
                                        strContent = "读取区域组一防护区3边界";
                                        serialPortUploadProtectZone(1, 3);
                                    }
                                }
                                else
                                {
                                    // The zone 2 request is repeated and the step stays at 68.
                                    serialPortUploadProtectZone(1, 2);
                                }
                                break;
                            // Step 69 accepts byte 1 equal to 0x19.
                            case 69:
                                if (bDataHaveRead[1] == 0x19)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc1.pfProtectZone3);
                                    // After zone 3 the search for the next enabled case set always
                                    // follows, with no mode check.
                                    serialPortReadNextEnabledCaseSet(1);
                                }
                                else
                                {
                                    // The zone 3 request for case set one is repeated.
                                    serialPortUploadProtectZone(1, 3);
                                }
                                break;
                            // Step 70 is 67 + 1 * 3, zone 1 of case set two. This case is reached
                            // only through serialPortReadNextEnabledCaseSet when index 1 is
                            // enabled.
                            case 70:
                                // Zone 1 of case set two is accepted when byte 1 is 0x27, and its
                                // boundary goes into fsc2.
                                if (bDataHaveRead[1] == 0x27)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc2.pfProtectZone1);
                                    //自动下载区域组二防护区2边界
                                    iProgressValue = 71;
                                    strContent = "读取区域组二防护区2边界";
                                    // Step 71 asks for case set 2, zone 2.
                                    serialPortUploadProtectZone(2, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(2, 1);
                                }
                                break;
                            // Step 71 accepts byte 1 equal to 0x28 for zone 2 of case set two.
                            case 71:
                                if (bDataHaveRead[1] == 0x28)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc2.pfProtectZone2);
                                    if ((psScan.iOperateMode == 0) || (psScan.iOperateMode == 1))
                                    {
                                        // Index 2 means the search starts at case set three.
                                        serialPortReadNextEnabledCaseSet(2);
                                    }
                                    else
                                    {
                                        //自动下载区域组二防护区3边界
                                        iProgressValue = 72;
                                        strContent = "读取区域组二防护区3边界";
                                        serialPortUploadProtectZone(2, 3);
                                    }
                                }
                                else
                                {
                                    serialPortUploadProtectZone(2, 2);
                                }
                                break;
                            // Step 72 is zone 3 of case set two, with byte 1 equal to 0x29.
                            case 72:
                                if (bDataHaveRead[1] == 0x29)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc2.pfProtectZone3);
                                    // From here the search resumes at case set three, whether or
                                    // not zone 3 was read.
                                    serialPortReadNextEnabledCaseSet(2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(2, 3);
                                }
                                break;
                            // Step 73 is 67 + 2 * 3, zone 1 of case set three.
                            case 73:
                                // byte 1 must be 0x37, and the boundary goes into fsc3.
                                if (bDataHaveRead[1] == 0x37)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc3.pfProtectZone1);
                                    iProgressValue = 74;
                                    strContent = "读取区域组三防护区2边界";
                                    serialPortUploadProtectZone(3, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(3, 1);
                                }
                                break;
                            // Step 74 is zone 2 of case set three, with byte 1 equal to 0x38.
                            case 74:
                                if (bDataHaveRead[1] == 0x38)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc3.pfProtectZone2);
                                    if ((psScan.iOperateMode == 0) || (psScan.iOperateMode == 1))
                                    {
                                        // Index 3 starts the search at case set four.
                                        serialPortReadNextEnabledCaseSet(3);
                                    }
                                    else
                                    {
                                        //自动下载区域组三防护区3边界
                                        iProgressValue = 75;
                                        strContent = "读取区域组三防护区3边界";
                                        serialPortUploadProtectZone(3, 3);
                                    }
                                }
                                else
                                {
                                    serialPortUploadProtectZone(3, 2);
                                }
                                break;
                            // Step 75 is zone 3 of case set three, with byte 1 equal to 0x39.
                            case 75:
                                if (bDataHaveRead[1] == 0x39)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc3.pfProtectZone3);
                                    serialPortReadNextEnabledCaseSet(3);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(3, 3);
                                }
                                break;
                            // Step 76 is 67 + 3 * 3, zone 1 of case set four, with byte 1 equal to
                            // 0x47.
                            case 76:
                                if (bDataHaveRead[1] == 0x47)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc4.pfProtectZone1);
                                    iProgressValue = 77;
                                    strContent = "读取区域组四防护区2边界";
                                    serialPortUploadProtectZone(4, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(4, 1);
                                }
                                break;
                            // Step 77 is zone 2 of case set four, with byte 1 equal to 0x48.
                            case 77:
                                if (bDataHaveRead[1] == 0x48)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc4.pfProtectZone2);
                                    if ((psScan.iOperateMode == 0) || (psScan.iOperateMode == 1))
                                    {
                                        serialPortReadNextEnabledCaseSet(4);
                                    }
                                    else
                                    {
                                        //自动下载区域组四防护区3边界
                                        iProgressValue = 78;
                                        strContent = "读取区域组四防护区3边界";
                                        serialPortUploadProtectZone(4, 3);
                                    }
                                }
                                else
                                {
                                    serialPortUploadProtectZone(4, 2);
                                }
                                break;
                            // Step 78 is zone 3 of case set four, with byte 1 equal to 0x49.
                            case 78:
                                if (bDataHaveRead[1] == 0x49)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc4.pfProtectZone3);
                                    serialPortReadNextEnabledCaseSet(4);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(4, 3);
                                }
                                break;
                            // Step 79 is 67 + 4 * 3, zone 1 of case set five, with byte 1 equal to
                            // 0x57.
                            case 79:
                                if (bDataHaveRead[1] == 0x57)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc5.pfProtectZone1);
                                    iProgressValue = 80;
                                    strContent = "读取区域组五防护区2边界";
                                    serialPortUploadProtectZone(5, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(5, 1);
                                }
                                break;
                            // Step 80 is zone 2 of case set five, with byte 1 equal to 0x58.
                            case 80:
                                if (bDataHaveRead[1] == 0x58)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc5.pfProtectZone2);
                                    if ((psScan.iOperateMode == 0) || (psScan.iOperateMode == 1))
                                    {
                                        // Index 5 starts the search at case set six.
                                        serialPortReadNextEnabledCaseSet(5);
                                    }
                                    else
                                    {
                                        iProgressValue = 81;
                                        strContent = "读取区域组五防护区3边界";
                                        serialPortUploadProtectZone(5, 3);
                                    }
                                }
                                else
                                {
                                    serialPortUploadProtectZone(5, 2);
                                }
                                break;
                            // Step 81 is zone 3 of case set five, with byte 1 equal to 0x59.
                            case 81:
                                if (bDataHaveRead[1] == 0x59)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc5.pfProtectZone3);
                                    serialPortReadNextEnabledCaseSet(5);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(5, 3);
                                }
                                break;
                            // Step 82 is 67 + 5 * 3, zone 1 of case set six, with byte 1 equal to
                            // 0x67.
                            case 82:
                                if (bDataHaveRead[1] == 0x67)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc6.pfProtectZone1);
                                    iProgressValue = 83;
                                    strContent = "读取区域组六防护区2边界";
                                    serialPortUploadProtectZone(6, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(6, 1);
                                }
                                break;
                            // Step 83 is zone 2 of case set six, with byte 1 equal to 0x68.
                            case 83:
                                if (bDataHaveRead[1] == 0x68)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc6.pfProtectZone2);
                                    if ((psScan.iOperateMode == 0) || (psScan.iOperateMode == 1))
                                    {
                                        serialPortReadNextEnabledCaseSet(6);
                                    }
                                    else
                                    {
                                        iProgressValue = 84;
                                        strContent = "读取区域组六防护区3边界";
                                        serialPortUploadProtectZone(6, 3);
                                    }
                                }
                                else
                                {
                                    serialPortUploadProtectZone(6, 2);
                                }
                                break;
                            // Step 84 is zone 3 of case set six, with byte 1 equal to 0x69.
                            case 84:
                                if (bDataHaveRead[1] == 0x69)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc6.pfProtectZone3);
                                    serialPortReadNextEnabledCaseSet(6);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(6, 3);
                                }
                                break;
                            // Step 85 is 67 + 6 * 3, zone 1 of case set seven.
                            case 85:
                                // This case accepts byte 1 equal to 0x76, and the boundary goes
                                // into fsc7.
                                if (bDataHaveRead[1] == 0x76)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc7.pfProtectZone1);
                                    iProgressValue = 86;
                                    strContent = "读取区域组七防护区2边界";
                                    serialPortUploadProtectZone(7, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(7, 1);
                                }
                                break;
                            // Step 86 is zone 2 of case set seven, with byte 1 equal to 0x78.
                            case 86:
                                if (bDataHaveRead[1] == 0x78)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc7.pfProtectZone2);
                                    if ((psScan.iOperateMode == 0) || (psScan.iOperateMode == 1))
                                    {
                                        serialPortReadNextEnabledCaseSet(7);
                                    }
                                    else
                                    {
                                        iProgressValue = 87;
                                        strContent = "读取区域组七防护区3边界";
                                        serialPortUploadProtectZone(7, 3);
                                    }
                                }
                                else
                                {
                                    serialPortUploadProtectZone(7, 2);
                                }
                                break;
                            // Step 87 is zone 3 of case set seven, with byte 1 equal to 0x79.
                            case 87:
                                if (bDataHaveRead[1] == 0x79)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc7.pfProtectZone3);
                                    serialPortReadNextEnabledCaseSet(7);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(7, 3);
                                }
                                break;
                            // Step 88 is 67 + 7 * 3, zone 1 of case set eight, with byte 1 equal
                            // to 0x87.
                            case 88:
                                if (bDataHaveRead[1] == 0x87)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc8.pfProtectZone1);
                                    iProgressValue = 89;
                                    strContent = "读取区域组八防护区2边界";
                                    serialPortUploadProtectZone(8, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(8, 1);
                                }
                                break;
                            // Step 89 is zone 2 of case set eight, with byte 1 equal to 0x88.
                            case 89:
                                if (bDataHaveRead[1] == 0x88)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc8.pfProtectZone2);
                                    if ((psScan.iOperateMode == 0) || (psScan.iOperateMode == 1))
                                    {
                                        serialPortReadNextEnabledCaseSet(8);
                                    }
                                    else
                                    {
                                        iProgressValue = 90;
                                        strContent = "读取区域组八防护区3边界";
                                        serialPortUploadProtectZone(8, 3);
                                    }
                                }
                                else
                                {
                                    serialPortUploadProtectZone(8, 2);
                                }
                                break;
                            // Step 90 is zone 3 of case set eight, with byte 1 equal to 0x89.
                            case 90:
                                if (bDataHaveRead[1] == 0x89)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc8.pfProtectZone3);
                                    serialPortReadNextEnabledCaseSet(8);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(8, 3);
                                }
                                break;
                            // Step 91 is 67 + 8 * 3, zone 1 of case set nine, with byte 1 equal to
                            // 0x97.
                            case 91:
                                if (bDataHaveRead[1] == 0x97)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc9.pfProtectZone1);
                                    iProgressValue = 92;
                                    strContent = "读取区域组九防护区2边界";
                                    serialPortUploadProtectZone(9, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(9, 1);
                                }
                                break;
                            // Step 92 is zone 2 of case set nine, with byte 1 equal to 0x98.
                            case 92:
                                if (bDataHaveRead[1] == 0x98)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc9.pfProtectZone2);
                                    if ((psScan.iOperateMode == 0) || (psScan.iOperateMode == 1))
                                    {
                                        serialPortReadNextEnabledCaseSet(9);
                                    }
                                    else
                                    {
                                        iProgressValue = 93;
                                        strContent = "读取区域组九防护区3边界";
                                        serialPortUploadProtectZone(9, 3);
                                    }
                                }
                                else
                                {
                                    serialPortUploadProtectZone(9, 2);
                                }
                                break;
                            // Step 93 is zone 3 of case set nine, with byte 1 equal to 0x99.
                            case 93:
                                if (bDataHaveRead[1] == 0x99)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc9.pfProtectZone3);
                                    serialPortReadNextEnabledCaseSet(9);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(9, 3);
                                }
                                break;
                            // Step 94 is 67 + 9 * 3, zone 1 of case set ten.
                            case 94:
                                // This case accepts byte 1 equal to 0x93, and the boundary goes
                                // into fsc10.
                                if (bDataHaveRead[1] == 0x93)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc10.pfProtectZone1);
                                    iProgressValue = 95;
                                    strContent = "读取区域组十防护区2边界";
                                    serialPortUploadProtectZone(10, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(10, 1);
                                }
                                break;
                            // Step 95 is zone 2 of case set ten, with byte 1 equal to 0x94.
                            case 95:
                                if (bDataHaveRead[1] == 0x94)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc10.pfProtectZone2);
                                    if ((psScan.iOperateMode == 0) || (psScan.iOperateMode == 1))
                                    {
                                        serialPortReadNextEnabledCaseSet(10);
                                    }
                                    else
                                    {
                                        iProgressValue = 96;
                                        strContent = "读取区域组十防护区3边界";
                                        serialPortUploadProtectZone(10, 3);
                                    }
                                }
                                else
                                {
                                    serialPortUploadProtectZone(10, 2);
                                }
                                break;
                            // Step 96 is zone 3 of case set ten, with byte 1 equal to 0x96.
                            case 96:
                                if (bDataHaveRead[1] == 0x96)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc10.pfProtectZone3);
                                    serialPortReadNextEnabledCaseSet(10);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(10, 3);
                                }
                                break;
                            // Step 97 is 67 + 10 * 3, zone 1 of case set eleven, with byte 1 equal
                            // to 0xB7.
                            case 97:
                                if (bDataHaveRead[1] == 0xB7)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc11.pfProtectZone1);
                                    iProgressValue = 98;
                                    strContent = "读取区域组十一防护区2边界";
                                    serialPortUploadProtectZone(11, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(11, 1);
                                }
                                break;
                            // Step 98 is zone 2 of case set eleven, with byte 1 equal to 0xB8.
                            case 98:
                                if (bDataHaveRead[1] == 0xB8)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc11.pfProtectZone2);
                                    if ((psScan.iOperateMode == 0) || (psScan.iOperateMode == 1))
                                    {
                                        serialPortReadNextEnabledCaseSet(11);
                                    }
                                    else
                                    {
                                        iProgressValue = 99;
                                        strContent = "读取区域组十一防护区3边界";
                                        serialPortUploadProtectZone(11, 3);
                                    }
                                }
                                else
                                {
                                    serialPortUploadProtectZone(11, 2);
                                }
                                break;
                            // Step 99 is zone 3 of case set eleven, with byte 1 equal to 0xB9.
                            case 99:
                                if (bDataHaveRead[1] == 0xB9)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc11.pfProtectZone3);
                                    serialPortReadNextEnabledCaseSet(11);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(11, 3);
                                }
                                break;
                            // Step 100 is 67 + 11 * 3, zone 1 of case set twelve, with byte 1
                            // equal to 0xC7.
                            case 100:
                                if (bDataHaveRead[1] == 0xC7)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc12.pfProtectZone1);
                                    iProgressValue = 101;
                                    strContent = "读取区域组十二防护区2边界";
                                    serialPortUploadProtectZone(12, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(12, 1);
                                }
                                break;
                            // Step 101 is zone 2 of case set twelve, with byte 1 equal to 0xC8.
                            case 101:
                                if (bDataHaveRead[1] == 0xC8)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc12.pfProtectZone2);
                                    if ((psScan.iOperateMode == 0) || (psScan.iOperateMode == 1))
                                    {
                                        serialPortReadNextEnabledCaseSet(12);
                                    }
                                    else
                                    {
                                        iProgressValue = 102;
                                        strContent = "读取区域组十二防护区3边界";
                                        serialPortUploadProtectZone(12, 3);
                                    }
                                }
                                else
                                {
                                    serialPortUploadProtectZone(12, 2);
                                }
                                break;
                            // Step 102 is zone 3 of case set twelve, with byte 1 equal to 0xC9.
                            case 102:
                                if (bDataHaveRead[1] == 0xC9)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc12.pfProtectZone3);
                                    serialPortReadNextEnabledCaseSet(12);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(12, 3);
                                }
                                break;
                            // Step 103 is 67 + 12 * 3, zone 1 of case set thirteen, with byte 1
                            // equal to 0xD7.
                            case 103:
                                if (bDataHaveRead[1] == 0xD7)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc13.pfProtectZone1);
                                    iProgressValue = 104;
                                    strContent = "读取区域组十三防护区2边界";
                                    serialPortUploadProtectZone(13, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(13, 1);
                                }
                                break;
                            // Step 104 is zone 2 of case set thirteen, with byte 1 equal to 0xD8.
                            case 104:
                                if (bDataHaveRead[1] == 0xD8)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc13.pfProtectZone2);
                                    if ((psScan.iOperateMode == 0) || (psScan.iOperateMode == 1))
                                    {
                                        serialPortReadNextEnabledCaseSet(13);
                                    }
                                    else
                                    {
                                        iProgressValue = 105;
                                        strContent = "读取区域组十三防护区3边界";
                                        serialPortUploadProtectZone(13, 3);
                                    }
                                }
                                else
                                {
                                    serialPortUploadProtectZone(13, 2);
                                }
                                break;
                            // Step 105 is zone 3 of case set thirteen, with byte 1 equal to 0xD9.
                            case 105:
                                if (bDataHaveRead[1] == 0xD9)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc13.pfProtectZone3);
                                    serialPortReadNextEnabledCaseSet(13);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(13, 3);
                                }
                                break;
                            // Step 106 is 67 + 13 * 3, zone 1 of case set fourteen, with byte 1
                            // equal to 0xE7.
                            case 106:
                                if (bDataHaveRead[1] == 0xE7)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc14.pfProtectZone1);
                                    iProgressValue = 107;
                                    strContent = "读取区域组十四防护区2边界";
                                    serialPortUploadProtectZone(14, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(14, 1);
                                }
                                break;
                            // Step 107 is zone 2 of case set fourteen, with byte 1 equal to 0xE8.
                            case 107:
                                if (bDataHaveRead[1] == 0xE8)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc14.pfProtectZone2);
                                    if ((psScan.iOperateMode == 0) || (psScan.iOperateMode == 1))
                                    {
                                        serialPortReadNextEnabledCaseSet(14);
                                    }
                                    else
                                    {
                                        iProgressValue = 108;
                                        strContent = "读取区域组十四防护区3边界";
                                        serialPortUploadProtectZone(14, 3);
                                    }
                                }
                                else
                                {
                                    serialPortUploadProtectZone(14, 2);
                                }
                                break;
                            // Step 108 is zone 3 of case set fourteen, with byte 1 equal to 0xE9.
                            case 108:
                                if (bDataHaveRead[1] == 0xE9)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc14.pfProtectZone3);
                                    serialPortReadNextEnabledCaseSet(14);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(14, 3);
                                }
                                break;
                            // Step 109 is 67 + 14 * 3, zone 1 of case set fifteen, with byte 1
                            // equal to 0xF7.
                            case 109:
                                if (bDataHaveRead[1] == 0xF7)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc15.pfProtectZone1);
                                    iProgressValue = 110;
                                    strContent = "读取区域组十五防护区2边界";
                                    serialPortUploadProtectZone(15, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(15, 1);
                                }
                                break;
                            // Step 110 is zone 2 of case set fifteen, with byte 1 equal to 0xF8.
                            case 110:
                                if (bDataHaveRead[1] == 0xF8)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc15.pfProtectZone2);
                                    if ((psScan.iOperateMode == 0) || (psScan.iOperateMode == 1))
                                    {
                                        // Index 15 starts the search at case set sixteen. If that
                                        // case set is disabled, the callee finishes the read.
                                        serialPortReadNextEnabledCaseSet(15);
                                    }
                                    else
                                    {
                                        iProgressValue = 111;
                                        strContent = "读取区域组十五防护区3边界";
                                        serialPortUploadProtectZone(15, 3);
                                    }
                                }
                                else
                                {
                                    serialPortUploadProtectZone(15, 2);
                                }
                                break;
                            // Step 111 is zone 3 of case set fifteen, with byte 1 equal to 0xF9.
                            case 111:
                                if (bDataHaveRead[1] == 0xF9)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc15.pfProtectZone3);
                                    serialPortReadNextEnabledCaseSet(15);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(15, 3);
                                }
                                break;
                            // Step 112 is 67 + 15 * 3, zone 1 of case set sixteen, with byte 1
                            // equal to 0x07.
                            case 112:
                                if (bDataHaveRead[1] == 0x07)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc16.pfProtectZone1);
                                    iProgressValue = 113;
                                    strContent = "读取区域组十六防护区2边界";
                                    serialPortUploadProtectZone(16, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(16, 1);
                                }
                                break;
                            // Step 113 is zone 2 of case set sixteen, with byte 1 equal to 0x08.
                            case 113:
                                if (bDataHaveRead[1] == 0x08)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc16.pfProtectZone2);
                                    if ((psScan.iOperateMode == 0) || (psScan.iOperateMode == 1))
                                    {
                                        // Case set sixteen is the last one, so in modes 0 and 1
                                        // the read finishes here directly instead of searching
                                        // onward.
                                        serialPortReadConfigComplete();
                                    }
                                    else
                                    {
                                        iProgressValue = 114;
                                        strContent = "读取区域组十六防护区3边界";
                                        serialPortUploadProtectZone(16, 3);
                                    }
                                }
                                else
                                {
                                    serialPortUploadProtectZone(16, 2);
                                }
                                break;
                            // Step 114 is zone 3 of case set sixteen, with byte 1 equal to 0x09.
                            // It is the highest step this switch handles.
                            case 114:
                                if (bDataHaveRead[1] == 0x09)
                                {
                                    //解析保护区坐标
                                    serialPortGetProtectBoundary(bDataHaveRead, fsc16.pfProtectZone3);
                                    // After the last possible boundary the read always completes.
                                    serialPortReadConfigComplete();
                                }
                                else
                                {
                                    serialPortUploadProtectZone(16, 3);
                                }
                                break;
                        }
                    }
                    else
                    {
                        // The long branch recovers the same way as the short one: the step is
                        // unchanged, both buffers are emptied, and the first eight bytes of bsnd
                        // are written again.
                        serialPort1.DiscardInBuffer();
                        serialPort1.DiscardOutBuffer();
                        serialPort1.Write(bsnd, 0, 8);
                    }
                    
                }
            }
            catch
            {
                // Any exception ends the read as an error. Unlike the two finishing paths,
                // bHaveRead and iProgressValue are left as they were and no further request is
                // sent.
                iCommunictionMode = (int)enuEachPageOperateType.EnuError;
                strTranslateResult = "读取配置异常！";
                // bDone is raised on every path that ends the read: no configuration, completion,
                // or this error.
                bDone = true;
            }

        }

        /// <summary>
        /// 从指定区域组开始读取第一个已启用区域组的防护区1边界，全部未启用则完成读取配置
        /// </summary>
        /// <param name="iStartCase">开始查找的区域组序号（从0开始）</param>
        private void serialPortReadNextEnabledCaseSet(int iStartCase)
        {
            // The search covers indexes iStartCase through 15. A start of 16, as when the caller
            // is the last case set, skips the loop and completes at once.
            for (int k = iStartCase; k < 16; k++)
            {
                // bEnabled was set during steps 6 to 66, so this relies on all sixteen Z groups
                // having been read first.
                if (psScan.caseset[k].bEnabled)
                {
                    // The step is set to zone 1 of the found case set. For example, a start of 3
                    // with indexes 3 and 4 disabled and index 5 enabled gives 67 + 5 * 3 = 82,
                    // which case 82 handles as case set six.
                    iProgressValue = 67 + k * 3;
                    // strCaseSetNumbers is indexed by the same zero-based k, so k = 5 picks the
                    // sixth name for the status text.
                    strContent = "读取区域组" + strCaseSetNumbers[k] + "防护区1边界";
                    // The request uses the 1-based case set number, so k = 5 asks for case set 6,
                    // zone 1.
                    serialPortUploadProtectZone(k + 1, 1);
                    // Only the first enabled case set is requested. Later ones are reached when
                    // its last zone arrives and the search runs again from the next index.
                    return;
                }
            }
            // When no case set from iStartCase onward is enabled, including the case where none of
            // the sixteen is enabled, the read finishes without any boundary request.
            serialPortReadConfigComplete();
        }

        /// <summary>
        /// 读取配置完成
        /// </summary>
        private void serialPortReadConfigComplete()
        {
            // Reached from the step 113 and step 114 cases, or when the search for an enabled case
            // set finds none.
            strContent = "读取配置完成！";
            // 114 is the last step value. It stays in place while the delegate runs on the UI
            // thread and is replaced by 0 just before ReadScanWord.
            iProgressValue = 114;
            // Success is reported in warning mode, the same mode the no-configuration branch uses.
            iCommunictionMode = (int)enuEachPageOperateType.EnuWarning;
            bDone = true;
            //invoke给图片使用委托，派生线程作为调用端，UI线程作为receiver端
            myDelegateWithoutParameter = () =>
            {
                // serialPortRealTimeGetConfig receives psScan as filled in by steps 1 to 66. The
                // protect zone boundaries were already written into fsc1 to fsc16 by
                // serialPortGetProtectBoundary.
                serialPortRealTimeGetConfig(psScan);
                //启动重画
                picScan.Invalidate();
                //使得生成扫描线程等待发生
                timer1.Enabled = true;
            };
            // Control.Invoke runs the delegate on the UI thread and waits, so psScan is handed
            // over and the redraw is queued before the scan word request is sent.
            Invoke(myDelegateWithoutParameter);
            //读取配置的同时要读取扫描字
            iProgressValue = 0;
            // The step is 0 again when the scan word request goes out, the same order the
            // no-configuration branch uses.
            ReadScanWord();
            // bHaveRead is raised last here, after the scan word request. In the no-configuration
            // branch it is raised before the delegate runs.
            bHaveRead = true;
        }
        #endregion

    }
}
