/*
 * Holds a project's device, zone and switching-case settings as one serializable object, and
 * computes a 16-bit CRC for byte packets. The constructor fills sixteen named field groups, each
 * with six PointF arrays sized from Program.iPointCount, and sixteen cases of which only the first
 * starts enabled. ProjectSerializeBinder limits which types a saved project may load into, mapping
 * names containing LaserProtect onto LS. DoCheckSum returns the two CRC bytes for a whole packet,
 * low byte first, and CheckRecieve recomputes that CRC over a frame whose length byte sits at
 * index 2 and compares it with the two bytes after the data.
 */
using System;
using System.Drawing;
using System.Collections;

namespace LS
{
    #region 本地化的序列器绑定

    /// <summary>
    /// Deserialization binder. Type names containing "LaserProtect" have it replaced with "LS" and
    /// are resolved by type name alone; all other names are resolved with their recorded assembly.
    /// A name that does not resolve ends the read with a SerializationException.
    /// </summary>
    public class ProjectSerializeBinder :
        System.Runtime.Serialization.SerializationBinder
    {
        /// <summary>
        /// Called by the formatter once per type name in the stream; the type returned is the one
        /// it builds, so the mapping below must land on a type whose fields match what was saved.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type typeToDeserialize = null;

            String currentAssembly =
                System.Reflection.Assembly.GetExecutingAssembly().FullName;

            // Example: a stored LaserProtect.FieldSet becomes LS.FieldSet and, having no assembly
            // part, is looked up by Type.GetType in this assembly and the core library only; every
            // other name keeps the assembly recorded in the stream.
            if (typeName.IndexOf("LaserProtect") != -1)
            {
                // Replace changes every occurrence, including any inside generic type arguments of
                // the name.
                typeName = typeName.Replace("LaserProtect", "LS");
                typeToDeserialize = System.Type.GetType(typeName);
            }
            else
                typeToDeserialize = Type.GetType(String.Format(
                "{0}, {1}", typeName, assemblyName));
            // A project file may only hold this program's types, System.Drawing's, and mscorlib's
            // plain values and collections; any other type ends the read.
            if (typeToDeserialize == null || !IsProjectType(typeToDeserialize))
                throw new System.Runtime.Serialization.SerializationException("不支持的类型：" + typeName);
            return typeToDeserialize;

        }

