// Stand-in for the LS laser scanner (device type 0xAA) on the LS program's serial line
// (serialPort1, 115200 8N1). It opens its end of a socat pty pair as a plain file, answers each
// request once from its own state: registers and zone memory written by a download (saved to a
// file on AA 66), and a simulated scan of a room with a moving object (distances in cm).
// Usage: mono ScannerStub.exe [deviceEnd] [stateFile]
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

class ScannerStub
{
    const int Points = 541;
    byte[] regs = new byte[256], mem = new byte[65536];
    ushort[] min;
    string statePath;
    FileStream input, output;
    Stopwatch clock = Stopwatch.StartNew();

    static void Main(string[] args)
    {
        var s = new ScannerStub();
        s.statePath = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scanner-state.bin");
        if (File.Exists(s.statePath) && new FileInfo(s.statePath).Length == 256 + 65536)
        {
            byte[] b = File.ReadAllBytes(s.statePath);
            Array.Copy(b, s.regs, 256);
            Array.Copy(b, 256, s.mem, 0, 65536);
        }
        s.regs[0x50] = 0xAA;
        string dev = args.Length > 0 ? args[0] : "/tmp/scanner-dev";
        // Separate unbuffered streams: a pending read must not share a buffer with the writes.
        s.input = new FileStream(dev, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
        s.output = new FileStream(dev, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
        Console.WriteLine("ready " + dev + " state " + s.statePath);
        s.Run();
    }

    void Run()
    {
        var buf = new List<byte>();
        byte[] chunk = new byte[4096];
        Task<int> pending = null;
        while (true)
        {
            if (pending == null) pending = input.ReadAsync(chunk, 0, chunk.Length);
            // A partial frame that gets no more bytes for 300 ms is stale: drop its first byte.
            if (!pending.Wait(buf.Count > 0 ? 300 : -1)) { buf.RemoveAt(0); Parse(buf); continue; }
            int n = pending.Result;
            pending = null;
            if (n <= 0) return;
            for (int i = 0; i < n; i++) buf.Add(chunk[i]);
            Parse(buf);
        }
    }

    void Parse(List<byte> buf)
    {
        while (true)
        {
            int i = buf.IndexOf(0xAA);
            if (i < 0) { buf.Clear(); return; }
            buf.RemoveRange(0, i);
            if (buf.Count < 2) return;
            int len = ZoneCode(buf[1], true) >= 0 ? 1086 : 8;
            if (buf.Count < len) return;
            byte[] f = buf.GetRange(0, len).ToArray();
            if (CrcOk(f)) { buf.RemoveRange(0, len); Handle(f); }
            else buf.RemoveAt(0);
        }
    }

    static ushort Crc(byte[] b, int n)
    {
        ushort c = 0xFFFF;
        for (int i = 0; i < n; i++)
        {
            c ^= b[i];
            for (int j = 0; j < 8; j++) c = (ushort)((c & 1) != 0 ? (c >> 1) ^ 0xA001 : c >> 1);
        }
        return c;
    }

    // The program sends the CRC of bytes 0..5 low byte first, or swapped, or (zone reads) the CRC
    // of all 8 bytes with bytes 6..7 zero; zone writes carry the CRC of bytes 0..1083.
    static bool CrcOk(byte[] f)
    {
        int n = f.Length - 2;
        ushort c = Crc(f, n), got = (ushort)(f[n] | f[n + 1] << 8);
        if (got == c) return true;
        if (n != 6) return false;
        if (got == (ushort)(c >> 8 | c << 8)) return true;
        var z = (byte[])f.Clone();
        z[6] = z[7] = 0;
        return got == Crc(z, 8);
    }

    // Zone-write (write = true) or zone-read code -> (group - 1) * 3 + (zone - 1), or -1.
    static int ZoneCode(byte code, bool write)
    {
        for (int g = 1; g <= 16; g++)
            for (int z = 1; z <= 3; z++)
            {
                int c = write ? g * 16 + new[] { 14, 15, 13 }[z - 1] : g * 16 + 6 + z;
                if (write && g == 10) c = new[] { 0xA0, 0xAF, 0x9C }[z - 1];
                if (write && g == 14 && z == 1) c = 0xE0;
                if (!write && g == 10) c = new[] { 0x93, 0x94, 0x96 }[z - 1];
                if (!write && g == 7 && z == 1) c = 0x76;
                if ((byte)c == code) return (g - 1) * 3 + z - 1;
            }
        return -1;
    }

    static int ZoneStart(int gz) { return 0x400 + gz % 3 * 1082 + gz / 3 * 0xCAE; }

    // Register of zone number j (0..3) of group g (1..16), in the order the upload reads them.
    static int ZoneReg(int g, int j) { int k = (g - 1) * 4 + j; return k < 16 ? k : k < 57 ? k + 3 : k + 4; }

    void Handle(byte[] f)
    {
        byte c = f[1];
        int gz;
        if (f.Length == 1086)
        {
            Array.Copy(f, 2, mem, ZoneStart(ZoneCode(c, true)), 1082);
            Send(c, 0, 0, 0, 0);
            return;
        }
        switch (c)
        {
            case 0xBB: case 0xEE: case 0xA9: Send(c, f[2], f[3], f[4], f[5]); return;
            case 0x55:
                for (int k = 0; k < 64; k++) regs[ZoneReg(k / 4 + 1, k % 4)] = 0;
                Array.Clear(mem, 0, mem.Length);
                regs[0x3C] = 0;
                break;
            case 0xA1: regs[0x10] = f[2]; break;
            case 0x44: regs[0x44] = f[2]; break;
            case 0x66:
                regs[0x3C] = 1;
                var all = new byte[256 + 65536];
                regs.CopyTo(all, 0);
                mem.CopyTo(all, 256);
                File.WriteAllBytes(statePath, all);
                break;
            case 0xA5: int a = f[2] * 256 + f[3]; Send(c, f[2], f[3], 0, a < 256 ? regs[a] : (byte)0); return;
            case 0xA6: min = Scan(); break;
            case 0xA4: case 0xA8:
                ushort[] d = Scan();
                if (c == 0xA8)
                {
                    if (min == null) min = d;
                    for (int i = 0; i < Points; i++) min[i] = Math.Min(min[i], d[i]);
                    d = min;
                }
                int s = f[2] * 256 + f[3], e = Math.Min(f[4] * 256 + f[5], Points - 1);
                var body = new List<byte> { 0xAA, c, f[2], f[3], f[4], f[5] };
                for (int i = s; i <= e; i++) { body.Add((byte)(d[i] >> 8)); body.Add((byte)d[i]); }
                Send(body);
                return;
            case 0xAC: Send(c, (byte)(Array.Exists(Scan(), x => x < 5) ? 1 : 0), 0, 0, 0); return;
            case 0x77: Status(); return;
            default:
                if ((c & 0x0F) == 0x0A)
                {
                    int g = c >> 4 == 0 ? 16 : c >> 4;
                    for (int j = 0; j < 4; j++) regs[ZoneReg(g, j)] = f[2 + j];
                    break;
                }
                if ((gz = ZoneCode(c, false)) < 0) return;
                int from = f[2] * 256 + f[3], n = f[4] * 256 + f[5] - from + 1;
                if (n <= 0 || from + n > mem.Length) return;
                var z = new List<byte> { 0xAA, c };
                for (int i = 0; i < n; i++) z.Add(mem[from + i]);
                Send(z);
                return;
        }
        Send(c, f[2], f[3], f[4], f[5]);
    }

    // Active group: when configured, the first group with a nonzero zone number (the program's
    // own "enabled" rule); zone z is intruded when a scan point is nearer than its boundary.
    void Status()
    {
        int active = 0;
        for (int g = 16; g >= 1 && regs[0x3C] == 1; g--)
            for (int j = 0; j < 4; j++) if (regs[ZoneReg(g, j)] != 0) active = g;
        int s2 = 0x04 | (regs[0x3C] == 1 ? 0x10 : 0), s3 = active == 0 ? 0x10 : 0, s4 = 0, s5 = 0;
        if (active >= 1 && active <= 3) s3 |= 0x10 << active;
        else if (active == 4) s2 |= 1;
        else if (active >= 5 && active <= 11) s5 |= 1 << (active - 5);
        else if (active >= 12) s4 |= 1 << (active - 12);
        if (active > 0)
        {
            ushort[] d = Scan();
            for (int z = 0; z < 3; z++)
            {
                int start = ZoneStart((active - 1) * 3 + z);
                for (int i = 0; i < Points; i++)
                {
                    int b = mem[start + 2 * i] * 256 + mem[start + 2 * i + 1];
                    if (b > 0 && d[i] < b) { s3 |= 1 << z; break; }
                }
            }
        }
        Send(0x77, (byte)s2, (byte)s3, (byte)s4, (byte)s5);
    }

    // Room x -600..600, y -300..800 around the scanner; a 25 cm object sweeps across y = 150
    // every 8 s. Point i lies at i * 0.5 - 45 degrees.
    ushort[] Scan()
    {
        double t = clock.Elapsed.TotalSeconds, cx = 300 * Math.Sin(2 * Math.PI * t / 8), cy = 150, r = 25;
        var d = new ushort[Points];
        for (int i = 0; i < Points; i++)
        {
            double a = (i * 0.5 - 45) * Math.PI / 180, dx = Math.Cos(a), dy = Math.Sin(a);
            double dist = Math.Min(Math.Abs(dx) > 1e-9 ? 600 / Math.Abs(dx) : 1e9, dy > 1e-9 ? 800 / dy : dy < -1e-9 ? -300 / dy : 1e9);
            double b = dx * cx + dy * cy, disc = b * b - (cx * cx + cy * cy - r * r);
            if (disc >= 0 && b - Math.Sqrt(disc) > 0) dist = Math.Min(dist, b - Math.Sqrt(disc));
            d[i] = (ushort)Math.Round(dist);
        }
        return d;
    }

    void Send(byte code, byte p0, byte p1, byte p2, byte p3) { Send(new List<byte> { 0xAA, code, p0, p1, p2, p3 }); }

    void Send(List<byte> body)
    {
        ushort c = Crc(body.ToArray(), body.Count);
        body.Add((byte)c);
        body.Add((byte)(c >> 8));
        output.Write(body.ToArray(), 0, body.Count);
        output.Flush();
    }
}
