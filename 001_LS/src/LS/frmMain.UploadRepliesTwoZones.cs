/*
 * Reads a device's stored settings over serialPort1. Each call takes one received buffer, cuts out
 * the frame that starts at the first 0xAA byte, checks it, stores its value and sends the request
 * for the next item. The shared counter iProgressValue decides what the reply must be. Steps 0 to
 * 66 take 8-byte frames holding the scan count, the operate mode and the four Z bytes of sixteen
 * area groups. Steps 67 to 98 take 1086-byte frames, one protect-zone boundary each and two per
 * enabled group. A reply that fails its check, or has the wrong type or address, makes it send the
 * same request again.
 */
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace LS
{
    public partial class frmMain : Form
    {
        //接收读取到的配置
        private void serialPortUpload1(byte[] bDatasHaveRead)
        {
            // Handles exactly one reply per call, and iProgressValue alone decides how that reply
            // is read. The request for the current step must therefore already have been sent
            // before data is passed in. Any exception thrown while parsing, storing or sending
            // ends up in the catch at the bottom. Whatever iProgressValue held at the moment of
            // the throw is kept, including a step that had already been advanced before a helper
            // failed.
            try
            {
                // Holds the 8-byte frame for the short-reply phase. It is declared here but only
                // assigned and used inside the first branch.
                byte[] bUploadSettings;

                // The split at 67 has to match the first boundary step chosen at the end of case
                // 66. Step 67 is the lowest value the boundary phase uses, so every short-phase
                // step must stay below it.
                if (iProgressValue < 67)     // 发送的指令都是8byte
                {                    
                    // Starts as eight zero bytes. If the buffer holds no 0xAA byte, those zeros
                    // are handed to CheckData as they are, and its result decides between the
                    // resend and the switch.
                    bUploadSettings = new byte[8];
                    // The bound Length - 7 lets i reach Length - 8 at most, so the copy of eight
                    // bytes never runs past the end. For a 10-byte buffer, i takes 0, 1 and 2. A
                    // buffer shorter than eight bytes skips the loop entirely.
                    for (int i = 0; i < bDatasHaveRead.Length - 7; i++)
                    {
                        // The byte and the char literal are both widened to int, so this compares
                        // against 170. The first position holding that value is taken as the frame
                        // start, even if it sits inside other data.
                        if (bDatasHaveRead[i] == '\xAA')
                        {
                            // Copies eight bytes from the marker onward. Later code reads byte 1
                            // as the reply type, bytes 2 and 3 as the address held in iDeviceSSN,
                            // and byte 5 as the stored value.
                            for (int j = 0; j < 8; j++)
                            {
                                bUploadSettings[j] = bDatasHaveRead[i + j];
                            }
                            // Stops at the first marker, so a later frame in the same buffer can
                            // never overwrite the one already copied.
                            break;
                        }
                    }
                    // When CheckData rejects the frame, the else branch at the bottom resends
                    // bsnd. iProgressValue is not changed, so the retried reply is matched by the
                    // same case.
                    if (CheckData(bUploadSettings))
                    {
                        // Only frames whose byte 1 is 165 are treated as setting replies. A valid
                        // frame of any other type falls to the else branch, which clears the port
                        // and resends the last request.
                        if (bUploadSettings[1] == 165)
                        {
                            // Bytes 2 and 3 are combined high byte first. The pair 0x00, 0x2C
                            // gives 44, and 0x01, 0x02 gives 1 × 256 + 2 = 258. Every case from
                            // step 1 on compares this value with the address it last asked for.
                            int iDeviceSSN = bUploadSettings[2] * 256 + bUploadSettings[3];
                            // Each case that sees the address it expects stores byte 5, advances
                            // iProgressValue and sends the next request. On any other address it
                            // asks again for the same item, so a stale or out-of-order reply never
                            // moves the read forward.
                            switch (iProgressValue)
                            {
                                // Step 0 is the only step here that does not check iDeviceSSN. It
                                // only looks at byte 5 of the reply.
                                case 0:     //采用次数配置
                                    // Byte 5 works as a flag at this step. A value of 1 carries on
                                    // to the scan-count read, and any other value, 0 or 2 alike,
                                    // ends the whole read right here with nothing stored.
                                    if (bUploadSettings[5] == 1)
                                    {
                                        // strContent holds the status text naming the item about
                                        // to be read. Each advancing branch below sets it before
                                        // it sends the next request.
                                        strContent = "读取采用次数配置";
                                        // The step moves to 1 before ReadSample sends. The reply,
                                        // handled in a later call, then already finds case 1
                                        // waiting for it.
                                        iProgressValue = 1;
                                        // Requests the item that case 1 accepts only from address
                                        // 0x10.
                                        ReadSample();
                                    }
                                    else
                                    {
                                        // Device has no configuration. No further request is sent,
                                        // so the state set below is final for this read.
                                        strContent = "设备没有配置！";
                                        // strTranslateResult is only assigned on finishing
                                        // branches like this one. In between steps it keeps
                                        // whatever value it had.
                                        strTranslateResult = "读取配置成功！";
                                        // bDone = true together with iCommunictionMode = 2 is the
                                        // pair set on every branch of this method that ends the
                                        // read.
                                        bDone = true;
                                        iCommunictionMode = 2;
                                        // Control.Invoke runs InitTools on the thread that created
                                        // the form and waits for it to finish. Only after that
                                        // does this handler return.
                                        Invoke(new myDedegateControl(delegate ()
                                        {
                                            InitTools();
                                        }));
                                    }
                                    break;
                                // Step 1 accepts only address 0x10, which is 16 in decimal. Byte 5
                                // of that reply is the scan count.
                                case 1:
                                    // A reply from any other address is left unstored. The else
                                    // branch asks for the same item again.
                                    if (iDeviceSSN == 0x10)
                                    {
                                        // Only the single byte 5 is kept, so the stored scan count
                                        // always lies between 0 and 255.
                                        psUpdate.resolution.iScanTtimes = bUploadSettings[5];
                                        // Advances to step 2 before the operate-mode request is
                                        // sent, so that reply is matched by case 2.
                                        iProgressValue = 2;
                                        strContent = "读取操作模式";
                                        // Sends the operate-mode request. Case 2 accepts its reply
                                        // only from address 0x44.
                                        serialPortReadOperateMode();
                                    }
                                    else
                                    {
                                        // The step stays at 1, so the resent request is matched by
                                        // this same case when its answer arrives.
                                        ReadSample();       // 重发指令
                                    }
                                    break;
                                case 2:     //操作模式
                                    // Address 0x44, or 68 in decimal, is the only reply accepted
                                    // here.
                                    if (iDeviceSSN == 0x44)
                                    {
                                        // The raw byte is moved up by two and wrapped into 0 to 3.
                                        // Device value 0 becomes 2, 1 becomes 3, 2 becomes 0 and 3
                                        // becomes 1. A byte of 5 gives (5 + 2) % 4 = 3, so values
                                        // above 3 also land in range.
                                        psUpdate.iOperateMode = (bUploadSettings[5] + 2) % 4;
                                        // Step 3 begins the Z-byte reads: four addresses for each
                                        // of the sixteen area groups.
                                        iProgressValue = 3;
                                        strContent = "读取区域组一Z1配置";
                                        // Requests address 0, the first Z byte of group one.
                                        ReadCaseSet(0);

                                    }
                                    else
                                    {
                                        // The step stays at 2 until a reply from address 0x44
                                        // arrives.
                                        serialPortReadOperateMode();     // 重发指令
                                    }
                                    break;
                                // Steps 3 to 6 fill caseset[0]. The expected address is step − 3,
                                // so step 3 waits for 0 and step 6 waits for 3.
                                case 3:
                                    // Address 0 is expected. Any other address falls through to a
                                    // repeat of ReadCaseSet(0).
                                    if (iDeviceSSN == 0)
                                    {
                                        // Byte 5 becomes Z1 of group one. Together with Z2 to Z4,
                                        // it later decides whether the group counts as enabled.
                                        psUpdate.caseset[0].bZ1 = bUploadSettings[5];
                                        // Advancing before the request keeps the state ahead of
                                        // the reply that case 4 will handle.
                                        iProgressValue = 4;
                                        strContent = "读取区域组一Z2配置";
                                        // Asks for address 1, which case 4 expects.
                                        ReadCaseSet(1);
                                    }
                                    else
                                    {
                                        // A mismatched address keeps step 3 and asks for address 0
                                        // again.
                                        ReadCaseSet(0);     // 重发指令
                                    }
                                    break;
                                // Step 4 waits for address 1 and fills Z2 of group one.
                                case 4:
                                    if (iDeviceSSN == 1)
                                    {
                                        // Stores Z2 of group one from byte 5.
                                        psUpdate.caseset[0].bZ2 = bUploadSettings[5];
                                        iProgressValue = 5;
                                        strContent = "读取区域组一Z3配置";
                                        // Asks for address 2, the Z3 of group one.
                                        ReadCaseSet(2);
                                    }
                                    else
                                    {
                                        // Keeps step 4 and repeats the request for address 1.
                                        ReadCaseSet(1);      // 重发指令
                                    }
                                    break;
                                // Step 5 waits for address 2 and fills Z3 of group one.
                                case 5:
                                    if (iDeviceSSN == 2)
                                    {
                                        // Stores Z3 of group one.
                                        psUpdate.caseset[0].bZ3 = bUploadSettings[5];
                                        iProgressValue = 6;
                                        strContent = "读取区域组一Z4配置";
                                        // Asks for address 3, the last Z byte of group one.
                                        ReadCaseSet(3);
                                    }
                                    else
                                    {
                                        // Keeps step 5 and repeats the request for address 2.
                                        ReadCaseSet(2);      // 重发指令
                                    }
                                    break;
                                // Step 6 waits for address 3. Once its value is stored, all four Z
                                // bytes of group one are known.
                                case 6:
                                    if (iDeviceSSN == 3)
                                    {
                                        // Z4 of group one must be stored before the line below,
                                        // because the enabled test sums all four bytes.
                                        psUpdate.caseset[0].bZ4 = bUploadSettings[5];
                                        // bEnabled is true when any of the four Z bytes is
                                        // non-zero. Z values 0, 0, 3, 0 sum to 3 and enable the
                                        // group, while four zeros leave it disabled. The bytes are
                                        // summed as int, so four values of 255 give 1020 without
                                        // overflow.
                                        psUpdate.caseset[0].bEnabled = ((psUpdate.caseset[0].bZ1 + psUpdate.caseset[0].bZ2 + psUpdate.caseset[0].bZ3 + psUpdate.caseset[0].bZ4 > 0) ? true : false);
                                        // Step 7 starts group two.
                                        iProgressValue = 7;
                                        strContent = "读取区域组二Z1配置";
                                        // Asks for address 4. Group two's four addresses follow
                                        // straight on from group one's.
                                        ReadCaseSet(4);
                                    }
                                    else
                                    {
                                        // Keeps step 6 and repeats the request for address 3.
                                        ReadCaseSet(3);      // 重发指令
                                    }
                                    break;
                                // Steps 7 to 10 fill caseset[1] from addresses 4 to 7. The
                                // expected address is still step − 3.
                                case 7:
                                    if (iDeviceSSN == 4)
                                    {
                                        // Stores Z1 of group two, taken from the reply at address
                                        // 4.
                                        psUpdate.caseset[1].bZ1 = bUploadSettings[5];
                                        iProgressValue = 8;
                                        strContent = "读取区域组二Z2配置";
                                        // Asks for address 5, which case 8 expects.
                                        ReadCaseSet(5);
                                    }
                                    else
                                    {
                                        // Keeps step 7 and repeats the request for address 4.
                                        ReadCaseSet(4);      // 重发指令
                                    }
                                    break;
                                // Step 8 waits for address 5 and fills Z2 of group two.
                                case 8:
                                    if (iDeviceSSN == 5)
                                    {
                                        // Stores Z2 of group two.
                                        psUpdate.caseset[1].bZ2 = bUploadSettings[5];
                                        iProgressValue = 9;
                                        strContent = "读取区域组二Z3配置";
                                        // Asks for address 6.
                                        ReadCaseSet(6);
                                    }
                                    else
                                    {
                                        // Keeps step 8 and repeats the request for address 5.
                                        ReadCaseSet(5);      // 重发指令
                                    }
                                    break;
                                // Step 9 waits for address 6 and fills Z3 of group two.
                                case 9:
                                    if (iDeviceSSN == 6)
                                    {
                                        // Stores Z3 of group two.
                                        psUpdate.caseset[1].bZ3 = bUploadSettings[5];
                                        iProgressValue = 10;
                                        strContent = "读取区域组二Z4配置";
                                        // Asks for address 7, the last Z byte of group two.
                                        ReadCaseSet(7);
                                    }
                                    else
                                    {
                                        // Keeps step 9 and repeats the request for address 6.
                                        ReadCaseSet(6);      // 重发指令
                                    }
                                    break;
                                // Step 10 waits for address 7, the final Z byte of group two.
                                case 10:
                                    if (iDeviceSSN == 7)
                                    {
                                        // Z4 of group two is stored first, so the sum below uses
                                        // the new value.
                                        psUpdate.caseset[1].bZ4 = bUploadSettings[5];
                                        // Same any-non-zero test as for group one, now over
                                        // caseset[1]. Values 0, 0, 0, 1 are enough to enable the
                                        // group.
                                        psUpdate.caseset[1].bEnabled = ((psUpdate.caseset[1].bZ1 + psUpdate.caseset[1].bZ2 + psUpdate.caseset[1].bZ3 + psUpdate.caseset[1].bZ4 > 0) ? true : false);
                                        iProgressValue = 11;
                                        strContent = "读取区域组三Z1配置";
                                        // Asks for address 8, the start of group three.
                                        ReadCaseSet(8);
                                    }
                                    else
                                    {
                                        // Keeps step 10 and repeats the request for address 7.
                                        ReadCaseSet(7);      // 重发指令
                                    }
                                    break;
                                // Steps 11 to 14 fill caseset[2] from addresses 8 to 11.
                                case 11:
                                    if (iDeviceSSN == 8)
                                    {
                                        // Stores Z1 of group three from the address-8 reply.
                                        psUpdate.caseset[2].bZ1 = bUploadSettings[5];
                                        iProgressValue = 12;
                                        strContent = "读取区域组三Z2配置";
                                        // Asks for address 9.
                                        ReadCaseSet(9);
                                    }
                                    else
                                    {
                                        // Keeps step 11 and repeats the request for address 8.
                                        ReadCaseSet(8);      // 重发指令
                                    }
                                    break;
                                // Step 12 waits for address 9 and fills Z2 of group three.
                                case 12:
                                    if (iDeviceSSN == 9)
                                    {
                                        // Stores Z2 of group three.
                                        psUpdate.caseset[2].bZ2 = bUploadSettings[5];
                                        iProgressValue = 13;
                                        strContent = "读取区域组三Z3配置";
                                        // Asks for address 10.
                                        ReadCaseSet(10);
                                    }
                                    else
                                    {
                                        // Keeps step 12 and repeats the request for address 9.
                                        ReadCaseSet(9);      // 重发指令
                                    }
                                    break;
                                // Step 13 waits for address 10 and fills Z3 of group three.
                                case 13:
                                    if (iDeviceSSN == 10)
                                    {
                                        // Stores Z3 of group three.
                                        psUpdate.caseset[2].bZ3 = bUploadSettings[5];
                                        iProgressValue = 14;
                                        strContent = "读取区域组三Z4配置";
                                        // Asks for address 11.
                                        ReadCaseSet(11);
                                    }
                                    else
                                    {
                                        // Keeps step 13 and repeats the request for address 10.
                                        ReadCaseSet(10);      // 重发指令
                                    }
                                    break;
                                // Step 14 waits for address 11, the last Z byte of group three.
                                case 14:
                                    if (iDeviceSSN == 11)
                                    {
                                        // Stores Z4 of group three before its enabled flag is
                                        // worked out.
                                        psUpdate.caseset[2].bZ4 = bUploadSettings[5];
                                        // Group three is enabled when the sum of its four Z bytes
                                        // is above zero.
                                        psUpdate.caseset[2].bEnabled = ((psUpdate.caseset[2].bZ1 + psUpdate.caseset[2].bZ2 + psUpdate.caseset[2].bZ3 + psUpdate.caseset[2].bZ4 > 0) ? true : false);
                                        iProgressValue = 15;
                                        strContent = "读取区域组四Z1配置";
                                        // Asks for address 12, the start of group four.
                                        ReadCaseSet(12);
                                    }
                                    else
                                    {
                                        // Keeps step 14 and repeats the request for address 11.
                                        ReadCaseSet(11);      // 重发指令
                                    }
                                    break;
                                // Steps 15 to 18 fill caseset[3] from addresses 12 to 15. Group
                                // four is the last group whose address is step − 3.
                                case 15:
                                    if (iDeviceSSN == 12)
                                    {
                                        // Stores Z1 of group four.
                                        psUpdate.caseset[3].bZ1 = bUploadSettings[5];
                                        iProgressValue = 16;
                                        strContent = "读取区域组四Z2配置";
                                        // Asks for address 13.
                                        ReadCaseSet(13);
                                    }
                                    else
                                    {
                                        // Keeps step 15 and repeats the request for address 12.
                                        ReadCaseSet(12);      // 重发指令
                                    }
                                    break;
                                // Step 16 waits for address 13 and fills Z2 of group four.
                                case 16:
                                    if (iDeviceSSN == 13)
                                    {
                                        // Stores Z2 of group four.
                                        psUpdate.caseset[3].bZ2 = bUploadSettings[5];
                                        iProgressValue = 17;
                                        strContent = "读取区域组四Z3配置";
                                        // Asks for address 14.
                                        ReadCaseSet(14);
                                    }
                                    else
                                    {
                                        // Keeps step 16 and repeats the request for address 13.
                                        ReadCaseSet(13);      // 重发指令
                                    }
                                    break;
                                // Step 17 waits for address 14 and fills Z3 of group four.
                                case 17:
                                    if (iDeviceSSN == 14)
                                    {
                                        // Stores Z3 of group four.
                                        psUpdate.caseset[3].bZ3 = bUploadSettings[5];
                                        iProgressValue = 18;
                                        strContent = "读取区域组四Z4配置";
                                        // Asks for address 15.
                                        ReadCaseSet(15);
                                    }
                                    else
                                    {
                                        // Keeps step 17 and repeats the request for address 14.
                                        ReadCaseSet(14);      // 重发指令
                                    }
                                    break;
                                // Step 18 waits for address 15. After this step the address
                                // numbering jumps, and addresses 16, 17 and 18 are never asked for
                                // in this sequence.
                                case 18:
                                    if (iDeviceSSN == 15)
                                    {
                                        // Stores Z4 of group four.
                                        psUpdate.caseset[3].bZ4 = bUploadSettings[5];
                                        // Group four's enabled flag is computed from the four Z
                                        // bytes just read.
                                        psUpdate.caseset[3].bEnabled = ((psUpdate.caseset[3].bZ1 + psUpdate.caseset[3].bZ2 + psUpdate.caseset[3].bZ3 + psUpdate.caseset[3].bZ4 > 0) ? true : false);
                                        // Step 19 begins group five. From here up to step 59, the
                                        // expected address equals the step number itself.
                                        iProgressValue = 19;
                                        strContent = "读取区域组五Z1配置";
                                        // Asks for address 19, not 16. The next request index
                                        // therefore jumps by four.
                                        ReadCaseSet(19);
                                    }
                                    else
                                    {
                                        // Keeps step 18 and repeats the request for address 15.
                                        ReadCaseSet(15);      // 重发指令
                                    }
                                    break;
                                // Steps 19 to 22 fill caseset[4] from addresses 19 to 22, where
                                // address and step are equal.
                                case 19:
                                    if (iDeviceSSN == 19)
                                    {
                                        // Stores Z1 of group five.
                                        psUpdate.caseset[4].bZ1 = bUploadSettings[5];
                                        iProgressValue = 20;
                                        strContent = "读取区域组五Z2配置";
                                        // Asks for address 20.
                                        ReadCaseSet(20);
                                    }
                                    else
                                    {
                                        // Keeps step 19 and repeats the request for address 19.
                                        ReadCaseSet(19);      // 重发指令
                                    }
                                    break;
                                // Step 20 waits for address 20 and fills Z2 of group five.
                                case 20:
                                    if (iDeviceSSN == 20)
                                    {
                                        // Stores Z2 of group five.
                                        psUpdate.caseset[4].bZ2 = bUploadSettings[5];
                                        iProgressValue = 21;
                                        strContent = "读取区域组五Z3配置";
                                        // Asks for address 21.
                                        ReadCaseSet(21);
                                    }
                                    else
                                    {
                                        // Keeps step 20 and repeats the request for address 20.
                                        ReadCaseSet(20);      // 重发指令
                                    }
                                    break;
                                // Step 21 waits for address 21 and fills Z3 of group five.
                                case 21:
                                    if (iDeviceSSN == 21)
                                    {
                                        // Stores Z3 of group five.
                                        psUpdate.caseset[4].bZ3 = bUploadSettings[5];
                                        iProgressValue = 22;
                                        strContent = "读取区域组五Z4配置";
                                        // Asks for address 22.
                                        ReadCaseSet(22);
                                    }
                                    else
                                    {
                                        // Keeps step 21 and repeats the request for address 21.
                                        ReadCaseSet(21);      // 重发指令
                                    }
                                    break;
                                // Step 22 waits for address 22, the last Z byte of group five.
                                case 22:
                                    if (iDeviceSSN == 22)
                                    {
                                        // Stores Z4 of group five.
                                        psUpdate.caseset[4].bZ4 = bUploadSettings[5];
                                        // Group five counts as enabled when any of its Z bytes
                                        // read at addresses 19 to 22 is non-zero.
                                        psUpdate.caseset[4].bEnabled = ((psUpdate.caseset[4].bZ1 + psUpdate.caseset[4].bZ2 + psUpdate.caseset[4].bZ3 + psUpdate.caseset[4].bZ4 > 0) ? true : false);
                                        iProgressValue = 23;
                                        strContent = "读取区域组六Z1配置";
                                        // Asks for address 23, the start of group six.
                                        ReadCaseSet(23);
                                    }
                                    else
                                    {
                                        // Keeps step 22 and repeats the request for address 22.
                                        ReadCaseSet(22);      // 重发指令
                                    }
                                    break;
                                // Steps 23 to 26 fill caseset[5] from addresses 23 to 26.
                                case 23:
                                    if (iDeviceSSN == 23)
                                    {
                                        // Stores Z1 of group six.
                                        psUpdate.caseset[5].bZ1 = bUploadSettings[5];
                                        iProgressValue = 24;
                                        strContent = "读取区域组六Z2配置";
                                        // Asks for address 24.
                                        ReadCaseSet(24);
                                    }
                                    else
                                    {
                                        // Keeps step 23 and repeats the request for address 23.
                                        ReadCaseSet(23);      // 重发指令
                                    }
                                    break;
                                // Step 24 waits for address 24 and fills Z2 of group six.
                                case 24:
                                    if (iDeviceSSN == 24)
                                    {
                                        // Stores Z2 of group six.
                                        psUpdate.caseset[5].bZ2 = bUploadSettings[5];
                                        iProgressValue = 25;
                                        strContent = "读取区域组六Z3配置";
                                        // Asks for address 25.
                                        ReadCaseSet(25);
                                    }
                                    else
                                    {
                                        // Keeps step 24 and repeats the request for address 24.
                                        ReadCaseSet(24);      // 重发指令
                                    }
                                    break;
                                // Step 25 waits for address 25 and fills Z3 of group six.
                                case 25:
                                    if (iDeviceSSN == 25)
                                    {
                                        // Stores Z3 of group six.
                                        psUpdate.caseset[5].bZ3 = bUploadSettings[5];
                                        iProgressValue = 26;
                                        strContent = "读取区域组六Z4配置";
                                        // Asks for address 26.
                                        ReadCaseSet(26);
                                    }
                                    else
                                    {
                                        // Keeps step 25 and repeats the request for address 25.
                                        ReadCaseSet(25);      // 重发指令
                                    }
                                    break;
                                // Step 26 waits for address 26, the last Z byte of group six.
                                case 26:
                                    if (iDeviceSSN == 26)
                                    {
                                        // Stores Z4 of group six.
                                        psUpdate.caseset[5].bZ4 = bUploadSettings[5];
                                        // Group six is enabled when its four Z bytes sum to more
                                        // than zero.
                                        psUpdate.caseset[5].bEnabled = ((psUpdate.caseset[5].bZ1 + psUpdate.caseset[5].bZ2 + psUpdate.caseset[5].bZ3 + psUpdate.caseset[5].bZ4 > 0) ? true : false);
                                        iProgressValue = 27;
                                        strContent = "读取区域组七Z1配置";
                                        // Asks for address 27, the start of group seven.
                                        ReadCaseSet(27);
                                    }
                                    else
                                    {
                                        // Keeps step 26 and repeats the request for address 26.
                                        ReadCaseSet(26);      // 重发指令
                                    }
                                    break;
                                // Steps 27 to 30 fill caseset[6] from addresses 27 to 30.
                                case 27:
                                    if (iDeviceSSN == 27)
                                    {
                                        // Stores Z1 of group seven.
                                        psUpdate.caseset[6].bZ1 = bUploadSettings[5];
                                        iProgressValue = 28;
                                        strContent = "读取区域组七Z2配置";
                                        // Asks for address 28.
                                        ReadCaseSet(28);
                                    }
                                    else
                                    {
                                        // Keeps step 27 and repeats the request for address 27.
                                        ReadCaseSet(27);      // 重发指令
                                    }
                                    break;
                                // Step 28 waits for address 28 and fills Z2 of group seven.
                                case 28:
                                    if (iDeviceSSN == 28)
                                    {
                                        // Stores Z2 of group seven.
                                        psUpdate.caseset[6].bZ2 = bUploadSettings[5];
                                        iProgressValue = 29;
                                        strContent = "读取区域组七Z3配置";
                                        // Asks for address 29.
                                        ReadCaseSet(29);
                                    }
                                    else
                                    {
                                        // Keeps step 28 and repeats the request for address 28.
                                        ReadCaseSet(28);      // 重发指令
                                    }
                                    break;
                                // Step 29 waits for address 29 and fills Z3 of group seven.
                                case 29:
                                    if (iDeviceSSN == 29)
                                    {
                                        // Stores Z3 of group seven.
                                        psUpdate.caseset[6].bZ3 = bUploadSettings[5];
                                        iProgressValue = 30;
                                        strContent = "读取区域组七Z4配置";
                                        // Asks for address 30.
                                        ReadCaseSet(30);
                                    }
                                    else
                                    {
                                        // Keeps step 29 and repeats the request for address 29.
                                        ReadCaseSet(29);      // 重发指令
                                    }
                                    break;
                                // Step 30 waits for address 30, the last Z byte of group seven.
                                case 30:
                                    if (iDeviceSSN == 30)
                                    {
                                        // Stores Z4 of group seven.
                                        psUpdate.caseset[6].bZ4 = bUploadSettings[5];
                                        // Group seven's enabled flag, from the same non-zero-sum
                                        // test.
                                        psUpdate.caseset[6].bEnabled = ((psUpdate.caseset[6].bZ1 + psUpdate.caseset[6].bZ2 + psUpdate.caseset[6].bZ3 + psUpdate.caseset[6].bZ4 > 0) ? true : false);
                                        iProgressValue = 31;
                                        strContent = "读取区域组八Z1配置";
                                        // Asks for address 31, the start of group eight.
                                        ReadCaseSet(31);
                                    }
                                    else
                                    {
                                        // Keeps step 30 and repeats the request for address 30.
                                        ReadCaseSet(30);      // 重发指令
                                    }
                                    break;
                                // Steps 31 to 34 fill caseset[7] from addresses 31 to 34.
                                case 31:
                                    if (iDeviceSSN == 31)
                                    {
                                        // Stores Z1 of group eight.
                                        psUpdate.caseset[7].bZ1 = bUploadSettings[5];
                                        iProgressValue = 32;
                                        strContent = "读取区域组八Z2配置";
                                        // Asks for address 32.
                                        ReadCaseSet(32);
                                    }
                                    else
                                    {
                                        // Keeps step 31 and repeats the request for address 31.
                                        ReadCaseSet(31);      // 重发指令
                                    }
                                    break;
                                // Step 32 waits for address 32 and fills Z2 of group eight.
                                case 32:
                                    if (iDeviceSSN == 32)
                                    {
                                        // Stores Z2 of group eight.
                                        psUpdate.caseset[7].bZ2 = bUploadSettings[5];
                                        iProgressValue = 33;
                                        strContent = "读取区域组八Z3配置";
                                        // Asks for address 33.
                                        ReadCaseSet(33);
                                    }
                                    else
                                    {
                                        // Keeps step 32 and repeats the request for address 32.
                                        ReadCaseSet(32);      // 重发指令
                                    }
                                    break;
                                // Step 33 waits for address 33 and fills Z3 of group eight.
                                case 33:
                                    if (iDeviceSSN == 33)
                                    {
                                        // Stores Z3 of group eight.
                                        psUpdate.caseset[7].bZ3 = bUploadSettings[5];
                                        iProgressValue = 34;
                                        strContent = "读取区域组八Z4配置";
                                        // Asks for address 34.
                                        ReadCaseSet(34);
                                    }
                                    else
                                    {
                                        // Keeps step 33 and repeats the request for address 33.
                                        ReadCaseSet(33);      // 重发指令
                                    }
                                    break;
                                // Step 34 waits for address 34, the last Z byte of group eight.
                                case 34:
                                    if (iDeviceSSN == 34)
                                    {
                                        // Stores Z4 of group eight.
                                        psUpdate.caseset[7].bZ4 = bUploadSettings[5];
                                        // Group eight's enabled flag, true when any of its four
                                        // bytes is non-zero.
                                        psUpdate.caseset[7].bEnabled = ((psUpdate.caseset[7].bZ1 + psUpdate.caseset[7].bZ2 + psUpdate.caseset[7].bZ3 + psUpdate.caseset[7].bZ4 > 0) ? true : false);
                                        iProgressValue = 35;
                                        strContent = "读取区域组九Z1配置";
                                        // Asks for address 35, the start of group nine.
                                        ReadCaseSet(35);
                                    }
                                    else
                                    {
                                        // Keeps step 34 and repeats the request for address 34.
                                        ReadCaseSet(34);      // 重发指令
                                    }
                                    break;
                                // Steps 35 to 38 fill caseset[8] from addresses 35 to 38.
                                case 35:
                                    if (iDeviceSSN == 35)
                                    {
                                        // Stores Z1 of group nine.
                                        psUpdate.caseset[8].bZ1 = bUploadSettings[5];
                                        iProgressValue = 36;
                                        strContent = "读取区域组九Z2配置";
                                        // Asks for address 36.
                                        ReadCaseSet(36);
                                    }
                                    else
                                    {
                                        // Keeps step 35 and repeats the request for address 35.
                                        ReadCaseSet(35);      // 重发指令
                                    }
                                    break;
                                // Step 36 waits for address 36 and fills Z2 of group nine.
                                case 36:
                                    if (iDeviceSSN == 36)
                                    {
                                        // Stores Z2 of group nine.
                                        psUpdate.caseset[8].bZ2 = bUploadSettings[5];
                                        iProgressValue = 37;
                                        strContent = "读取区域组九Z3配置";
                                        // Asks for address 37.
                                        ReadCaseSet(37);
                                    }
                                    else
                                    {
                                        // Keeps step 36 and repeats the request for address 36.
                                        ReadCaseSet(36);      // 重发指令
                                    }
                                    break;
                                // Step 37 waits for address 37 and fills Z3 of group nine.
                                case 37:
                                    if (iDeviceSSN == 37)
                                    {
                                        // Stores Z3 of group nine.
                                        psUpdate.caseset[8].bZ3 = bUploadSettings[5];
                                        iProgressValue = 38;
                                        strContent = "读取区域组九Z4配置";
                                        // Asks for address 38.
                                        ReadCaseSet(38);
                                    }
                                    else
                                    {
                                        // Keeps step 37 and repeats the request for address 37.
                                        ReadCaseSet(37);      // 重发指令
                                    }
                                    break;
                                // Step 38 waits for address 38, the last Z byte of group nine.
                                case 38:
                                    if (iDeviceSSN == 38)
                                    {
                                        // Stores Z4 of group nine.
                                        psUpdate.caseset[8].bZ4 = bUploadSettings[5];
                                        // Group nine's enabled flag, from the sum of its four Z
                                        // bytes.
                                        psUpdate.caseset[8].bEnabled = ((psUpdate.caseset[8].bZ1 + psUpdate.caseset[8].bZ2 + psUpdate.caseset[8].bZ3 + psUpdate.caseset[8].bZ4 > 0) ? true : false);
                                        iProgressValue = 39;
                                        strContent = "读取区域组十Z1配置";
                                        // Asks for address 39, the start of group ten.
                                        ReadCaseSet(39);
                                    }
                                    else
                                    {
                                        // Keeps step 38 and repeats the request for address 38.
                                        ReadCaseSet(38);      // 重发指令
                                    }
                                    break;
                                // Steps 39 to 42 fill caseset[9] from addresses 39 to 42.
                                case 39:
                                    if (iDeviceSSN == 39)
                                    {
                                        // Stores Z1 of group ten.
                                        psUpdate.caseset[9].bZ1 = bUploadSettings[5];
                                        iProgressValue = 40;
                                        strContent = "读取区域组十Z2配置";
                                        // Asks for address 40.
                                        ReadCaseSet(40);
                                    }
                                    else
                                    {
                                        // Keeps step 39 and repeats the request for address 39.
                                        ReadCaseSet(39);      // 重发指令
                                    }
                                    break;
                                // Step 40 waits for address 40 and fills Z2 of group ten.
                                case 40:
                                    if (iDeviceSSN == 40)
                                    {
                                        // Stores Z2 of group ten.
                                        psUpdate.caseset[9].bZ2 = bUploadSettings[5];
                                        iProgressValue = 41;
                                        strContent = "读取区域组十Z3配置";
                                        // Asks for address 41.
                                        ReadCaseSet(41);
                                    }
                                    else
                                    {
                                        // Keeps step 40 and repeats the request for address 40.
                                        ReadCaseSet(40);      // 重发指令
                                    }
                                    break;
                                // Step 41 waits for address 41 and fills Z3 of group ten.
                                case 41:
                                    if (iDeviceSSN == 41)
                                    {
                                        // Stores Z3 of group ten.
                                        psUpdate.caseset[9].bZ3 = bUploadSettings[5];
                                        iProgressValue = 42;
                                        strContent = "读取区域组十Z4配置";
                                        // Asks for address 42.
                                        ReadCaseSet(42);
                                    }
                                    else
                                    {
                                        // Keeps step 41 and repeats the request for address 41.
                                        ReadCaseSet(41);      // 重发指令
                                    }
                                    break;
                                // Step 42 waits for address 42, the last Z byte of group ten.
                                case 42:
                                    if (iDeviceSSN == 42)
                                    {
                                        // Stores Z4 of group ten.
                                        psUpdate.caseset[9].bZ4 = bUploadSettings[5];
                                        // Group ten's enabled flag, from the same any-non-zero
                                        // rule.
                                        psUpdate.caseset[9].bEnabled = ((psUpdate.caseset[9].bZ1 + psUpdate.caseset[9].bZ2 + psUpdate.caseset[9].bZ3 + psUpdate.caseset[9].bZ4 > 0) ? true : false);
                                        iProgressValue = 43;
                                        strContent = "读取区域组十一Z1配置";
                                        // Asks for address 43, the start of group eleven.
                                        ReadCaseSet(43);
                                    }
                                    else
                                    {
                                        // Keeps step 42 and repeats the request for address 42.
                                        ReadCaseSet(42);      // 重发指令
                                    }
                                    break;
                                // Steps 43 to 46 fill caseset[10] from addresses 43 to 46.
                                case 43:
                                    if (iDeviceSSN == 43)
                                    {
                                        // Stores Z1 of group eleven.
                                        psUpdate.caseset[10].bZ1 = bUploadSettings[5];
                                        iProgressValue = 44;
                                        strContent = "读取区域组十一Z2配置";
                                        // Asks for address 44.
                                        ReadCaseSet(44);
                                    }
                                    else
                                    {
                                        // Keeps step 43 and repeats the request for address 43.
                                        ReadCaseSet(43);      // 重发指令
                                    }
                                    break;
                                // Step 44 waits for address 44 and fills Z2 of group eleven.
                                case 44:
                                    if (iDeviceSSN == 44)
                                    {
                                        // Stores Z2 of group eleven.
                                        psUpdate.caseset[10].bZ2 = bUploadSettings[5];
                                        iProgressValue = 45;
                                        strContent = "读取区域组十一Z3配置";
                                        // Asks for address 45.
                                        ReadCaseSet(45);
                                    }
                                    else
                                    {
                                        // Keeps step 44 and repeats the request for address 44.
                                        ReadCaseSet(44);      // 重发指令
                                    }
                                    break;
                                // Step 45 waits for address 45 and fills Z3 of group eleven.
                                case 45:
                                    if (iDeviceSSN == 45)
                                    {
                                        // Stores Z3 of group eleven.
                                        psUpdate.caseset[10].bZ3 = bUploadSettings[5];
                                        iProgressValue = 46;
                                        strContent = "读取区域组十一Z4配置";
                                        // Asks for address 46.
                                        ReadCaseSet(46);
                                    }
                                    else
                                    {
                                        // Keeps step 45 and repeats the request for address 45.
                                        ReadCaseSet(45);      // 重发指令
                                    }
                                    break;
                                // Step 46 waits for address 46, the last Z byte of group eleven.
                                case 46:
                                    if (iDeviceSSN == 46)
                                    {
                                        // Stores Z4 of group eleven.
                                        psUpdate.caseset[10].bZ4 = bUploadSettings[5];
                                        // Group eleven's enabled flag, set from its four Z bytes.
                                        psUpdate.caseset[10].bEnabled = ((psUpdate.caseset[10].bZ1 + psUpdate.caseset[10].bZ2 + psUpdate.caseset[10].bZ3 + psUpdate.caseset[10].bZ4 > 0) ? true : false);
                                        iProgressValue = 47;
                                        strContent = "读取区域组十二Z1配置";
                                        // Asks for address 47, the start of group twelve.
                                        ReadCaseSet(47);
                                    }
                                    else
                                    {
                                        // Keeps step 46 and repeats the request for address 46.
                                        ReadCaseSet(46);      // 重发指令
                                    }
                                    break;
                                // Steps 47 to 50 fill caseset[11] from addresses 47 to 50.
                                case 47:
                                    if (iDeviceSSN == 47)
                                    {
                                        // Stores Z1 of group twelve.
                                        psUpdate.caseset[11].bZ1 = bUploadSettings[5];
                                        iProgressValue = 48;
                                        strContent = "读取区域组十二Z2配置";
                                        // Asks for address 48.
                                        ReadCaseSet(48);
                                    }
                                    else
                                    {
                                        // Keeps step 47 and repeats the request for address 47.
                                        ReadCaseSet(47);      // 重发指令
                                    }
                                    break;
                                // Step 48 waits for address 48 and fills Z2 of group twelve.
                                case 48:
                                    if (iDeviceSSN == 48)
                                    {
                                        // Stores Z2 of group twelve.
                                        psUpdate.caseset[11].bZ2 = bUploadSettings[5];
                                        iProgressValue = 49;
                                        strContent = "读取区域组十二Z3配置";
                                        // Asks for address 49.
                                        ReadCaseSet(49);
                                    }
                                    else
                                    {
                                        // Keeps step 48 and repeats the request for address 48.
                                        ReadCaseSet(48);      // 重发指令
                                    }
                                    break;
                                // Step 49 waits for address 49 and fills Z3 of group twelve.
                                case 49:
                                    if (iDeviceSSN == 49)
                                    {
                                        // Stores Z3 of group twelve.
                                        psUpdate.caseset[11].bZ3 = bUploadSettings[5];
                                        iProgressValue = 50;
                                        strContent = "读取区域组十二Z4配置";
                                        // Asks for address 50.
                                        ReadCaseSet(50);
                                    }
                                    else
                                    {
                                        // Keeps step 49 and repeats the request for address 49.
                                        ReadCaseSet(49);      // 重发指令
                                    }
                                    break;
                                // Step 50 waits for address 50, the last Z byte of group twelve.
                                case 50:
                                    if (iDeviceSSN == 50)
                                    {
                                        // Stores Z4 of group twelve.
                                        psUpdate.caseset[11].bZ4 = bUploadSettings[5];
                                        // Group twelve's enabled flag, true when the four Z bytes
                                        // sum above zero.
                                        psUpdate.caseset[11].bEnabled = ((psUpdate.caseset[11].bZ1 + psUpdate.caseset[11].bZ2 + psUpdate.caseset[11].bZ3 + psUpdate.caseset[11].bZ4 > 0) ? true : false);
                                        iProgressValue = 51;
                                        strContent = "读取区域组十三Z1配置";
                                        // Asks for address 51, the start of group thirteen.
                                        ReadCaseSet(51);
                                    }
                                    else
                                    {
                                        // Keeps step 50 and repeats the request for address 50.
                                        ReadCaseSet(50);      // 重发指令
                                    }
                                    break;
                                // Steps 51 to 54 fill caseset[12] from addresses 51 to 54.
                                case 51:
                                    if (iDeviceSSN == 51)
                                    {
                                        // Stores Z1 of group thirteen.
                                        psUpdate.caseset[12].bZ1 = bUploadSettings[5];
                                        iProgressValue = 52;
                                        strContent = "读取区域组十三Z2配置";
                                        // Asks for address 52.
                                        ReadCaseSet(52);
                                    }
                                    else
                                    {
                                        // Keeps step 51 and repeats the request for address 51.
                                        ReadCaseSet(51);      // 重发指令
                                    }
                                    break;
                                // Step 52 waits for address 52 and fills Z2 of group thirteen.
                                case 52:
                                    if (iDeviceSSN == 52)
                                    {
                                        // Stores Z2 of group thirteen.
                                        psUpdate.caseset[12].bZ2 = bUploadSettings[5];
                                        iProgressValue = 53;
                                        strContent = "读取区域组十三Z3配置";
                                        // Asks for address 53.
                                        ReadCaseSet(53);
                                    }
                                    else
                                    {
                                        // Keeps step 52 and repeats the request for address 52.
                                        ReadCaseSet(52);      // 重发指令
                                    }
                                    break;
                                // Step 53 waits for address 53 and fills Z3 of group thirteen.
                                case 53:
                                    if (iDeviceSSN == 53)
                                    {
                                        // Stores Z3 of group thirteen.
                                        psUpdate.caseset[12].bZ3 = bUploadSettings[5];
                                        iProgressValue = 54;
                                        strContent = "读取区域组十三Z4配置";
                                        // Asks for address 54.
                                        ReadCaseSet(54);
                                    }
                                    else
                                    {
                                        // Keeps step 53 and repeats the request for address 53.
                                        ReadCaseSet(53);      // 重发指令
                                    }
                                    break;
                                // Step 54 waits for address 54, the last Z byte of group thirteen.
                                case 54:
                                    if (iDeviceSSN == 54)
                                    {
                                        // Stores Z4 of group thirteen.
                                        psUpdate.caseset[12].bZ4 = bUploadSettings[5];
                                        // Group thirteen's enabled flag, from its four Z bytes.
                                        psUpdate.caseset[12].bEnabled = ((psUpdate.caseset[12].bZ1 + psUpdate.caseset[12].bZ2 + psUpdate.caseset[12].bZ3 + psUpdate.caseset[12].bZ4 > 0) ? true : false);
                                        iProgressValue = 55;
                                        strContent = "读取区域组十四Z1配置";
                                        // Asks for address 55, the start of group fourteen.
                                        ReadCaseSet(55);
                                    }
                                    else
                                    {
                                        // Keeps step 54 and repeats the request for address 54.
                                        ReadCaseSet(54);      // 重发指令
                                    }
                                    break;
                                // Steps 55 to 58 fill caseset[13] from addresses 55 to 58.
                                case 55:
                                    if (iDeviceSSN == 55)
                                    {
                                        // Stores Z1 of group fourteen.
                                        psUpdate.caseset[13].bZ1 = bUploadSettings[5];
                                        iProgressValue = 56;
                                        strContent = "读取区域组十四Z2配置";
                                        // Asks for address 56.
                                        ReadCaseSet(56);
                                    }
                                    else
                                    {
                                        // Keeps step 55 and repeats the request for address 55.
                                        ReadCaseSet(55);      // 重发指令
                                    }
                                    break;
                                // Step 56 waits for address 56 and fills Z2 of group fourteen.
                                case 56:
                                    if (iDeviceSSN == 56)
                                    {
                                        // Stores Z2 of group fourteen.
                                        psUpdate.caseset[13].bZ2 = bUploadSettings[5];
                                        iProgressValue = 57;
                                        strContent = "读取区域组十四Z3配置";
                                        // Asks for address 57.
                                        ReadCaseSet(57);
                                    }
                                    else
                                    {
                                        // Keeps step 56 and repeats the request for address 56.
                                        ReadCaseSet(56);      // 重发指令
                                    }
                                    break;
                                // Step 57 waits for address 57 and fills Z3 of group fourteen.
                                case 57:
                                    if (iDeviceSSN == 57)
                                    {
                                        // Stores Z3 of group fourteen.
                                        psUpdate.caseset[13].bZ3 = bUploadSettings[5];
                                        iProgressValue = 58;
                                        strContent = "读取区域组十四Z4配置";
                                        // Asks for address 58.
                                        ReadCaseSet(58);
                                    }
                                    else
                                    {
                                        // Keeps step 57 and repeats the request for address 57.
                                        ReadCaseSet(57);      // 重发指令
                                    }
                                    break;
                                // Step 58 waits for address 58, the last Z byte of group fourteen.
                                case 58:
                                    if (iDeviceSSN == 58)
                                    {
                                        // Stores Z4 of group fourteen.
                                        psUpdate.caseset[13].bZ4 = bUploadSettings[5];
                                        // Group fourteen's enabled flag, from the same
                                        // non-zero-sum rule.
                                        psUpdate.caseset[13].bEnabled = ((psUpdate.caseset[13].bZ1 + psUpdate.caseset[13].bZ2 + psUpdate.caseset[13].bZ3 + psUpdate.caseset[13].bZ4 > 0) ? true : false);
                                        iProgressValue = 59;
                                        strContent = "读取区域组十五Z1配置";
                                        // Asks for address 59, the start of group fifteen.
                                        ReadCaseSet(59);
                                    }
                                    else
                                    {
                                        // Keeps step 58 and repeats the request for address 58.
                                        ReadCaseSet(58);      // 重发指令
                                    }
                                    break;
                                // Step 59 is the last step where the expected address equals the
                                // step number. It waits for address 59, Z1 of group fifteen.
                                case 59:
                                    if (iDeviceSSN == 59)
                                    {
                                        // Stores Z1 of group fifteen.
                                        psUpdate.caseset[14].bZ1 = bUploadSettings[5];
                                        // Step 60 therefore waits for address 61, not 60. From
                                        // here on every step expects step + 1.
                                        iProgressValue = 60;
                                        strContent = "读取区域组十五Z2配置";
                                        ReadCaseSet(61);        //此处章节号被跳过没有使用，以满足配置延迟发送顺序递增【读取系统配置】的接受报文
                                    }
                                    else
                                    {
                                        // Keeps step 59 and repeats the request for address 59.
                                        ReadCaseSet(59);      // 重发指令
                                    }
                                    break;
                                // Steps 60 to 62 fill the rest of caseset[14] from addresses 61 to
                                // 63, always one above the step number.
                                case 60:
                                    // Step 60 accepts address 61 only.
                                    if (iDeviceSSN == 61)
                                    {
                                        // Stores Z2 of group fifteen.
                                        psUpdate.caseset[14].bZ2 = bUploadSettings[5];
                                        iProgressValue = 61;
                                        strContent = "读取区域组十五Z3配置";
                                        // Asks for address 62, which step 61 expects.
                                        ReadCaseSet(62);
                                    }
                                    else
                                    {
                                        // The retry asks again for 61, the address this step waits
                                        // for.
                                        ReadCaseSet(61);      // 重发指令
                                    }
                                    break;
                                // Step 61 waits for address 62 and fills Z3 of group fifteen.
                                case 61:
                                    if (iDeviceSSN == 62)
                                    {
                                        // Stores Z3 of group fifteen.
                                        psUpdate.caseset[14].bZ3 = bUploadSettings[5];
                                        iProgressValue = 62;
                                        strContent = "读取区域组十五Z4配置";
                                        // Asks for address 63.
                                        ReadCaseSet(63);
                                    }
                                    else
                                    {
                                        // Keeps step 61 and repeats the request for address 62.
                                        ReadCaseSet(62);      // 重发指令
                                    }
                                    break;
                                // Step 62 waits for address 63, the last Z byte of group fifteen.
                                case 62:
                                    if (iDeviceSSN == 63)
                                    {
                                        // Stores Z4 of group fifteen.
                                        psUpdate.caseset[14].bZ4 = bUploadSettings[5];
                                        // Group fifteen's enabled flag, computed once its four Z
                                        // bytes are in.
                                        psUpdate.caseset[14].bEnabled = ((psUpdate.caseset[14].bZ1 + psUpdate.caseset[14].bZ2 + psUpdate.caseset[14].bZ3 + psUpdate.caseset[14].bZ4 > 0) ? true : false);
                                        // Step 63 begins group sixteen, whose addresses run from
                                        // 64 to 67.
                                        iProgressValue = 63;
                                        strContent = "读取区域组十六Z1配置";
                                        // Asks for address 64.
                                        ReadCaseSet(64);
                                    }
                                    else
                                    {
                                        // Keeps step 62 and repeats the request for address 63.
                                        ReadCaseSet(63);      // 重发指令
                                    }
                                    break;
                                // Steps 63 to 66 fill caseset[15] from addresses 64 to 67.
                                case 63:
                                    if (iDeviceSSN == 64)
                                    {
                                        // Stores Z1 of group sixteen.
                                        psUpdate.caseset[15].bZ1 = bUploadSettings[5];
                                        iProgressValue = 64;
                                        strContent = "读取区域组十六Z2配置";
                                        // Asks for address 65.
                                        ReadCaseSet(65);
                                    }
                                    else
                                    {
                                        // Keeps step 63 and repeats the request for address 64.
                                        ReadCaseSet(64);      // 重发指令
                                    }
                                    break;
                                // Step 64 waits for address 65 and fills Z2 of group sixteen.
                                case 64:
                                    if (iDeviceSSN == 65)
                                    {
                                        // Stores Z2 of group sixteen.
                                        psUpdate.caseset[15].bZ2 = bUploadSettings[5];
                                        iProgressValue = 65;
                                        strContent = "读取区域组十六Z3配置";
                                        // Asks for address 66.
                                        ReadCaseSet(66);
                                    }
                                    else
                                    {
                                        // Keeps step 64 and repeats the request for address 65.
                                        ReadCaseSet(65);      // 重发指令
                                    }
                                    break;
                                // Step 65 waits for address 66 and fills Z3 of group sixteen.
                                case 65:
                                    if (iDeviceSSN == 66)
                                    {
                                        // Stores Z3 of group sixteen.
                                        psUpdate.caseset[15].bZ3 = bUploadSettings[5];
                                        iProgressValue = 66;
                                        strContent = "读取区域组十六Z4配置";
                                        // Asks for address 67, the last Z byte read in this phase.
                                        ReadCaseSet(67);
                                    }
                                    else
                                    {
                                        // Keeps step 65 and repeats the request for address 66.
                                        ReadCaseSet(66);      // 重发指令
                                    }
                                    break;
                                // Step 66 is the last short-reply step. It waits for address 67,
                                // and once that value is stored every enabled flag is known.
                                case 66:
                                    if (iDeviceSSN == 67)
                                    {
                                        // Stores Z4 of group sixteen.
                                        psUpdate.caseset[15].bZ4 = bUploadSettings[5];
                                        // With group sixteen's flag set, all sixteen flags tested
                                        // below come from this read.
                                        psUpdate.caseset[15].bEnabled = ((psUpdate.caseset[15].bZ1 + psUpdate.caseset[15].bZ2 + psUpdate.caseset[15].bZ3 + psUpdate.caseset[15].bZ4 > 0) ? true : false);

                                       
                                        // The nested tests choose the lowest-numbered enabled
                                        // group. If only caseset[5] is enabled, the first five
                                        // tests pass and the chain lands in group six's branch,
                                        // which moves to step 77. The boundary phase then starts
                                        // with that group.
                                        if (!psUpdate.caseset[0].bEnabled)
                                        {
                                            if (!psUpdate.caseset[1].bEnabled)
                                            {
                                                if (!psUpdate.caseset[2].bEnabled)
                                                {
                                                    if (!psUpdate.caseset[3].bEnabled)
                                                    {
                                                        if (!psUpdate.caseset[4].bEnabled)
                                                        {
                                                            if (!psUpdate.caseset[5].bEnabled)
                                                            {
                                                                if (!psUpdate.caseset[6].bEnabled)
                                                                {
                                                                    if (!psUpdate.caseset[7].bEnabled)
                                                                    {
                                                                        if (!psUpdate.caseset[8].bEnabled)
                                                                        {
                                                                            if (!psUpdate.caseset[9].bEnabled)
                                                                            {
                                                                                if (!psUpdate.caseset[10].bEnabled)
                                                                                {
                                                                                    if (!psUpdate.caseset[11].bEnabled)
                                                                                    {
                                                                                        if (!psUpdate.caseset[12].bEnabled)
                                                                                        {
                                                                                            if (!psUpdate.caseset[13].bEnabled)
                                                                                            {
                                                                                                if (!psUpdate.caseset[14].bEnabled)
                                                                                                {
                                                                                                    if (!psUpdate.caseset[15].bEnabled)     // 所有区域组均未使能
                                                                                                    {
                                                                                                        // No group is enabled, so no boundary frame is
                                                                                                        // requested and the read ends here.
                                                                                                        strContent = "读取配置完成！";
                                                                                                        // The status text and the result text are set to the
                                                                                                        // same string on this branch.
                                                                                                        strTranslateResult = "读取配置完成！";
                                                                                                        // 98 is the highest step value. The finishing
                                                                                                        // branches of the boundary phase set it as well.
                                                                                                        iProgressValue = 98;
                                                                                                        // bDone is raised before the pause and the mode
                                                                                                        // switch, so it is already true while the thread
                                                                                                        // sleeps.
                                                                                                        bDone = true;
                                                                                                        // Blocks this handler for 500 ms before the mode
                                                                                                        // switch and the InitTools call below.
                                                                                                        Thread.Sleep(500);
                                                                                                        // iCommunictionMode = 2 is set on every branch of
                                                                                                        // this method that finishes the read.
                                                                                                        iCommunictionMode = 2;
                                                                                                        // InitTools runs through Invoke on the form's
                                                                                                        // thread, just as on the no-configuration branch of
                                                                                                        // step 0.
                                                                                                        Invoke(new myDedegateControl(delegate ()
                                                                                                        {
                                                                                                            InitTools();
                                                                                                        }));
                                                                                                    }
                                                                                                    else       // 区域组十六使能
                                                                                                    {
                                                                                                        // The step for zone 1 of group g is 65 + 2 × g. For
                                                                                                        // group sixteen that is 65 + 32 = 97, and its zone 2
                                                                                                        // is 98.
                                                                                                        iProgressValue = 97;
                                                                                                        strContent = "读取区域组十六防护区1边界";
                                                                                                        // The first argument is the 1-based group number and
                                                                                                        // the second is the zone, 1 or 2. The reply is
                                                                                                        // matched by the case for 97 in the 1086-byte branch
                                                                                                        // below.
                                                                                                        serialPortUploadProtectZone(16, 1);
                                                                                                    }
                                                                                                }
                                                                                                else      // 区域组十五使能
                                                                                                {
                                                                                                    // Group fifteen is the first enabled group: 65 + 2 ×
                                                                                                    // 15 = 95.
                                                                                                    iProgressValue = 95;
                                                                                                    strContent = "读取区域组十五防护区1边界";
                                                                                                    // Zone 1 of group fifteen, matched by case 95.
                                                                                                    serialPortUploadProtectZone(15, 1);
                                                                                                }
                                                                                            }
                                                                                            else     // 区域组十四使能
                                                                                            {
                                                                                                // Group fourteen is the first enabled group: 65 + 2
                                                                                                // × 14 = 93.
                                                                                                iProgressValue = 93;
                                                                                                strContent = "读取区域组十四防护区1边界";
                                                                                                // Zone 1 of group fourteen, matched by case 93.
                                                                                                serialPortUploadProtectZone(14, 1);
                                                                                            }
                                                                                        }
                                                                                        else    // 区域组十三使能
                                                                                        {
                                                                                            // Group thirteen is the first enabled group: 65 + 26
                                                                                            // = 91.
                                                                                            iProgressValue = 91;
                                                                                            strContent = "读取区域组十三防护区1边界";
                                                                                            // Zone 1 of group thirteen, matched by case 91.
                                                                                            serialPortUploadProtectZone(13, 1);
                                                                                        }
                                                                                    }
                                                                                    else   // 区域组十二使能
                                                                                    {
                                                                                        // Group twelve is the first enabled group: 65 + 24 =
                                                                                        // 89.
                                                                                        iProgressValue = 89;
                                                                                        strContent = "读取区域组十二防护区1边界";
                                                                                        // Zone 1 of group twelve, matched by case 89.
                                                                                        serialPortUploadProtectZone(12, 1);
                                                                                    }
                                                                                }
                                                                                else   // 区域组十一使能
                                                                                {
                                                                                    // Group eleven is the first enabled group: 65 + 22 =
                                                                                    // 87.
                                                                                    iProgressValue = 87;
                                                                                    strContent = "读取区域组十一防护区1边界";
                                                                                    // Zone 1 of group eleven, matched by case 87.
                                                                                    serialPortUploadProtectZone(11, 1);
                                                                                }
                                                                            }
                                                                            else   // 区域组十使能
                                                                            {
                                                                                // Group ten is the first enabled group: 65 + 20 =
                                                                                // 85.
                                                                                iProgressValue = 85;
                                                                                strContent = "读取区域组十防护区1边界";
                                                                                // Zone 1 of group ten, matched by case 85.
                                                                                serialPortUploadProtectZone(10, 1);
                                                                            }
                                                                        }
                                                                        else   // 区域组九使能
                                                                        {
                                                                            // Group nine is the first enabled group: 65 + 18 =
                                                                            // 83.
                                                                            iProgressValue = 83;
                                                                            strContent = "读取区域组九防护区1边界";
                                                                            // Zone 1 of group nine, matched by case 83.
                                                                            serialPortUploadProtectZone(9, 1);
                                                                        }
                                                                    }
                                                                    else    // 区域组八使能
                                                                    {
                                                                        // Group eight is the first enabled group: 65 + 16 =
                                                                        // 81.
                                                                        iProgressValue = 81;
                                                                        strContent = "读取区域组八防护区1边界";
                                                                        // Zone 1 of group eight, matched by case 81.
                                                                        serialPortUploadProtectZone(8, 1);
                                                                    }
                                                                }
                                                                else       //  区域组七使能
                                                                {
                                                                    // Group seven is the first enabled group: 65 + 14 =
                                                                    // 79.
                                                                    iProgressValue = 79;
                                                                    strContent = "读取区域组七防护区1边界";
                                                                    // Zone 1 of group seven, matched by case 79.
                                                                    serialPortUploadProtectZone(7, 1);
                                                                }
                                                            }
                                                            else    //  区域组六使能
                                                            {
                                                                // Group six is the first enabled group: 65 + 12 =
                                                                // 77.
                                                                iProgressValue = 77;
                                                                strContent = "读取区域组六防护区1边界";
                                                                // Zone 1 of group six, matched by case 77.
                                                                serialPortUploadProtectZone(6, 1);
                                                            }
                                                        }
                                                        else //  区域组五使能
                                                        {
                                                            // Group five is the first enabled group: 65 + 10 =
                                                            // 75.
                                                            iProgressValue = 75;
                                                            strContent = "读取区域组五防护区1边界";
                                                            // Zone 1 of group five, matched by case 75.
                                                            serialPortUploadProtectZone(5, 1);
                                                        }
                                                    }
                                                    else //  区域组四使能
                                                    {
                                                        // Group four is the first enabled group: 65 + 8 =
                                                        // 73.
                                                        iProgressValue = 73;
                                                        strContent = "读取区域组四防护区1边界";
                                                        // Zone 1 of group four, matched by case 73.
                                                        serialPortUploadProtectZone(4, 1);
                                                    }
                                                }
                                                else //  区域组三使能
                                                {
                                                    // Group three is the first enabled group: 65 + 6 =
                                                    // 71.
                                                    iProgressValue = 71;
                                                    strContent = "读取区域组三防护区1边界";
                                                    // Zone 1 of group three, matched by case 71.
                                                    serialPortUploadProtectZone(3, 1);
                                                }
                                            }
                                            else //  区域组二使能
                                            {
                                                // Group two is the first enabled group: 65 + 4 = 69.
                                                iProgressValue = 69;
                                                strContent = "读取区域组二防护区1边界";
                                                // Zone 1 of group two, matched by case 69.
                                                serialPortUploadProtectZone(2, 1);
                                            }
                                        }
                                        else// 区域组一使能
                                        {
                                            // Group one is enabled, giving step 67 = 65 + 2 × 1.
                                            // This is exactly the value at which the next call
                                            // switches to the 1086-byte branch.
                                            iProgressValue = 67;
                                            strContent = "读取区域组一防护区1边界";
                                            // Zone 1 of group one, matched by case 67.
                                            serialPortUploadProtectZone(1, 1);
                                        }
                                    }
                                    else
                                    {
                                        // Keeps step 66 and repeats the request for address 67.
                                        ReadCaseSet(67);      // 重发指令
                                    }
                                    break;
                                // Steps 0 to 66 each have a case. Any other value below 67, such
                                // as a negative one, lands here, and the reply is dropped with no
                                // resend.
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            // A valid frame whose type is not 165 is dropped. Both port buffers
                            // are cleared first, so leftover bytes are neither read with the next
                            // reply nor sent again.
                            serialPort1.DiscardOutBuffer();
                            serialPort1.DiscardInBuffer();
                            // Only the first eight bytes of bsnd go out, the request size of this
                            // phase. iProgressValue is unchanged, so the same case handles the
                            // answer.
                            serialPort1.Write(bsnd, 0, 8);
                        }
                    }
                    else
                    {
                        // 数据校验错误，重发
                        serialPort1.DiscardOutBuffer();
                        // Same recovery as for a wrong reply type. Clearing the input also throws
                        // away any rest of the rejected frame still waiting in the port.
                        serialPort1.DiscardInBuffer();
                        // Resends the first eight bytes of bsnd and leaves the step as it was.
                        serialPort1.Write(bsnd, 0, 8);
                    }
                }
                else
                {
                    // Holds the 1086-byte boundary frame. Like the short buffer it starts all
                    // zero, and it stays that way if no 0xAA byte is found.
                    byte[] bUploadSettings1 = new byte[1086];
                    // Length - 1085 lets i reach Length - 1086 at most. A buffer of exactly 1086
                    // bytes is only scanned at index 0, so its first byte must be the marker.
                    // Anything shorter skips the loop.
                    for (int i = 0; i < bDatasHaveRead.Length - 1085; i++)
                    {
                        // As in the short branch, the first byte equal to 170 is taken as the
                        // frame start.
                        if (bDatasHaveRead[i] == '\xAA')
                        {
                            // Copies the whole frame. Byte 1 identifies the group and zone, and
                            // serialPortGetProtectBoundary reads the boundary from the full frame.
                            for (int j = 0; j < 1086; j++)
                            {
                                bUploadSettings1[j] = bDatasHaveRead[i + j];
                            }
                            // Stops after the first frame found, so later bytes in the buffer are
                            // ignored.
                            break;
                        }
                    }
                    // When CheckDataLong rejects the frame, the else branch at the bottom resends
                    // bsnd and the step stays the same.
                    if (CheckDataLong(bUploadSettings1))
                    {
                        // Odd steps 67 to 97 wait for zone 1 of a group, and the following even
                        // step waits for zone 2. Byte 1 must carry the value tied to that group
                        // and zone, or the same zone is asked for again.
                        switch (iProgressValue)
                        {
                            // Step 67 accepts group one, zone 1 only when byte 1 is 23.
                            case 67:      
                                if (bUploadSettings1[1] == 23)
                                {
                                    // Fills fs1.pfProtectZone1 from this frame. fs1 to fs16 hold
                                    // groups one to sixteen, with two zones each.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs1.pfProtectZone1);
                                    // Step 68 waits for zone 2 of the same group.
                                    iProgressValue = 68;
                                    strContent = "读取区域组一防护区2边界";
                                    // Requests zone 2 of group one.
                                    serialPortUploadProtectZone(1, 2);
                                }
                                else
                                {
                                    // Keeps step 67 and asks for zone 1 of group one again.
                                    serialPortUploadProtectZone(1, 1);      // 重发指令
                                }
                                break;
                            // Group one's zone 2 is marked by byte 1 = 24, one above its zone 1
                            // value.
                            case 68:     
                                if (bUploadSettings1[1] == 24)
                                {
                                    // Fills fs1.pfProtectZone2. After this step both boundaries of
                                    // group one are held.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs1.pfProtectZone2);

                                   
                                    // The search for the next group starts at caseset[1], so
                                    // groups already read are not tested again. The flags were set
                                    // in steps 6 to 66, so this phase depends on the short phase
                                    // having run to its end in the same read.
                                    if (!psUpdate.caseset[1].bEnabled)
                                    {
                                        if (!psUpdate.caseset[2].bEnabled)
                                        {
                                            if (!psUpdate.caseset[3].bEnabled)
                                            {
                                                if (!psUpdate.caseset[4].bEnabled)
                                                {
                                                    if (!psUpdate.caseset[5].bEnabled)
                                                    {
                                                        if (!psUpdate.caseset[6].bEnabled)
                                                        {
                                                            if (!psUpdate.caseset[7].bEnabled)
                                                            {
                                                                if (!psUpdate.caseset[8].bEnabled)
                                                                {
                                                                    if (!psUpdate.caseset[9].bEnabled)
                                                                    {
                                                                        if (!psUpdate.caseset[10].bEnabled)
                                                                        {
                                                                            if (!psUpdate.caseset[11].bEnabled)
                                                                            {
                                                                                if (!psUpdate.caseset[12].bEnabled)
                                                                                {
                                                                                    if (!psUpdate.caseset[13].bEnabled)
                                                                                    {
                                                                                        if (!psUpdate.caseset[14].bEnabled)
                                                                                        {
                                                                                            if (!psUpdate.caseset[15].bEnabled)     // 所有区域组均未使能
                                                                                            {
                                                                                                // No later group is enabled, so the read ends right
                                                                                                // after group one's second zone.
                                                                                                strContent = "读取配置完成！";
                                                                                                // Both status strings are set to the same completion
                                                                                                // text.
                                                                                                strTranslateResult = "读取配置完成！";
                                                                                                // 98 marks the finish here. It is also the step
                                                                                                // value of group sixteen's zone 2.
                                                                                                iProgressValue = 98;
                                                                                                // bDone is raised before the 500 ms pause.
                                                                                                bDone = true;
                                                                                                // Holds this handler for 500 ms before
                                                                                                // iCommunictionMode changes.
                                                                                                Thread.Sleep(500);
                                                                                                // Mode 2 is the value set on every finishing branch
                                                                                                // of this method.
                                                                                                iCommunictionMode = 2;
                                                                                            }
                                                                                            else       // 区域组十六使能
                                                                                            {
                                                                                                // Group sixteen is next: step 97.
                                                                                                iProgressValue = 97;
                                                                                                strContent = "读取区域组十六防护区1边界";
                                                                                                // Zone 1 of group sixteen, matched by case 97.
                                                                                                serialPortUploadProtectZone(16, 1);
                                                                                            }
                                                                                        }
                                                                                        else      // 区域组十五使能
                                                                                        {
                                                                                            // Group fifteen is next: step 95.
                                                                                            iProgressValue = 95;
                                                                                            strContent = "读取区域组十五防护区1边界";
                                                                                            // Zone 1 of group fifteen.
                                                                                            serialPortUploadProtectZone(15, 1);
                                                                                        }
                                                                                    }
                                                                                    else     // 区域组十四使能
                                                                                    {
                                                                                        // Group fourteen is next: step 93.
                                                                                        iProgressValue = 93;
                                                                                        strContent = "读取区域组十四防护区1边界";
                                                                                        // Zone 1 of group fourteen.
                                                                                        serialPortUploadProtectZone(14, 1);
                                                                                    }
                                                                                }
                                                                                else    // 区域组十三使能
                                                                                {
                                                                                    // Group thirteen is next: step 91.
                                                                                    iProgressValue = 91;
                                                                                    strContent = "读取区域组十三防护区1边界";
                                                                                    // Zone 1 of group thirteen.
                                                                                    serialPortUploadProtectZone(13, 1);
                                                                                }
                                                                            }
                                                                            else   // 区域组十二使能
                                                                            {
                                                                                // Group twelve is next: step 89.
                                                                                iProgressValue = 89;
                                                                                strContent = "读取区域组十二防护区1边界";
                                                                                // Zone 1 of group twelve.
                                                                                serialPortUploadProtectZone(12, 1);
                                                                            }
                                                                        }
                                                                        else   // 区域组十一使能
                                                                        {
                                                                            // Group eleven is next: step 87.
                                                                            iProgressValue = 87;
                                                                            strContent = "读取区域组十一防护区1边界";
                                                                            // Zone 1 of group eleven.
                                                                            serialPortUploadProtectZone(11, 1);
                                                                        }
                                                                    }
                                                                    else   // 区域组十使能
                                                                    {
                                                                        // Group ten is next: step 85.
                                                                        iProgressValue = 85;
                                                                        strContent = "读取区域组十防护区1边界";
                                                                        // Zone 1 of group ten.
                                                                        serialPortUploadProtectZone(10, 1);
                                                                    }
                                                                }
                                                                else   // 区域组九使能
                                                                {
                                                                    // Group nine is next: step 83.
                                                                    iProgressValue = 83;
                                                                    strContent = "读取区域组九防护区1边界";
                                                                    // Zone 1 of group nine.
                                                                    serialPortUploadProtectZone(9, 1);
                                                                }
                                                            }
                                                            else    // 区域组八使能
                                                            {
                                                                // Group eight is next: step 81.
                                                                iProgressValue = 81;
                                                                strContent = "读取区域组八防护区1边界";
                                                                // Zone 1 of group eight.
                                                                serialPortUploadProtectZone(8, 1);
                                                            }
                                                        }
                                                        else       //  区域组七使能
                                                        {
                                                            // Group seven is next: step 79.
                                                            iProgressValue = 79;
                                                            strContent = "读取区域组七防护区1边界";
                                                            // Zone 1 of group seven.
                                                            serialPortUploadProtectZone(7, 1);
                                                        }
                                                    }
                                                    else    //  区域组六使能
                                                    {
                                                        // Group six is next: step 77.
                                                        iProgressValue = 77;
                                                        strContent = "读取区域组六防护区1边界";
                                                        // Zone 1 of group six.
                                                        serialPortUploadProtectZone(6, 1);
                                                    }
                                                }
                                                else //  区域组五使能
                                                {
                                                    // Group five is next: step 75.
                                                    iProgressValue = 75;
                                                    strContent = "读取区域组五防护区1边界";
                                                    // Zone 1 of group five.
                                                    serialPortUploadProtectZone(5, 1);
                                                }
                                            }
                                            else //  区域组四使能
                                            {
                                                // Group four is next: step 73.
                                                iProgressValue = 73;
                                                strContent = "读取区域组四防护区1边界";
                                                // Zone 1 of group four.
                                                serialPortUploadProtectZone(4, 1);
                                            }
                                        }
                                        else //  区域组三使能
                                        {
                                            // Group three is next: step 71.
                                            iProgressValue = 71;
                                            strContent = "读取区域组三防护区1边界";
                                            // Zone 1 of group three.
                                            serialPortUploadProtectZone(3, 1);
                                        }
                                    }
                                    else //  区域组二使能
                                    {
                                        // Group two directly follows: step 69.
                                        iProgressValue = 69;
                                        strContent = "读取区域组二防护区1边界";
                                        // Zone 1 of group two, matched by case 69.
                                        serialPortUploadProtectZone(2, 1);
                                    }
                                }
                                else
                                {
                                    // Keeps step 68, and the request for zone 2 of group one goes
                                    // out again.
                                    serialPortUploadProtectZone(1, 2);       // 重发指令
                                }
                                break;
                                // Step 69 waits for group two, zone 1. For groups one to six, byte
                                // 1 is 16 × g + 7 for zone 1 and 16 × g + 8 for zone 2, so here 16
                                // × 2 + 7 = 39.
                                case 69:
                                if (bUploadSettings1[1] == 39)
                                {
                                    // Fills fs2.pfProtectZone1 from the frame.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs2.pfProtectZone1);
                                    // Step 70 waits for group two's zone 2.
                                    iProgressValue = 70;
                                    strContent = "读取区域组二防护区2边界";
                                    // Requests zone 2 of group two.
                                    serialPortUploadProtectZone(2, 2);
                                }
                                else
                                {
                                    // Keeps step 69 and asks for zone 1 of group two again.
                                    serialPortUploadProtectZone(2, 1);      // 重发指令
                                }
                                break;
                            // Group two's zone 2 expects byte 1 = 40, that is 16 × 2 + 8.
                            case 70:     
                                if (bUploadSettings1[1] == 40)
                                {
                                    // Fills fs2.pfProtectZone2.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs2.pfProtectZone2);

                                    // The search for the next enabled group starts at caseset[2].
                                    // With only caseset[9] left enabled, the chain would reach
                                    // group ten's branch at step 85.
                                    if (!psUpdate.caseset[2].bEnabled)
                                    {
                                        if (!psUpdate.caseset[3].bEnabled)
                                        {
                                            if (!psUpdate.caseset[4].bEnabled)
                                            {
                                                if (!psUpdate.caseset[5].bEnabled)
                                                {
                                                    if (!psUpdate.caseset[6].bEnabled)
                                                    {
                                                        if (!psUpdate.caseset[7].bEnabled)
                                                        {
                                                            if (!psUpdate.caseset[8].bEnabled)
                                                            {
                                                                if (!psUpdate.caseset[9].bEnabled)
                                                                {
                                                                    if (!psUpdate.caseset[10].bEnabled)
                                                                    {
                                                                        if (!psUpdate.caseset[11].bEnabled)
                                                                        {
                                                                            if (!psUpdate.caseset[12].bEnabled)
                                                                            {
                                                                                if (!psUpdate.caseset[13].bEnabled)
                                                                                {
                                                                                    if (!psUpdate.caseset[14].bEnabled)
                                                                                    {
                                                                                        if (!psUpdate.caseset[15].bEnabled)     // 所有区域组均未使能
                                                                                        {
                                                                                            // No group after group two is enabled, so the read
                                                                                            // ends here.
                                                                                            strContent = "读取配置完成！";
                                                                                            strTranslateResult = "读取配置完成！";
                                                                                            // 98 is the finishing value, shared with group
                                                                                            // sixteen's zone-2 step.
                                                                                            iProgressValue = 98;
                                                                                            bDone = true;
                                                                                            // 500 ms pause before the mode switch.
                                                                                            Thread.Sleep(500);
                                                                                            iCommunictionMode = 2;
                                                                                        }
                                                                                        else       // 区域组十六使能
                                                                                        {
                                                                                            // Group sixteen is next: step 97.
                                                                                            iProgressValue = 97;
                                                                                            strContent = "读取区域组十六防护区1边界";
                                                                                            serialPortUploadProtectZone(16, 1);
                                                                                        }
                                                                                    }
                                                                                    else      // 区域组十五使能
                                                                                    {
                                                                                        // Group fifteen is next: step 95.
                                                                                        iProgressValue = 95;
                                                                                        strContent = "读取区域组十五防护区1边界";
                                                                                        serialPortUploadProtectZone(15, 1);
                                                                                    }
                                                                                }
                                                                                else     // 区域组十四使能
                                                                                {
                                                                                    // Group fourteen is next: step 93.
                                                                                    iProgressValue = 93;
                                                                                    strContent = "读取区域组十四防护区1边界";
                                                                                    serialPortUploadProtectZone(14, 1);
                                                                                }
                                                                            }
                                                                            else    // 区域组十三使能
                                                                            {
                                                                                // Group thirteen is next: step 91.
                                                                                iProgressValue = 91;
                                                                                strContent = "读取区域组十三防护区1边界";
                                                                                serialPortUploadProtectZone(13, 1);
                                                                            }
                                                                        }
                                                                        else   // 区域组十二使能
                                                                        {
                                                                            // Group twelve is next: step 89.
                                                                            iProgressValue = 89;
                                                                            strContent = "读取区域组十二防护区1边界";
                                                                            serialPortUploadProtectZone(12, 1);
                                                                        }
                                                                    }
                                                                    else   // 区域组十一使能
                                                                    {
                                                                        // Group eleven is next: step 87.
                                                                        iProgressValue = 87;
                                                                        strContent = "读取区域组十一防护区1边界";
                                                                        serialPortUploadProtectZone(11, 1);
                                                                    }
                                                                }
                                                                else   // 区域组十使能
                                                                {
                                                                    // Group ten is next: step 85.
                                                                    iProgressValue = 85;
                                                                    strContent = "读取区域组十防护区1边界";
                                                                    serialPortUploadProtectZone(10, 1);
                                                                }
                                                            }
                                                            else   // 区域组九使能
                                                            {
                                                                // Group nine is next: step 83.
                                                                iProgressValue = 83;
                                                                strContent = "读取区域组九防护区1边界";
                                                                serialPortUploadProtectZone(9, 1);
                                                            }
                                                        }
                                                        else    // 区域组八使能
                                                        {
                                                            // Group eight is next: step 81.
                                                            iProgressValue = 81;
                                                            strContent = "读取区域组八防护区1边界";
                                                            serialPortUploadProtectZone(8, 1);
                                                        }
                                                    }
                                                    else       //  区域组七使能
                                                    {
                                                        // Group seven is next: step 79.
                                                        iProgressValue = 79;
                                                        strContent = "读取区域组七防护区1边界";
                                                        serialPortUploadProtectZone(7, 1);
                                                    }
                                                }
                                                else    //  区域组六使能
                                                {
                                                    // Group six is next: step 77.
                                                    iProgressValue = 77;
                                                    strContent = "读取区域组六防护区1边界";
                                                    serialPortUploadProtectZone(6, 1);
                                                }
                                            }
                                            else //  区域组五使能
                                            {
                                                // Group five is next: step 75.
                                                iProgressValue = 75;
                                                strContent = "读取区域组五防护区1边界";
                                                serialPortUploadProtectZone(5, 1);
                                            }
                                        }
                                        else //  区域组四使能
                                        {
                                            // Group four is next: step 73.
                                            iProgressValue = 73;
                                            strContent = "读取区域组四防护区1边界";
                                            serialPortUploadProtectZone(4, 1);
                                        }
                                    }
                                    else //  区域组三使能
                                    {
                                        // Group three directly follows: step 71.
                                        iProgressValue = 71;
                                        strContent = "读取区域组三防护区1边界";
                                        serialPortUploadProtectZone(3, 1);
                                    }
                                }
                                else
                                {
                                    // Keeps step 70 and asks for zone 2 of group two again.
                                    serialPortUploadProtectZone(2, 2);      // 重发指令
                                }
                                break;
                            // Step 71 waits for group three, zone 1, with byte 1 = 55, that is 16
                            // × 3 + 7.
                            case 71:      
                                if (bUploadSettings1[1] == 55)
                                {
                                    // Fills fs3.pfProtectZone1.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs3.pfProtectZone1);
                                    // Step 72 waits for group three's zone 2.
                                    iProgressValue = 72;
                                    strContent = "读取区域组三防护区2边界";
                                    // Requests zone 2 of group three.
                                    serialPortUploadProtectZone(3, 2);
                                }
                                else
                                {
                                    // Keeps step 71 and asks for zone 1 of group three again.
                                    serialPortUploadProtectZone(3, 1);      // 重发指令
                                }
                                break;
                            // Group three's zone 2 expects byte 1 = 56, that is 16 × 3 + 8.
                            case 72:   
                                if (bUploadSettings1[1] == 56)
                                {
                                    // Fills fs3.pfProtectZone2.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs3.pfProtectZone2);

                                    // The search for the next enabled group starts at caseset[3].
                                    if (!psUpdate.caseset[3].bEnabled)
                                    {
                                        if (!psUpdate.caseset[4].bEnabled)
                                        {
                                            if (!psUpdate.caseset[5].bEnabled)
                                            {
                                                if (!psUpdate.caseset[6].bEnabled)
                                                {
                                                    if (!psUpdate.caseset[7].bEnabled)
                                                    {
                                                        if (!psUpdate.caseset[8].bEnabled)
                                                        {
                                                            if (!psUpdate.caseset[9].bEnabled)
                                                            {
                                                                if (!psUpdate.caseset[10].bEnabled)
                                                                {
                                                                    if (!psUpdate.caseset[11].bEnabled)
                                                                    {
                                                                        if (!psUpdate.caseset[12].bEnabled)
                                                                        {
                                                                            if (!psUpdate.caseset[13].bEnabled)
                                                                            {
                                                                                if (!psUpdate.caseset[14].bEnabled)
                                                                                {
                                                                                    if (!psUpdate.caseset[15].bEnabled)     // 所有区域组均未使能
                                                                                    {
                                                                                        // No group after group three is enabled, so the read
                                                                                        // ends here.
                                                                                        strContent = "读取配置完成！";
                                                                                        strTranslateResult = "读取配置完成！";
                                                                                        // Sets the finishing value 98.
                                                                                        iProgressValue = 98;
                                                                                        bDone = true;
                                                                                        // 500 ms pause before the mode switch.
                                                                                        Thread.Sleep(500);
                                                                                        iCommunictionMode = 2;
                                                                                    }
                                                                                    else       // 区域组十六使能
                                                                                    {
                                                                                        // Group sixteen is next: step 97.
                                                                                        iProgressValue = 97;
                                                                                        strContent = "读取区域组十六防护区1边界";
                                                                                        serialPortUploadProtectZone(16, 1);
                                                                                    }
                                                                                }
                                                                                else      // 区域组十五使能
                                                                                {
                                                                                    // Group fifteen is next: step 95.
                                                                                    iProgressValue = 95;
                                                                                    strContent = "读取区域组十五防护区1边界";
                                                                                    serialPortUploadProtectZone(15, 1);
                                                                                }
                                                                            }
                                                                            else     // 区域组十四使能
                                                                            {
                                                                                // Group fourteen is next: step 93.
                                                                                iProgressValue = 93;
                                                                                strContent = "读取区域组十四防护区1边界";
                                                                                serialPortUploadProtectZone(14, 1);
                                                                            }
                                                                        }
                                                                        else    // 区域组十三使能
                                                                        {
                                                                            // Group thirteen is next: step 91.
                                                                            iProgressValue = 91;
                                                                            strContent = "读取区域组十三防护区1边界";
                                                                            serialPortUploadProtectZone(13, 1);
                                                                        }
                                                                    }
                                                                    else   // 区域组十二使能
                                                                    {
                                                                        // Group twelve is next: step 89.
                                                                        iProgressValue = 89;
                                                                        strContent = "读取区域组十二防护区1边界";
                                                                        serialPortUploadProtectZone(12, 1);
                                                                    }
                                                                }
                                                                else   // 区域组十一使能
                                                                {
                                                                    // Group eleven is next: step 87.
                                                                    iProgressValue = 87;
                                                                    strContent = "读取区域组十一防护区1边界";
                                                                    serialPortUploadProtectZone(11, 1);
                                                                }
                                                            }
                                                            else   // 区域组十使能
                                                            {
                                                                // Group ten is next: step 85.
                                                                iProgressValue = 85;
                                                                strContent = "读取区域组十防护区1边界";
                                                                serialPortUploadProtectZone(10, 1);
                                                            }
                                                        }
                                                        else   // 区域组九使能
                                                        {
                                                            // Group nine is next: step 83.
                                                            iProgressValue = 83;
                                                            strContent = "读取区域组九防护区1边界";
                                                            serialPortUploadProtectZone(9, 1);
                                                        }
                                                    }
                                                    else    // 区域组八使能
                                                    {
                                                        // Group eight is next: step 81.
                                                        iProgressValue = 81;
                                                        strContent = "读取区域组八防护区1边界";
                                                        serialPortUploadProtectZone(8, 1);
                                                    }
                                                }
                                                else       //  区域组七使能
                                                {
                                                    // Group seven is next: step 79.
                                                    iProgressValue = 79;
                                                    strContent = "读取区域组七防护区1边界";
                                                    serialPortUploadProtectZone(7, 1);
                                                }
                                            }
                                            else    //  区域组六使能
                                            {
                                                // Group six is next: step 77.
                                                iProgressValue = 77;
                                                strContent = "读取区域组六防护区1边界";
                                                serialPortUploadProtectZone(6, 1);
                                            }
                                        }
                                        else //  区域组五使能
                                        {
                                            // Group five is next: step 75.
                                            iProgressValue = 75;
                                            strContent = "读取区域组五防护区1边界";
                                            serialPortUploadProtectZone(5, 1);
                                        }
                                    }
                                    else//  区域组四使能
                                    {
                                        // Group four directly follows: step 73.
                                        iProgressValue = 73;
                                        strContent = "读取区域组四防护区1边界";
                                        serialPortUploadProtectZone(4, 1);
                                    }
                                }
                                else
                                {
                                    // Keeps step 72 and asks for zone 2 of group three again.
                                    serialPortUploadProtectZone(3, 2);      // 重发指令
                                }
                                break;
                            // Step 73 waits for group four, zone 1, with byte 1 = 71, that is 16 ×
                            // 4 + 7.
                            case 73:      
                                if (bUploadSettings1[1] == 71)
                                {
                                    // Fills fs4.pfProtectZone1.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs4.pfProtectZone1);
                                    // Step 74 waits for group four's zone 2.
                                    iProgressValue = 74;
                                    strContent = "读取区域组四防护区2边界";
                                    // Requests zone 2 of group four.
                                    serialPortUploadProtectZone(4, 2);
                                }
                                else
                                {
                                    // Keeps step 73 and asks for zone 1 of group four again.
                                    serialPortUploadProtectZone(4, 1);        // 重发指令
                                }
                                break;
                            // Group four's zone 2 expects byte 1 = 72, that is 16 × 4 + 8.
                            case 74:     
                                if (bUploadSettings1[1] == 72)
                                {
                                    // Fills fs4.pfProtectZone2.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs4.pfProtectZone2);

                                    // The search for the next enabled group starts at caseset[4].
                                    if (!psUpdate.caseset[4].bEnabled)
                                    {
                                        if (!psUpdate.caseset[5].bEnabled)
                                        {
                                            if (!psUpdate.caseset[6].bEnabled)
                                            {
                                                if (!psUpdate.caseset[7].bEnabled)
                                                {
                                                    if (!psUpdate.caseset[8].bEnabled)
                                                    {
                                                        if (!psUpdate.caseset[9].bEnabled)
                                                        {
                                                            if (!psUpdate.caseset[10].bEnabled)
                                                            {
                                                                if (!psUpdate.caseset[11].bEnabled)
                                                                {
                                                                    if (!psUpdate.caseset[12].bEnabled)
                                                                    {
                                                                        if (!psUpdate.caseset[13].bEnabled)
                                                                        {
                                                                            if (!psUpdate.caseset[14].bEnabled)
                                                                            {
                                                                                if (!psUpdate.caseset[15].bEnabled)     // 所有区域组均未使能
                                                                                {
                                                                                    // No group after group four is enabled, so the read
                                                                                    // ends here.
                                                                                    strContent = "读取配置完成！";
                                                                                    strTranslateResult = "读取配置完成！";
                                                                                    // Sets the finishing value 98.
                                                                                    iProgressValue = 98;
                                                                                    bDone = true;
                                                                                    // 500 ms pause before the mode switch.
                                                                                    Thread.Sleep(500);
                                                                                    iCommunictionMode = 2;
                                                                                }
                                                                                else       // 区域组十六使能
                                                                                {
                                                                                    // Group sixteen is next: step 97.
                                                                                    iProgressValue = 97;
                                                                                    strContent = "读取区域组十六防护区1边界";
                                                                                    serialPortUploadProtectZone(16, 1);
                                                                                }
                                                                            }
                                                                            else      // 区域组十五使能
                                                                            {
                                                                                // Group fifteen is next: step 95.
                                                                                iProgressValue = 95;
                                                                                strContent = "读取区域组十五防护区1边界";
                                                                                serialPortUploadProtectZone(15, 1);
                                                                            }
                                                                        }
                                                                        else     // 区域组十四使能
                                                                        {
                                                                            // Group fourteen is next: step 93.
                                                                            iProgressValue = 93;
                                                                            strContent = "读取区域组十四防护区1边界";
                                                                            serialPortUploadProtectZone(14, 1);
                                                                        }
                                                                    }
                                                                    else    // 区域组十三使能
                                                                    {
                                                                        // Group thirteen is next: step 91.
                                                                        iProgressValue = 91;
                                                                        strContent = "读取区域组十三防护区1边界";
                                                                        serialPortUploadProtectZone(13, 1);
                                                                    }
                                                                }
                                                                else   // 区域组十二使能
                                                                {
                                                                    // Group twelve is next: step 89.
                                                                    iProgressValue = 89;
                                                                    strContent = "读取区域组十二防护区1边界";
                                                                    serialPortUploadProtectZone(12, 1);
                                                                }
                                                            }
                                                            else   // 区域组十一使能
                                                            {
                                                                // Group eleven is next: step 87.
                                                                iProgressValue = 87;
                                                                strContent = "读取区域组十一防护区1边界";
                                                                serialPortUploadProtectZone(11, 1);
                                                            }
                                                        }
                                                        else   // 区域组十使能
                                                        {
                                                            // Group ten is next: step 85.
                                                            iProgressValue = 85;
                                                            strContent = "读取区域组十防护区1边界";
                                                            serialPortUploadProtectZone(10, 1);
                                                        }
                                                    }
                                                    else   // 区域组九使能
                                                    {
                                                        // Group nine is next: step 83.
                                                        iProgressValue = 83;
                                                        strContent = "读取区域组九防护区1边界";
                                                        serialPortUploadProtectZone(9, 1);
                                                    }
                                                }
                                                else    // 区域组八使能
                                                {
                                                    // Group eight is next: step 81.
                                                    iProgressValue = 81;
                                                    strContent = "读取区域组八防护区1边界";
                                                    serialPortUploadProtectZone(8, 1);
                                                }
                                            }
                                            else       //  区域组七使能
                                            {
                                                // Group seven is next: step 79.
                                                iProgressValue = 79;
                                                strContent = "读取区域组七防护区1边界";
                                                serialPortUploadProtectZone(7, 1);
                                            }
                                        }
                                        else    //  区域组六使能
                                        {
                                            // Group six is next: step 77.
                                            iProgressValue = 77;
                                            strContent = "读取区域组六防护区1边界";
                                            serialPortUploadProtectZone(6, 1);
                                        }
                                    }
                                    else //  区域组五使能
                                    {
                                        // Group five directly follows: step 75.
                                        iProgressValue = 75;
                                        strContent = "读取区域组五防护区1边界";
                                        serialPortUploadProtectZone(5, 1);
                                    }
                                }
                                else
                                {
                                    // Keeps step 74 and asks for zone 2 of group four again.
                                    serialPortUploadProtectZone(4, 2);       // 重发指令
                                }
                                break;
                            // Step 75 waits for group five, zone 1, with byte 1 = 87, that is 16 ×
                            // 5 + 7.
                            case 75:   
                                if (bUploadSettings1[1] == 87)
                                {
                                    // Fills fs5.pfProtectZone1.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs5.pfProtectZone1);
                                    // Step 76 waits for group five's zone 2.
                                    iProgressValue = 76;
                                    strContent = "读取区域组五防护区2边界";
                                    // Requests zone 2 of group five.
                                    serialPortUploadProtectZone(5, 2);
                                }
                                else
                                {
                                    // Keeps step 75 and asks for zone 1 of group five again.
                                    serialPortUploadProtectZone(5, 1);      // 重发指令
                                }
                                break;
                            // Group five's zone 2 expects byte 1 = 88, that is 16 × 5 + 8.
                            case 76:     
                                if (bUploadSettings1[1] == 88)
                                {
                                    // Fills fs5.pfProtectZone2.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs5.pfProtectZone2);

                                    // The search for the next enabled group starts at caseset[5].
                                    if (!psUpdate.caseset[5].bEnabled)
                                    {
                                        if (!psUpdate.caseset[6].bEnabled)
                                        {
                                            if (!psUpdate.caseset[7].bEnabled)
                                            {
                                                if (!psUpdate.caseset[8].bEnabled)
                                                {
                                                    if (!psUpdate.caseset[9].bEnabled)
                                                    {
                                                        if (!psUpdate.caseset[10].bEnabled)
                                                        {
                                                            if (!psUpdate.caseset[11].bEnabled)
                                                            {
                                                                if (!psUpdate.caseset[12].bEnabled)
                                                                {
                                                                    if (!psUpdate.caseset[13].bEnabled)
                                                                    {
                                                                        if (!psUpdate.caseset[14].bEnabled)
                                                                        {
                                                                            if (!psUpdate.caseset[15].bEnabled)     // 所有区域组均未使能
                                                                            {
                                                                                // No group after group five is enabled, so the read
                                                                                // ends here.
                                                                                strContent = "读取配置完成！";
                                                                                strTranslateResult = "读取配置完成！";
                                                                                // Sets the finishing value 98.
                                                                                iProgressValue = 98;
                                                                                bDone = true;
                                                                                // 500 ms pause before the mode switch.
                                                                                Thread.Sleep(500);
                                                                                iCommunictionMode = 2;
                                                                            }
                                                                            else       // 区域组十六使能
                                                                            {
                                                                                // Group sixteen is next: step 97.
                                                                                iProgressValue = 97;
                                                                                strContent = "读取区域组十六防护区1边界";
                                                                                serialPortUploadProtectZone(16, 1);
                                                                            }
                                                                        }
                                                                        else      // 区域组十五使能
                                                                        {
                                                                            // Group fifteen is next: step 95.
                                                                            iProgressValue = 95;
                                                                            strContent = "读取区域组十五防护区1边界";
                                                                            serialPortUploadProtectZone(15, 1);
                                                                        }
                                                                    }
                                                                    else     // 区域组十四使能
                                                                    {
                                                                        // Group fourteen is next: step 93.
                                                                        iProgressValue = 93;
                                                                        strContent = "读取区域组十四防护区1边界";
                                                                        serialPortUploadProtectZone(14, 1);
                                                                    }
                                                                }
                                                                else    // 区域组十三使能
                                                                {
                                                                    // Group thirteen is next: step 91.
                                                                    iProgressValue = 91;
                                                                    strContent = "读取区域组十三防护区1边界";
                                                                    serialPortUploadProtectZone(13, 1);
                                                                }
                                                            }
                                                            else   // 区域组十二使能
                                                            {
                                                                // Group twelve is next: step 89.
                                                                iProgressValue = 89;
                                                                strContent = "读取区域组十二防护区1边界";
                                                                serialPortUploadProtectZone(12, 1);
                                                            }
                                                        }
                                                        else   // 区域组十一使能
                                                        {
                                                            // Group eleven is next: step 87.
                                                            iProgressValue = 87;
                                                            strContent = "读取区域组十一防护区1边界";
                                                            serialPortUploadProtectZone(11, 1);
                                                        }
                                                    }
                                                    else   // 区域组十使能
                                                    {
                                                        // Group ten is next: step 85.
                                                        iProgressValue = 85;
                                                        strContent = "读取区域组十防护区1边界";
                                                        serialPortUploadProtectZone(10, 1);
                                                    }
                                                }
                                                else   // 区域组九使能
                                                {
                                                    // Group nine is next: step 83.
                                                    iProgressValue = 83;
                                                    strContent = "读取区域组九防护区1边界";
                                                    serialPortUploadProtectZone(9, 1);
                                                }
                                            }
                                            else    // 区域组八使能
                                            {
                                                // Group eight is next: step 81.
                                                iProgressValue = 81;
                                                strContent = "读取区域组八防护区1边界";
                                                serialPortUploadProtectZone(8, 1);
                                            }
                                        }
                                        else       //  区域组七使能
                                        {
                                            // Group seven is next: step 79.
                                            iProgressValue = 79;
                                            strContent = "读取区域组七防护区1边界";
                                            serialPortUploadProtectZone(7, 1);
                                        }
                                    }
                                    else    //  区域组六使能
                                    {
                                        // Group six directly follows: step 77.
                                        iProgressValue = 77;
                                        strContent = "读取区域组六防护区1边界";
                                        serialPortUploadProtectZone(6, 1);
                                    }
                                }
                                else
                                {
                                    // Keeps step 76 and asks for zone 2 of group five again.
                                    serialPortUploadProtectZone(5, 2);       // 重发指令
                                }
                                break;
                            // Step 77 waits for group six, zone 1, with byte 1 = 103, that is 16 ×
                            // 6 + 7.
                            case 77:    
                                if (bUploadSettings1[1] == 103)
                                {
                                    // Fills fs6.pfProtectZone1.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs6.pfProtectZone1);
                                    // Step 78 waits for group six's zone 2.
                                    iProgressValue = 78;
                                    strContent = "读取区域组六防护区2边界";
                                    // Requests zone 2 of group six.
                                    serialPortUploadProtectZone(6, 2);
                                }
                                else
                                {
                                    // Keeps step 77 and asks for zone 1 of group six again.
                                    serialPortUploadProtectZone(6, 1);      // 重发指令
                                }
                                break;
                            // Group six's zone 2 expects byte 1 = 104, that is 16 × 6 + 8.
                            case 78:     
                                if (bUploadSettings1[1] == 104)
                                {
                                    // Fills fs6.pfProtectZone2.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs6.pfProtectZone2);

                                    // The search for the next enabled group starts at caseset[6].
                                    if (!psUpdate.caseset[6].bEnabled)
                                    {
                                        if (!psUpdate.caseset[7].bEnabled)
                                        {
                                            if (!psUpdate.caseset[8].bEnabled)
                                            {
                                                if (!psUpdate.caseset[9].bEnabled)
                                                {
                                                    if (!psUpdate.caseset[10].bEnabled)
                                                    {
                                                        if (!psUpdate.caseset[11].bEnabled)
                                                        {
                                                            if (!psUpdate.caseset[12].bEnabled)
                                                            {
                                                                if (!psUpdate.caseset[13].bEnabled)
                                                                {
                                                                    if (!psUpdate.caseset[14].bEnabled)
                                                                    {
                                                                        if (!psUpdate.caseset[15].bEnabled)     // 所有区域组均未使能
                                                                        {
                                                                            // No group after group six is enabled, so the read
                                                                            // ends here.
                                                                            strContent = "读取配置完成！";
                                                                            strTranslateResult = "读取配置完成！";
                                                                            // Sets the finishing value 98.
                                                                            iProgressValue = 98;
                                                                            bDone = true;
                                                                            // 500 ms pause before the mode switch.
                                                                            Thread.Sleep(500);
                                                                            iCommunictionMode = 2;
                                                                        }
                                                                        else       // 区域组十六使能
                                                                        {
                                                                            // Group sixteen is next: step 97.
                                                                            iProgressValue = 97;
                                                                            strContent = "读取区域组十六防护区1边界";
                                                                            serialPortUploadProtectZone(16, 1);
                                                                        }
                                                                    }
                                                                    else      // 区域组十五使能
                                                                    {
                                                                        // Group fifteen is next: step 95.
                                                                        iProgressValue = 95;
                                                                        strContent = "读取区域组十五防护区1边界";
                                                                        serialPortUploadProtectZone(15, 1);
                                                                    }
                                                                }
                                                                else     // 区域组十四使能
                                                                {
                                                                    // Group fourteen is next: step 93.
                                                                    iProgressValue = 93;
                                                                    strContent = "读取区域组十四防护区1边界";
                                                                    serialPortUploadProtectZone(14, 1);
                                                                }
                                                            }
                                                            else    // 区域组十三使能
                                                            {
                                                                // Group thirteen is next: step 91.
                                                                iProgressValue = 91;
                                                                strContent = "读取区域组十三防护区1边界";
                                                                serialPortUploadProtectZone(13, 1);
                                                            }
                                                        }
                                                        else   // 区域组十二使能
                                                        {
                                                            // Group twelve is next: step 89.
                                                            iProgressValue = 89;
                                                            strContent = "读取区域组十二防护区1边界";
                                                            serialPortUploadProtectZone(12, 1);
                                                        }
                                                    }
                                                    else   // 区域组十一使能
                                                    {
                                                        // Group eleven is next: step 87.
                                                        iProgressValue = 87;
                                                        strContent = "读取区域组十一防护区1边界";
                                                        serialPortUploadProtectZone(11, 1);
                                                    }
                                                }
                                                else   // 区域组十使能
                                                {
                                                    // Group ten is next: step 85.
                                                    iProgressValue = 85;
                                                    strContent = "读取区域组十防护区1边界";
                                                    serialPortUploadProtectZone(10, 1);
                                                }
                                            }
                                            else   // 区域组九使能
                                            {
                                                // Group nine is next: step 83.
                                                iProgressValue = 83;
                                                strContent = "读取区域组九防护区1边界";
                                                serialPortUploadProtectZone(9, 1);
                                            }
                                        }
                                        else    // 区域组八使能
                                        {
                                            // Group eight is next: step 81.
                                            iProgressValue = 81;
                                            strContent = "读取区域组八防护区1边界";
                                            serialPortUploadProtectZone(8, 1);
                                        }
                                    }
                                    else       //  区域组七使能
                                    {
                                        // Group seven directly follows: step 79.
                                        iProgressValue = 79;
                                        strContent = "读取区域组七防护区1边界";
                                        serialPortUploadProtectZone(7, 1);
                                    }
                                }
                                else
                                {
                                    // Keeps step 78 and asks for zone 2 of group six again.
                                    serialPortUploadProtectZone(6, 2);       // 重发指令
                                }
                                break;
                            // Step 79 accepts group seven, zone 1 only when byte 1 is 118.
                            case 79:     
                                if (bUploadSettings1[1] == 118)
                                {
                                    // Fills fs7.pfProtectZone1.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs7.pfProtectZone1);
                                    // Step 80 waits for group seven's zone 2.
                                    iProgressValue = 80;
                                    strContent = "读取区域组七防护区2边界";
                                    // Requests zone 2 of group seven.
                                    serialPortUploadProtectZone(7, 2);
                                }
                                else
                                {
                                    // Keeps step 79 and asks for zone 1 of group seven again.
                                    serialPortUploadProtectZone(7, 1);      // 重发指令
                                }
                                break;
                            // Step 80 accepts group seven, zone 2 only when byte 1 is 120.
                            case 80:      
                                if (bUploadSettings1[1] == 120)
                                {
                                    // Fills fs7.pfProtectZone2.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs7.pfProtectZone2);

                                    // The search for the next enabled group starts at caseset[7].
                                    if (!psUpdate.caseset[7].bEnabled)
                                    {
                                        if (!psUpdate.caseset[8].bEnabled)
                                        {
                                            if (!psUpdate.caseset[9].bEnabled)
                                            {
                                                if (!psUpdate.caseset[10].bEnabled)
                                                {
                                                    if (!psUpdate.caseset[11].bEnabled)
                                                    {
                                                        if (!psUpdate.caseset[12].bEnabled)
                                                        {
                                                            if (!psUpdate.caseset[13].bEnabled)
                                                            {
                                                                if (!psUpdate.caseset[14].bEnabled)
                                                                {
                                                                    if (!psUpdate.caseset[15].bEnabled)     // 所有区域组均未使能
                                                                    {
                                                                        // No group after group seven is enabled, so the read
                                                                        // ends here.
                                                                        strContent = "读取配置完成！";
                                                                        strTranslateResult = "读取配置完成！";
                                                                        // Sets the finishing value 98.
                                                                        iProgressValue = 98;
                                                                        bDone = true;
                                                                        // 500 ms pause before the mode switch.
                                                                        Thread.Sleep(500);
                                                                        iCommunictionMode = 2;
                                                                    }
                                                                    else       // 区域组十六使能
                                                                    {
                                                                        // Group sixteen is next: step 97.
                                                                        iProgressValue = 97;
                                                                        strContent = "读取区域组十六防护区1边界";
                                                                        serialPortUploadProtectZone(16, 1);
                                                                    }
                                                                }
                                                                else      // 区域组十五使能
                                                                {
                                                                    // Group fifteen is next: step 95.
                                                                    iProgressValue = 95;
                                                                    strContent = "读取区域组十五防护区1边界";
                                                                    serialPortUploadProtectZone(15, 1);
                                                                }
                                                            }
                                                            else     // 区域组十四使能
                                                            {
                                                                // Group fourteen is next: step 93.
                                                                iProgressValue = 93;
                                                                strContent = "读取区域组十四防护区1边界";
                                                                serialPortUploadProtectZone(14, 1);
                                                            }
                                                        }
                                                        else    // 区域组十三使能
                                                        {
                                                            // Group thirteen is next: step 91.
                                                            iProgressValue = 91;
                                                            strContent = "读取区域组十三防护区1边界";
                                                            serialPortUploadProtectZone(13, 1);
                                                        }
                                                    }
                                                    else   // 区域组十二使能
                                                    {
                                                        // Group twelve is next: step 89.
                                                        iProgressValue = 89;
                                                        strContent = "读取区域组十二防护区1边界";
                                                        serialPortUploadProtectZone(12, 1);
                                                    }
                                                }
                                                else   // 区域组十一使能
                                                {
                                                    // Group eleven is next: step 87.
                                                    iProgressValue = 87;
                                                    strContent = "读取区域组十一防护区1边界";
                                                    serialPortUploadProtectZone(11, 1);
                                                }
                                            }
                                            else   // 区域组十使能
                                            {
                                                // Group ten is next: step 85.
                                                iProgressValue = 85;
                                                strContent = "读取区域组十防护区1边界";
                                                serialPortUploadProtectZone(10, 1);
                                            }
                                        }
                                        else   // 区域组九使能
                                        {
                                            // Group nine is next: step 83.
                                            iProgressValue = 83;
                                            strContent = "读取区域组九防护区1边界";
                                            serialPortUploadProtectZone(9, 1);
                                        }
                                    }
                                    else    // 区域组八使能
                                    {
                                        // Group eight directly follows: step 81.
                                        iProgressValue = 81;
                                        strContent = "读取区域组八防护区1边界";
                                        serialPortUploadProtectZone(8, 1);
                                    }
                                }
                                else
                                {
                                    // Keeps step 80 and asks for zone 2 of group seven again.
                                    serialPortUploadProtectZone(7, 2);       // 重发指令
                                }
                                break;
                            // Step 81 accepts group eight, zone 1 only when byte 1 is 135.
                            case 81:      
                                if (bUploadSettings1[1] == 135)
                                {
                                    // Fills fs8.pfProtectZone1.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs8.pfProtectZone1);
                                    // Step 82 waits for group eight's zone 2.
                                    iProgressValue = 82;
                                    strContent = "读取区域组八防护区2边界";
                                    // Requests zone 2 of group eight.
                                    serialPortUploadProtectZone(8, 2);
                                }
                                else
                                {
                                    // Keeps step 81 and asks for zone 1 of group eight again.
                                    serialPortUploadProtectZone(8, 1);      // 重发指令
                                }
                                break;
                            // Step 82 accepts group eight, zone 2 only when byte 1 is 136.
                            case 82:      
                                if (bUploadSettings1[1] == 136)
                                {
                                    // Fills fs8.pfProtectZone2.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs8.pfProtectZone2);

                                    // The search for the next enabled group starts at caseset[8].
                                    if (!psUpdate.caseset[8].bEnabled)
                                    {
                                        if (!psUpdate.caseset[9].bEnabled)
                                        {
                                            if (!psUpdate.caseset[10].bEnabled)
                                            {
                                                if (!psUpdate.caseset[11].bEnabled)
                                                {
                                                    if (!psUpdate.caseset[12].bEnabled)
                                                    {
                                                        if (!psUpdate.caseset[13].bEnabled)
                                                        {
                                                            if (!psUpdate.caseset[14].bEnabled)
                                                            {
                                                                if (!psUpdate.caseset[15].bEnabled)     // 所有区域组均未使能
                                                                {
                                                                    // No group after group eight is enabled, so the read
                                                                    // ends here.
                                                                    strContent = "读取配置完成！";
                                                                    strTranslateResult = "读取配置完成！";
                                                                    // Sets the finishing value 98.
                                                                    iProgressValue = 98;
                                                                    bDone = true;
                                                                    // 500 ms pause before the mode switch.
                                                                    Thread.Sleep(500);
                                                                    iCommunictionMode = 2;
                                                                }
                                                                else       // 区域组十六使能
                                                                {
                                                                    // Group sixteen is next: step 97.
                                                                    iProgressValue = 97;
                                                                    strContent = "读取区域组十六防护区1边界";
                                                                    serialPortUploadProtectZone(16, 1);
                                                                }
                                                            }
                                                            else      // 区域组十五使能
                                                            {
                                                                // Group fifteen is next: step 95.
                                                                iProgressValue = 95;
                                                                strContent = "读取区域组十五防护区1边界";
                                                                serialPortUploadProtectZone(15, 1);
                                                            }
                                                        }
                                                        else     // 区域组十四使能
                                                        {
                                                            // Group fourteen is next: step 93.
                                                            iProgressValue = 93;
                                                            strContent = "读取区域组十四防护区1边界";
                                                            serialPortUploadProtectZone(14, 1);
                                                        }
                                                    }
                                                    else    // 区域组十三使能
                                                    {
                                                        // Group thirteen is next: step 91.
                                                        iProgressValue = 91;
                                                        strContent = "读取区域组十三防护区1边界";
                                                        serialPortUploadProtectZone(13, 1);
                                                    }
                                                }
                                                else   // 区域组十二使能
                                                {
                                                    // Group twelve is next: step 89.
                                                    iProgressValue = 89;
                                                    strContent = "读取区域组十二防护区1边界";
                                                    serialPortUploadProtectZone(12, 1);
                                                }
                                            }
                                            else   // 区域组十一使能
                                            {
                                                // Group eleven is next: step 87.
                                                iProgressValue = 87;
                                                strContent = "读取区域组十一防护区1边界";
                                                serialPortUploadProtectZone(11, 1);
                                            }
                                        }
                                        else   // 区域组十使能
                                        {
                                            // Group ten is next: step 85.
                                            iProgressValue = 85;
                                            strContent = "读取区域组十防护区1边界";
                                            serialPortUploadProtectZone(10, 1);
                                        }
                                    }
                                    else   // 区域组九使能
                                    {
                                        // Group nine directly follows: step 83.
                                        iProgressValue = 83;
                                        strContent = "读取区域组九防护区1边界";
                                        serialPortUploadProtectZone(9, 1);
                                    }
                                }
                                else
                                {
                                    // Keeps step 82 and asks for zone 2 of group eight again.
                                    serialPortUploadProtectZone(8, 2);       // 重发指令
                                }
                                break;
                            // Step 83 accepts group nine, zone 1 only when byte 1 is 151.
                            case 83:      
                                if (bUploadSettings1[1] == 151)
                                {
                                    // Fills fs9.pfProtectZone1.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs9.pfProtectZone1);
                                    // Step 84 waits for group nine's zone 2.
                                    iProgressValue = 84;
                                    strContent = "读取区域组九防护区2边界";
                                    // Requests zone 2 of group nine.
                                    serialPortUploadProtectZone(9, 2);
                                }
                                else
                                {
                                    // Keeps step 83 and asks for zone 1 of group nine again.
                                    serialPortUploadProtectZone(9, 1);      // 重发指令
                                }
                                break;
                            // Step 84 accepts group nine, zone 2 only when byte 1 is 152.
                            case 84:     
                                if (bUploadSettings1[1] == 152)
                                {
                                    // Fills fs9.pfProtectZone2.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs9.pfProtectZone2);

                                    // The search for the next enabled group starts at caseset[9].
                                    if (!psUpdate.caseset[9].bEnabled)
                                    {
                                        if (!psUpdate.caseset[10].bEnabled)
                                        {
                                            if (!psUpdate.caseset[11].bEnabled)
                                            {
                                                if (!psUpdate.caseset[12].bEnabled)
                                                {
                                                    if (!psUpdate.caseset[13].bEnabled)
                                                    {
                                                        if (!psUpdate.caseset[14].bEnabled)
                                                        {
                                                            if (!psUpdate.caseset[15].bEnabled)     // 所有区域组均未使能
                                                            {
                                                                // No group after group nine is enabled, so the read
                                                                // ends here.
                                                                strContent = "读取配置完成！";
                                                                strTranslateResult = "读取配置完成！";
                                                                // Sets the finishing value 98.
                                                                iProgressValue = 98;
                                                                bDone = true;
                                                                // 500 ms pause before the mode switch.
                                                                Thread.Sleep(500);
                                                                iCommunictionMode = 2;
                                                            }
                                                            else       // 区域组十六使能
                                                            {
                                                                // Group sixteen is next: step 97.
                                                                iProgressValue = 97;
                                                                strContent = "读取区域组十六防护区1边界";
                                                                serialPortUploadProtectZone(16, 1);
                                                            }
                                                        }
                                                        else      // 区域组十五使能
                                                        {
                                                            // Group fifteen is next: step 95.
                                                            iProgressValue = 95;
                                                            strContent = "读取区域组十五防护区1边界";
                                                            serialPortUploadProtectZone(15, 1);
                                                        }
                                                    }
                                                    else     // 区域组十四使能
                                                    {
                                                        // Group fourteen is next: step 93.
                                                        iProgressValue = 93;
                                                        strContent = "读取区域组十四防护区1边界";
                                                        serialPortUploadProtectZone(14, 1);
                                                    }
                                                }
                                                else    // 区域组十三使能
                                                {
                                                    // Group thirteen is next: step 91.
                                                    iProgressValue = 91;
                                                    strContent = "读取区域组十三防护区1边界";
                                                    serialPortUploadProtectZone(13, 1);
                                                }
                                            }
                                            else   // 区域组十二使能
                                            {
                                                // Group twelve is next: step 89.
                                                iProgressValue = 89;
                                                strContent = "读取区域组十二防护区1边界";
                                                serialPortUploadProtectZone(12, 1);
                                            }
                                        }
                                        else   // 区域组十一使能
                                        {
                                            // Group eleven is next: step 87.
                                            iProgressValue = 87;
                                            strContent = "读取区域组十一防护区1边界";
                                            serialPortUploadProtectZone(11, 1);
                                        }
                                    }
                                    else   // 区域组十使能
                                    {
                                        // Group ten directly follows: step 85.
                                        iProgressValue = 85;
                                        strContent = "读取区域组十防护区1边界";
                                        serialPortUploadProtectZone(10, 1);
                                    }
                                }
                                else
                                {
                                    // Keeps step 84 and asks for zone 2 of group nine again.
                                    serialPortUploadProtectZone(9, 2);       // 重发指令
                                }
                                break;
                            // Step 85 accepts group ten, zone 1 only when byte 1 is 147.
                            case 85:      
                                if (bUploadSettings1[1] == 147)
                                {
                                    // Fills fs10.pfProtectZone1.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs10.pfProtectZone1);
                                    // Step 86 waits for group ten's zone 2.
                                    iProgressValue = 86;
                                    strContent = "读取区域组十防护区2边界";
                                    // Requests zone 2 of group ten.
                                    serialPortUploadProtectZone(10, 2);
                                }
                                else
                                {
                                    // Keeps step 85 and asks for zone 1 of group ten again.
                                    serialPortUploadProtectZone(10, 1);      // 重发指令
                                }
                                break;
                            // Step 86 accepts group ten, zone 2 only when byte 1 is 148.
                            case 86:      
                                if (bUploadSettings1[1] == 148)
                                {
                                    // Fills fs10.pfProtectZone2.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs10.pfProtectZone2);

                                    // The search for the next enabled group starts at caseset[10].
                                    if (!psUpdate.caseset[10].bEnabled)
                                    {
                                        if (!psUpdate.caseset[11].bEnabled)
                                        {
                                            if (!psUpdate.caseset[12].bEnabled)
                                            {
                                                if (!psUpdate.caseset[13].bEnabled)
                                                {
                                                    if (!psUpdate.caseset[14].bEnabled)
                                                    {
                                                        if (!psUpdate.caseset[15].bEnabled)     // 所有区域组均未使能
                                                        {
                                                            // No group after group ten is enabled, so the read
                                                            // ends here.
                                                            strContent = "读取配置完成！";
                                                            strTranslateResult = "读取配置完成！";
                                                            // Sets the finishing value 98.
                                                            iProgressValue = 98;
                                                            bDone = true;
                                                            // 500 ms pause before the mode switch.
                                                            Thread.Sleep(500);
                                                            iCommunictionMode = 2;
                                                        }
                                                        else       // 区域组十六使能
                                                        {
                                                            // Group sixteen is next: step 97.
                                                            iProgressValue = 97;
                                                            strContent = "读取区域组十六防护区1边界";
                                                            serialPortUploadProtectZone(16, 1);
                                                        }
                                                    }
                                                    else      // 区域组十五使能
                                                    {
                                                        // Group fifteen is next: step 95.
                                                        iProgressValue = 95;
                                                        strContent = "读取区域组十五防护区1边界";
                                                        serialPortUploadProtectZone(15, 1);
                                                    }
                                                }
                                                else     // 区域组十四使能
                                                {
                                                    // Group fourteen is next: step 93.
                                                    iProgressValue = 93;
                                                    strContent = "读取区域组十四防护区1边界";
                                                    serialPortUploadProtectZone(14, 1);
                                                }
                                            }
                                            else    // 区域组十三使能
                                            {
                                                // Group thirteen is next: step 91.
                                                iProgressValue = 91;
                                                strContent = "读取区域组十三防护区1边界";
                                                serialPortUploadProtectZone(13, 1);
                                            }
                                        }
                                        else   // 区域组十二使能
                                        {
                                            // Group twelve is next: step 89.
                                            iProgressValue = 89;
                                            strContent = "读取区域组十二防护区1边界";
                                            serialPortUploadProtectZone(12, 1);
                                        }
                                    }
                                    else   // 区域组十一使能
                                    {
                                        // Group eleven directly follows: step 87.
                                        iProgressValue = 87;
                                        strContent = "读取区域组十一防护区1边界";
                                        serialPortUploadProtectZone(11, 1);
                                    }
                                }
                                else
                                {
                                    // Keeps step 86 and asks for zone 2 of group ten again.
                                    serialPortUploadProtectZone(10, 2);       // 重发指令
                                }
                                break;
                            // Step 87 accepts group eleven, zone 1 only when byte 1 is 183, that
                            // is 16 × 11 + 7.
                            case 87:      
                                if (bUploadSettings1[1] == 183)
                                {
                                    // Fills fs11.pfProtectZone1.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs11.pfProtectZone1);
                                    // Step 88 waits for group eleven's zone 2.
                                    iProgressValue = 88;
                                    strContent = "读取区域组十一防护区2边界";
                                    // Requests zone 2 of group eleven.
                                    serialPortUploadProtectZone(11, 2);
                                }
                                else
                                {
                                    // Keeps step 87 and asks for zone 1 of group eleven again.
                                    serialPortUploadProtectZone(11, 1);      // 重发指令
                                }
                                break;
                            // Group eleven's zone 2 expects byte 1 = 184.
                            case 88:      
                                if (bUploadSettings1[1] == 184)
                                {
                                    // Fills fs11.pfProtectZone2.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs11.pfProtectZone2);

                                    // The search for the next enabled group starts at caseset[11].
                                    if (!psUpdate.caseset[11].bEnabled)
                                    {
                                        if (!psUpdate.caseset[12].bEnabled)
                                        {
                                            if (!psUpdate.caseset[13].bEnabled)
                                            {
                                                if (!psUpdate.caseset[14].bEnabled)
                                                {
                                                    if (!psUpdate.caseset[15].bEnabled)     // 所有区域组均未使能
                                                    {
                                                        // No group after group eleven is enabled, so the
                                                        // read ends here.
                                                        strContent = "读取配置完成！";
                                                        strTranslateResult = "读取配置完成！";
                                                        // Sets the finishing value 98.
                                                        iProgressValue = 98;
                                                        bDone = true;
                                                        // 500 ms pause before the mode switch.
                                                        Thread.Sleep(500);
                                                        iCommunictionMode = 2;
                                                    }
                                                    else       // 区域组十六使能
                                                    {
                                                        // Group sixteen is next: step 97.
                                                        iProgressValue = 97;
                                                        strContent = "读取区域组十六防护区1边界";
                                                        serialPortUploadProtectZone(16, 1);
                                                    }
                                                }
                                                else      // 区域组十五使能
                                                {
                                                    // Group fifteen is next: step 95.
                                                    iProgressValue = 95;
                                                    strContent = "读取区域组十五防护区1边界";
                                                    serialPortUploadProtectZone(15, 1);
                                                }
                                            }
                                            else     // 区域组十四使能
                                            {
                                                // Group fourteen is next: step 93.
                                                iProgressValue = 93;
                                                strContent = "读取区域组十四防护区1边界";
                                                serialPortUploadProtectZone(14, 1);
                                            }
                                        }
                                        else    // 区域组十三使能
                                        {
                                            // Group thirteen is next: step 91.
                                            iProgressValue = 91;
                                            strContent = "读取区域组十三防护区1边界";
                                            serialPortUploadProtectZone(13, 1);
                                        }
                                    }
                                    else   // 区域组十二使能
                                    {
                                        // Group twelve directly follows: step 89.
                                        iProgressValue = 89;
                                        strContent = "读取区域组十二防护区1边界";
                                        serialPortUploadProtectZone(12, 1);
                                    }
                                }
                                else
                                {
                                    // Keeps step 88 and asks for zone 2 of group eleven again.
                                    serialPortUploadProtectZone(11, 2);       // 重发指令
                                }
                                break;
                            // Step 89 accepts group twelve, zone 1 only when byte 1 is 199, that
                            // is 16 × 12 + 7.
                            case 89:      
                                if (bUploadSettings1[1] == 199)
                                {
                                    // Fills fs12.pfProtectZone1.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs12.pfProtectZone1);
                                    // Step 90 waits for group twelve's zone 2.
                                    iProgressValue = 90;
                                    strContent = "读取区域组十二防护区2边界";
                                    // Requests zone 2 of group twelve.
                                    serialPortUploadProtectZone(12, 2);
                                }
                                else
                                {
                                    // Keeps step 89 and asks for zone 1 of group twelve again.
                                    serialPortUploadProtectZone(12, 1);      // 重发指令
                                }
                                break;
                            // Group twelve's zone 2 expects byte 1 = 200.
                            case 90:      
                                if (bUploadSettings1[1] == 200)
                                {
                                    // Fills fs12.pfProtectZone2.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs12.pfProtectZone2);

                                    // The search for the next enabled group starts at caseset[12].
                                    if (!psUpdate.caseset[12].bEnabled)
                                    {
                                        if (!psUpdate.caseset[13].bEnabled)
                                        {
                                            if (!psUpdate.caseset[14].bEnabled)
                                            {
                                                if (!psUpdate.caseset[15].bEnabled)     // 所有区域组均未使能
                                                {
                                                    // No group after group twelve is enabled, so the
                                                    // read ends here.
                                                    strContent = "读取配置完成！";
                                                    strTranslateResult = "读取配置完成！";
                                                    // Sets the finishing value 98.
                                                    iProgressValue = 98;
                                                    bDone = true;
                                                    // 500 ms pause before the mode switch.
                                                    Thread.Sleep(500);
                                                    iCommunictionMode = 2;
                                                }
                                                else       // 区域组十六使能
                                                {
                                                    // Group sixteen is next: step 97.
                                                    iProgressValue = 97;
                                                    strContent = "读取区域组十六防护区1边界";
                                                    serialPortUploadProtectZone(16, 1);
                                                }
                                            }
                                            else      // 区域组十五使能
                                            {
                                                // Group fifteen is next: step 95.
                                                iProgressValue = 95;
                                                strContent = "读取区域组十五防护区1边界";
                                                serialPortUploadProtectZone(15, 1);
                                            }
                                        }
                                        else     // 区域组十四使能
                                        {
                                            // Group fourteen is next: step 93.
                                            iProgressValue = 93;
                                            strContent = "读取区域组十四防护区1边界";
                                            serialPortUploadProtectZone(14, 1);
                                        }
                                    }
                                    else    // 区域组十三使能
                                    {
                                        // Group thirteen directly follows: step 91.
                                        iProgressValue = 91;
                                        strContent = "读取区域组十三防护区1边界";
                                        serialPortUploadProtectZone(13, 1);
                                    }
                                }
                                else
                                {
                                    // Keeps step 90 and asks for zone 2 of group twelve again.
                                    serialPortUploadProtectZone(12, 2);       // 重发指令
                                }
                                break;
                            // Step 91 accepts group thirteen, zone 1 only when byte 1 is 215, that
                            // is 16 × 13 + 7.
                            case 91:      
                                if (bUploadSettings1[1] == 215)
                                {
                                    // Fills fs13.pfProtectZone1.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs13.pfProtectZone1);
                                    // Step 92 waits for group thirteen's zone 2.
                                    iProgressValue = 92;
                                    strContent = "读取区域组十三防护区2边界";
                                    // Requests zone 2 of group thirteen.
                                    serialPortUploadProtectZone(13, 2);
                                }
                                else
                                {
                                    // Keeps step 91 and asks for zone 1 of group thirteen again.
                                    serialPortUploadProtectZone(13, 1);      // 重发指令
                                }
                                break;
                            // Group thirteen's zone 2 expects byte 1 = 216.
                            case 92:      
                                if (bUploadSettings1[1] == 216)
                                {
                                    // Fills fs13.pfProtectZone2.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs13.pfProtectZone2);

                                    // Only groups fourteen to sixteen are left to test, starting
                                    // at caseset[13].
                                    if (!psUpdate.caseset[13].bEnabled)
                                    {
                                        if (!psUpdate.caseset[14].bEnabled)
                                        {
                                            if (!psUpdate.caseset[15].bEnabled)     // 所有区域组均未使能
                                            {
                                                // No group after group thirteen is enabled, so the
                                                // read ends here.
                                                strContent = "读取配置完成！";
                                                strTranslateResult = "读取配置完成！";
                                                // Sets the finishing value 98.
                                                iProgressValue = 98;
                                                bDone = true;
                                                // 500 ms pause before the mode switch.
                                                Thread.Sleep(500);
                                                iCommunictionMode = 2;
                                            }
                                            else       // 区域组十六使能
                                            {
                                                // Group sixteen is next: step 97.
                                                iProgressValue = 97;
                                                strContent = "读取区域组十六防护区1边界";
                                                serialPortUploadProtectZone(16, 1);
                                            }
                                        }
                                        else      // 区域组十五使能
                                        {
                                            // Group fifteen is next: step 95.
                                            iProgressValue = 95;
                                            strContent = "读取区域组十五防护区1边界";
                                            serialPortUploadProtectZone(15, 1);
                                        }
                                    }
                                    else     // 区域组十四使能
                                    {
                                        // Group fourteen directly follows: step 93.
                                        iProgressValue = 93;
                                        strContent = "读取区域组十四防护区1边界";
                                        serialPortUploadProtectZone(14, 1);
                                    }
                                }
                                else
                                {
                                    // Keeps step 92 and asks for zone 2 of group thirteen again.
                                    serialPortUploadProtectZone(13, 2);       // 重发指令
                                }
                                break;
                            // Step 93 accepts group fourteen, zone 1 only when byte 1 is 231, that
                            // is 16 × 14 + 7.
                            case 93:  
                                if (bUploadSettings1[1] == 231)
                                {
                                    // Fills fs14.pfProtectZone1.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs14.pfProtectZone1);
                                    // Step 94 waits for group fourteen's zone 2.
                                    iProgressValue = 94;
                                    strContent = "读取区域组十四防护区2边界";
                                    // Requests zone 2 of group fourteen.
                                    serialPortUploadProtectZone(14, 2);
                                }
                                else
                                {
                                    // Keeps step 93 and asks for zone 1 of group fourteen again.
                                    serialPortUploadProtectZone(14, 1);      // 重发指令
                                }
                                break;
                            // Group fourteen's zone 2 expects byte 1 = 232.
                            case 94:      
                                if (bUploadSettings1[1] == 232)
                                {
                                    // Fills fs14.pfProtectZone2.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs14.pfProtectZone2);

                                    // Only groups fifteen and sixteen remain to be tested.
                                    if (!psUpdate.caseset[14].bEnabled)
                                    {
                                        if (!psUpdate.caseset[15].bEnabled)     // 所有区域组均未使能
                                        {
                                            // Neither group fifteen nor group sixteen is enabled,
                                            // so the read ends here.
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            // Sets the finishing value 98.
                                            iProgressValue = 98;
                                            bDone = true;
                                            // 500 ms pause before the mode switch.
                                            Thread.Sleep(500);
                                            iCommunictionMode = 2;
                                        }
                                        else       // 区域组十六使能
                                        {
                                            // Group sixteen is next: step 97.
                                            iProgressValue = 97;
                                            strContent = "读取区域组十六防护区1边界";
                                            serialPortUploadProtectZone(16, 1);
                                        }
                                    }
                                    else      // 区域组十五使能
                                    {
                                        // Group fifteen directly follows: step 95.
                                        iProgressValue = 95;
                                        strContent = "读取区域组十五防护区1边界";
                                        serialPortUploadProtectZone(15, 1);
                                    }
                                }
                                else
                                {
                                    // Keeps step 94 and asks for zone 2 of group fourteen again.
                                    serialPortUploadProtectZone(14, 2);       // 重发指令
                                }
                                break;
                            // Step 95 accepts group fifteen, zone 1 only when byte 1 is 247, that
                            // is 16 × 15 + 7.
                            case 95:      
                                if (bUploadSettings1[1] == 247)
                                {
                                    // Fills fs15.pfProtectZone1.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs15.pfProtectZone1);
                                    // Step 96 waits for group fifteen's zone 2.
                                    iProgressValue = 96;
                                    strContent = "读取区域组十五防护区2边界";
                                    // Requests zone 2 of group fifteen.
                                    serialPortUploadProtectZone(15, 2);
                                }
                                else
                                {
                                    // Keeps step 95 and asks for zone 1 of group fifteen again.
                                    serialPortUploadProtectZone(15, 1);      // 重发指令
                                }
                                break;
                            // Group fifteen's zone 2 expects byte 1 = 248.
                            case 96:      
                                if (bUploadSettings1[1] == 248)
                                {
                                    // Fills fs15.pfProtectZone2.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs15.pfProtectZone2);

                                    // Only group sixteen is left. Its flag alone decides between
                                    // finishing and reading one more group.
                                    if (!psUpdate.caseset[15].bEnabled)     // 所有区域组均未使能
                                    {
                                        // Group sixteen is disabled, so the read ends after group
                                        // fifteen.
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        // Sets the finishing value 98.
                                        iProgressValue = 98;
                                        bDone = true;
                                        // 500 ms pause before the mode switch.
                                        Thread.Sleep(500);
                                        iCommunictionMode = 2;
                                    }
                                    else       // 区域组十六使能
                                    {
                                        // Group sixteen is enabled: step 97, 65 + 2 × 16.
                                        iProgressValue = 97;
                                        strContent = "读取区域组十六防护区1边界";
                                        // Zone 1 of group sixteen, matched by case 97.
                                        serialPortUploadProtectZone(16, 1);
                                    }
                                }
                                else
                                {
                                    // Keeps step 96 and asks for zone 2 of group fifteen again.
                                    serialPortUploadProtectZone(15, 2);       // 重发指令
                                }
                                break;
                            // Step 97 accepts group sixteen, zone 1 only when byte 1 is 7. As a
                            // single byte, 16 × 16 + 7 = 263 wraps to 263 − 256 = 7.
                            case 97:
                                if (bUploadSettings1[1] == 7)
                                {
                                    // Fills fs16.pfProtectZone1.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs16.pfProtectZone1);
                                    // Moves to 98 before the request goes out, so case 98 handles
                                    // the next reply. bDone is not set here, which tells this step
                                    // apart from the finishing branches that also use 98.
                                    iProgressValue = 98;
                                    strContent = "读取区域组十六防护区2边界";
                                    // Requests zone 2 of group sixteen, the last boundary there
                                    // is.
                                    serialPortUploadProtectZone(16, 2);
                                }
                                else
                                {
                                    // Keeps step 97 and asks for zone 1 of group sixteen again.
                                    serialPortUploadProtectZone(16, 1);
                                }
                                break;
                            // Step 98 accepts group sixteen, zone 2 only when byte 1 is 8, which
                            // is 264 wrapped to one byte.
                            case 98:
                                if (bUploadSettings1[1] == 8)
                                {
                                    // Fills fs16.pfProtectZone2, the last boundary of the read.
                                    serialPortGetProtectBoundary(bUploadSettings1, fs16.pfProtectZone2);
                                    // Ends the read without the 500 ms pause used on the other
                                    // finishing branches of this phase. iProgressValue is already
                                    // 98.
                                    bDone = true;
                                    // This status text has no exclamation mark, unlike the result
                                    // text set on the next line.
                                    strContent = "读取配置完成";
                                    strTranslateResult = "读取配置完成！";
                                    // Same mode value as on every other finishing branch.
                                    iCommunictionMode = 2;
                                }
                                else
                                {
                                    // Keeps step 98 and asks for zone 2 of group sixteen again.
                                    serialPortUploadProtectZone(16, 2);
                                }
                                break;
                            // Step values above 98, or values in the boundary range without a
                            // case, end here, and the reply is dropped with no resend.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // The long frame failed its check. Both port buffers are cleared so that
                        // no part of the rejected frame or a pending write is left over.
                        serialPort1.DiscardInBuffer();
                        serialPort1.DiscardOutBuffer();
                        // Sends 1086 bytes from bsnd, so bsnd must hold at least that many bytes.
                        // Otherwise SerialPort.Write throws and the catch below shows its message.
                        serialPort1.Write(bsnd, 0, 1086);
                    }
                }
            }
            catch
            {
                // Every exception in this method ends here, whether it comes from parsing, a
                // helper call or a port write. The user sees one message, and this code makes no
                // further retry for the current step.
                MessageBox.Show("读取配置异常！");
            }
        }
    }
}
