/*
 * Starts the Windows Forms application on frmMain(170) and holds shared values for the whole
 * program: login name and password, scan angle and point-count settings, and laser and LED zone
 * distances.
 */
using System;
using System.Windows.Forms;

namespace LS
{
    static class Program
    {
        public static string strUserName = "Admin";
        public static string strPassword = "";

        public const double dStartAngle = 45;//起始角度
        public const double dEndAngle = 225;//终止角度

        /// <summary>
        /// ProjectSerialize sizes every zone array from this value when it is constructed; 811
        /// points at dAngleResolution's 1/3 degree step span 810 × 1/3 = 270 degrees, the same
        /// width as ProjectSerialize's default dStart -45 to dEnd 225.
        /// </summary>
        public static int iPointCount = 811;       //测试数据总个数

        public const double dLaserZone1Distance = 1000;
        public const double dLaserZone2Distance = 2000;
        public const double dLaserZone3Distance = 3000;
        public const double dLedZone1Distance = 300;
        public const double dLedZone2Distance = 600;

        public static double dAngleResolution = 0.3333333333333333;

        /// <summary>
        /// 设备类型（与 iDeviceType 比较）
        /// </summary>
        public enum DeviceType { 钢索599 = 599 }

        /// <summary>
        /// 程序入口
        /// </summary>
        [STAThread]
        static void Main()
        {

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain(170));
        }
    }
}
