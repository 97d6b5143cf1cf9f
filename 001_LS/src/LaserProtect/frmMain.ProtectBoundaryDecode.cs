/*
 * Converts a received byte buffer of zone distances into Cartesian boundary points, one per
 * angular step, written in place into the caller's array.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LaserProtect
{
    public partial class frmMain : Form
    {
        private void serialPortGetProtectBoundary(byte[] bDatasHaveRead, PointF[] pZoneBoundary)
        {
            int num = 0;
            double num2 = 0.0;
            for (int i = 0; i < Program.iPointCount; i++)
            {
                // Each distance is a big-endian pair after two leading bytes, so bytes 0x01, 0x2C
                // give 300.
                num = (int)(bDatasHaveRead[2 * i + 2] * 256 + bDatasHaveRead[2 * i + 3]);
                // Angles start at -45 degrees and step by the angular resolution, then are
                // converted to radians.
                num2 = (i * Program.dProAngRes - 45.0) * 3.1415926535897931 / 180.0;
                pZoneBoundary[i] = new PointF((float)((double)num * System.Math.Cos(num2)), (float)((double)num * System.Math.Sin(num2)));
            }
        }
    }
}
