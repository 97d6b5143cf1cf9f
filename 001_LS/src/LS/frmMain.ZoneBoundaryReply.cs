/*
 * Converts a reply of big-endian distance pairs into Cartesian boundary points, written into the
 * caller's array.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Net.Sockets;
using System.Media;
using System.Runtime.Remoting.Contexts;


namespace LS
{
    public partial class frmMain : Form
    {
        private void serialPortGetProtectBoundary(byte[] bDatasHaveRead, PointF[] pZoneBoundary)
        {
            int i, iDistance;
            double dAngle;
            for (i = 0; i < Program.iPointCount; i++)
            {
                // Point i reads bytes 2i+2 and 2i+3, high byte first, so bytes 1 and 44 give 300.
                iDistance = bDatasHaveRead[2 * i + 2] * 256 + bDatasHaveRead[2 * i + 3];
                // The sweep starts at -45 degrees and steps by the angle resolution, so point 0
                // lies at -45.
                dAngle = ((double)i * Program.dAngleResolution - 45.0) * Math.PI / 180.0; //DEG 转化为 RAD
                pZoneBoundary[i] = new PointF((float)(iDistance * Math.Cos(dAngle)), (float)(iDistance * Math.Sin(dAngle)));
            }
        }
    }
}
