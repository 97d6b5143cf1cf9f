/*
 * Groups small helpers for the main form that reset its tools through InitTools after setup,
 * disconnection or communication errors, repaint picMain and fill the angle list. Error paths
 * disable timer1 before resetting and showing a message, and CommErrorState carries an exception
 * and its owning form to run those same steps.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace LaserProtect
{
    public partial class frmMain : Form
    {
        private void InvokeInitTools()
		{
			InitTools();
		}

		private void HandleCommError()
		{
			timer1.Enabled = false;
			InitTools();
			MessageBox.Show("通信异常！");
		}

		private void FillAngleList()
		{
			listView1.Items.Clear();
			double angle = 0.0;
			for (int i = 0; i < Program.iPointCount; i++)
			{
				// Angles start at -45 and step by Program.dDataAngRes; with a step of 0.5, i = 3
				// gives -43.5.
				angle = (-45.0 + (i * Program.dDataAngRes));
				ListViewItem v = new ListViewItem(angle.ToString("0.0"));
				if ((i % 2) == 1)
				{
					v.BackColor = Color.LightGreen;
				}
				// Two empty subitems give each row cells for its further columns.
				v.SubItems.Add("");
				v.SubItems.Add("");
				listView1.Items.Add(v);
			}
			InitTools();
		}

		private void RefreshPicture()
		{
			picMain.Invalidate();
		}

		private void RestoreTools()
		{
			InitTools();
		}

		private void HandleDisconnected()
		{
			InitTools();
			MessageBox.Show("连接已断开！");
		}

        private sealed class CommErrorState : Object
        {
            public Exception ex;
            public frmMain owner;
            public CommErrorState()
            {
            }
            /// <summary>
            /// Both ex and owner must be set before this runs.
            /// </summary>
            internal void ShowCommError()
			{
				owner.timer1.Enabled = false;
				owner.InitTools();
				MessageBox.Show(ex.Message);
			}

		}
        private delegate void ChangeTitleHandle(String nValue);

        protected struct DEV_BROADCAST_PORT_Fixed
        {
            public uint dbcp_size;
            public uint dbcp_devicetype;
            public uint dbcp_reserved;
        }
        private delegate Boolean IncreaseHandle(Int32 nValue);

    }
}
