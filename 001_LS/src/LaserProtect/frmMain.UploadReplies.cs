namespace LaserProtect
{
    public partial class frmMain
    {
        private void serialPortUploadNextProtectZone(int iFirstCaseSet)
        {
            int[] iZoneProgressValues = { iInfoIsSupportIntenBit, 70, 73, 76, 79, 82, 85, 88, 91, 94, 97, 100, 103, 106, 109, 112 };
            string[] strCaseSetNames = { "一", "二", "三", "四", "五", "六", "七", "八", "九", "十", "十一", "十二", "十三", "十四", "十五", "十六" };
            for (int i = iFirstCaseSet; i < 16; i++)
            {
                if (psUpdate.caseset[i].bEnabled)
                {
                    iProgressValue = iZoneProgressValues[i];
                    strContent = "读取区域组" + strCaseSetNames[i] + "防护区1边界";
                    serialPortUploadProtectZone(i + 1, 1);
                    return;
                }
            }
        }

        private void serialPortUpload(byte[] bDatasHaveRead)
        {

            try
            {
                if (iProgressValue < iInfoIsSupportIntenBit)
                {
                    byte[] szSerialPortBufRecData = new byte[8];
                    for (int aa = 0; aa < bDatasHaveRead.Length - 7; aa++)
                    {
                        if (bDatasHaveRead[aa] == 0xaa)
                        {
                            for (int ac = 0; ac < 8; ac++)
                            {
                                szSerialPortBufRecData[ac] = bDatasHaveRead[aa + ac];
                            }
                            break;
                        }
                    }
                    if ((CheckData(szSerialPortBufRecData)) && szSerialPortBufRecData[1] == 0xa5)
                    {
                        int iCmdResult = szSerialPortBufRecData[2] * 256 + szSerialPortBufRecData[3];
                        {
                            switch (iProgressValue)
                            {
                                case 0:
                                    if (szSerialPortBufRecData[5] == 0x01)
                                    {
                                        strContent = "读取采用次数配置";
                                        iProgressValue = 1;
                                        ReadSample();
                                    }
                                    else
                                    {
                                        strContent = "设备没有配置！";
                                        strTranslateResult = "读取配置成功！";
                                        bDone = true;
                                        iCommunictionMode = 2;

                                    }
                                    break;
                                case 1:           //配置采样次数
                                    if (iCmdResult == 0x10)
                                    {
                                        psUpdate.resolution.iScanTtimes = szSerialPortBufRecData[5];
                                        iProgressValue = 2;
                                        strContent = "读取操作模式";
                                        serialPortReadOperateMode();
                                    }
                                    else
                                    {
                                        ReadSample();
                                    }
                                    break;
                                case 2:           //操作模式
                                    if (iCmdResult == iInfoRunStatusBit)
                                    {
                                        psUpdate.iOperateMode = (szSerialPortBufRecData[5] + 2) % 4;
                                        iProgressValue = 3;
                                        strContent = "读取区域组一Z1配置";
                                        ReadCaseSet(0);
                                    }
                                    else
                                    {
                                        serialPortReadOperateMode();
                                    }
                                    break;
                                case 3:
                                    if (iCmdResult == 0x00)
                                    {
                                        psUpdate.caseset[0].bZ1 = szSerialPortBufRecData[5];
                                        iProgressValue = 4;
                                        strContent = "读取区域组一Z2配置";
                                        ReadCaseSet(1);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0);
                                    }
                                    break;
                                case 4:
                                    if (iCmdResult == 0x01)
                                    {
                                        psUpdate.caseset[0].bZ2 = szSerialPortBufRecData[5];
                                        iProgressValue = 5;
                                        strContent = "读取区域组一Z3配置";
                                        ReadCaseSet(2);
                                    }
                                    else
                                    {
                                        ReadCaseSet(1);
                                    }
                                    break;
                                case 5:
                                    if (iCmdResult == 0x02)
                                    {
                                        psUpdate.caseset[0].bZ3 = szSerialPortBufRecData[5];
                                        iProgressValue = 6;
                                        strContent = "读取区域组一Z4配置";
                                        ReadCaseSet(3);
                                    }
                                    else
                                    {
                                        ReadCaseSet(2);
                                    }
                                    break;
                                //// Z4配置
                                case 6:
                                    if (iCmdResult == 0x03)
                                    {
                                        psUpdate.caseset[0].bZ4 = szSerialPortBufRecData[5];
                                        psUpdate.caseset[0].bEnabled = (psUpdate.caseset[0].bZ1 + psUpdate.caseset[0].bZ2 + psUpdate.caseset[0].bZ3 + psUpdate.caseset[0].bZ4 > 0 ? 1 : 0) != 0;
                                        iProgressValue = 7;
                                        strContent = "读取区域组二Z1配置";
                                        ReadCaseSet(4);
                                    }
                                    else
                                    {
                                        ReadCaseSet(3);
                                    }
                                    break;
                                //// 区域组二Z1配置
                                case 7:
                                    if (iCmdResult == 0x04)
                                    {
                                        psUpdate.caseset[1].bZ1 = szSerialPortBufRecData[5];
                                        iProgressValue = 8;
                                        strContent = "读取区域组二Z2配置";
                                        ReadCaseSet(5);
                                    }
                                    else
                                    {
                                        ReadCaseSet(4);
                                    }
                                    break;
                                //// 区域组二Z2配置
                                case 8:
                                    if (iCmdResult == 0x005)
                                    {
                                        psUpdate.caseset[1].bZ2 = szSerialPortBufRecData[5];
                                        iProgressValue = 9;
                                        strContent = "读取区域组二Z3配置";
                                        ReadCaseSet(6);
                                    }
                                    else
                                    {
                                        ReadCaseSet(5);
                                    }
                                    break;
                                //// 区域组二Z3配置
                                case 9:
                                    if (iCmdResult == 0x06)
                                    {
                                        psUpdate.caseset[1].bZ3 = szSerialPortBufRecData[5];
                                        iProgressValue = 10;
                                        strContent = "读取区域组二Z4配置";
                                        ReadCaseSet(7);
                                    }
                                    else
                                    {
                                        ReadCaseSet(6);
                                    }
                                    break;
                                // 区域组二Z4配置
                                case 10:
                                    if (iCmdResult == 0x07)
                                    {
                                        psUpdate.caseset[1].bZ4 = szSerialPortBufRecData[5];
                                        psUpdate.caseset[1].bEnabled = (psUpdate.caseset[1].bZ1 + psUpdate.caseset[1].bZ2 + psUpdate.caseset[1].bZ3 + psUpdate.caseset[1].bZ4 > 0 ? 1 : 0) != 0;
                                        iProgressValue = 11;
                                        strContent = "读取区域组三Z1配置";
                                        ReadCaseSet(8);
                                    }
                                    else
                                    {
                                        ReadCaseSet(7);
                                    }
                                    break;
                                //// 区域组三Z1配置
                                case 11:
                                    if (iCmdResult == 0x08)
                                    {
                                        psUpdate.caseset[2].bZ1 = szSerialPortBufRecData[5];
                                        iProgressValue = 12;
                                        strContent = "读取区域组三Z2配置";
                                        ReadCaseSet(9);
                                    }
                                    else
                                    {
                                        ReadCaseSet(8);
                                    }
                                    break;
                                //// 区域组三Z2配置
                                case 12:
                                    if (iCmdResult == 0x09)
                                    {
                                        psUpdate.caseset[2].bZ2 = szSerialPortBufRecData[5];
                                        iProgressValue = 13;
                                        strContent = "读取区域组三Z3配置";
                                        ReadCaseSet(10);
                                    }
                                    else
                                    {
                                        ReadCaseSet(9);
                                    }
                                    break;
                                //// 区域组三Z3配置
                                case 13:
                                    if (iCmdResult == 0x0a)
                                    {
                                        psUpdate.caseset[2].bZ3 = szSerialPortBufRecData[5];
                                        iProgressValue = 14;
                                        strContent = "读取区域组三Z4配置";
                                        ReadCaseSet(11);
                                    }
                                    else
                                    {
                                        ReadCaseSet(10);
                                    }
                                    break;
                                //// 区域组三Z4配置
                                case 14:
                                    if (iCmdResult == 0x0b)
                                    {
                                        psUpdate.caseset[2].bZ4 = szSerialPortBufRecData[5];
                                        psUpdate.caseset[2].bEnabled = (psUpdate.caseset[2].bZ1 + psUpdate.caseset[2].bZ2 + psUpdate.caseset[2].bZ3 + psUpdate.caseset[2].bZ4 > 0 ? 1 : 0) != 0;
                                        iProgressValue = 15;
                                        strContent = "读取区域组四Z1配置";
                                        ReadCaseSet(12);
                                    }
                                    else
                                    {
                                        ReadCaseSet(11);
                                    }
                                    break;
                                //// 区域组四Z1配置
                                case 15:
                                    if (iCmdResult == 0x0c)
                                    {
                                        psUpdate.caseset[3].bZ1 = szSerialPortBufRecData[5];
                                        iProgressValue = 16;
                                        strContent = "读取区域组四Z2配置";
                                        ReadCaseSet(13);
                                    }
                                    else
                                    {
                                        ReadCaseSet(12);
                                    }
                                    break;
                                //// 区域组四Z2配置
                                case 16:
                                    if (iCmdResult == 0x0d)
                                    {
                                        psUpdate.caseset[3].bZ2 = szSerialPortBufRecData[5];
                                        iProgressValue = 17;
                                        strContent = "读取区域组四Z3配置";
                                        ReadCaseSet(14);
                                    }
                                    else
                                    {
                                        ReadCaseSet(13);
                                    }
                                    break;
                                //// 区域组四Z3配置
                                case 17:
                                    if (iCmdResult == 0x0e)
                                    {
                                        psUpdate.caseset[3].bZ3 = szSerialPortBufRecData[5];
                                        iProgressValue = 18;
                                        strContent = "读取区域组四Z4配置";
                                        ReadCaseSet(15);
                                    }
                                    else
                                    {
                                        ReadCaseSet(14);
                                    }
                                    break;
                                //// 区域组四Z4配置
                                case 18:
                                    if (iCmdResult == 0x0f)
                                    {
                                        psUpdate.caseset[3].bZ4 = szSerialPortBufRecData[5];
                                        psUpdate.caseset[3].bEnabled = (psUpdate.caseset[3].bZ1 + psUpdate.caseset[3].bZ2 + psUpdate.caseset[3].bZ3 + psUpdate.caseset[3].bZ4 > 0 ? 1 : 0) != 0;
                                        iProgressValue = 19;
                                        strContent = "读取区域组五Z1配置";
                                        ReadCaseSet(19);
                                    }
                                    else
                                    {
                                        ReadCaseSet(15);
                                    }
                                    break;
                                //// 区域组五Z1配置
                                case 19:
                                    if (iCmdResult == 0x13)
                                    {
                                        psUpdate.caseset[4].bZ1 = szSerialPortBufRecData[5];
                                        iProgressValue = iInfoDevTypeBit;
                                        strContent = "读取区域组五Z2配置";
                                        ReadCaseSet(iInfoDevTypeBit);
                                    }
                                    else
                                    {
                                        ReadCaseSet(19);
                                    }
                                    break;
                                //// 区域组五Z2配置
                                case 20:
                                    if (iCmdResult == iInfoDevTypeBit)
                                    {
                                        psUpdate.caseset[4].bZ2 = szSerialPortBufRecData[5];
                                        iProgressValue = 21;
                                        strContent = "读取区域组五Z3配置";
                                        ReadCaseSet(0x15);
                                    }
                                    else
                                    {
                                        ReadCaseSet(iInfoDevTypeBit);
                                    }
                                    break;
                                //// 区域组五Z3配置
                                case 21:
                                    if (iCmdResult == 0x15)
                                    {
                                        psUpdate.caseset[4].bZ3 = szSerialPortBufRecData[5];
                                        iProgressValue = 22;
                                        strContent = "读取区域组五Z4配置";
                                        ReadCaseSet(0x16);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x15);
                                    }
                                    break;
                                //// 区域组五Z4配置
                                case 22:
                                    if (iCmdResult == 0x16)
                                    {
                                        psUpdate.caseset[4].bZ4 = szSerialPortBufRecData[5];
                                        psUpdate.caseset[4].bEnabled = (psUpdate.caseset[4].bZ1 + psUpdate.caseset[4].bZ2 + psUpdate.caseset[4].bZ3 + psUpdate.caseset[4].bZ4 > 0 ? 1 : 0) != 0;
                                        iProgressValue = 23;
                                        strContent = "读取区域组六Z1配置";
                                        ReadCaseSet(0x17);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x16);
                                    }
                                    break;
                                //// 区域组六Z1配置
                                case 23:
                                    if (iCmdResult == 0x17)
                                    {
                                        psUpdate.caseset[5].bZ1 = szSerialPortBufRecData[5];
                                        iProgressValue = 24;
                                        strContent = "读取区域组六Z2配置";
                                        ReadCaseSet(0x18);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x17);
                                    }
                                    break;
                                //// 区域组六Z2配置
                                case 24:
                                    if (iCmdResult == 0x18)
                                    {
                                        psUpdate.caseset[5].bZ2 = szSerialPortBufRecData[5];
                                        iProgressValue = 25;
                                        strContent = "读取区域组六Z3配置";
                                        ReadCaseSet(0x19);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x18);
                                    }
                                    break;
                                // 区域组六Z3配置
                                case 25:
                                    if (iCmdResult == 0x19)
                                    {
                                        psUpdate.caseset[5].bZ3 = szSerialPortBufRecData[5];
                                        iProgressValue = 26;
                                        strContent = "读取区域组六Z4配置";
                                        ReadCaseSet(0x1a);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x19);
                                    }
                                    break;
                                //// 区域组六Z4配置
                                case 26:
                                    if (iCmdResult == 0x1a)
                                    {
                                        psUpdate.caseset[5].bZ4 = szSerialPortBufRecData[5];
                                        psUpdate.caseset[5].bEnabled = (psUpdate.caseset[5].bZ1 + psUpdate.caseset[5].bZ2 + psUpdate.caseset[5].bZ3 + psUpdate.caseset[5].bZ4 > 0 ? 1 : 0) != 0;
                                        iProgressValue = 27;
                                        strContent = "读取区域组七Z1配置";
                                        ReadCaseSet(0x1b);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x1a);
                                    }
                                    break;
                                //// 区域组七Z1配置
                                case 27:
                                    if (iCmdResult == 0x1b)
                                    {
                                        psUpdate.caseset[6].bZ1 = szSerialPortBufRecData[5];
                                        iProgressValue = 28;
                                        strContent = "读取区域组七Z2配置";
                                        ReadCaseSet(0x1c);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x1b);
                                    }
                                    break;
                                //// 区域组七Z2配置
                                case 28:
                                    if (iCmdResult == 0x1c)
                                    {
                                        psUpdate.caseset[6].bZ2 = szSerialPortBufRecData[5];
                                        iProgressValue = 29;
                                        strContent = "读取区域组七Z3配置";
                                        ReadCaseSet(0x1d);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x1c);
                                    }
                                    break;
                                //// 区域组七Z3配置
                                case 29:
                                    if (iCmdResult == 0x1d)
                                    {
                                        psUpdate.caseset[6].bZ3 = szSerialPortBufRecData[5];
                                        iProgressValue = 30;
                                        strContent = "读取区域组七Z4配置";
                                        ReadCaseSet(0x1e);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x1d);
                                    }
                                    break;
                                //// 区域组七Z4配置
                                case 30:
                                    if (iCmdResult == 0x1e)
                                    {
                                        psUpdate.caseset[6].bZ4 = szSerialPortBufRecData[5];
                                        psUpdate.caseset[6].bEnabled = (psUpdate.caseset[6].bZ1 + psUpdate.caseset[6].bZ2 + psUpdate.caseset[6].bZ3 + psUpdate.caseset[6].bZ4 > 0 ? 1 : 0) != 0;
                                        iProgressValue = 31;
                                        strContent = "读取区域组八Z1配置";
                                        ReadCaseSet(0x1f);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x1e);
                                    }
                                    break;
                                //// 区域组八Z1配置
                                case 31:
                                    if (iCmdResult == 0x1f)
                                    {
                                        psUpdate.caseset[7].bZ1 = szSerialPortBufRecData[5];
                                        iProgressValue = 32;
                                        strContent = "读取区域组八Z2配置";
                                        ReadCaseSet(0x20);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x1f);
                                    }
                                    break;
                                //// 区域组八Z2配置
                                case 32:
                                    if (iCmdResult == 0x20)
                                    {
                                        psUpdate.caseset[7].bZ2 = szSerialPortBufRecData[5];
                                        iProgressValue = 33;
                                        strContent = "读取区域组八Z3配置";
                                        ReadCaseSet(0x21);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x20);
                                    }
                                    break;
                                //// 区域组八Z3配置
                                case 33:
                                    if (iCmdResult == 0x21)
                                    {
                                        psUpdate.caseset[7].bZ3 = szSerialPortBufRecData[5];
                                        iProgressValue = 34;
                                        strContent = "读取区域组八Z4配置";
                                        ReadCaseSet(0x22);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x21);
                                    }
                                    break;
                                //// 区域组八Z4配置
                                case 34:
                                    if (iCmdResult == 0x22)
                                    {
                                        psUpdate.caseset[7].bZ4 = szSerialPortBufRecData[5];
                                        psUpdate.caseset[7].bEnabled = (psUpdate.caseset[7].bZ1 + psUpdate.caseset[7].bZ2 + psUpdate.caseset[7].bZ3 + psUpdate.caseset[7].bZ4 > 0 ? 1 : 0) != 0;
                                        iProgressValue = 35;
                                        strContent = "读取区域组九Z1配置";
                                        ReadCaseSet(0x23);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x22);
                                    }
                                    break;
                                //// 区域组九Z1配置
                                case 35:
                                    if (iCmdResult == 0x23)
                                    {
                                        psUpdate.caseset[8].bZ1 = szSerialPortBufRecData[5];
                                        iProgressValue = 36;
                                        strContent = "读取区域组九Z2配置";
                                        ReadCaseSet(0x24);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x23);
                                    }
                                    break;
                                //// 区域组九Z2配置
                                case 36:
                                    if (iCmdResult == 0x24)
                                    {
                                        psUpdate.caseset[8].bZ2 = szSerialPortBufRecData[5];
                                        iProgressValue = 37;
                                        strContent = "读取区域组九Z3配置";
                                        ReadCaseSet(0x25);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x24);
                                    }
                                    break;
                                //// 区域组九Z3配置
                                case 37:
                                    if (iCmdResult == 0x25)
                                    {
                                        psUpdate.caseset[8].bZ3 = szSerialPortBufRecData[5];
                                        iProgressValue = 38;
                                        strContent = "读取区域组九Z4配置";
                                        ReadCaseSet(0x26);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x25);
                                    }
                                    break;
                                //// 区域组九Z4配置
                                case 38:
                                    if (iCmdResult == 0x26)
                                    {
                                        psUpdate.caseset[8].bZ4 = szSerialPortBufRecData[5];
                                        psUpdate.caseset[8].bEnabled = (psUpdate.caseset[8].bZ1 + psUpdate.caseset[8].bZ2 + psUpdate.caseset[8].bZ3 + psUpdate.caseset[8].bZ4 > 0 ? 1 : 0) != 0;
                                        iProgressValue = 39;
                                        strContent = "读取区域组十Z1配置";
                                        ReadCaseSet(0x27);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x26);
                                    }
                                    break;
                                //// 区域组十Z1配置
                                case 39:
                                    if (iCmdResult == 0x27)
                                    {
                                        psUpdate.caseset[9].bZ1 = szSerialPortBufRecData[5];
                                        iProgressValue = 40;
                                        strContent = "读取区域组十Z2配置";
                                        ReadCaseSet(0x28);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x27);
                                    }
                                    break;
                                //// 区域组十Z2配置
                                case 40:
                                    if (iCmdResult == 0x28)
                                    {
                                        psUpdate.caseset[9].bZ2 = szSerialPortBufRecData[5];
                                        iProgressValue = 41;
                                        strContent = "读取区域组十Z3配置";
                                        ReadCaseSet(0x29);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x28);
                                    }
                                    break;
                                //// 区域组十Z3配置
                                case 41:
                                    if (iCmdResult == 0x29)
                                    {
                                        psUpdate.caseset[9].bZ3 = szSerialPortBufRecData[5];
                                        iProgressValue = 42;
                                        strContent = "读取区域组十Z4配置";
                                        ReadCaseSet(0x2a);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x29);
                                    }
                                    break;
                                //// 区域组十Z4配置
                                case 42:
                                    if (iCmdResult == 0x2a)
                                    {
                                        psUpdate.caseset[9].bZ4 = szSerialPortBufRecData[5];
                                        psUpdate.caseset[9].bEnabled = (psUpdate.caseset[9].bZ1 + psUpdate.caseset[9].bZ2 + psUpdate.caseset[9].bZ3 + psUpdate.caseset[9].bZ4 > 0 ? 1 : 0) != 0;
                                        iProgressValue = 43;
                                        strContent = "读取区域组十一Z1配置";
                                        ReadCaseSet(0x2b);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x2a);
                                    }
                                    break;
                                //// 区域组十一Z1配置
                                case 43:
                                    if (iCmdResult == 0x2b)
                                    {
                                        psUpdate.caseset[10].bZ1 = szSerialPortBufRecData[5];
                                        iProgressValue = 44;
                                        strContent = "读取区域组十一Z2配置";
                                        ReadCaseSet(0x2c);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x2b);
                                    }
                                    break;
                                //// 区域组十一Z2配置
                                case 44:
                                    if (iCmdResult == 0x2c)
                                    {
                                        psUpdate.caseset[10].bZ2 = szSerialPortBufRecData[5];
                                        iProgressValue = 45;
                                        strContent = "读取区域组十一Z3配置";
                                        ReadCaseSet(0x2d);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x2c);
                                    }
                                    break;
                                //// 区域组十一Z3配置
                                case 45:
                                    if (iCmdResult == 0x2d)
                                    {
                                        psUpdate.caseset[10].bZ3 = szSerialPortBufRecData[5];
                                        iProgressValue = 46;
                                        strContent = "读取区域组十一Z4配置";
                                        ReadCaseSet(0x2e);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x2d);
                                    }
                                    break;
                                //// 区域组十一Z4配置
                                case 46:
                                    if (iCmdResult == 0x2e)
                                    {
                                        psUpdate.caseset[10].bZ4 = szSerialPortBufRecData[5];
                                        psUpdate.caseset[10].bEnabled = (psUpdate.caseset[10].bZ1 + psUpdate.caseset[10].bZ2 + psUpdate.caseset[10].bZ3 + psUpdate.caseset[10].bZ4 > 0 ? 1 : 0) != 0;
                                        iProgressValue = 47;
                                        strContent = "读取区域组十二Z1配置";
                                        ReadCaseSet(0x2f);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x2e);
                                    }
                                    break;
                                //// 区域组十二Z1配置
                                case 47:
                                    if (iCmdResult == 0x2f)
                                    {
                                        psUpdate.caseset[11].bZ1 = szSerialPortBufRecData[5];
                                        iProgressValue = 48;
                                        strContent = "读取区域组十二Z2配置";
                                        ReadCaseSet(0x30);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x2f);
                                    }
                                    break;
                                //// 区域组十二Z2配置
                                case 48:
                                    if (iCmdResult == 0x30)
                                    {
                                        psUpdate.caseset[11].bZ2 = szSerialPortBufRecData[5];
                                        iProgressValue = 49;
                                        strContent = "读取区域组十二Z3配置";
                                        ReadCaseSet(0x31);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x30);
                                    }
                                    break;
                                //// 区域组十二Z3配置
                                case 49:
                                    if (iCmdResult == 0x31)
                                    {
                                        psUpdate.caseset[11].bZ3 = szSerialPortBufRecData[5];
                                        iProgressValue = 50;
                                        strContent = "读取区域组十二Z4配置";
                                        ReadCaseSet(0x32);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x31);
                                    }
                                    break;
                                //// 区域组十二Z4配置
                                case 50:
                                    if (iCmdResult == 0x32)
                                    {
                                        psUpdate.caseset[11].bZ4 = szSerialPortBufRecData[5];
                                        psUpdate.caseset[11].bEnabled = (psUpdate.caseset[11].bZ1 + psUpdate.caseset[11].bZ2 + psUpdate.caseset[11].bZ3 + psUpdate.caseset[11].bZ4 > 0 ? 1 : 0) != 0;
                                        iProgressValue = 51;
                                        strContent = "读取区域组十三Z1配置";
                                        ReadCaseSet(0x33);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x32);
                                    }
                                    break;
                                //// 区域组十三Z1配置
                                case 51:
                                    if (iCmdResult == 0x33)
                                    {
                                        psUpdate.caseset[12].bZ1 = szSerialPortBufRecData[5];
                                        iProgressValue = iInfoDaResBit;
                                        strContent = "读取区域组十三Z2配置";
                                        ReadCaseSet(iInfoDaResBit);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x33);
                                    }
                                    break;
                                //// 区域组十三Z2配置
                                case 52:
                                    if (iCmdResult == iInfoDaResBit)
                                    {
                                        psUpdate.caseset[12].bZ2 = szSerialPortBufRecData[5];
                                        iProgressValue = 53;
                                        strContent = "读取区域组十三Z3配置";
                                        ReadCaseSet(0x35);
                                    }
                                    else
                                    {
                                        ReadCaseSet(iInfoDaResBit);
                                    }
                                    break;
                                //// 区域组十三Z3配置
                                case 53:
                                    if (iCmdResult == 0x35)
                                    {
                                        psUpdate.caseset[12].bZ3 = szSerialPortBufRecData[5];
                                        iProgressValue = iInfoProResBit;
                                        strContent = "读取区域组十三Z4配置";
                                        ReadCaseSet(iInfoProResBit);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x35);
                                    }
                                    break;
                                //// 区域组十三Z4配置
                                case 54:
                                    if (iCmdResult == iInfoProResBit)
                                    {
                                        psUpdate.caseset[12].bZ4 = szSerialPortBufRecData[5];
                                        psUpdate.caseset[12].bEnabled = (psUpdate.caseset[12].bZ1 + psUpdate.caseset[12].bZ2 + psUpdate.caseset[12].bZ3 + psUpdate.caseset[12].bZ4 > 0 ? 1 : 0) != 0;
                                        iProgressValue = 55;
                                        strContent = "读取区域组十四Z1配置";
                                        ReadCaseSet(0x37);
                                    }
                                    else
                                    {
                                        ReadCaseSet(iInfoProResBit);
                                    }
                                    break;
                                //// 区域组十四Z1配置
                                case 55:
                                    if (iCmdResult == 0x37)
                                    {
                                        psUpdate.caseset[13].bZ1 = szSerialPortBufRecData[5];
                                        iProgressValue = iInfoSampleCountBit;
                                        strContent = "读取区域组十四Z2配置";
                                        ReadCaseSet(iInfoSampleCountBit);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x37);
                                    }
                                    break;
                                //// 区域组十四Z2配置
                                case 56:
                                    if (iCmdResult == iInfoSampleCountBit)
                                    {
                                        psUpdate.caseset[13].bZ2 = szSerialPortBufRecData[5];
                                        iProgressValue = 57;
                                        strContent = "读取区域组十四Z3配置";
                                        ReadCaseSet(0x39);
                                    }
                                    else
                                    {
                                        ReadCaseSet(iInfoSampleCountBit);
                                    }
                                    break;
                                //// 区域组十四Z3配置
                                case 57:
                                    if (iCmdResult == 0x39)
                                    {
                                        psUpdate.caseset[13].bZ3 = szSerialPortBufRecData[5];
                                        iProgressValue = iInfoSoftVerBit;
                                        strContent = "读取区域组十四Z4配置";
                                        ReadCaseSet(iInfoSoftVerBit);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x39);
                                    }
                                    break;
                                //// 区域组十四Z4配置
                                case 58:
                                    if (iCmdResult == iInfoSoftVerBit)
                                    {
                                        psUpdate.caseset[13].bZ4 = szSerialPortBufRecData[5];
                                        psUpdate.caseset[13].bEnabled = (psUpdate.caseset[13].bZ1 + psUpdate.caseset[13].bZ2 + psUpdate.caseset[13].bZ3 + psUpdate.caseset[13].bZ4 > 0 ? 1 : 0) != 0;
                                        iProgressValue = 59;
                                        strContent = "读取区域组十五Z1配置";
                                        ReadCaseSet(0x3b);
                                    }
                                    else
                                    {
                                        ReadCaseSet(iInfoSoftVerBit);
                                    }
                                    break;
                                //// 区域组十五Z1配置
                                case 59:
                                    if (iCmdResult == 0x3B)
                                    {
                                        psUpdate.caseset[14].bZ1 = szSerialPortBufRecData[5];
                                        iProgressValue = 60;
                                        strContent = "读取区域组十五Z2配置";
                                        ReadCaseSet(0x3d);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x3b);
                                    }
                                    break;
                                //// 区域组十五Z2配置
                                case 60:
                                    if (iCmdResult == 0x3d)
                                    {
                                        psUpdate.caseset[14].bZ2 = szSerialPortBufRecData[5];
                                        iProgressValue = 61;
                                        strContent = "读取区域组十五Z3配置";
                                        ReadCaseSet(iInfoHardVerBit);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x3d);
                                    }
                                    break;
                                //// 区域组十五Z3配置
                                case 61:
                                    if (iCmdResult == iInfoHardVerBit)
                                    {
                                        psUpdate.caseset[14].bZ3 = szSerialPortBufRecData[5];
                                        iProgressValue = iInfoHardVerBit;
                                        strContent = "读取区域组十五Z4配置";
                                        ReadCaseSet(0x3f);
                                    }
                                    else
                                    {
                                        ReadCaseSet(iInfoHardVerBit);
                                    }
                                    break;
                                //// 区域组十五Z4配置
                                case 62:
                                    if (iCmdResult == 0x3f)
                                    {
                                        psUpdate.caseset[14].bZ4 = szSerialPortBufRecData[5];
                                        psUpdate.caseset[14].bEnabled = (psUpdate.caseset[14].bZ1 + psUpdate.caseset[14].bZ2 + psUpdate.caseset[14].bZ3 + psUpdate.caseset[14].bZ4 > 0 ? 1 : 0) != 0;
                                        iProgressValue = 63;
                                        strContent = "读取区域组十六Z1配置";
                                        ReadCaseSet(0x40);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x3f);
                                    }
                                    break;
                                //// 区域组十六Z1配置
                                case 63:
                                    if (iCmdResult == 0x40)
                                    {
                                        psUpdate.caseset[15].bZ1 = szSerialPortBufRecData[5];
                                        iProgressValue = 64;
                                        strContent = "读取区域组十六Z2配置";
                                        ReadCaseSet(0x41);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x40);
                                    }
                                    break;
                                //// 区域组十六Z2配置
                                case 64:
                                    if (iCmdResult == 0x41)
                                    {
                                        psUpdate.caseset[15].bZ2 = szSerialPortBufRecData[5];
                                        iProgressValue = 65;
                                        strContent = "读取区域组十六Z3配置";
                                        ReadCaseSet(iInfoIsHiResBit);
                                    }
                                    else
                                    {
                                        ReadCaseSet(0x41);
                                    }
                                    break;
                                //// 区域组十六Z3配置
                                case 65:
                                    if (iCmdResult == iInfoIsHiResBit)
                                    {
                                        psUpdate.caseset[15].bZ3 = szSerialPortBufRecData[5];
                                        iProgressValue = iInfoIsHiResBit;
                                        strContent = "读取区域组十六Z4配置";
                                        ReadCaseSet(iInfoIsSupportIntenBit);
                                    }
                                    else
                                    {
                                        ReadCaseSet(iInfoIsHiResBit);
                                    }
                                    break;
                                //// 区域组十六Z4配置
                                case 66:
                                    if (iCmdResult == iInfoIsSupportIntenBit)
                                    {
                                        psUpdate.caseset[15].bZ4 = szSerialPortBufRecData[5];
                                        psUpdate.caseset[15].bEnabled = (psUpdate.caseset[15].bZ1 + psUpdate.caseset[15].bZ2 + psUpdate.caseset[15].bZ3 + psUpdate.caseset[15].bZ4 > 0 ? 1 : 0) != 0;
                                        if ((!psUpdate.caseset[0].bEnabled) &&
                                            (!psUpdate.caseset[1].bEnabled) &&
                                            (!psUpdate.caseset[2].bEnabled) &&
                                            (!psUpdate.caseset[3].bEnabled) &&
                                            (!psUpdate.caseset[4].bEnabled) &&
                                            (!psUpdate.caseset[5].bEnabled) &&
                                            (!psUpdate.caseset[6].bEnabled) &&
                                            (!psUpdate.caseset[7].bEnabled) &&
                                            (!psUpdate.caseset[8].bEnabled) &&
                                            (!psUpdate.caseset[9].bEnabled) &&
                                            (!psUpdate.caseset[10].bEnabled) &&
                                            (!psUpdate.caseset[11].bEnabled) &&
                                            (!psUpdate.caseset[12].bEnabled) &&
                                            (!psUpdate.caseset[13].bEnabled) &&
                                            (!psUpdate.caseset[14].bEnabled) &&
                                            (!psUpdate.caseset[15].bEnabled))
                                        {
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                            break;
                                        }
                                        serialPortUploadNextProtectZone(0);

                                    }
                                    else
                                    {
                                        ReadCaseSet(iInfoIsSupportIntenBit);
                                    }
                                    break;
                                default:
                                    break;

                            }
                        }
                    }
                    else
                    {
                        serialPort1.DiscardOutBuffer();
                        serialPort1.DiscardInBuffer();
                        serialPort1.Write(bsnd, 0, 8);
                    }
                }
                else
                {
                    byte[] szSerialPortBufRecDataLong = new byte[1086];
                    for (int aa = 0; aa < bDatasHaveRead.Length - 1085; aa++)
                    {
                        if (bDatasHaveRead[aa] == 0xaa)
                        {
                            for (int ac = 0; ac < 1086; ac++)
                            {
                                szSerialPortBufRecDataLong[ac] = bDatasHaveRead[aa + ac];
                            }
                            break;
                        }
                    }
                    if ((CheckDataLong(szSerialPortBufRecDataLong)))
                    {

                        switch (iProgressValue)
                        {
                            ////区域组一防护区1
                            case 67:
                                if (szSerialPortBufRecDataLong[1] == 0x17)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs1.pfProtectZone1);
                                    fs1.pfProtectZone1.CopyTo(fs1.pfAllProtectZone1, 0);
                                    iProgressValue = iInfoRunStatusBit;
                                    strContent = "读取区域组一防护区2边界";
                                    serialPortUploadProtectZone(1, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(1, 1);
                                }
                                break;
                            case 68:
                                if (szSerialPortBufRecDataLong[1] == 0x18)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs1.pfProtectZone2);
                                    fs1.pfProtectZone2.CopyTo(fs1.pfAllProtectZone2, 0);
                                    if (psUpdate.iOperateMode == 0x00 || psUpdate.iOperateMode == 0x01)
                                    {
                                        if ((!psUpdate.caseset[1].bEnabled) &&
                                            (!psUpdate.caseset[2].bEnabled) &&
                                            (!psUpdate.caseset[3].bEnabled) &&
                                            (!psUpdate.caseset[4].bEnabled) &&
                                            (!psUpdate.caseset[5].bEnabled) &&
                                            (!psUpdate.caseset[6].bEnabled) &&
                                            (!psUpdate.caseset[7].bEnabled) &&
                                            (!psUpdate.caseset[8].bEnabled) &&
                                            (!psUpdate.caseset[9].bEnabled) &&
                                            (!psUpdate.caseset[10].bEnabled) &&
                                            (!psUpdate.caseset[11].bEnabled) &&
                                            (!psUpdate.caseset[12].bEnabled) &&
                                            (!psUpdate.caseset[13].bEnabled) &&
                                            (!psUpdate.caseset[14].bEnabled) &&
                                            (!psUpdate.caseset[15].bEnabled))
                                        {
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                            break;
                                        }
                                        serialPortUploadNextProtectZone(1);
                                    }
                                    else
                                    {
                                        iProgressValue = 69;
                                        strContent = "读取区域组一防护区3边界";
                                        serialPortUploadProtectZone(1, 3);
                                    }
                                }
                                else
                                {
                                    serialPortUploadProtectZone(1, 2);
                                }
                                break;
                            //// 区域组一防护区3
                            case 69:
                                if (szSerialPortBufRecDataLong[1] == 0x19)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs1.pfProtectZone3);
                                    fs1.pfProtectZone3.CopyTo(fs1.pfAllProtectZone3, 0);
                                    if ((!psUpdate.caseset[1].bEnabled) &&
                                        (!psUpdate.caseset[2].bEnabled) &&
                                        (!psUpdate.caseset[3].bEnabled) &&
                                        (!psUpdate.caseset[4].bEnabled) &&
                                        (!psUpdate.caseset[5].bEnabled) &&
                                        (!psUpdate.caseset[6].bEnabled) &&
                                        (!psUpdate.caseset[7].bEnabled) &&
                                        (!psUpdate.caseset[8].bEnabled) &&
                                        (!psUpdate.caseset[9].bEnabled) &&
                                        (!psUpdate.caseset[10].bEnabled) &&
                                        (!psUpdate.caseset[11].bEnabled) &&
                                        (!psUpdate.caseset[12].bEnabled) &&
                                        (!psUpdate.caseset[13].bEnabled) &&
                                        (!psUpdate.caseset[14].bEnabled) &&
                                        (!psUpdate.caseset[15].bEnabled))
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        iCommunictionMode = 2;
                                        bDone = true;
                                        timer4.Enabled = false;
                                        break;
                                    }
                                    serialPortUploadNextProtectZone(1);
                                    break;
                                }
                                else
                                {
                                    serialPortUploadProtectZone(1, 3);
                                    break;
                                }
                            //// 区域组二防护区1
                            case 70:
                                if (szSerialPortBufRecDataLong[1] == 0x27)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs2.pfProtectZone1);
                                    fs2.pfProtectZone1.CopyTo(fs2.pfAllProtectZone1, 0);
                                    iProgressValue = 71;
                                    strContent = "读取区域组二防护区2边界";
                                    serialPortUploadProtectZone(2, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(2, 1);
                                }
                                break;
                            case 71:
                                if (szSerialPortBufRecDataLong[1] == 0x28)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs2.pfProtectZone2);
                                    fs2.pfProtectZone2.CopyTo(fs2.pfAllProtectZone2, 0);
                                    if (psUpdate.iOperateMode == 0x00 || psUpdate.iOperateMode == 0x01)
                                    {
                                        if ((!psUpdate.caseset[2].bEnabled) &&
                                            (!psUpdate.caseset[3].bEnabled) &&
                                            (!psUpdate.caseset[4].bEnabled) &&
                                            (!psUpdate.caseset[5].bEnabled) &&
                                            (!psUpdate.caseset[6].bEnabled) &&
                                            (!psUpdate.caseset[7].bEnabled) &&
                                            (!psUpdate.caseset[8].bEnabled) &&
                                            (!psUpdate.caseset[9].bEnabled) &&
                                            (!psUpdate.caseset[10].bEnabled) &&
                                            (!psUpdate.caseset[11].bEnabled) &&
                                            (!psUpdate.caseset[12].bEnabled) &&
                                            (!psUpdate.caseset[13].bEnabled) &&
                                            (!psUpdate.caseset[14].bEnabled) &&
                                            (!psUpdate.caseset[15].bEnabled))
                                        {
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                            break;
                                        }
                                        serialPortUploadNextProtectZone(2);
                                    }
                                    else
                                    {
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
                            //// 区域组二防护区3
                            case 72:
                                if (szSerialPortBufRecDataLong[1] == 0x29)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs2.pfProtectZone3);
                                    fs2.pfProtectZone3.CopyTo(fs2.pfAllProtectZone3, 0);
                                    if ((!psUpdate.caseset[2].bEnabled) &&
                                        (!psUpdate.caseset[3].bEnabled) &&
                                        (!psUpdate.caseset[4].bEnabled) &&
                                        (!psUpdate.caseset[5].bEnabled) &&
                                        (!psUpdate.caseset[6].bEnabled) &&
                                        (!psUpdate.caseset[7].bEnabled) &&
                                        (!psUpdate.caseset[8].bEnabled) &&
                                        (!psUpdate.caseset[9].bEnabled) &&
                                        (!psUpdate.caseset[10].bEnabled) &&
                                        (!psUpdate.caseset[11].bEnabled) &&
                                        (!psUpdate.caseset[12].bEnabled) &&
                                        (!psUpdate.caseset[13].bEnabled) &&
                                        (!psUpdate.caseset[14].bEnabled) &&
                                        (!psUpdate.caseset[15].bEnabled))
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                        break;
                                    }
                                    serialPortUploadNextProtectZone(2);
                                    break;
                                }
                                else
                                {
                                    serialPortUploadProtectZone(2, 3);
                                    break;
                                }
                            //// 区域组三防护区1
                            case 73:
                                if (szSerialPortBufRecDataLong[1] == 0x37)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs3.pfProtectZone1);
                                    fs3.pfProtectZone1.CopyTo(fs3.pfAllProtectZone1, 0);
                                    iProgressValue = 74;
                                    strContent = "读取区域组三防护区2边界";
                                    serialPortUploadProtectZone(3, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(3, 1);
                                }
                                break;
                            //// 区域组三防护区2
                            case 74:
                                if (szSerialPortBufRecDataLong[1] == iInfoSampleCountBit)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs3.pfProtectZone2);
                                    fs3.pfProtectZone2.CopyTo(fs3.pfAllProtectZone2, 0);
                                    if (psUpdate.iOperateMode == 0x00 || psUpdate.iOperateMode == 0x01)
                                    {
                                        if ((!psUpdate.caseset[3].bEnabled) &&
                                            (!psUpdate.caseset[4].bEnabled) &&
                                            (!psUpdate.caseset[5].bEnabled) &&
                                            (!psUpdate.caseset[6].bEnabled) &&
                                            (!psUpdate.caseset[7].bEnabled) &&
                                            (!psUpdate.caseset[8].bEnabled) &&
                                            (!psUpdate.caseset[9].bEnabled) &&
                                            (!psUpdate.caseset[10].bEnabled) &&
                                            (!psUpdate.caseset[11].bEnabled) &&
                                            (!psUpdate.caseset[12].bEnabled) &&
                                            (!psUpdate.caseset[13].bEnabled) &&
                                            (!psUpdate.caseset[14].bEnabled) &&
                                            (!psUpdate.caseset[15].bEnabled))
                                        {
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                            break;
                                        }
                                        serialPortUploadNextProtectZone(3);
                                    }
                                    else
                                    {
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
                            //// 区域组三防护区3
                            case 75:
                                if (szSerialPortBufRecDataLong[1] == 0x39)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs3.pfProtectZone3);
                                    fs3.pfProtectZone3.CopyTo(fs3.pfAllProtectZone3, 0);
                                    if ((!psUpdate.caseset[3].bEnabled) &&
                                        (!psUpdate.caseset[4].bEnabled) &&
                                        (!psUpdate.caseset[5].bEnabled) &&
                                        (!psUpdate.caseset[6].bEnabled) &&
                                        (!psUpdate.caseset[7].bEnabled) &&
                                        (!psUpdate.caseset[8].bEnabled) &&
                                        (!psUpdate.caseset[9].bEnabled) &&
                                        (!psUpdate.caseset[10].bEnabled) &&
                                        (!psUpdate.caseset[11].bEnabled) &&
                                        (!psUpdate.caseset[12].bEnabled) &&
                                        (!psUpdate.caseset[13].bEnabled) &&
                                        (!psUpdate.caseset[14].bEnabled) &&
                                        (!psUpdate.caseset[15].bEnabled))
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                        break;
                                    }
                                    serialPortUploadNextProtectZone(3);
                                    break;
                                }
                                else
                                {
                                    serialPortUploadProtectZone(3, 3);
                                    break;
                                }
                            //// 区域组四防护区1
                            case 76:
                                if (szSerialPortBufRecDataLong[1] == 0x47)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs4.pfProtectZone1);
                                    fs4.pfProtectZone1.CopyTo(fs4.pfAllProtectZone1, 0);
                                    iProgressValue = 77;
                                    strContent = "读取区域组四防护区2边界";
                                    serialPortUploadProtectZone(4, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(4, 1);
                                }
                                break;
                            //// 区域组四防护区2
                            case 77:
                                if (szSerialPortBufRecDataLong[1] == 0x48)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs4.pfProtectZone2);
                                    fs4.pfProtectZone2.CopyTo(fs4.pfAllProtectZone2, 0);
                                    if (psUpdate.iOperateMode == 0x00 || psUpdate.iOperateMode == 0x01)
                                    {
                                        if ((!psUpdate.caseset[4].bEnabled) &&
                                            (!psUpdate.caseset[5].bEnabled) &&
                                            (!psUpdate.caseset[6].bEnabled) &&
                                            (!psUpdate.caseset[7].bEnabled) &&
                                            (!psUpdate.caseset[8].bEnabled) &&
                                            (!psUpdate.caseset[9].bEnabled) &&
                                            (!psUpdate.caseset[10].bEnabled) &&
                                            (!psUpdate.caseset[11].bEnabled) &&
                                            (!psUpdate.caseset[12].bEnabled) &&
                                            (!psUpdate.caseset[13].bEnabled) &&
                                            (!psUpdate.caseset[14].bEnabled) &&
                                            (!psUpdate.caseset[15].bEnabled))
                                        {
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                            break;
                                        }
                                        serialPortUploadNextProtectZone(4);
                                    }
                                    else
                                    {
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
                            //// 区域组四防护区3
                            case 78:
                                if (szSerialPortBufRecDataLong[1] == 0x49)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs4.pfProtectZone3);
                                    fs4.pfProtectZone3.CopyTo(fs4.pfAllProtectZone3, 0);
                                    if ((!psUpdate.caseset[4].bEnabled) &&
                                        (!psUpdate.caseset[5].bEnabled) &&
                                        (!psUpdate.caseset[6].bEnabled) &&
                                        (!psUpdate.caseset[7].bEnabled) &&
                                        (!psUpdate.caseset[8].bEnabled) &&
                                        (!psUpdate.caseset[9].bEnabled) &&
                                        (!psUpdate.caseset[10].bEnabled) &&
                                        (!psUpdate.caseset[11].bEnabled) &&
                                        (!psUpdate.caseset[12].bEnabled) &&
                                        (!psUpdate.caseset[13].bEnabled) &&
                                        (!psUpdate.caseset[14].bEnabled) &&
                                        (!psUpdate.caseset[15].bEnabled))
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                        break;
                                    }
                                    serialPortUploadNextProtectZone(4);
                                    break;
                                }
                                else
                                {
                                    serialPortUploadProtectZone(4, 3);
                                    break;
                                }
                            //// 区域组五防护区1
                            case 79:
                                if (szSerialPortBufRecDataLong[1] == 0x57)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs5.pfProtectZone1);
                                    fs5.pfProtectZone1.CopyTo(fs5.pfAllProtectZone1, 0);
                                    iProgressValue = 80;
                                    strContent = "读取区域组五防护区2边界";
                                    serialPortUploadProtectZone(5, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(5, 1);
                                }
                                break;
                            //// 区域组五防护区2
                            case 80:
                                if (szSerialPortBufRecDataLong[1] == 0x58)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs5.pfProtectZone2);
                                    fs5.pfProtectZone2.CopyTo(fs5.pfAllProtectZone2, 0);
                                    if (psUpdate.iOperateMode == 0x00 || psUpdate.iOperateMode == 0x01)
                                    {
                                        if ((!psUpdate.caseset[5].bEnabled) &&
                                            (!psUpdate.caseset[6].bEnabled) &&
                                            (!psUpdate.caseset[7].bEnabled) &&
                                            (!psUpdate.caseset[8].bEnabled) &&
                                            (!psUpdate.caseset[9].bEnabled) &&
                                            (!psUpdate.caseset[10].bEnabled) &&
                                            (!psUpdate.caseset[11].bEnabled) &&
                                            (!psUpdate.caseset[12].bEnabled) &&
                                            (!psUpdate.caseset[13].bEnabled) &&
                                            (!psUpdate.caseset[14].bEnabled) &&
                                            (!psUpdate.caseset[15].bEnabled))
                                        {
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                            break;
                                        }
                                        serialPortUploadNextProtectZone(5);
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
                            //// 区域组五防护区3
                            case 81:
                                if (szSerialPortBufRecDataLong[1] == 0x59)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs5.pfProtectZone3);
                                    fs5.pfProtectZone3.CopyTo(fs5.pfAllProtectZone3, 0);
                                    if ((!psUpdate.caseset[5].bEnabled) &&
                                        (!psUpdate.caseset[6].bEnabled) &&
                                        (!psUpdate.caseset[7].bEnabled) &&
                                        (!psUpdate.caseset[8].bEnabled) &&
                                        (!psUpdate.caseset[9].bEnabled) &&
                                        (!psUpdate.caseset[10].bEnabled) &&
                                        (!psUpdate.caseset[11].bEnabled) &&
                                        (!psUpdate.caseset[12].bEnabled) &&
                                        (!psUpdate.caseset[13].bEnabled) &&
                                        (!psUpdate.caseset[14].bEnabled) &&
                                        (!psUpdate.caseset[15].bEnabled))
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                        break;
                                    }
                                    serialPortUploadNextProtectZone(5);
                                    break;
                                }
                                else
                                {
                                    serialPortUploadProtectZone(5, 3);
                                    break;
                                }
                            //// 区域组六防护区1
                            case 82:
                                if (szSerialPortBufRecDataLong[1] == 0x67)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs6.pfProtectZone1);
                                    fs6.pfProtectZone1.CopyTo(fs6.pfAllProtectZone1, 0);
                                    iProgressValue = 83;
                                    strContent = "读取区域组六防护区2边界";
                                    serialPortUploadProtectZone(6, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(6, 1);
                                }
                                break;
                            //// 区域组六防护区2
                            case 83:
                                if (szSerialPortBufRecDataLong[1] == 0x68)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs6.pfProtectZone2);
                                    fs6.pfProtectZone2.CopyTo(fs6.pfAllProtectZone2, 0);
                                    if (psUpdate.iOperateMode == 0x00 || psUpdate.iOperateMode == 0x01)
                                    {
                                        if ((!psUpdate.caseset[6].bEnabled) &&
                                            (!psUpdate.caseset[7].bEnabled) &&
                                            (!psUpdate.caseset[8].bEnabled) &&
                                            (!psUpdate.caseset[9].bEnabled) &&
                                            (!psUpdate.caseset[10].bEnabled) &&
                                            (!psUpdate.caseset[11].bEnabled) &&
                                            (!psUpdate.caseset[12].bEnabled) &&
                                            (!psUpdate.caseset[13].bEnabled) &&
                                            (!psUpdate.caseset[14].bEnabled) &&
                                            (!psUpdate.caseset[15].bEnabled))
                                        {
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                            break;
                                        }
                                        serialPortUploadNextProtectZone(6);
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
                            //// 区域组六防护区3
                            case 84:
                                if (szSerialPortBufRecDataLong[1] == 0x69)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs6.pfProtectZone3);
                                    fs6.pfProtectZone3.CopyTo(fs6.pfAllProtectZone3, 0);
                                    if ((!psUpdate.caseset[6].bEnabled) &&
                                        (!psUpdate.caseset[7].bEnabled) &&
                                        (!psUpdate.caseset[8].bEnabled) &&
                                        (!psUpdate.caseset[9].bEnabled) &&
                                        (!psUpdate.caseset[10].bEnabled) &&
                                        (!psUpdate.caseset[11].bEnabled) &&
                                        (!psUpdate.caseset[12].bEnabled) &&
                                        (!psUpdate.caseset[13].bEnabled) &&
                                        (!psUpdate.caseset[14].bEnabled) &&
                                        (!psUpdate.caseset[15].bEnabled))
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                        break;
                                    }
                                    serialPortUploadNextProtectZone(6);
                                    break;
                                }
                                else
                                {
                                    serialPortUploadProtectZone(6, 3);
                                    break;
                                }
                            //// 区域组七防护区1
                            case 85:
                                if (szSerialPortBufRecDataLong[1] == 0x76)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs7.pfProtectZone1);
                                    fs7.pfProtectZone1.CopyTo(fs7.pfAllProtectZone1, 0);
                                    iProgressValue = 86;
                                    strContent = "读取区域组七防护区2边界";
                                    serialPortUploadProtectZone(7, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(7, 1);
                                }
                                break;
                            //// 区域组七防护区2
                            case 86:
                                if (szSerialPortBufRecDataLong[1] == 0x78)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs7.pfProtectZone2);
                                    fs7.pfProtectZone2.CopyTo(fs7.pfAllProtectZone2, 0);
                                    if (psUpdate.iOperateMode == 0x00 || psUpdate.iOperateMode == 0x01)
                                    {
                                        if ((!psUpdate.caseset[7].bEnabled) &&
                                            (!psUpdate.caseset[8].bEnabled) &&
                                            (!psUpdate.caseset[9].bEnabled) &&
                                            (!psUpdate.caseset[10].bEnabled) &&
                                            (!psUpdate.caseset[11].bEnabled) &&
                                            (!psUpdate.caseset[12].bEnabled) &&
                                            (!psUpdate.caseset[13].bEnabled) &&
                                            (!psUpdate.caseset[14].bEnabled) &&
                                            (!psUpdate.caseset[15].bEnabled))
                                        {
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                            break;
                                        }
                                        serialPortUploadNextProtectZone(7);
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
                            //// 区域组七防护区3
                            case 87:
                                if (szSerialPortBufRecDataLong[1] == 0x79)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs7.pfProtectZone3);
                                    fs7.pfProtectZone3.CopyTo(fs7.pfAllProtectZone3, 0);
                                    if ((!psUpdate.caseset[7].bEnabled) &&
                                        (!psUpdate.caseset[8].bEnabled) &&
                                        (!psUpdate.caseset[9].bEnabled) &&
                                        (!psUpdate.caseset[10].bEnabled) &&
                                        (!psUpdate.caseset[11].bEnabled) &&
                                        (!psUpdate.caseset[12].bEnabled) &&
                                        (!psUpdate.caseset[13].bEnabled) &&
                                        (!psUpdate.caseset[14].bEnabled) &&
                                        (!psUpdate.caseset[15].bEnabled))
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                        break;
                                    }
                                    serialPortUploadNextProtectZone(7);
                                    break;
                                }
                                else
                                {
                                    serialPortUploadProtectZone(7, 3);
                                    break;
                                }
                            //// 区域组八防护区1
                            case 88:
                                if (szSerialPortBufRecDataLong[1] == 0x87)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs8.pfProtectZone1);
                                    fs8.pfProtectZone1.CopyTo(fs8.pfAllProtectZone1, 0);
                                    iProgressValue = 89;
                                    strContent = "读取区域组八防护区2边界";
                                    serialPortUploadProtectZone(8, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(8, 1);
                                }
                                break;
                            //// 区域组八防护区2
                            case 89:
                                if (szSerialPortBufRecDataLong[1] == 0x88)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs8.pfProtectZone2);
                                    fs8.pfProtectZone2.CopyTo(fs8.pfAllProtectZone2, 0);
                                    if (psUpdate.iOperateMode == 0x00 || psUpdate.iOperateMode == 0x01)
                                    {
                                        if ((!psUpdate.caseset[8].bEnabled) &&
                                            (!psUpdate.caseset[9].bEnabled) &&
                                            (!psUpdate.caseset[10].bEnabled) &&
                                            (!psUpdate.caseset[11].bEnabled) &&
                                            (!psUpdate.caseset[12].bEnabled) &&
                                            (!psUpdate.caseset[13].bEnabled) &&
                                            (!psUpdate.caseset[14].bEnabled) &&
                                            (!psUpdate.caseset[15].bEnabled))
                                        {
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                            break;
                                        }
                                        serialPortUploadNextProtectZone(8);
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
                            //// 区域组八防护区3
                            case 90:
                                if (szSerialPortBufRecDataLong[1] == 0x89)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs8.pfProtectZone3);
                                    fs8.pfProtectZone3.CopyTo(fs8.pfAllProtectZone3, 0);
                                    if ((!psUpdate.caseset[8].bEnabled) &&
                                        (!psUpdate.caseset[9].bEnabled) &&
                                        (!psUpdate.caseset[10].bEnabled) &&
                                        (!psUpdate.caseset[11].bEnabled) &&
                                        (!psUpdate.caseset[12].bEnabled) &&
                                        (!psUpdate.caseset[13].bEnabled) &&
                                        (!psUpdate.caseset[14].bEnabled) &&
                                        (!psUpdate.caseset[15].bEnabled))
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                        break;
                                    }
                                    serialPortUploadNextProtectZone(8);
                                    break;
                                }
                                else
                                {
                                    serialPortUploadProtectZone(8, 3);
                                    break;
                                }
                            //// 区域组九防护区1
                            case 91:
                                if (szSerialPortBufRecDataLong[1] == 0x97)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs9.pfProtectZone1);
                                    fs9.pfProtectZone1.CopyTo(fs9.pfAllProtectZone1, 0);
                                    iProgressValue = 92;
                                    strContent = "读取区域组九防护区2边界";
                                    serialPortUploadProtectZone(9, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(9, 1);
                                }
                                break;
                            //// 区域组九防护区2
                            case 92:
                                if (szSerialPortBufRecDataLong[1] == 0x98)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs9.pfProtectZone2);
                                    fs9.pfProtectZone2.CopyTo(fs9.pfAllProtectZone2, 0);
                                    if (psUpdate.iOperateMode == 0x00 || psUpdate.iOperateMode == 0x01)
                                    {
                                        if ((!psUpdate.caseset[9].bEnabled) &&
                                            (!psUpdate.caseset[10].bEnabled) &&
                                            (!psUpdate.caseset[11].bEnabled) &&
                                            (!psUpdate.caseset[12].bEnabled) &&
                                            (!psUpdate.caseset[13].bEnabled) &&
                                            (!psUpdate.caseset[14].bEnabled) &&
                                            (!psUpdate.caseset[15].bEnabled))
                                        {
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                            break;
                                        }
                                        serialPortUploadNextProtectZone(9);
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
                            //// 区域组九防护区3
                            case 93:
                                if (szSerialPortBufRecDataLong[1] == 0x99)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs9.pfProtectZone3);
                                    fs9.pfProtectZone3.CopyTo(fs9.pfAllProtectZone3, 0);
                                    if ((!psUpdate.caseset[9].bEnabled) &&
                                        (!psUpdate.caseset[10].bEnabled) &&
                                        (!psUpdate.caseset[11].bEnabled) &&
                                        (!psUpdate.caseset[12].bEnabled) &&
                                        (!psUpdate.caseset[13].bEnabled) &&
                                        (!psUpdate.caseset[14].bEnabled) &&
                                        (!psUpdate.caseset[15].bEnabled))
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                        break;
                                    }
                                    serialPortUploadNextProtectZone(9);
                                    break;
                                }
                                else
                                {
                                    serialPortUploadProtectZone(9, 3);
                                    break;
                                }

                            //// 区域组十防护区1
                            case 94:
                                if (szSerialPortBufRecDataLong[1] == 0x93)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs10.pfProtectZone1);
                                    fs10.pfProtectZone1.CopyTo(fs10.pfAllProtectZone1, 0);
                                    iProgressValue = 95;
                                    strContent = "读取区域组十防护区2边界";
                                    serialPortUploadProtectZone(10, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(10, 1);
                                }
                                break;
                            //// 区域组十防护区2
                            case 95:
                                if (szSerialPortBufRecDataLong[1] == 0x94)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs10.pfProtectZone2);
                                    fs10.pfProtectZone2.CopyTo(fs10.pfAllProtectZone2, 0);
                                    if (psUpdate.iOperateMode == 0x00 || psUpdate.iOperateMode == 0x01)
                                    {
                                        if ((!psUpdate.caseset[10].bEnabled) &&
                                            (!psUpdate.caseset[11].bEnabled) &&
                                            (!psUpdate.caseset[12].bEnabled) &&
                                            (!psUpdate.caseset[13].bEnabled) &&
                                            (!psUpdate.caseset[14].bEnabled) &&
                                            (!psUpdate.caseset[15].bEnabled))
                                        {
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                            break;
                                        }
                                        serialPortUploadNextProtectZone(10);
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
                            //// 区域组十防护区3
                            case 96:
                                if (szSerialPortBufRecDataLong[1] == 0x96)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs10.pfProtectZone3);
                                    fs10.pfProtectZone3.CopyTo(fs10.pfAllProtectZone3, 0);
                                    if ((!psUpdate.caseset[10].bEnabled) &&
                                        (!psUpdate.caseset[11].bEnabled) &&
                                        (!psUpdate.caseset[12].bEnabled) &&
                                        (!psUpdate.caseset[13].bEnabled) &&
                                        (!psUpdate.caseset[14].bEnabled) &&
                                        (!psUpdate.caseset[15].bEnabled))
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                        break;
                                    }
                                    serialPortUploadNextProtectZone(10);
                                    break;
                                }
                                else
                                {
                                    serialPortUploadProtectZone(10, 3);
                                    break;
                                }
                            //// 区域组十一防护区1
                            case 97:
                                if (szSerialPortBufRecDataLong[1] == 0xB7)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs11.pfProtectZone1);
                                    fs11.pfProtectZone1.CopyTo(fs11.pfAllProtectZone1, 0);
                                    iProgressValue = 98;
                                    strContent = "读取区域组十一防护区2边界";
                                    serialPortUploadProtectZone(11, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(11, 1);
                                }
                                break;
                            //// 区域组十一防护区2
                            case 98:
                                if (szSerialPortBufRecDataLong[1] == 0xB8)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs11.pfProtectZone2);
                                    fs11.pfProtectZone2.CopyTo(fs11.pfAllProtectZone2, 0);
                                    if (psUpdate.iOperateMode == 0x00 || psUpdate.iOperateMode == 0x01)
                                    {
                                        if ((!psUpdate.caseset[11].bEnabled) &&
                                            (!psUpdate.caseset[12].bEnabled) &&
                                            (!psUpdate.caseset[13].bEnabled) &&
                                            (!psUpdate.caseset[14].bEnabled) &&
                                            (!psUpdate.caseset[15].bEnabled))
                                        {
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                            break;
                                        }
                                        serialPortUploadNextProtectZone(11);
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
                            //// 区域组十一防护区3
                            case 99:
                                if (szSerialPortBufRecDataLong[1] == 0xB9)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs11.pfProtectZone3);
                                    fs11.pfProtectZone3.CopyTo(fs11.pfAllProtectZone3, 0);
                                    if ((!psUpdate.caseset[11].bEnabled) &&
                                        (!psUpdate.caseset[12].bEnabled) &&
                                        (!psUpdate.caseset[13].bEnabled) &&
                                        (!psUpdate.caseset[14].bEnabled) &&
                                        (!psUpdate.caseset[15].bEnabled))
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                        break;
                                    }
                                    serialPortUploadNextProtectZone(11);
                                    break;
                                }
                                else
                                {
                                    serialPortUploadProtectZone(11, 3);
                                    break;
                                }
                            //// 区域组十二防护区1
                            case 100:
                                if (szSerialPortBufRecDataLong[1] == 0xC7)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs12.pfProtectZone1);
                                    fs12.pfProtectZone1.CopyTo(fs12.pfAllProtectZone1, 0);
                                    iProgressValue = 101;
                                    strContent = "读取区域组十二防护区2边界";
                                    serialPortUploadProtectZone(12, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(12, 1);
                                }
                                break;
                            //// 区域组十二防护区2
                            case 101:
                                if (szSerialPortBufRecDataLong[1] == 0xC8)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs12.pfProtectZone2);
                                    fs12.pfProtectZone2.CopyTo(fs12.pfAllProtectZone2, 0);
                                    if (psUpdate.iOperateMode == 0x00 || psUpdate.iOperateMode == 0x01)
                                    {
                                        if ((!psUpdate.caseset[12].bEnabled) &&
                                            (!psUpdate.caseset[13].bEnabled) &&
                                            (!psUpdate.caseset[14].bEnabled) &&
                                            (!psUpdate.caseset[15].bEnabled))
                                        {
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                            break;
                                        }
                                        serialPortUploadNextProtectZone(12);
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
                            //// 区域组十二防护区3
                            case 102:
                                if (szSerialPortBufRecDataLong[1] == 0xC9)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs12.pfProtectZone3);
                                    fs12.pfProtectZone3.CopyTo(fs12.pfAllProtectZone3, 0);
                                    if ((!psUpdate.caseset[12].bEnabled) &&
                                        (!psUpdate.caseset[13].bEnabled) &&
                                        (!psUpdate.caseset[14].bEnabled) &&
                                        (!psUpdate.caseset[15].bEnabled))
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                        break;
                                    }
                                    serialPortUploadNextProtectZone(12);
                                    break;
                                }
                                else
                                {
                                    serialPortUploadProtectZone(12, 3);
                                    break;
                                }
                            //// 区域组十三防护区1
                            case 103:
                                if (szSerialPortBufRecDataLong[1] == 0xD7)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs13.pfProtectZone1);
                                    fs13.pfProtectZone1.CopyTo(fs13.pfAllProtectZone1, 0);
                                    iProgressValue = 104;
                                    strContent = "读取区域组十三防护区2边界";
                                    serialPortUploadProtectZone(13, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(13, 1);
                                }
                                break;
                            //// 区域组十三防护区2
                            case 104:
                                if (szSerialPortBufRecDataLong[1] == 0xD8)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs13.pfProtectZone2);
                                    fs13.pfProtectZone2.CopyTo(fs13.pfAllProtectZone2, 0);
                                    if (psUpdate.iOperateMode == 0x00 || psUpdate.iOperateMode == 0x01)
                                    {
                                        if ((!psUpdate.caseset[13].bEnabled) &&
                                            (!psUpdate.caseset[14].bEnabled) &&
                                            (!psUpdate.caseset[15].bEnabled))
                                        {
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                            break;
                                        }
                                        serialPortUploadNextProtectZone(13);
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
                            //// 区域组十三防护区3
                            case 105:
                                if (szSerialPortBufRecDataLong[1] == 0xD9)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs13.pfProtectZone3);
                                    fs13.pfProtectZone3.CopyTo(fs13.pfAllProtectZone3, 0);
                                    if ((!psUpdate.caseset[13].bEnabled) &&
                                        (!psUpdate.caseset[14].bEnabled) &&
                                        (!psUpdate.caseset[15].bEnabled))
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                        break;
                                    }
                                    serialPortUploadNextProtectZone(13);
                                    break;
                                }
                                else
                                {
                                    serialPortUploadProtectZone(13, 3);
                                    break;
                                }
                            //// 区域组十四防护区1
                            case 106:
                                if (szSerialPortBufRecDataLong[1] == 0xE7)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs14.pfProtectZone1);
                                    fs14.pfProtectZone1.CopyTo(fs14.pfAllProtectZone1, 0);
                                    iProgressValue = 107;
                                    strContent = "读取区域组十四防护区2边界";
                                    serialPortUploadProtectZone(14, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(14, 1);
                                }
                                break;
                            //// 区域组十四防护区2
                            case 107:
                                if (szSerialPortBufRecDataLong[1] == 0xE8)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs14.pfProtectZone2);
                                    fs14.pfProtectZone2.CopyTo(fs14.pfAllProtectZone2, 0);
                                    if (psUpdate.iOperateMode == 0x00 || psUpdate.iOperateMode == 0x01)
                                    {
                                        if ((!psUpdate.caseset[14].bEnabled) &&
                                            (!psUpdate.caseset[15].bEnabled))
                                        {
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                            break;
                                        }
                                        serialPortUploadNextProtectZone(14);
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
                            //// 区域组十四防护区3
                            case 108:
                                if (szSerialPortBufRecDataLong[1] == 0xE9)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs14.pfProtectZone3);
                                    fs14.pfProtectZone3.CopyTo(fs14.pfAllProtectZone3, 0);
                                    if ((!psUpdate.caseset[14].bEnabled) &&
                                        (!psUpdate.caseset[15].bEnabled))
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                        break;
                                    }
                                    serialPortUploadNextProtectZone(14);
                                    break;
                                }
                                else
                                {
                                    serialPortUploadProtectZone(14, 3);
                                    break;
                                }
                            //// 区域组十五防护区1
                            case 109:
                                if (szSerialPortBufRecDataLong[1] == 0xF7)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs15.pfProtectZone1);
                                    fs15.pfProtectZone1.CopyTo(fs15.pfAllProtectZone1, 0);
                                    iProgressValue = 110;
                                    strContent = "读取区域组十五防护区2边界";
                                    serialPortUploadProtectZone(15, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(15, 1);
                                }
                                break;
                            //// 区域组十五防护区2
                            case 110:
                                if (szSerialPortBufRecDataLong[1] == 0xF8)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs15.pfProtectZone2);
                                    fs15.pfProtectZone2.CopyTo(fs15.pfAllProtectZone2, 0);
                                    if (psUpdate.iOperateMode == 0x00 || psUpdate.iOperateMode == 0x01)
                                    {
                                        if ((!psUpdate.caseset[15].bEnabled))
                                        {
                                            strContent = "读取配置完成！";
                                            strTranslateResult = "读取配置完成！";
                                            iProgressValue = 114;
                                            bDone = true;
                                            iCommunictionMode = 2;
                                            break;
                                        }
                                        iProgressValue = 112;
                                        strContent = "读取区域组十六防护区1边界";
                                        serialPortUploadProtectZone(16, 1);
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
                            //// 区域组十五防护区3
                            case 111:
                                if (szSerialPortBufRecDataLong[1] == 0xF9)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs15.pfProtectZone3);
                                    fs15.pfProtectZone3.CopyTo(fs15.pfAllProtectZone3, 0);
                                    if ((!psUpdate.caseset[15].bEnabled))
                                    {
                                        strContent = "读取配置完成！";
                                        strTranslateResult = "读取配置完成！";
                                        iProgressValue = 114;
                                        bDone = true;
                                        iCommunictionMode = 2;
                                        break;
                                    }

                                    iProgressValue = 112;
                                    strContent = "读取区域组十六防护区1边界";
                                    serialPortUploadProtectZone(16, 1);
                                    break;
                                }
                                else
                                {
                                    serialPortUploadProtectZone(15, 3);
                                    break;
                                }
                            //// 区域组十六防护区1
                            case 112:
                                if (szSerialPortBufRecDataLong[1] == 0x07)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs16.pfProtectZone1);
                                    fs16.pfProtectZone1.CopyTo(fs16.pfAllProtectZone1, 0);
                                    iProgressValue = 113;
                                    strContent = "读取区域组十六防护区2边界";
                                    serialPortUploadProtectZone(16, 2);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(16, 1);
                                }
                                break;
                            //// 区域组十六防护区2
                            case 113:
                                if (szSerialPortBufRecDataLong[1] == 0x08)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs16.pfProtectZone2);
                                    fs16.pfProtectZone2.CopyTo(fs16.pfAllProtectZone2, 0);
                                    if (psUpdate.iOperateMode == 0x00 || psUpdate.iOperateMode == 0x01)
                                    {
                                        strContent = "读取配置完毕";
                                        strTranslateResult = "读取配置完成！";
                                        bDone = true;
                                        iCommunictionMode = 2;
                                        break;
                                    }
                                    iProgressValue = 114;
                                    strContent = "读取区域组十六防护区3边界";
                                    serialPortUploadProtectZone(16, 3);
                                }
                                else
                                {
                                    serialPortUploadProtectZone(16, 2);
                                }
                                break;
                            //// 区域组十六防护区3
                            case 114:
                                if (szSerialPortBufRecDataLong[1] == 0x09)
                                {
                                    serialPortGetProtectBoundary(szSerialPortBufRecDataLong, fs16.pfProtectZone3);
                                    fs16.pfProtectZone3.CopyTo(fs16.pfAllProtectZone3, 0);
                                    strContent = "读取配置完毕";
                                    strTranslateResult = "读取配置完成！";
                                    bDone = true;
                                    iCommunictionMode = 2;
                                    break;
                                }
                                else
                                {
                                    serialPortUploadProtectZone(16, 3);
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                    else
                    {
                        serialPort1.DiscardInBuffer();
                        serialPort1.DiscardOutBuffer();
                        serialPort1.Write(bsnd, 0, 8);
                    }
                }
            }
            catch
            {
                bDone = true;
                strTranslateResult = "读取配置异常！";
                iCommunictionMode = 2;
            }
        }
    }
}
