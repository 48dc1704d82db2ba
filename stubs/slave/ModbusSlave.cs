// Stand-in for the meters on the RS-485 line: a Modbus RTU slave on one end of a pty pair (see
// stubs/meters.sh). Usage: ModbusSlave.exe PTY ADDR,REGISTER,VALUE ... (numbers decimal or 0x hex).
// It holds those 16-bit registers per address, answers function 03 reads of one register
// (addr 03 02 hi lo crc-lo crc-hi; a register not given reads 0), applies function 06 writes and
// echoes them, and stays silent for a bad CRC, another function or an address it does not hold.
using System;
using System.Collections.Generic;
using System.IO;

class ModbusSlave
{
    static int Num(string s)
    {
        return s.StartsWith("0x") ? Convert.ToInt32(s.Substring(2), 16) : int.Parse(s);
    }

    static ushort Crc(byte[] b, int len)
    {
        ushort crc = 0xFFFF;
        for (int n = 0; n < len; n++)
        {
            crc ^= b[n];
            for (int i = 0; i < 8; i++)
                crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
        }
        return crc;
    }

    static void Send(Stream port, byte[] b, int len)
    {
        ushort crc = Crc(b, len);
        b[len] = (byte)(crc & 0xFF);
        b[len + 1] = (byte)(crc >> 8);
        port.Write(b, 0, len + 2);
        port.Flush();
    }

    static void Main(string[] args)
    {
        var meters = new Dictionary<int, Dictionary<int, int>>();
        for (int i = 1; i < args.Length; i++)
        {
            string[] p = args[i].Split(',');
            int addr = Num(p[0]);
            if (!meters.ContainsKey(addr)) meters[addr] = new Dictionary<int, int>();
            meters[addr][Num(p[1])] = Num(p[2]) & 0xFFFF;
        }
        using (var port = new FileStream(args[0], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
        {
            var buf = new List<byte>();
            byte[] chunk = new byte[256];
            int got;
            while ((got = port.Read(chunk, 0, chunk.Length)) > 0)
            {
                for (int i = 0; i < got; i++) buf.Add(chunk[i]);
                // Every request here is 8 bytes; a frame whose CRC fails loses its first byte, so
                // the slave finds the next good frame.
                while (buf.Count >= 8)
                {
                    byte[] f = buf.GetRange(0, 8).ToArray();
                    if (Crc(f, 6) != (f[6] | f[7] << 8)) { buf.RemoveAt(0); continue; }
                    buf.RemoveRange(0, 8);
                    Dictionary<int, int> regs;
                    if (!meters.TryGetValue(f[0], out regs)) continue;
                    int reg = f[2] << 8 | f[3];
                    if (f[1] == 0x03)
                    {
                        int v;
                        regs.TryGetValue(reg, out v);
                        Send(port, new byte[] { f[0], 0x03, 0x02, (byte)(v >> 8), (byte)v, 0, 0 }, 5);
                    }
                    else if (f[1] == 0x06)
                    {
                        regs[reg] = f[4] << 8 | f[5];
                        port.Write(f, 0, 8);
                        port.Flush();
                    }
                }
            }
        }
    }
}
