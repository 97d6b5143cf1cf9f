/*
 * Drives a laser scanner over TCP. OPEN connects and sets an 8 s receive timeout, StartMeasureData
 * sends a fixed command byte sequence, and GetDistance or GetDistanceIntensity then block on the
 * stream until one complete frame is assembled. Framing is a byte-by-byte state machine kept in
 * m_lmsFrameStruct: four consecutive 0x02 bytes, a 4-byte big-endian payload length, the payload
 * copied into LmsBuf, then one checksum byte. InitFrameStruct resets that state at the start of
 * each getter call and after each dropped frame. ProcessTelegramStream then walks LmsBuf with one
 * moving offset through the GetString/GetInteger helpers, filling the header, encoder and channel
 * fields that the getters copy into int arrays. Before a successful OPEN, isLive is false and
 * netStream is null, so the other calls return failure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Net;

namespace Draretra
{
    /// <summary>
    /// 驱动sick的类
    /// </summary>
    public class Sick_LS_Driver
    {
        #region 公共变量

        /// <summary>
        /// 命令类型
        /// </summary>
        private string CommandType;
        /// <summary>
        /// 命令
        /// </summary>
        private string Command;
        /// <summary>
        /// 版本号
        /// </summary>
        private ushort Version;
        /// <summary>
        /// 设备信息
        /// </summary>
        private DeviceInfo DevInfo;
        /// <summary>
        /// 状态信息
        /// </summary>
        private StatusInfo StaInfo;
        /// <summary>
        /// 频谱结构体
        /// </summary>
        private Frequencys Frcs;
        /// <summary>
        /// 编码器信息集合
        /// </summary>
        private List<Encoder> Encoders;
        /// <summary>
        /// 测距信息集合
        /// </summary>
        private List<Bit16Channel> Bit16Channels;
        /// <summary>
        /// 回波信息集合
        /// </summary>
        private List<Bit8Channel> Bit8Channels;
        /// <summary>
        /// 配置包名称
        /// </summary>
        private NameInfo name;
        /// <summary>
        /// 系统时间
        /// </summary>
        private TimeInfo time;
        /// <summary>
        /// 判断是否为bigendian
        /// </summary>
        private bool IsBigEndian = true;
        /// <summary>
        /// Lms数据帧结构变量
        /// </summary>
        private LmsFrameStruct m_lmsFrameStruct;
        /// <summary>
        /// Tcp-Ip连接变量
        /// </summary>
        private TcpClient tcpConnect;
        /// <summary>
        /// 网络访问
        /// </summary>
        private NetworkStream netStream;
        /// <summary>
        /// 远端连接端ip
        /// </summary>
        private IPEndPoint distIpEndPoint;
        /// <summary>
        /// 本地连接端ip
        /// </summary>
        private IPEndPoint ipLocalEndPoint;
        /// <summary>
        /// udp广播时的远端连接端ip
        /// </summary>
        private IPEndPoint ipRecvEndpoint;
        /// <summary>
        /// 命令数据
        /// </summary>
        private byte[] ContinuousScans = new byte[] { 0x02, 0x02, 0x02, 0x02, 0x00, 0x00, 0x00, 0x11, 0x73, 0x45, 0x4e, 0x20, 0x4c, 0x4d, 0x44, 0x73, 0x63, 0x61, 0x6e, 0x64, 0x61, 0x74, 0x61, 0x20, 0x01,0x33 };

        /// <summary>
        /// 默认缓冲区大小
        /// </summary>
        private int DEFAULT_BUFLEN = 5120;
        /// <summary>
        /// 接收缓冲区
        /// </summary>
        private byte[] RecvBuf;
        /// <summary>
        /// 连接是否有效
        /// </summary>
        private bool isLive;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sick_LS_Driver()
        {
            // The receive buffer and the frame buffer are both 5120 bytes; a payload longer than
            // that makes Array.Copy throw inside the read loop, and the getters turn that into a
            // failure result.
            RecvBuf = new byte[DEFAULT_BUFLEN];
            // Holds the four length bytes as they arrive, which may be split across two reads.
            m_lmsFrameStruct.LmsFrameLen = new byte[4];
            m_lmsFrameStruct.LmsBuf = new byte[DEFAULT_BUFLEN];
            Encoders = new List<Encoder>();
            Bit16Channels = new List<Bit16Channel>();
            Bit8Channels = new List<Bit8Channel>();
            // These 2-byte arrays are allocated once here and overwritten in place by
            // ProcessTelegramStream for every parsed frame.
            DevInfo.DeviceStatus = new byte[2];
            StaInfo.StatusOfDigitalInputs = new byte[2];
            StaInfo.StatusOfDigitalOutputs = new byte[2];
        }

        /// <summary>
        /// 初始化接收数据帧头结构
        /// </summary>
        private void InitFrameStruct()
        {
            // Only the cursors and flags are reset; LmsDataLen, the LmsFrameLen bytes and LmsBuf
            // keep their old contents until the next frame overwrites them. Clearing
            // LmsFindHeadFlag makes the parser hunt for a fresh run of four 0x02 bytes.
            m_lmsFrameStruct.LmsHeadIndex = 0;
            m_lmsFrameStruct.LmsFrameLenIndex = 0;
            m_lmsFrameStruct.LmsDataIndex = 0;
            m_lmsFrameStruct.LmsFramePrcing = false;
            m_lmsFrameStruct.LmsFindHeadFlag = false;
        }

        /// <summary>
        /// 打开连接
        /// </summary>
        /// <param name="strIp">IP地址</param>
        /// <param name="iPortNum">端口号</param>
        /// <returns>打开连接是否成功</returns>
        public bool OPEN( string strIp, int iPortNum )
        {
            // Any failure, such as unparsable address text or a refused connection, returns false
            // and leaves isLive as it was, because isLive is set only after Connect returns.
            try
            {
               
                
                    IPAddress ip = IPAddress.Parse( strIp );
                    distIpEndPoint = new IPEndPoint( ip, iPortNum );
                    tcpConnect = new TcpClient();
                    tcpConnect.Connect( distIpEndPoint );
                    // With this 8000 ms timeout a silent scanner makes netStream.Read throw after
                    // 8 s instead of blocking forever; both getters report that as failure.
                    tcpConnect.Client.ReceiveTimeout = 8000;
                   
                
                this.isLive = true;
                // The read methods use this stream directly and do not check isLive themselves.
                netStream = tcpConnect.GetStream();
                return true;
            }
            catch ( System.Exception )
            {
                // Exceptions are not rethrown; callers only ever see false.
                return false;
            }
        }

        /// <summary>
        /// 开始激光接收数据
        /// </summary>
        /// <returns>实现是否成功</returns>
        public bool StartMeasureData()
        {
            try
            {
                // Guards on isLive only; a failing write is reported as false rather than thrown.
                if ( !this.isLive )
                {
                    return false;
                }
                // Sends the whole fixed command array in one write; replies are not read here but
                // by the getters.
                netStream.Write( ContinuousScans, 0, ContinuousScans.Length );
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取测距数据
        /// </summary>
        /// <param name="bSuccessful">转化是否成功</param>
        /// <returns>距离数组</returns>
        public int[] GetDistance( out bool bSuccessful )
        {
            // Preallocated 1081-element zero array: this is what the caller receives on any
            // failure, because the reassignment below happens only after a frame has been parsed.
            int[] DistancePackage = new int[1081];
            //out varible initation
            bSuccessful = true;
            // bFollow becomes true once a frame passes the checksum and length test, and it ends
            // both loops.
            bool bFollow = false;
            //status of driver initation
            InitFrameStruct();
            // InitFrameStruct has just discarded any half-built frame, so each call waits for a
            // new header; bytes that followed the accepted frame in the previous read were never
            // kept.
            try
            {
                int recLen;
                while ( !bFollow )
                {
                    // Read returns whatever is available, up to 5120 bytes, so one frame may span
                    // several reads and one read may hold several frames. A return of 0 means the
                    // peer closed, and it is turned into an exception to reach the failure path.
                    recLen = netStream.Read( RecvBuf, 0, DEFAULT_BUFLEN );
                    if ( recLen == 0 )
                        throw new System.IO.IOException();
                    // i walks the received bytes, and each branch either advances it or breaks out
                    // to read more. The state flags choose the branch in this order: payload
                    // collection, then length bytes, then header search.
                    for ( UInt32 i = 0; i < recLen; )
                    {
                        if ( m_lmsFrameStruct.LmsFramePrcing ) //帧数据处理
                        {
                            // Case: part of the payload arrived in earlier reads (LmsDataIndex >
                            // 0) and this read holds the rest plus the checksum byte. E.g. with
                            // LmsDataLen 1200 and 800 bytes already collected, 401 more are
                            // needed: 400 are copied and the byte after them is the checksum.
                            if ( m_lmsFrameStruct.LmsDataIndex > 0 && ( m_lmsFrameStruct.LmsDataIndex + recLen - i ) >= ( m_lmsFrameStruct.LmsDataLen + 1 ) )
                            {
                                //只包含最后一个数据
                                Array.Copy( RecvBuf, i, m_lmsFrameStruct.LmsBuf, m_lmsFrameStruct.LmsDataIndex, m_lmsFrameStruct.LmsDataLen - m_lmsFrameStruct.LmsDataIndex );
                                i += ( m_lmsFrameStruct.LmsDataLen - m_lmsFrameStruct.LmsDataIndex );
                                m_lmsFrameStruct.Lms_crc = RecvBuf[i++];
                                //crc校验
                                byte xor = 0x00;
                                // The checksum is the XOR of every payload byte, compared with the
                                // single byte that follows the payload.
                                for ( int index = 0; index < m_lmsFrameStruct.LmsDataLen; index++ )
                                {
                                    xor = (byte)( xor ^ m_lmsFrameStruct.LmsBuf[index] );
                                }
                                // A frame is accepted only with a matching checksum and a payload
                                // longer than 1000 bytes; shorter or mismatching frames are
                                // dropped, and scanning resumes at the next byte of the same read.
                                if ( xor == m_lmsFrameStruct.Lms_crc && m_lmsFrameStruct.LmsDataLen > 1000 )
                                {
                                    bFollow = true;
                                    // Leaving the for loop here leaves any bytes after this frame
                                    // in RecvBuf unprocessed.
                                    break;
                                }
                                // Resetting and continuing, rather than breaking, keeps scanning
                                // the rest of this read for the next header.
                                InitFrameStruct();
                                continue;

                            }
                            else if ( recLen >= ( m_lmsFrameStruct.LmsDataLen + i + 1 ) )
                            {
                                // Case: the whole payload plus checksum lies inside this read
                                // starting at i. LmsDataIndex is 0 here, because a partly
                                // collected frame is handled by the case above, so the full
                                // LmsDataLen is copied.
                                Array.Copy( RecvBuf, i, m_lmsFrameStruct.LmsBuf, m_lmsFrameStruct.LmsDataIndex, m_lmsFrameStruct.LmsDataLen - m_lmsFrameStruct.LmsDataIndex );
                                i += ( m_lmsFrameStruct.LmsDataLen - m_lmsFrameStruct.LmsDataIndex );
                                m_lmsFrameStruct.Lms_crc = RecvBuf[i++];
                                //crc校验
                                byte xor = 0x00;
                                for ( int index = 0; index < m_lmsFrameStruct.LmsDataLen; index++ )
                                {
                                    xor = (byte)( xor ^ m_lmsFrameStruct.LmsBuf[index] );
                                }
                                if ( xor == m_lmsFrameStruct.Lms_crc && m_lmsFrameStruct.LmsDataLen > 1000 )
                                {
                                    bFollow = true;
                                    break;
                                }
                                InitFrameStruct();
                                continue;
                            }
                            else if ( recLen <= i )
                            {
                                break;
                            }
                            else
                            {
                                // Case: the payload continues beyond this read, so everything left
                                // is appended at LmsDataIndex and the loop breaks to read more.
                                // The state is kept for the next Read because InitFrameStruct is
                                // not called.
                                Array.Copy( RecvBuf, i, m_lmsFrameStruct.LmsBuf, m_lmsFrameStruct.LmsDataIndex, recLen - i );
                                m_lmsFrameStruct.LmsDataIndex += (uint)( recLen - i );
                                break;
                            }
                        }
                        else if ( m_lmsFrameStruct.LmsFindHeadFlag && !m_lmsFrameStruct.LmsFramePrcing )//长度
                        {
                            // Length bytes are collected one at a time, so they may be split
                            // across reads. After the fourth they are combined big-endian into
                            // LmsDataLen; e.g. 00 00 04 B0 gives 1200, and payload collection
                            // starts with the next byte.
                            m_lmsFrameStruct.LmsFrameLen[m_lmsFrameStruct.LmsFrameLenIndex++] = RecvBuf[i++];
                            if ( m_lmsFrameStruct.LmsFrameLenIndex == 4 )
                            {
                                m_lmsFrameStruct.LmsFramePrcing = true;
                                m_lmsFrameStruct.LmsDataLen = (uint)( m_lmsFrameStruct.LmsFrameLen[0] << 24 ) + (uint)( m_lmsFrameStruct.LmsFrameLen[1] << 16 ) + (uint)( m_lmsFrameStruct.LmsFrameLen[2] << 8 ) + (uint)( m_lmsFrameStruct.LmsFrameLen[3] );
                            }
                        }
                        else if ( !m_lmsFrameStruct.LmsFindHeadFlag ) //头部数据
                        {
                            // Counts consecutive 0x02 bytes, and any other byte resets the count,
                            // so four in a row are required. With five 0x02 bytes in a row, the
                            // fifth is read as the first length byte.
                            if ( RecvBuf[i++] == 0x02 )
                            {
                                m_lmsFrameStruct.LmsHeadIndex++;
                                if ( m_lmsFrameStruct.LmsHeadIndex == 4 )
                                {
                                    m_lmsFrameStruct.LmsFindHeadFlag = true;
                                    m_lmsFrameStruct.LmsHeadIndex = 0;
                                }
                            }
                            else
                            {
                                m_lmsFrameStruct.LmsHeadIndex = 0;
                            }
                        }
                    }
                    if ( bFollow )
                        break;
                }
                // ProcessTelegramStream swallows its own errors. If parsing stopped before the
                // 16-bit channel section, Bit16Channels still holds the previous frame's channels.
                ProcessTelegramStream();
                // The first 16-bit channel is taken as the distance data, and its length comes
                // from the frame, so the result need not be 1081 long. With no 16-bit channels
                // this indexing throws, and the zero array above is returned with bSuccessful
                // false.
                DistancePackage = new int[Bit16Channels[0].DataLenth];
                int iLen = Bit16Channels[0].DataLenth;
                for ( int j = 0; j < iLen; j++ )
                {
                    DistancePackage[j] = Bit16Channels[0].Data[j];
                }
                // The returned values are copied into a new int array, so the caller keeps them
                // after Bit16Channels is refilled by the next call.
                return DistancePackage;
            }
            catch ( System.Exception )
            {
                // Covers timeouts, a closed connection, oversized payloads and a frame without
                // channels. The array is returned in every case, so the caller must check
                // bSuccessful.
                bSuccessful = false;
                return DistancePackage;
            }
        }


        /// <summary>
        /// 获取测距数据和相对应的回波数据
        /// </summary>
        /// <param name="iDistance">out 返回距离</param>
        /// <param name="iIntensity">out 返回回波</param>
        /// <returns>返回一个bool结果标识实现是否成功</returns>
        public bool GetDistanceIntensity( out int[] iDistance, out int[] iIntensity )
        {
            // Uses the same framing state machine as GetDistance, but the checksum byte is skipped
            // without being compared, so any frame longer than 1000 bytes is accepted.
            bool bSuccessful = true;
            bool bFollow = false;
            InitFrameStruct();
            try
            {
                int recLen;
                while ( !bFollow )
                {
                    recLen = netStream.Read( RecvBuf, 0, DEFAULT_BUFLEN );
                    if ( recLen == 0 )
                        throw new System.IO.IOException();
                    for ( UInt32 i = 0; i < recLen; )
                    {
                        if ( m_lmsFrameStruct.LmsFramePrcing ) //帧数据处理
                        {
                            if ( m_lmsFrameStruct.LmsDataIndex > 0 && ( m_lmsFrameStruct.LmsDataIndex + recLen - (int)i ) >= ( m_lmsFrameStruct.LmsDataLen + 1 ) )
                            {
                                //只包含最后一个数据
                                Array.Copy( RecvBuf, i, m_lmsFrameStruct.LmsBuf, m_lmsFrameStruct.LmsDataIndex, m_lmsFrameStruct.LmsDataLen - m_lmsFrameStruct.LmsDataIndex );
                                // The +1 steps over the checksum byte, which is neither stored nor
                                // checked in this method.
                                i += ( m_lmsFrameStruct.LmsDataLen - m_lmsFrameStruct.LmsDataIndex + 1 );
                                if ( m_lmsFrameStruct.LmsDataLen > 1000 )
                                {
                                    bFollow = true;
                                    break;
                                }
                                // A frame of 1000 bytes or less is dropped, and scanning continues
                                // in the same read.
                                InitFrameStruct();
                                continue;

                            }
                            else if ( recLen >= ( m_lmsFrameStruct.LmsDataLen + i + 1 ) )
                            {
                                // LmsDataIndex is 0 in this case, so copying the full LmsDataLen
                                // matches the advance on the next line.
                                Array.Copy( RecvBuf, i, m_lmsFrameStruct.LmsBuf, m_lmsFrameStruct.LmsDataIndex, m_lmsFrameStruct.LmsDataLen );
                                i += ( m_lmsFrameStruct.LmsDataLen - m_lmsFrameStruct.LmsDataIndex + 1 );
                                if ( m_lmsFrameStruct.LmsDataLen > 1000 )
                                {
                                    bFollow = true;
                                    break;
                                }
                                InitFrameStruct();
                                continue;
                            }
                            else if ( recLen <= i )
                            {
                                break;
                            }
                            else
                            {
                                // As in GetDistance, the partial payload is appended and the next
                                // Read continues it.
                                Array.Copy( RecvBuf, i, m_lmsFrameStruct.LmsBuf, m_lmsFrameStruct.LmsDataIndex, recLen - (int)i );
                                m_lmsFrameStruct.LmsDataIndex += (uint)( recLen - i );
                                break;
                            }
                        }
                        else if ( m_lmsFrameStruct.LmsFindHeadFlag && !m_lmsFrameStruct.LmsFramePrcing )//长度
                        {
                            m_lmsFrameStruct.LmsFrameLen[m_lmsFrameStruct.LmsFrameLenIndex++] = RecvBuf[i++];
                            if ( m_lmsFrameStruct.LmsFrameLenIndex == 4 )
                            {
                                m_lmsFrameStruct.LmsFramePrcing = true;
                                // Same big-endian combination as in GetDistance: 00 00 04 B0 gives
                                // a payload length of 1200.
                                m_lmsFrameStruct.LmsDataLen = ( (uint)m_lmsFrameStruct.LmsFrameLen[0] << 24 ) + ( (uint)m_lmsFrameStruct.LmsFrameLen[1] << 16 ) + ( (uint)m_lmsFrameStruct.LmsFrameLen[2] << 8 ) + m_lmsFrameStruct.LmsFrameLen[3];
                            }
                        }
                        else if ( !m_lmsFrameStruct.LmsFindHeadFlag ) //头部数据
                        {
                            if ( RecvBuf[i++] == 0x02 )
                            {
                                m_lmsFrameStruct.LmsHeadIndex++;
                                if ( m_lmsFrameStruct.LmsHeadIndex == 4 )
                                {
                                    m_lmsFrameStruct.LmsFindHeadFlag = true;
                                    m_lmsFrameStruct.LmsHeadIndex = 0;
                                }
                            }
                            else
                            {
                                m_lmsFrameStruct.LmsHeadIndex = 0;
                            }
                        }
                    }
                    if ( bFollow )
                        break;
                }
                // Distance comes from the first 16-bit channel and intensity from the second. The
                // frame must carry at least two 16-bit channels, otherwise Bit16Channels[1] throws
                // and the method fails. Bit8Channels is not read here.
                ProcessTelegramStream();
                iDistance = new int[Bit16Channels[0].DataLenth];
                // The two array lengths are taken separately from each channel's DataLenth, so
                // they can differ.
                iIntensity = new int[Bit16Channels[1].DataLenth];
                int iLen = Bit16Channels[0].DataLenth;
                for ( int j = 0; j < iLen; j++ )
                {
                    iDistance[j] = Bit16Channels[0].Data[j];
                }
                iLen = Bit16Channels[1].DataLenth;
                for ( int j = 0; j < iLen; j++ )
                {
                    iIntensity[j] = Bit16Channels[1].Data[j];
                }
                return bSuccessful;
            }
            catch
            {
                // Both out arrays must be assigned on every path; on failure they are 1081-element
                // zero arrays.
                bSuccessful = false;
                iDistance = new int[1081];
                iIntensity = new int[1081];
                return bSuccessful;
            }
        }

        #region 私有方法
        /// <summary>
        /// 处理数据
        /// </summary>
        private void ProcessTelegramStream()
        {
            // Parses LmsBuf sequentially with one offset, Index, that every helper advances, so
            // reading a field out of order shifts every later value. All multi-byte numbers are
            // big-endian. An index past the end of LmsBuf throws and is swallowed: fields parsed
            // before that point keep their new values and later ones keep their old values.
            try
            {
                int Index = 0;
                // Three characters, then one byte skipped, then 11 characters and another skipped
                // byte, so these strings take 16 bytes in all.
                CommandType = GetString( m_lmsFrameStruct.LmsBuf, ref Index, 3 ); Index++;
                Command = GetString( m_lmsFrameStruct.LmsBuf, ref Index, 11 ); Index++;
                // The fixed header fields that follow take 2+2+4+1+1+2+2+4+4+1+1+1+1+2+4+4 = 36
                // bytes, so the encoder count is read at offset 16 + 36 = 52.
                Version = GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index );
                DevInfo.DeviceNumber = GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index );
                DevInfo.SerialNumber = GetInteger32( m_lmsFrameStruct.LmsBuf, ref Index );
                DevInfo.DeviceStatus[0] = GetInteger8( m_lmsFrameStruct.LmsBuf, ref Index );
                DevInfo.DeviceStatus[1] = GetInteger8( m_lmsFrameStruct.LmsBuf, ref Index );
                StaInfo.TelegramCounter = GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index );
                StaInfo.ScanCounter = GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index );
                StaInfo.TimeSinceStartup = GetInteger32( m_lmsFrameStruct.LmsBuf, ref Index );
                StaInfo.TimeOfTransmission = GetInteger32( m_lmsFrameStruct.LmsBuf, ref Index );
                StaInfo.StatusOfDigitalInputs[0] = GetInteger8( m_lmsFrameStruct.LmsBuf, ref Index );
                StaInfo.StatusOfDigitalInputs[1] = GetInteger8( m_lmsFrameStruct.LmsBuf, ref Index );
                StaInfo.StatusOfDigitalOutputs[0] = GetInteger8( m_lmsFrameStruct.LmsBuf, ref Index );
                StaInfo.StatusOfDigitalOutputs[1] = GetInteger8( m_lmsFrameStruct.LmsBuf, ref Index );
                StaInfo.Reserved = GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index );
                Frcs.ScanFrequency = GetInteger32( m_lmsFrameStruct.LmsBuf, ref Index );
                Frcs.MeasurementFrequency = GetInteger32( m_lmsFrameStruct.LmsBuf, ref Index );
                // The encoder list is cleared only when the count is positive, so a frame with
                // zero encoder blocks leaves the previous frame's entries in Encoders. Each block
                // takes 4 bytes.
                int EncoderBlocks = (int)GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index );
                if ( EncoderBlocks > 0 )
                {
                    Encoders.Clear();
                    // Capacity is set after Clear, when Count is 0, so the assignment can never
                    // fall below Count.
                    Encoders.Capacity = EncoderBlocks;
                    Encoder tempEncoder;
                    for ( int i = 0; i < EncoderBlocks; i++ )
                    {
                        tempEncoder.Position = GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index );
                        tempEncoder.Speed = GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index );
                        Encoders.Add( tempEncoder );
                    }

                }
                // Unlike the encoders, the 16-bit channel list is always cleared, so it reflects
                // only this frame.
                int Bit16DataChannels = (int)GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index );
                Bit16Channels.Clear();
                Bit16Channels.Capacity = Bit16DataChannels;
                // The struct is filled field by field and added by value on each pass. A new Data
                // list is created every pass, so channels never share a list.
                Bit16Channel tempBit16Channel;
                for ( int i = 0; i < Bit16DataChannels; i++ )
                {
                    // Each channel has a 21-byte header (5 + 4 + 4 + 4 + 2 + 2) followed by
                    // DataLenth 16-bit values; e.g. 1081 values take 2162 bytes, 2183 in all.
                    tempBit16Channel.Content = GetString( m_lmsFrameStruct.LmsBuf, ref Index, 5 );
                    tempBit16Channel.ScaleFactor = GetInteger32( m_lmsFrameStruct.LmsBuf, ref Index );
                    // The 32-bit value is converted numerically to float, not reinterpreted as
                    // float bits; e.g. 1 becomes 1.0f.
                    tempBit16Channel.ScaleFactorOffset = (float)GetInteger32( m_lmsFrameStruct.LmsBuf, ref Index );
                    tempBit16Channel.StartAngle = GetInteger32( m_lmsFrameStruct.LmsBuf, ref Index );
                    tempBit16Channel.Steps = GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index );
                    tempBit16Channel.DataLenth = GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index );
                    tempBit16Channel.Data = new List<ushort>();
                    tempBit16Channel.Data.Capacity = (int)tempBit16Channel.DataLenth;
                    for ( int j = 0; j < tempBit16Channel.DataLenth; j++ )
                    {
                        tempBit16Channel.Data.Add( GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index ) );

                    }
                    Bit16Channels.Add( tempBit16Channel );
                }
                // 8-bit channels use the same 21-byte header layout, followed by one byte per
                // value.
                int Bit8DataChannels = (int)GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index );
                Bit8Channels.Clear();
                Bit8Channels.Capacity = Bit8DataChannels;
                Bit8Channel tempBit8Channel;
                for ( int i = 0; i < Bit8DataChannels; i++ )
                {
                    tempBit8Channel.Content = GetString( m_lmsFrameStruct.LmsBuf, ref Index, 5 );
                    tempBit8Channel.ScaleFactor = GetInteger32( m_lmsFrameStruct.LmsBuf, ref Index );
                    tempBit8Channel.ScaleFactorOffset = (float)GetInteger32( m_lmsFrameStruct.LmsBuf, ref Index );
                    tempBit8Channel.StartAngle = GetInteger32( m_lmsFrameStruct.LmsBuf, ref Index );
                    tempBit8Channel.Steps = GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index );
                    tempBit8Channel.DataLenth = GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index );
                    tempBit8Channel.Data = new List<byte>();
                    tempBit8Channel.Data.Capacity = (int)tempBit8Channel.DataLenth;
                    for ( int j = 0; j < tempBit8Channel.DataLenth; j++ )
                    {
                        tempBit8Channel.Data.Add( GetInteger8( m_lmsFrameStruct.LmsBuf, ref Index ) );
                    }
                    Bit8Channels.Add( tempBit8Channel );
                }
                // Five optional blocks follow, each introduced by a 16-bit flag, and only the
                // value 1 means the block is present. An absent block takes just its 2 flag bytes,
                // and the name and time fields then keep the values from an earlier frame.
                if ( GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index ) == 1 )
                {
                    // The block is present but not stored: its 26 bytes are stepped over.
                    Index += 26;
                }
                if ( GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index ) == 1 )
                {
                    // One length byte is read, then 16 characters are read regardless of that
                    // length.
                    name.Length = GetInteger8( m_lmsFrameStruct.LmsBuf, ref Index );
                    name.Name = GetString( m_lmsFrameStruct.LmsBuf, ref Index, 16 );
                }
                if ( GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index ) == 1 )
                {
                    // This block is present but not stored; its 17 bytes are stepped over.
                    Index += 17;
                }
                if ( GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index ) == 1 )
                {
                    // The time block takes 2 + 5 × 1 + 4 = 11 bytes.
                    time.Year = GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index );
                    time.Month = GetInteger8( m_lmsFrameStruct.LmsBuf, ref Index );
                    time.Day = GetInteger8( m_lmsFrameStruct.LmsBuf, ref Index );
                    time.Hour = GetInteger8( m_lmsFrameStruct.LmsBuf, ref Index );
                    time.Minute = GetInteger8( m_lmsFrameStruct.LmsBuf, ref Index );
                    time.Second = GetInteger8( m_lmsFrameStruct.LmsBuf, ref Index );
                    time.uSeconds = GetInteger32( m_lmsFrameStruct.LmsBuf, ref Index );
                }
                if ( GetInteger16( m_lmsFrameStruct.LmsBuf, ref Index ) == 1 )
                {
                    // The last optional block: its 16 bytes are stepped over, and nothing is read
                    // beyond it.
                    Index += 16;
                }
            }
            catch ( Exception )
            {
            }
        }
        #endregion

        #region 获取数据类型
        /// <summary>
        /// Reads iCout bytes as characters, each byte becoming the char with the same code (0–255),
        /// and advances offset past them. It throws if the range runs past the end of the buffer.
        /// </summary>
        private string GetString( byte[] buffer, ref int offset, int iCout )
        {
            string str = "";
            for ( int i = 0; i < iCout; i++ )
            {
                str += ( ( Char )buffer[offset + i] ).ToString();
            }
            offset += iCout;
            return str;
        }

        /// <summary>
        /// 获取8bit字节
        /// </summary>
        /// <param name="buffer">数据缓冲区</param>
        /// <param name="offset">偏移结果</param>
        private byte GetInteger8( byte[] buffer, ref int offset )
        {
            // With len 1 both branches read just buffer[offset], so byte order makes no
            // difference; the offset still moves by one.
            int temp = 0;
            int len = 1;
            // IsBigEndian starts true and is not reassigned in this class, so the big-endian
            // branch is the one taken.
            if ( IsBigEndian )
            {
                for ( int i = len - 1; i >= 0; i-- )
                {
                    temp += ( buffer[offset + i] ) << ( ( len - 1 - i ) * 8 );
                }
            }
            else//littleEndian
            {
                for ( int i = 0; i < len; i++ )
                {
                    temp += ( buffer[offset + i] ) << ( i * 8 );
                }
            }
            offset += len;
            return (byte)temp;
        }

        /// <summary>
        /// 获取16bit字节
        /// </summary>
        /// <param name="buffer">数据缓冲区</param>
        /// <param name="offset">偏移结果</param>
        private ushort GetInteger16( byte[] buffer, ref int offset )
        {
            // Big-endian: the byte at offset gets the highest shift. E.g. bytes 04 39 give (0x04
            // << 8) + 0x39 = 1081, while the little-endian branch would give 0x3904 = 14596.
            int temp = 0;
            int len = 2;
            if ( IsBigEndian )
            {
                for ( int i = len - 1; i >= 0; i-- )
                {
                    temp += ( buffer[offset + i] ) << ( ( len - 1 - i ) * 8 );
                }
            }
            else//littleEndian
            {
                for ( int i = 0; i < len; i++ )
                {
                    temp += ( buffer[offset + i] ) << ( i * 8 );
                }
            }
            offset += len;
            return (ushort)temp;
        }

        /// <summary>
        /// 获取32bit字节
        /// </summary>
        /// <param name="buffer">数据缓冲区</param>
        /// <param name="offset">偏移结果</param>
        private uint GetInteger32( byte[] buffer, ref int offset )
        {
            // temp is an int, so a first byte of 0x80 or more makes it negative after the shift;
            // the cast to uint restores the same 32-bit pattern. E.g. 80 00 00 01 gives
            // 2147483649.
            int temp = 0;
            int len = 4;
            if ( IsBigEndian )
            {
                for ( int i = len - 1; i >= 0; i-- )
                {
                    temp += ( buffer[offset + i] ) << ( ( len - 1 - i ) * 8 );
                }
            }
            else//littleEndian
            {
                for ( int i = 0; i < len; i++ )
                {
                    temp += ( buffer[offset + i] ) << ( i * 8 );
                }
            }
            offset += len;
            return (uint)temp;
        }
        #endregion






        /// <summary>
        /// Pack/Length 处理数据包帧头
        /// </summary>
        /// <param name="pData">数据缓冲区</param>
        /// <param name="iDataLen">数据包大小</param>
        private void UnpackLmsData( byte[] pData, int iDataLen )
        {
            // Feeds a caller-supplied buffer through the same framing state machine without
            // resetting it first, so a frame split across calls continues from the stored cursors.
            // Each completed frame's checksum byte is stored in Lms_crc but not compared, and
            // InitFrameStruct runs right away. LmsBuf keeps the completed payload until the next
            // frame overwrites it. Errors are swallowed.
            try
            {
                int i = 0;
                for ( ; i < iDataLen; )
                {
                    if ( m_lmsFrameStruct.LmsFramePrcing ) //帧数据处理
                    {
                        if ( m_lmsFrameStruct.LmsDataIndex > 0 && ( m_lmsFrameStruct.LmsDataIndex + iDataLen - i ) >= ( m_lmsFrameStruct.LmsDataLen + 1 ) )
                        {//只包含最后一个数据
                            Array.Copy( pData, i, m_lmsFrameStruct.LmsBuf, m_lmsFrameStruct.LmsDataIndex, m_lmsFrameStruct.LmsDataLen - m_lmsFrameStruct.LmsDataIndex );
                            // The checksum sits right after the copied remainder; e.g. with
                            // LmsDataLen 1200 and LmsDataIndex 800, it is at pData[i + 400].
                            m_lmsFrameStruct.Lms_crc = pData[i + (int)m_lmsFrameStruct.LmsDataLen - (int)m_lmsFrameStruct.LmsDataIndex];
                            i += (int)( m_lmsFrameStruct.LmsDataLen - m_lmsFrameStruct.LmsDataIndex + 1 );
                            InitFrameStruct();
                            continue;
                        }
                        else if ( iDataLen >= m_lmsFrameStruct.LmsDataLen + i + 1 )
                        {
                            // LmsDataIndex is 0 here, so the full LmsDataLen is copied and the
                            // checksum is at pData[i + LmsDataLen].
                            Array.Copy( pData, i, m_lmsFrameStruct.LmsBuf, m_lmsFrameStruct.LmsDataIndex, (int)m_lmsFrameStruct.LmsDataLen );
                            m_lmsFrameStruct.Lms_crc = pData[i + m_lmsFrameStruct.LmsDataLen];
                            i += (int)m_lmsFrameStruct.LmsDataLen + 1;
                            InitFrameStruct();
                            continue;
                        }
                        else if ( iDataLen <= i )
                            break;
                        else
                        {

                            // The payload continues past this buffer, so what is left is appended
                            // and the state waits for the next call.
                            Array.Copy( pData, i, m_lmsFrameStruct.LmsBuf, m_lmsFrameStruct.LmsDataIndex, iDataLen - i );
                            m_lmsFrameStruct.LmsDataIndex += (uint)( iDataLen - i );
                            break;
                        }
                    }
                    else if ( m_lmsFrameStruct.LmsFindHeadFlag && !m_lmsFrameStruct.LmsFramePrcing )//长度
                    {
                        // Length bytes may also be split across calls, because LmsFrameLenIndex
                        // survives between calls.
                        m_lmsFrameStruct.LmsFrameLen[m_lmsFrameStruct.LmsFrameLenIndex++] = pData[i++];
                        if ( m_lmsFrameStruct.LmsFrameLenIndex == 4 )
                        {
                            m_lmsFrameStruct.LmsFramePrcing = true;
                            m_lmsFrameStruct.LmsDataLen = ( (uint)m_lmsFrameStruct.LmsFrameLen[0] << 24 ) + ( (uint)m_lmsFrameStruct.LmsFrameLen[1] << 16 ) + ( (uint)m_lmsFrameStruct.LmsFrameLen[2] << 8 ) + m_lmsFrameStruct.LmsFrameLen[3];
                        }
                    }
                    else if ( !m_lmsFrameStruct.LmsFindHeadFlag ) //头部数据
                    {
                        if ( pData[i++] == 0x02 )
                        {
                            m_lmsFrameStruct.LmsHeadIndex++;
                            if ( m_lmsFrameStruct.LmsHeadIndex == 4 )
                            {
                                m_lmsFrameStruct.LmsFindHeadFlag = true;
                                m_lmsFrameStruct.LmsHeadIndex = 0;
                            }
                        }
                        else
                        {
                            m_lmsFrameStruct.LmsHeadIndex = 0;
                        }
                    }
                }
            }
            catch
            {
            }

        }
    }
}
