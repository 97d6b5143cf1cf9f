// Stands in for the ERP's SQL Server that records.aspx.cs writes to (table tBarcodeTrans).
// A TDS 7.4 listener on 127.0.0.1:1433 for Mono's SqlClient: it answers PRELOGIN (no encryption)
// and LOGIN7, and hands each sp_executesql RPC on to MariaDB (database erp) through MySql.Data,
// answering with MariaDB's row count or its error.
// Usage: mono SqlServerStub.exe [MariaDB connection string]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using MySql.Data.MySqlClient;

static class Program
{
    static string db = "server=127.0.0.1;userid=web;password=web;database=erp;pooling=false;";

    static void Main(string[] args)
    {
        if (args.Length > 0) db = args[0];
        var listener = new TcpListener(IPAddress.Loopback, 1433);
        listener.Start();
        Console.WriteLine("SQL Server stand-in on 127.0.0.1:1433 -> MariaDB erp");
        while (true)
        {
            var c = listener.AcceptTcpClient();
            new Thread(() => Serve(c)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient c)
    {
        using (c)
        using (var s = c.GetStream())
        using (var my = new MySqlConnection(db))
            try
            {
                byte type;
                byte[] m;
                while ((m = Read(s, out type)) != null)
                {
                    var o = new BinaryWriter(new MemoryStream());
                    if (type == 0x12) // PRELOGIN: VERSION 16.0, ENCRYPTION = NOT_SUP
                        o.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2 });
                    else if (type == 0x10) // LOGIN7
                    {
                        // Unlike SQL Server, which checks the login, this answers LOGIN7 with a
                        // LOGINACK as soon as the MariaDB connection opens and never reads the
                        // login name or password in the message.
                        my.Open();
                        Env(o, 1, BVar("erp"), BVar("master"));
                        Env(o, 7, new byte[] { 5, 0x09, 0x04, 0xD0, 0x00, 0x34 }, new byte[] { 0 });
                        byte[] name = BVar("stand-in");
                        o.Write((byte)0xAD); o.Write((ushort)(1 + 4 + name.Length + 4));
                        o.Write(new byte[] { 1, 0x74, 0, 0, 4 }); o.Write(name); o.Write(new byte[] { 16, 0, 0, 0 });
                        Done(o, 0xFD, 0, 0);
                    }
                    else if (type == 0x03) Rpc(m, my, o);
                    else return;
                    Send(s, ((MemoryStream)o.BaseStream).ToArray());
                }
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
    }

    // One sp_executesql call: statement, declarations, then the named parameters.
    static void Rpc(byte[] m, MySqlConnection my, BinaryWriter o)
    {
        var r = new BinaryReader(new MemoryStream(m));
        r.ReadBytes(r.ReadInt32() - 4); // ALL_HEADERS
        // SQL Server runs any RPC and SQL batch messages. Here any procedure other than
        // sp_executesql throws, and the catch in Serve then ends the connection. Message types
        // other than PRELOGIN, LOGIN7 and RPC also end it.
        if (r.ReadUInt16() != 0xFFFF || r.ReadUInt16() != 10) throw new Exception("only sp_executesql is served");
        r.ReadUInt16(); // option flags
        var ps = new List<KeyValuePair<string, object>>();
        while (r.BaseStream.Position < m.Length)
        {
            string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            r.ReadByte(); // status
            ps.Add(new KeyValuePair<string, object>(name, Value(r)));
        }
        string sql = Regex.Replace((string)ps[0].Value, @"\[(\w+)\]", "`$1`");
        try
        {
            var cmd = new MySqlCommand(sql, my);
            for (int i = 2; i < ps.Count; i++) cmd.Parameters.AddWithValue(ps[i].Key, ps[i].Value);
            Done(o, 0xFF, 0x10, cmd.ExecuteNonQuery());
            o.Write((byte)0x79); o.Write(0);
            Done(o, 0xFE, 0, 0);
        }
        catch (MySqlException e)
        {
            byte[] text = Encoding.Unicode.GetBytes(e.Message), server = BVar("stand-in");
            o.Write((byte)0xAA); o.Write((ushort)(4 + 1 + 1 + 2 + text.Length + server.Length + 1 + 4));
            // Every MariaDB error goes out as number 50000, state 1, severity 16 with MariaDB's
            // message text, not the number and state SQL Server would give.
            o.Write(50000); o.Write((byte)1); o.Write((byte)16);
            o.Write((ushort)(text.Length / 2)); o.Write(text); o.Write(server); o.Write((byte)0); o.Write(1);
            Done(o, 0xFE, 2, 0);
        }
    }

    // The parameter types Mono's SqlClient sends here: NVARCHAR, DECIMALN/NUMERICN, INTN.
    static object Value(BinaryReader r)
    {
        byte t = r.ReadByte();
        if (t == 0xE7)
        {
            r.ReadUInt16(); r.ReadBytes(5); // max length, collation
            ushort n = r.ReadUInt16();
            return n == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(n));
        }
        if (t == 0x6A || t == 0x6C)
        {
            r.ReadByte(); r.ReadByte(); byte scale = r.ReadByte();
            int n = r.ReadByte();
            if (n == 0) return null;
            bool negative = r.ReadByte() == 0;
            var part = new int[4];
            for (int i = 0; i < (n - 1) / 4; i++) part[i] = r.ReadInt32();
            return new decimal(part[0], part[1], part[2], negative, scale);
        }
        if (t == 0x26)
        {
            r.ReadByte();
            int n = r.ReadByte();
            if (n == 0) return null;
            byte[] b = r.ReadBytes(n);
            Array.Resize(ref b, 8);
            return BitConverter.ToInt64(b, 0);
        }
        throw new Exception("parameter type 0x" + t.ToString("X2") + " is not served");
    }

    static byte[] BVar(string v)
    {
        var b = new byte[1 + v.Length * 2];
        b[0] = (byte)v.Length;
        Encoding.Unicode.GetBytes(v, 0, v.Length, b, 1);
        return b;
    }

    static void Env(BinaryWriter o, byte type, byte[] now, byte[] old)
    {
        o.Write((byte)0xE3); o.Write((ushort)(1 + now.Length + old.Length));
        o.Write(type); o.Write(now); o.Write(old);
    }

    static void Done(BinaryWriter o, byte token, ushort status, long rows)
    {
        o.Write(token); o.Write(status); o.Write((ushort)0); o.Write(rows);
    }

    // A TDS message: packets of an 8-byte header (type, status with EOM bit 1, big-endian length).
    static byte[] Read(Stream s, out byte type)
    {
        var m = new MemoryStream();
        type = 0;
        while (true)
        {
            byte[] h = Full(s, 8);
            if (h == null) return null;
            type = h[0];
            byte[] body = Full(s, (h[2] << 8 | h[3]) - 8);
            if (body == null) return null;
            m.Write(body, 0, body.Length);
            if ((h[1] & 1) != 0) return m.ToArray();
        }
    }

    static byte[] Full(Stream s, int n)
    {
        var b = new byte[n];
        for (int got = 0, k; got < n; got += k)
            if ((k = s.Read(b, got, n - got)) <= 0) return null;
        return b;
    }

    static void Send(Stream s, byte[] body)
    {
        int n = body.Length + 8;
        s.Write(new byte[] { 4, 1, (byte)(n >> 8), (byte)n, 0, 0, 1, 0 }, 0, 8);
        s.Write(body, 0, body.Length);
    }
}
