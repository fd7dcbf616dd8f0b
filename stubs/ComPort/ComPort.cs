// Stand-in for the serial-port library that the program's files import (namespace
// Advantech.Common). It is outside code that can't be had here, so this is a small replacement
// written from the program's calls alone: it opens the device path that the serial tree shows
// and does real I/O through libc (open, read, write, poll, tcflush, termios), because Mono's
// System.IO.Ports cannot open a pseudo-terminal. Works on Linux, x86-64 and arm64.
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace Advantech.Common
{
    public enum Baudrate { Baudrate2400, Baudrate4800, Baudrate9600, Baudrate19200, Baudrate38400, Baudrate57600, Baudrate115200 }
    public enum Databits { Eight }
    public enum Parity { ParityNone, ParityOdd, ParityEven }
    public enum Stopbits { StopbitsOne, StopbitsTwo, StopbitsOnePointFive }

    public class SerialPortBase
    {
        public enum SerialPurge { PurgeRXClear, PurgeTXClear }
    }

    public class ComPort : SerialPortBase
    {
        public enum Purge { PurgeRXClear = SerialPurge.PurgeRXClear, PurgeTXClear = SerialPurge.PurgeTXClear }

        const int O_RDWR = 2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800;
        const int TCSANOW = 0, TCIFLUSH = 0, TCOFLUSH = 1;
        const short POLLIN = 1, POLLOUT = 4;
        const uint CSIZE = 0x30, CS8 = 0x30, CSTOPB = 0x40, CREAD = 0x80, PARENB = 0x100, PARODD = 0x200, CLOCAL = 0x800;
        const int CFLAG = 8;    // offset of c_cflag in struct termios

        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern int poll(ref PollFd fds, uint nfds, int timeout);
        [DllImport("libc")] static extern int tcflush(int fd, int queue);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] static extern int cfsetspeed(byte[] termios, uint speed);

        [StructLayout(LayoutKind.Sequential)]
        struct PollFd { public int fd; public short events; public short revents; }

        static readonly uint[] Speeds = { 11, 12, 13, 14, 15, 0x1001, 0x1002 };   // B2400 ... B115200

        readonly string path;
        int fd = -1;
        Baudrate baudrate = Baudrate.Baudrate115200;
        Parity parity = Parity.ParityNone;
        Stopbits stopbits = Stopbits.StopbitsOne;
        int intervalTimeout = 500, readTimeout = 100, writeTimeout = 100;

        /// <summary>The port the serial tree shows with number iPort: the first name whose trailing digits are iPort.</summary>
        public ComPort(int iPort)
        {
            foreach (string name in SerialPort.GetPortNames())
            {
                Match m = Regex.Match(name, @"(\d+)$");
                if (m.Success && Convert.ToInt32(m.Groups[1].Value) == iPort)
                {
                    path = name;
                    break;
                }
            }
        }

        public bool IsOpen { get { return fd >= 0; } }

        public bool Open()
        {
            if (fd >= 0) return true;
            if (path == null) return false;
            fd = open(path, O_RDWR | O_NOCTTY | O_NONBLOCK);
            if (fd < 0) return false;
            if (!ApplyState())
            {
                Close();
                return false;
            }
            tcflush(fd, TCIFLUSH);
            return true;
        }

        public void Close()
        {
            if (fd >= 0) close(fd);
            fd = -1;
        }

        public bool SetComPortState(Baudrate baud, Databits data, Parity par, Stopbits stop)
        {
            baudrate = baud;
            parity = par;
            stopbits = stop;
            return fd < 0 || ApplyState();
        }

        /// <summary>Arguments in the order the program passes them: interval between bytes, read total, -, write total, -.</summary>
        public bool SetComPortTimeout(int iScanInterval, int iReadTotal, int iReadMultiplier, int iWriteTotal, int iWriteMultiplier)
        {
            if (iReadTotal < 0 || iWriteTotal < 0 || iScanInterval < 0) return false;
            intervalTimeout = iScanInterval;
            readTimeout = iReadTotal;
            writeTimeout = iWriteTotal;
            return true;
        }

        bool ApplyState()
        {
            byte[] tio = new byte[256];
            if (tcgetattr(fd, tio) != 0) return false;
            cfmakeraw(tio);
            uint cflag = BitConverter.ToUInt32(tio, CFLAG) & ~(CSIZE | CSTOPB | PARENB | PARODD);
            cflag |= CS8 | CREAD | CLOCAL;
            if (parity != Parity.ParityNone) cflag |= PARENB;
            if (parity == Parity.ParityOdd) cflag |= PARODD;
            if (stopbits != Stopbits.StopbitsOne) cflag |= CSTOPB;
            Array.Copy(BitConverter.GetBytes(cflag), 0, tio, CFLAG, 4);
            if (cfsetspeed(tio, Speeds[(int)baudrate]) != 0) return false;
            return tcsetattr(fd, TCSANOW, tio) == 0;
        }

        public void SetPurge(int iPurge)
        {
            if (fd >= 0) tcflush(fd, iPurge == (int)Purge.PurgeRXClear ? TCIFLUSH : TCOFLUSH);
        }

        public void SetPurge(SerialPurge purge)
        {
            SetPurge((int)purge);
        }

        /// <summary>Writes the whole string; returns the bytes written (fewer when the write timeout ran out).</summary>
        public int Send(string sData)
        {
            if (fd < 0) return 0;
            byte[] data = Encoding.UTF8.GetBytes(sData);
            int done = 0;
            Stopwatch clock = Stopwatch.StartNew();
            while (done < data.Length)
            {
                byte[] rest = new byte[data.Length - done];
                Array.Copy(data, done, rest, 0, rest.Length);
                long n = write(fd, rest, (IntPtr)rest.Length).ToInt64();
                if (n > 0) { done += (int)n; continue; }
                int left = writeTimeout - (int)clock.ElapsedMilliseconds;
                if (left <= 0 || !Wait(POLLOUT, left)) break;
            }
            return done;
        }

        /// <summary>
        /// Fills buffer from index 0 with what arrives within the read timeout, stopping early when
        /// the gap after the last byte passes the scan interval or the count is reached. Returns
        /// the bytes read; 0 when nothing came.
        /// </summary>
        public int Recv(int iCount, ref byte[] buffer)
        {
            if (fd < 0) return 0;
            iCount = Math.Min(iCount, buffer.Length);
            int got = 0;
            Stopwatch clock = Stopwatch.StartNew();
            byte[] chunk = new byte[iCount];
            while (got < iCount)
            {
                int left = readTimeout - (int)clock.ElapsedMilliseconds;
                if (left <= 0) break;
                if (!Wait(POLLIN, got > 0 ? Math.Min(left, intervalTimeout) : left)) break;
                long n = read(fd, chunk, (IntPtr)(iCount - got)).ToInt64();
                if (n <= 0) break;
                Array.Copy(chunk, 0, buffer, got, (int)n);
                got += (int)n;
            }
            return got;
        }

        bool Wait(short events, int timeout)
        {
            PollFd p = new PollFd { fd = fd, events = events };
            return poll(ref p, 1, timeout) > 0 && (p.revents & events) != 0;
        }
    }
}
