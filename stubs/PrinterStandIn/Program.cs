// Stand-in for the printer, a device that can't be had here. It plays the printer's side of the
// program's packet protocol (HyUSBDataPacket, HyPrint_NewProtocol): over TCP for the WiFi path, or
// over stdin/stdout for the serial/USB path, which socat joins to a pseudo-terminal:
//   mono PrinterStandIn.exe --tcp 127.0.0.1:5000
//   socat PTY,link=/dev/ttyUSB0,raw,echo=0 EXEC:"mono PrinterStandIn.exe --stdio"
//   LD_PRELOAD=.../libptyserial.so mono Ralrabex.exe   (the app setting PrinterSerialPort names /dev/ttyUSB0)
// Options: --name DEVICE --host HOSTNAME --nick NICKNAME --version 1.0.0 --speed LINES_PER_SECOND
//          --out DIR (where received print and firmware files are kept).
// An uploaded print file that the program wrote (HyGenerateUtil's records) is printed by its G-code records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace PrinterStandIn
{
    /// <summary>
    /// The printer's state: the job it received, its temperatures, progress and version.
    /// </summary>
    class Printer
    {
        // HyPrintMonitorMessage values the program understands.
        public const byte IDLE = 1, HEAT_ALL = 3, PRINTING = 7, COMPLETED = 16, PAUSE_END = 53, STOP_END = 54, WAIT_FOR_UPLOADING = 73;

        public string DeviceName = "Stand-in", HostName = "", NickName = "", OutDir = Path.GetTempPath();
        public int Major = 1, Sub = 0, Minor = 0;
        public double LinesPerSecond = 100;

        public byte Message = IDLE;
        public double TempExt = 25, TempBed = 25, TargetExt, TargetBed;
        public float Z;
        public uint Crc;
        List<string> m_Lines = new List<string>();
        double m_Index;
        bool m_Streamed;
        DateTime m_Started;
        uint m_Estimated;
        public readonly MemoryStream Upload = new MemoryStream();

        /// <summary>
        /// Takes a received print file: the program's print file is run by its G-code records and
        /// G-code text line by line; any other data counts one unit per 64 bytes, with the
        /// temperatures it names or 200/60.
        /// </summary>
        public void StartJob(byte[] data, uint crc)
        {
            List<string> records = PrintFileLines(data);
            string text = records != null ? string.Join("\n", records) : Encoding.ASCII.GetString(data);
            int printable = 0;
            foreach (char c in text) if (c == '\n' || c == '\r' || c == '\t' || (c >= ' ' && c < 127)) printable++;
            bool isText = data.Length > 0 && printable > data.Length * 0.95;
            m_Lines = records ?? (isText ? new List<string>(text.Split('\n')) : new List<string>(new string[(data.Length + 63) / 64]));
            // the print file holds the ";TIME:" line as M910 S
            Match ext = Regex.Match(text, @"M10[49] S(\d+)"), bed = Regex.Match(text, @"M1[49]0 S(\d+)"), time = Regex.Match(text, @"(?:;TIME:|M910 S)(\d+)");
            TargetExt = ext.Success ? double.Parse(ext.Groups[1].Value) : 200;
            TargetBed = bed.Success ? double.Parse(bed.Groups[1].Value) : 60;
            m_Estimated = time.Success ? uint.Parse(time.Groups[1].Value) : (uint)(m_Lines.Count / LinesPerSecond);
            Crc = crc;
            m_Streamed = false;
            m_Index = 0;
            Z = 0;
            m_Started = DateTime.Now;
            Message = HEAT_ALL;
        }

        /// <summary>
        /// The G-code lines of the program's print file, null for other data. The file is records
        /// of a 2-byte tag, a 4-byte length and the data, from the start tag 0xE000; the header's
        /// G-code location record (0x1016) holds where the G-code block starts, and the block
        /// ends with 0x5F00. Each code record (0x5011) holds the code (G n is 100 + n, M n is
        /// 1000 + n, any other a comment line), its parameter count and, for each parameter, its
        /// type, a length and the value: X Y Z E F S (3 to 8) a float, T I (9, 10) an int, a
        /// comment (1, with its ';') or string (2) the length's characters. The code record's own
        /// length is not trusted: the parameters tell what it holds.
        /// </summary>
        static List<string> PrintFileLines(byte[] data)
        {
            if (data.Length < 6 || BitConverter.ToUInt16(data, 0) != 0xE000) return null;
            BinaryReader r = new BinaryReader(new MemoryStream(data));
            try
            {
                int location = -1;
                while (location < 0)
                {
                    ushort tag = r.ReadUInt16();
                    int length = r.ReadInt32();
                    if (tag == 0x1016) location = r.ReadInt32();
                    else r.BaseStream.Seek(length, SeekOrigin.Current);
                }
                r.BaseStream.Position = location;
                List<string> lines = new List<string>();
                while (true)
                {
                    ushort tag = r.ReadUInt16();
                    int length = r.ReadInt32();
                    if (tag == 0x5F00) return lines;
                    if (tag != 0x5011)
                    {
                        // the count at the block's start, each code's previous and next positions
                        r.BaseStream.Seek(length, SeekOrigin.Current);
                        continue;
                    }
                    ushort code = r.ReadUInt16();
                    StringBuilder line = new StringBuilder(code >= 1000 ? "M" + (code - 1000) : code >= 100 ? "G" + (code - 100) : "");
                    int count = r.ReadByte();
                    for (int i = 0; i < count; i++)
                    {
                        byte type = r.ReadByte(), size = r.ReadByte();
                        if (type >= 3 && type <= 8) line.Append(" " + "XYZEFS"[type - 3] + r.ReadSingle().ToString(System.Globalization.CultureInfo.InvariantCulture));
                        else if (type == 9 || type == 10) line.Append(" " + "TI"[type - 9] + r.ReadInt32());
                        else if (type == 1 || type == 2) line.Append(" " + Encoding.ASCII.GetString(r.ReadBytes(size)));
                    }
                    lines.Add(line.ToString().Trim());
                }
            }
            catch (IOException)
            {
                // cut short (EndOfStreamException) or a position outside the data
                return null;
            }
        }

        /// <summary>
        /// One line streamed by the host: M903 S(count) starts the job; lines set temperatures
        /// and Z, pause, resume or stop, and after the last one the printer is idle.
        /// </summary>
        public void RunLine(string line, uint index)
        {
            if (line.StartsWith("M903 S"))
            {
                m_Lines = new List<string>(new string[int.Parse(line.Substring(6).Trim())]);
                m_Started = DateTime.Now;
                m_Streamed = true;
                Message = PRINTING;
            }
            Match m = Regex.Match(line, @"M10[49] S(\d+)");
            if (m.Success) TargetExt = double.Parse(m.Groups[1].Value);
            m = Regex.Match(line, @"M1[49]0 S(\d+)");
            if (m.Success) TargetBed = double.Parse(m.Groups[1].Value);
            m = Regex.Match(line, @"^N\d+G[01] .*Z([\d.]+)");
            if (m.Success) Z = float.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
            if (line.Contains("M905 S1")) Message = PAUSE_END;
            else if (line.Contains("M905 S0") || line.Contains("M906 S0")) Message = PRINTING;
            else if (line.Contains("M904")) Stop();
            m_Index = index;
            // The host ends a streamed job itself; the printer just goes idle.
            if (m_Streamed && Message == PRINTING && index + 1 >= m_Lines.Count)
                Message = IDLE;
        }

        public void Stop()
        {
            Message = STOP_END;
            TargetExt = TargetBed = 0;
        }

        /// <summary>
        /// Advances the simulated time: heating moves toward the targets, printing walks the lines.
        /// </summary>
        public void Tick(double seconds)
        {
            TempExt += Math.Max(-5 * seconds, Math.Min(25 * seconds, TargetExt - TempExt + (TargetExt == 0 ? 25 : 0)));
            TempBed += Math.Max(-2 * seconds, Math.Min(10 * seconds, TargetBed - TempBed + (TargetBed == 0 ? 25 : 0)));
            if (Message == HEAT_ALL && Math.Abs(TempExt - TargetExt) < 2 && Math.Abs(TempBed - TargetBed) < 2)
                Message = PRINTING;
            if (Message != PRINTING || m_Lines.Count == 0 || m_Streamed)
                return;
            int before = (int)m_Index;
            m_Index = Math.Min(m_Lines.Count, m_Index + LinesPerSecond * seconds);
            for (int i = before; i < (int)m_Index; i++)
            {
                Match m = m_Lines[i] == null ? Match.Empty : Regex.Match(m_Lines[i], @"^G[01] .*Z([\d.]+)");
                if (m.Success) Z = float.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
            }
            if ((int)m_Index >= m_Lines.Count)
            {
                Message = COMPLETED;
                TargetExt = TargetBed = 0;
            }
        }

        /// <summary>
        /// The 52-byte monitoring data (HyMonitoringDataPacket).
        /// </summary>
        public byte[] Monitoring()
        {
            byte[] b = new byte[52];
            b[0] = Message;
            ushort[] temps = { (ushort)TempExt, 0, (ushort)TempBed, 0, (ushort)TargetExt, 0, (ushort)TargetBed, 0 };
            for (int i = 0; i < temps.Length; i++) BitConverter.GetBytes(temps[i]).CopyTo(b, 4 + i * 2);
            BitConverter.GetBytes(Z).CopyTo(b, 20);
            uint elapsed = Message == IDLE ? 0 : (uint)(DateTime.Now - m_Started).TotalSeconds;
            uint[] values = { (uint)m_Index, (uint)m_Lines.Count, elapsed, m_Estimated > elapsed ? m_Estimated - elapsed : 0, 0, Crc, 0 };
            for (int i = 0; i < values.Length; i++) BitConverter.GetBytes(values[i]).CopyTo(b, 24 + i * 4);
            return b;
        }
    }

    /// <summary>
    /// One link to the host: reads packets, answers them and sends monitoring data once started.
    /// </summary>
    class Link
    {
        const int HEADER = 32;
        const byte REPLY_START = 2;
        const byte SUCCESS = 0, ERR_CHECKSUM = 1, ERR_UNKNOWN = 2, ERR_STATE = 3, ERR_DATA = 4;

        readonly Stream m_Stream, m_Output;
        readonly Printer m_Printer;
        readonly byte[] m_Address;
        readonly object m_WriteLock = new object();
        Timer m_Monitor;
        byte[] m_Firmware;
        string m_FirmwareName;

        public Link(Stream input, Stream output, Printer printer, byte[] address)
        {
            m_Stream = input;
            m_Output = output;
            m_Printer = printer;
            m_Address = address;
        }

        static uint Sum(byte[] b, int offset, int count)
        {
            uint s = 0;
            for (int i = 0; i < count; i++) s += b[offset + i];
            return s;
        }

        static bool ReadFully(Stream s, byte[] b, int count)
        {
            for (int n = 0; n < count;)
            {
                int r = s.Read(b, n, count - n);
                if (r <= 0) return false;
                n += r;
            }
            return true;
        }

        public void Run()
        {
            byte[] header = new byte[HEADER];
            try
            {
                while (true)
                {
                    // Bytes before a start code (2 serial, 3 network) are dropped.
                    int first;
                    do { first = m_Stream.ReadByte(); } while (first >= 0 && first != 2 && first != 3);
                    if (first < 0) break;
                    header[0] = (byte)first;
                    byte[] rest = new byte[HEADER - 1];
                    if (!ReadFully(m_Stream, rest, rest.Length)) break;
                    Array.Copy(rest, 0, header, 1, rest.Length);
                    uint extLen = BitConverter.ToUInt32(header, 12);
                    if (extLen > 1 << 20) continue;
                    byte[] ext = new byte[extLen];
                    if (!ReadFully(m_Stream, ext, ext.Length)) break;
                    // The host's checksum: header bytes 0 to 27 plus the extra data.
                    bool valid = BitConverter.ToUInt32(header, 28) == Sum(header, 0, 28) + Sum(ext, 0, ext.Length);
                    Handle(header[1], BitConverter.ToUInt16(header, 2), BitConverter.ToUInt32(header, 4), BitConverter.ToUInt32(header, 8), ext, valid);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            if (m_Monitor != null) m_Monitor.Dispose();
            Console.Error.WriteLine("link closed");
        }

        void Send(byte cmd, uint p1, uint p2, byte err, byte[] ext = null, ushort flag = 0)
        {
            ext = ext ?? new byte[0];
            byte[] b = new byte[HEADER + ext.Length];
            b[0] = REPLY_START;
            b[1] = cmd;
            BitConverter.GetBytes(flag).CopyTo(b, 2);
            BitConverter.GetBytes(p1).CopyTo(b, 4);
            BitConverter.GetBytes(p2).CopyTo(b, 8);
            BitConverter.GetBytes((uint)ext.Length).CopyTo(b, 12);
            b[27] = err;
            BitConverter.GetBytes(Sum(b, 0, 28) + Sum(ext, 0, ext.Length)).CopyTo(b, 28);
            ext.CopyTo(b, HEADER);
            lock (m_WriteLock)
            {
                m_Output.Write(b, 0, b.Length);
                m_Output.Flush();
            }
        }

        void Handle(byte cmd, ushort flag, uint p1, uint p2, byte[] ext, bool valid)
        {
            Console.Error.WriteLine("request {0} p1 {1} p2 {2} ext {3}{4}", cmd, p1, p2, ext.Length, valid ? "" : " bad checksum");
            if (!valid)
            {
                Send(cmd, p1, p2, ERR_CHECKSUM);
                return;
            }
            Printer pr = m_Printer;
            lock (pr)
            {
                switch (cmd)
                {
                    case 1: // REQ_DUMMY_MESSAGE: address, MAC, nickname, host name
                        {
                            MemoryStream ms = new MemoryStream();
                            ms.Write(m_Address, 0, 4);
                            ms.Write(new byte[] { 0x02, 0, 0, 0, 0, 0x01 }, 0, 6);
                            foreach (string s in new[] { pr.NickName, pr.HostName })
                            {
                                byte[] t = Encoding.UTF8.GetBytes(s);
                                ms.Write(BitConverter.GetBytes((ushort)t.Length), 0, 2);
                                ms.Write(t, 0, t.Length);
                            }
                            Send(cmd, 0, 0, SUCCESS, ms.ToArray());
                        }
                        break;
                    case 2: // REQ_FIRMWARE_VERSION
                        Send(cmd, (uint)pr.Major, (uint)(pr.Sub << 16 | pr.Minor), SUCCESS, Encoding.UTF8.GetBytes(pr.DeviceName));
                        break;
                    case 3: // REQ_MONITORING: 1 starts the reports, 0 stops them
                        if (m_Monitor != null) m_Monitor.Dispose();
                        m_Monitor = p1 == 0 ? null : new Timer(_ => SendMonitoring(), null, 0, 1000);
                        if (p1 == 0) Send(cmd, 0, 0, SUCCESS);
                        break;
                    case 4: // REQ_GCODE_COMMAND
                        pr.RunLine(Encoding.ASCII.GetString(ext), p1);
                        Send(cmd, p1, 0, SUCCESS);
                        break;
                    case 16: // REQ_FILE_UPLOAD_START
                        pr.Upload.SetLength(0);
                        pr.Message = Printer.WAIT_FOR_UPLOADING;
                        Send(cmd, p1, p2, SUCCESS);
                        break;
                    case 17: // REQ_FILE_UPLOAD_DATA
                        Send(cmd, p1, 0, Append(pr.Upload, p1, ext));
                        break;
                    case 18: // REQ_FILE_UPLOAD_END: the whole file is here, print it
                        if (pr.Upload.Length != p1)
                        {
                            Send(cmd, p1, p2, ERR_DATA);
                            break;
                        }
                        File.WriteAllBytes(Path.Combine(pr.OutDir, "printer-standin-job.bin"), pr.Upload.ToArray());
                        pr.StartJob(pr.Upload.ToArray(), p2);
                        Send(cmd, p1, p2, SUCCESS);
                        break;
                    case 32: // REQ_PRINT_PAUSE
                        Send(cmd, 0, 0, pr.Message == Printer.PRINTING ? SUCCESS : ERR_STATE);
                        if (pr.Message == Printer.PRINTING) pr.Message = Printer.PAUSE_END;
                        break;
                    case 33: // REQ_PRINT_RESUME
                        Send(cmd, 0, 0, pr.Message == Printer.PAUSE_END ? SUCCESS : ERR_STATE);
                        if (pr.Message == Printer.PAUSE_END) pr.Message = Printer.PRINTING;
                        break;
                    case 34: // REQ_PRINT_STOP
                        pr.Stop();
                        Send(cmd, 0, 0, SUCCESS);
                        break;
                    case 48: // REQ_FW_UPDATE_START
                        m_Firmware = new byte[p1];
                        m_FirmwareName = Encoding.UTF8.GetString(ext);
                        Send(cmd, p1, 0, SUCCESS);
                        break;
                    case 49: // REQ_FW_UPDATE_DATA
                        bool fits = m_Firmware != null && p1 + ext.Length <= m_Firmware.Length;
                        if (fits) ext.CopyTo(m_Firmware, p1);
                        Send(cmd, p1, 0, fits ? SUCCESS : ERR_DATA);
                        break;
                    case 50: // REQ_FW_UPDATE_END: the version comes from the file's name, or the minor one goes up
                        if (m_Firmware == null || m_Firmware.Length != p1)
                        {
                            Send(cmd, p1, 0, ERR_DATA);
                            break;
                        }
                        File.WriteAllBytes(Path.Combine(pr.OutDir, "printer-standin-firmware.bin"), m_Firmware);
                        Match v = Regex.Match(m_FirmwareName, @"(\d+)\.(\d+)\.(\d+)");
                        if (v.Success) { pr.Major = int.Parse(v.Groups[1].Value); pr.Sub = int.Parse(v.Groups[2].Value); pr.Minor = int.Parse(v.Groups[3].Value); }
                        else pr.Minor++;
                        m_Firmware = null;
                        Send(cmd, p1, 0, SUCCESS);
                        break;
                    case 64: // REQ_PRINTER_NAME: extra data writes the nickname
                        if (ext.Length > 0) pr.NickName = Encoding.UTF8.GetString(ext);
                        Send(cmd, 0, 0, SUCCESS, Encoding.UTF8.GetBytes(pr.NickName), flag);
                        break;
                    default:
                        Send(cmd, p1, p2, ERR_UNKNOWN);
                        break;
                }
            }
        }

        static byte Append(MemoryStream upload, uint offset, byte[] data)
        {
            if (offset != upload.Length) return ERR_DATA;
            upload.Write(data, 0, data.Length);
            return SUCCESS;
        }

        void SendMonitoring()
        {
            try
            {
                byte[] data;
                lock (m_Printer) data = m_Printer.Monitoring();
                Send(3, 1, 0, SUCCESS, data);
            }
            catch (Exception)
            {
                if (m_Monitor != null) m_Monitor.Dispose();
            }
        }
    }

    static class Program
    {
        static int Main(string[] args)
        {
            Printer printer = new Printer();
            string tcp = null;
            bool stdio = false;
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i], v = i + 1 < args.Length ? args[i + 1] : "";
                switch (a)
                {
                    case "--tcp": tcp = v; i++; break;
                    case "--stdio": stdio = true; break;
                    case "--name": printer.DeviceName = v; i++; break;
                    case "--host": printer.HostName = v; i++; break;
                    case "--nick": printer.NickName = v; i++; break;
                    case "--out": printer.OutDir = v; i++; break;
                    case "--speed": printer.LinesPerSecond = double.Parse(v, System.Globalization.CultureInfo.InvariantCulture); i++; break;
                    case "--version":
                        string[] parts = v.Split('.');
                        printer.Major = int.Parse(parts[0]); printer.Sub = int.Parse(parts[1]); printer.Minor = int.Parse(parts[2]);
                        i++;
                        break;
                    default:
                        Console.Error.WriteLine("usage: PrinterStandIn (--tcp ADDRESS:PORT | --stdio) [--name N] [--host H] [--nick N] [--version X.Y.Z] [--speed LINES] [--out DIR]");
                        return 2;
                }
            }
            if (tcp == null && !stdio)
            {
                Console.Error.WriteLine("usage: PrinterStandIn (--tcp ADDRESS:PORT | --stdio) ...");
                return 2;
            }

            new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(250);
                    lock (printer) printer.Tick(0.25);
                }
            }) { IsBackground = true }.Start();

            if (stdio)
            {
                new Link(Console.OpenStandardInput(), Console.OpenStandardOutput(), printer, new byte[4]).Run();
                return 0;
            }

            int colon = tcp.LastIndexOf(':');
            TcpListener listener = new TcpListener(IPAddress.Parse(tcp.Substring(0, colon)), int.Parse(tcp.Substring(colon + 1)));
            // a stand-in started again soon after one that closed its links can take the port at once
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            Console.Error.WriteLine("printer stand-in listening on " + listener.LocalEndpoint);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                byte[] address = ((IPEndPoint)client.Client.LocalEndPoint).Address.MapToIPv4().GetAddressBytes();
                new Thread(() => new Link(client.GetStream(), client.GetStream(), printer, address).Run()) { IsBackground = true }.Start();
            }
        }
    }
}
