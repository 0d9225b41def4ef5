/*
 * Asks a time server for the time with one SNTP packet over UDP and converts the reply's transmit
 * timestamp to local time. The server, port and timeout are static fields shared by all instances.
 * A failure or an empty reply returns 1 January 2001 instead of throwing, so callers can test for
 * that value before passing a result to SetSysTime, which sets the clock through SetLocalTime.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace SOLRINIX.Bases
{
    /// <summary>
    /// 网络时间（SNTP）同步
    /// </summary>
    public class TimeBase
    {
        public static string TimeServer = "pool.ntp.org"; // 时间服务器
        public static int TimePort = 123;                 // 时间服务器端口
        public static int TimeOut = 3000;                 // 等待应答毫秒数

        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        [DllImport("kernel32.dll", EntryPoint = "SetLocalTime")]
        private static extern bool SetLocalTime(ref SYSTEMTIME time);

        /// <summary>
        /// 从时间服务器取当前时间（本地时间）；失败时返回 2001 年的时间
        /// </summary>
        public DateTime GetStandardTime()
        {
            try
            {
                using (UdpClient client = new UdpClient())
                {
                    // Without this timeout Receive could wait forever for a lost reply. With it,
                    // Receive throws after TimeOut milliseconds and the catch returns the fallback
                    // date.
                    client.Client.ReceiveTimeout = TimeOut;
                    byte[] request = new byte[48];
                    request[0] = 0x1B; // LI = 0, VN = 3, Mode = 3（客户端）
                    client.Send(request, request.Length, TimeServer, TimePort);
                    IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                    byte[] answer = client.Receive(ref remote);
                    if (answer.Length < 48) return new DateTime(2001, 1, 1);
                    // Bytes 40-47 hold the big-endian transmit timestamp: seconds since 1900, then
                    // a 32-bit fraction. Each byte is cast to ulong before shifting, so a high
                    // byte of 0x80 or more cannot turn the value negative as an int would.
                    ulong seconds = ((ulong)answer[40] << 24) | ((ulong)answer[41] << 16) | ((ulong)answer[42] << 8) | answer[43];
                    ulong fraction = ((ulong)answer[44] << 24) | ((ulong)answer[45] << 16) | ((ulong)answer[46] << 8) | answer[47];
                    if (seconds == 0) return new DateTime(2001, 1, 1);
                    // The fraction counts units of 1/2^32 second, so 0x80000000 adds 500 ms.
                    DateTime utc = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).AddMilliseconds(fraction * 1000.0 / 0x100000000L);
                    return utc.ToLocalTime();
                }
            }
            catch (Exception)
            {
                return new DateTime(2001, 1, 1);
            }
        }

        /// <summary>
        /// 设置本机时间
        /// </summary>
        public void SetSysTime(DateTime dt)
        {
            SYSTEMTIME time = new SYSTEMTIME();
            time.wYear = (ushort)dt.Year;
            time.wMonth = (ushort)dt.Month;
            // DayOfWeek numbers Sunday as 0, the same numbering SYSTEMTIME uses.
            time.wDayOfWeek = (ushort)dt.DayOfWeek;
            time.wDay = (ushort)dt.Day;
            time.wHour = (ushort)dt.Hour;
            time.wMinute = (ushort)dt.Minute;
            time.wSecond = (ushort)dt.Second;
            time.wMilliseconds = (ushort)dt.Millisecond;
            SetLocalTime(ref time);
        }
    }
}
