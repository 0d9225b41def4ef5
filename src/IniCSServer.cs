/*
 * Loads and saves the client's server connection settings in an INI file under the application
 * startup folder, keeping them in public static fields that the rest of the program reads.
 * LoadServerFile reads each key with the field's current value as its fallback and resolves the
 * host to an address. It then builds every IPEndPoint field from that one address and the
 * configured ports. SaveServerFile writes the fields back to the same file. SetLocalTime
 * separately starts a worker thread that fetches a time value and sets the system clock from it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net;
using SOLRINIX.Bases;

namespace SOLRINIX.Bases
{
    /// <summary>
    /// C/S 的配置文件
    /// </summary>
    public class IniCSServer
    {
        #region 外部静态属性

        /// <summary>
        /// The endpoint fields are built only by LoadServerFile and stay null until that method has
        /// run.
        /// </summary>
        public static IPEndPoint LocalMsgIPE; // Server IP
        public static IPEndPoint LocalFileSynIPE; // Server IP
        public static IPEndPoint LocalReaderIPE; // Server IP
        public static IPEndPoint LocalMobileIPE; // Server IP
        /// <summary>
        /// Holds the same address and port as LocalMsgIPE, since both are built from ServerIP and
        /// MsgPort.
        /// </summary>
        public static IPEndPoint RemoteIPEndPoint; // 服务器IP

        #endregion

        #region 静态成员
        static string strCSServerPath = Application.StartupPath + @"\ads\adserver.ads";
        /// <summary>
        /// Holds the resolved address text derived from ServerHost. Each load and save overwrites
        /// it, so a value assigned here directly is not kept.
        /// </summary>
        public static string ServerIP = "127.0.0.1"; // Server IP
        public static string ServerHost = "127.0.0.1";//主机名
        /// <summary>
        /// Ports are held as strings and converted with Convert.ToInt32 only when the endpoints are
        /// built, where a non-numeric value throws FormatException.
        /// </summary>
        public static string MsgPort = "11000";      // Client Msg Port
        public static string FileSynPort = "11001"; // 文件同步端口号
        public static string MobilePort = "11002"; // 服务器野外端口号
        public static string ReaderPort = "49153"; // 野外连接端口号标签
        public static int CollectionDelay = 5;     // 客户端自动收集时间信息
        public static string ClientName = "";
        public static string UserName = "";
        public static string UserID = "";

        /// <summary>
        /// 返回IP
        /// </summary>
        private static string getip(string host)
        {
            // Text already in IPv4 form comes back as is; otherwise the first address from the
            // lookup is used. On any exception the host text itself is returned, and
            // IPAddress.Parse in LoadServerFile then throws FormatException unless that text
            // parses as an address.
            string ip = host;
            if (!RegexBase.IsIPv4(host))
            {
                try { ip = SystemBase.GetIPAddress(host)[0]; }
                catch (Exception) { ip = host; }
            }
            return ip;
        }
        /// <summary>
        /// 返回IP
        /// </summary>
        private static string setip(string host)
        {
            string ip = host;
            if (!RegexBase.IsIPv4(host))
            {
                try { ip = SystemBase.GetIPAddress(host)[0]; }
                catch (Exception) { ip = host; }
            }
            return ip;
        }

        #endregion

        #region 加载配置文件

        /// <summary>
        /// 加载配置文件
        /// </summary>
        public static void LoadServerFile()
        {
            // 如果配置文件不存在, 则程序创建配置文件并赋初值
            IniSettings.CreateFile(strCSServerPath);
            // If the file still does not exist after CreateFile, the defaults held in the static
            // fields are written out first, and the reads below fall back to the same values.
            if (!System.IO.File.Exists(strCSServerPath))
                SaveServerFile();

            IniFile iniFile = new IniFile(strCSServerPath);
            // The ServerIP key holds host text, which may be a name; the next line puts the
            // resolved address into the ServerIP field. For example, a key value of "localhost"
            // stays in ServerHost while ServerIP gets the looked-up address.
            ServerHost = iniFile.GetString(@"Server", @"ServerIP", ServerHost);
            ServerIP = getip(ServerHost);
            MsgPort = iniFile.GetString(@"Server", @"MsgPort", MsgPort);
            FileSynPort = iniFile.GetString(@"Server", @"FileSynPort", FileSynPort);
            ReaderPort = iniFile.GetString(@"Server", @"ReaderPort", ReaderPort);
            MobilePort = iniFile.GetString(@"Server", @"MobilePort", MobilePort);
            ClientName = iniFile.GetString(@"Server", @"ClientName", ClientName);
            CollectionDelay = iniFile.GetInt32(@"Server", @"CollectionDelay", CollectionDelay);

            // Every endpoint uses the one resolved address and differs only by port. With the
            // defaults these are message 11000, file sync 11001, mobile 11002 and reader 49153.
            LocalMsgIPE = new IPEndPoint(IPAddress.Parse(ServerIP), Convert.ToInt32(MsgPort));
            LocalFileSynIPE = new IPEndPoint(IPAddress.Parse(ServerIP), Convert.ToInt32(FileSynPort)); // Server IP
            LocalReaderIPE = new IPEndPoint(IPAddress.Parse(ServerIP), Convert.ToInt32(ReaderPort)); // Server IP
            LocalMobileIPE = new IPEndPoint(IPAddress.Parse(ServerIP), Convert.ToInt32(MobilePort));
            RemoteIPEndPoint = new IPEndPoint(IPAddress.Parse(ServerIP), Convert.ToInt32(MsgPort));
        }
        #endregion

        #region 保存配置文件

        /// <summary>
        ///   保存到配置文件
        /// </summary>
        public static void SaveServerFile()
        {
            IniSettings.CreateFile(strCSServerPath);
            IniFile iniFile = new IniFile(strCSServerPath);

            // Re-resolves the host so ServerIP matches what is about to be saved, without reading
            // the file back.
            ServerIP = getip(ServerHost);
            // Writes the host text, not the resolved address, under the ServerIP key so that
            // LoadServerFile reads it back into ServerHost.
            iniFile.WriteValue(@"Server", @"ServerIP", ServerHost);
            iniFile.WriteValue(@"Server", @"MsgPort", MsgPort);
            iniFile.WriteValue(@"Server", @"FileSynPort", FileSynPort);
            iniFile.WriteValue(@"Server", @"ReaderPort", ReaderPort);
            iniFile.WriteValue(@"Server", @"MobilePort", MobilePort);
            iniFile.WriteValue(@"Server", @"ClientName", ClientName);
            iniFile.WriteValue(@"Server", @"CollectionDelay", CollectionDelay);
        }

        #endregion

        /// <summary>
        /// 从网上同步时间
        /// </summary>
        public static void SetLocalTime()
        {
            // Returns without starting a thread when the connectivity check reports 0.
            if (SystemBase.IsConnectedInternet() == 0) return;
            // A new Thread is a foreground thread by default, so the process stays alive until the
            // time sync finishes, while the caller returns at once without waiting.
            System.Threading.Thread thr = new System.Threading.Thread(new System.Threading.ThreadStart(SetLocalTimeThread));
            thr.Start();
        }

        private static void SetLocalTimeThread()
        {
            TimeBase time = new TimeBase();
            DateTime ndt = time.GetStandardTime();
            // A result whose year is 2001 is taken as a failed fetch: a message box is shown from
            // this worker thread and the clock is left unchanged.
            if (ndt.Year == 2001)
            {
                MessageBox.Show(@"同步网络时间异常!", @"同步网络时间", MessageBoxButtons.OK);
            }
            else
            {
                time.SetSysTime(ndt);
            }
        }
    }
}
