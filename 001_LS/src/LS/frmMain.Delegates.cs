/*
 * Nested types used by frmMain: a serializable user record, a native header layout, delegate types
 * and two point-holding structs.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace LS
{
    public partial class frmMain
    {
		[Serializable]
		public class Adminuser : Object
        {
            public String User = "管理员";
            public String password = "<password>";
        }

        /// <summary>
        /// Sequential layout for marshalling: three 32-bit fields followed by an inline
        /// 20-character string buffer (ByValTStr, SizeConst 20).
        /// </summary>
        private struct DEV_BROADCAST_HDR
        {
			public uint dbch_size;
            public uint dbch_devicetype;
            public uint dbch_reserved;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public String dbcp_name;
        }

        public delegate Boolean DelegateWithReturnValue();
        public delegate void DelegateWithoutParameter();
        /// <summary>
        /// Because this struct holds array references, a copy shares the same point arrays, and
        /// changing array elements through one copy is seen through the other.
        /// </summary>
        public struct EditStep
        {
            public PointF[] pProtect;
            public PointF[] pAlarm;
            public PointF[] pProtect3;
            public Int32 iCurrentField;
            public Int32 iFieldSelected;
        }
        public struct Selectedpoint
        {
			public Int32 id;
            public PointF p;
        }
        public delegate void myDedegateControl();
    }
}