        /// <summary>
        /// Arrays are judged by their element type, recursing once per nesting level, so PointF[]
        /// passes because PointF lives in the same assembly as Color.
        /// </summary>
        private static bool IsProjectType(Type t)
        {
            if (t.IsArray)
                return IsProjectType(t.GetElementType());
            // Any non-delegate type from this assembly or from Color's assembly is accepted,
            // whatever its namespace.
            if (t.Assembly == typeof(ProjectSerialize).Assembly || t.Assembly == typeof(Color).Assembly)
                return !typeof(Delegate).IsAssignableFrom(t);
            // From the core library only primitives, string and types directly in
            // System.Collections pass: ArrayList and double do, while decimal and DateTime (not
            // primitive) and List<T> (namespace System.Collections.Generic) are refused; types
            // from any other assembly are refused as well.
            return t.Assembly == typeof(object).Assembly && (t.IsPrimitive || t == typeof(string) || t.Namespace == "System.Collections");
        }
    }

    #endregion
   
    /// <summary>
    /// Each instance field is part of the serialized form, so renaming a field or changing its type
    /// changes how saved projects load back, and a new field's type must also pass
    /// ProjectSerializeBinder.IsProjectType when read through that binder.
    /// </summary>
    [Serializable()]
    public class ProjectSerialize
    {
        public string sDeviceDescription = "LSPD-LS";    //设备描述
        public int iDeviceType = 170;                   //产品型号
        public int iOperateMode = 0;                                    //当前监控模式 0是禁止1是安全
        public double dStart = -45;
        public double dEnd = 225;
        public int iX0 = 0;
        public int iY0 = 20;
        public double dRadiusDead = 5;                               //盲区
        public int iGridWidth = 50;                                    //格子宽度
        public int iGridWidthReal = 200;
        public Color colorGrid = Color.Gray;

        public string strName = ("LSPD");

        public Resolution resolution;

        /// <summary>
        /// Not changed by the constructor, which puts sixteen groups into alFieldSets; the two
        /// values are independent here.
        /// </summary>
        public int iFieldCount = 0;                                    //监控分区个数
        /// <summary>
        /// Untyped list: items come back as object and need a cast to FieldSet; order follows the
        /// constructor, with group one at index 0.
        /// </summary>
        public ArrayList alFieldSets;                                 //每个监控分区的参数

        /// <summary>
        /// Sixteen cases, the same count as the field groups; the constructor replaces this array
        /// with a new one of the same size before filling it.
        /// </summary>
        public CaseSet[] caseset = new CaseSet[16];                 //PNP切换方案组委托集合
        /// <summary>
        /// Builds the default project. The sixteen field groups are created in name order with
        /// fresh arrays, so no two groups share point storage and editing one group's zone leaves
        /// the others unchanged. Each array has Program.iPointCount points, 811 by default, all (0,
        /// 0); the count is read once here, so a later change to iPointCount does not resize an
        /// existing project.
        /// </summary>
        public ProjectSerialize()
        {
            resolution.iScanTtimes = 2;
            FieldSet fieldSet = new FieldSet();
            fieldSet.field_Name = "区域组一";
            fieldSet.pfProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone3 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone3 = new PointF[Program.iPointCount];
            alFieldSets = new ArrayList();
            alFieldSets.Add(fieldSet);

            fieldSet = new FieldSet();
            fieldSet.field_Name = "区域组二";
            fieldSet.pfProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone3 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone3 = new PointF[Program.iPointCount];
            alFieldSets.Add(fieldSet);

            fieldSet = new FieldSet();
            fieldSet.field_Name = "区域组三";
            fieldSet.pfProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone3 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone3 = new PointF[Program.iPointCount];
            alFieldSets.Add(fieldSet);

            fieldSet = new FieldSet();
            fieldSet.field_Name = "区域组四";
            fieldSet.pfProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone3 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone3 = new PointF[Program.iPointCount];
            alFieldSets.Add(fieldSet);

            fieldSet = new FieldSet();
            fieldSet.field_Name = "区域组五";
            fieldSet.pfProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone3 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone3 = new PointF[Program.iPointCount];
            alFieldSets.Add(fieldSet);

            fieldSet = new FieldSet();
            fieldSet.field_Name = "区域组六";
            fieldSet.pfProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone3 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone3 = new PointF[Program.iPointCount];
            alFieldSets.Add(fieldSet);

            fieldSet = new FieldSet();
            fieldSet.field_Name = "区域组七";
            fieldSet.pfProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone3 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone3 = new PointF[Program.iPointCount];
            alFieldSets.Add(fieldSet);

            fieldSet = new FieldSet();
            fieldSet.field_Name = "区域组八";
            fieldSet.pfProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone3 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone3 = new PointF[Program.iPointCount];
            alFieldSets.Add(fieldSet);

            fieldSet = new FieldSet();
            fieldSet.field_Name = "区域组九";
            fieldSet.pfProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone3 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone3 = new PointF[Program.iPointCount];
            alFieldSets.Add(fieldSet);

            fieldSet = new FieldSet();
            fieldSet.field_Name = "区域组十";
            fieldSet.pfProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone3 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone3 = new PointF[Program.iPointCount];
            alFieldSets.Add(fieldSet);

            fieldSet = new FieldSet();
            fieldSet.field_Name = "区域组十一";
            fieldSet.pfProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone3 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone3 = new PointF[Program.iPointCount];
            alFieldSets.Add(fieldSet);

            fieldSet = new FieldSet();
            fieldSet.field_Name = "区域组十二";
            fieldSet.pfProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone3 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone3 = new PointF[Program.iPointCount];
            alFieldSets.Add(fieldSet);

            fieldSet = new FieldSet();
            fieldSet.field_Name = "区域组十三";
            fieldSet.pfProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone3 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone3 = new PointF[Program.iPointCount];
            alFieldSets.Add(fieldSet);

            fieldSet = new FieldSet();
            fieldSet.field_Name = "区域组十四";
            fieldSet.pfProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone3 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone3 = new PointF[Program.iPointCount];
            alFieldSets.Add(fieldSet);

            fieldSet = new FieldSet();
            fieldSet.field_Name = "区域组十五";
            fieldSet.pfProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone3 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone3 = new PointF[Program.iPointCount];
            alFieldSets.Add(fieldSet);

            fieldSet = new FieldSet();
            fieldSet.field_Name = "区域组十六";
            fieldSet.pfProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fieldSet.pfProtectZone3 = new PointF[Program.iPointCount];
            fieldSet.pfAllProtectZone3 = new PointF[Program.iPointCount];
            alFieldSets.Add(fieldSet);

            // Case 0 is the only enabled case, with all four bZ values set to 3; cases 1 to 15 are
            // disabled with every bZ at 0.
            caseset = new CaseSet[16];
            caseset[0].bEnabled = true;
            caseset[0].bZ1 = 3;
            caseset[0].bZ2 = 3;
            caseset[0].bZ3 = 3;
            caseset[0].bZ4 = 3;

            caseset[1].bEnabled = false;
            caseset[1].bZ1 = 0;
            caseset[1].bZ2 = 0;
            caseset[1].bZ3 = 0;
            caseset[1].bZ4 = 0;

            caseset[2].bEnabled = false;
            caseset[2].bZ1 = 0;
            caseset[2].bZ2 = 0;
            caseset[2].bZ3 = 0;
            caseset[2].bZ4 = 0;

            caseset[3].bEnabled = false;
            caseset[3].bZ1 = 0;
            caseset[3].bZ2 = 0;
            caseset[3].bZ3 = 0;
            caseset[3].bZ4 = 0;

            caseset[4].bEnabled = false;
            caseset[4].bZ1 = 0;
            caseset[4].bZ2 = 0;
            caseset[4].bZ3 = 0;
            caseset[4].bZ4 = 0;

            caseset[5].bEnabled = false;
            caseset[5].bZ1 = 0;
            caseset[5].bZ2 = 0;
            caseset[5].bZ3 = 0;
            caseset[5].bZ4 = 0;

            caseset[6].bEnabled = false;
            caseset[6].bZ1 = 0;
            caseset[6].bZ2 = 0;
            caseset[6].bZ3 = 0;
            caseset[6].bZ4 = 0;

            caseset[7].bEnabled = false;
            caseset[7].bZ1 = 0;
            caseset[7].bZ2 = 0;
            caseset[7].bZ3 = 0;
            caseset[7].bZ4 = 0;

            caseset[8].bEnabled = false;
            caseset[8].bZ1 = 0;
            caseset[8].bZ2 = 0;
            caseset[8].bZ3 = 0;
            caseset[8].bZ4 = 0;

            caseset[9].bEnabled = false;
            caseset[9].bZ1 = 0;
            caseset[9].bZ2 = 0;
            caseset[9].bZ3 = 0;
            caseset[9].bZ4 = 0;

            caseset[10].bEnabled = false;
            caseset[10].bZ1 = 0;
            caseset[10].bZ2 = 0;
            caseset[10].bZ3 = 0;
            caseset[10].bZ4 = 0;

            caseset[11].bEnabled = false;
            caseset[11].bZ1 = 0;
            caseset[11].bZ2 = 0;
            caseset[11].bZ3 = 0;
            caseset[11].bZ4 = 0;

            caseset[12].bEnabled = false;
            caseset[12].bZ1 = 0;
            caseset[12].bZ2 = 0;
            caseset[12].bZ3 = 0;
            caseset[12].bZ4 = 0;

            caseset[13].bEnabled = false;
            caseset[13].bZ1 = 0;
            caseset[13].bZ2 = 0;
            caseset[13].bZ3 = 0;
            caseset[13].bZ4 = 0;

            caseset[14].bEnabled = false;
            caseset[14].bZ1 = 0;
            caseset[14].bZ2 = 0;
            caseset[14].bZ3 = 0;
            caseset[14].bZ4 = 0;

            caseset[15].bEnabled = false;
            caseset[15].bZ1 = 0;
            caseset[15].bZ2 = 0;
            caseset[15].bZ3 = 0;
            caseset[15].bZ4 = 0;
        }

        /// <summary>
        /// Reflected CRC-16: the register starts at 0xFFFF and, for each byte, takes it into the
        /// low bits, then shifts right eight times, XORing 0xA001 after each shift whose dropped
        /// bit was 1. Every byte of packet is summed, including any CRC bytes already in it. An
        /// empty packet leaves 0xFFFF and returns {0xFF, 0xFF}; a null packet throws to the caller.
        /// </summary>
        public byte[] DoCheckSum(byte[] packet)
        {
            try
            {
                UInt16 wCRCin = 0xFFFF;
                byte low = 0xFF;
                byte high = 0xFF;
                UInt16 wCPoly = 0xA001;
                char wChar = '\0';
                for (int i = 0; i < packet.Length; i++)
                {
                    // packet[i] is at most 255, so only the low byte of the register changes here.
                    wCRCin ^= (UInt16)(packet[i]);
                    for (int j = 0; j < 8; j++)
                    {
                        // The bit about to be shifted out is saved first, since the shift drops it
                        // and it decides whether the polynomial is applied.
                        wChar = (char)(wCRCin & 0x0001);
                        wCRCin = (UInt16)((wCRCin >> 1) & 0x7fff);
                        if (wChar == 1)
                            wCRCin ^= wCPoly;
                    }
                }

                // Low byte goes at index 0 and high at index 1; CheckRecieve expects this same
                // order in a received frame.
                byte[] buffer = new byte[2];
                buffer[1] = high = (byte)((wCRCin >> 8) & 0xFF);
                buffer[0] = low = (byte)(wCRCin & 0xFF);
                return buffer;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads packet[2] as the data length N, runs the DoCheckSum loop over bytes 0 to N+2 (the
        /// two bytes before the length, the length itself and the data), and accepts the frame only
        /// if the result's low and high bytes equal packet[N+3] and packet[N+4]. Example: packet[2]
        /// = 4 sums bytes 0-6 and checks bytes 7 and 8, so the frame needs at least 9 bytes;
        /// anything after index N+4 is ignored.
        /// </summary>
        public bool CheckRecieve(byte[] packet)
        {
            try
            {
                UInt16 wCRCin = 0xFFFF;
                byte low = 0xFF;
                byte high = 0xFF;
                UInt16 wCPoly = 0xA001;
                char wChar = '\0';
                // A byte, so N is 0 to 255 and at most 260 bytes take part in the sum.
                int iRecieveCont = packet[2];
                for (int i = 0; i < (int)(iRecieveCont + 3); i++)
                {
                    wCRCin ^= (UInt16)(packet[i]);
                    for (int j = 0; j < 8; j++)
                    {
                        wChar = (char)(wCRCin & 0x0001);
                        wCRCin = (UInt16)((wCRCin >> 1) & 0x7fff);
                        if (wChar == 1)
                            wCRCin ^= wCPoly;
                    }
                }

                byte[] buffer = new byte[2];
                buffer[1] = high = (byte)((wCRCin >> 8) & 0xFF);
                buffer[0] = low = (byte)(wCRCin & 0xFF);

                // Same low-then-high order as DoCheckSum's output.
                if (buffer[0] == packet[iRecieveCont + 3] &&
                    buffer[1] == packet[iRecieveCont + 4])
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                // A null packet, or one shorter than N+5 bytes, throws inside the try and is
                // reported as false, the same as a CRC mismatch.
                return false;
            }

        }
    }
}
