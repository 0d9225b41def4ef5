/*
 * Keeps the program's settings in static fields and copies them into several INI files under "ads"
 * and "language" folders below a base directory. Each settings group pairs private fields with
 * public properties. A property setter stores the value and then rewrites that group's whole file
 * through its Save method. The matching Load method makes sure the folder exists, writes the
 * defaults when the file is missing, and then reads every key back, using the current field as the
 * fallback. LoadBaseFile loads five groups at once; the database, others, monitor and parking
 * groups are loaded only by their own Load calls, and the last region keeps a key buffer and a key
 * counter used to spot typed keywords or repeated presses.
 */
using System;
using System.IO;
using System.Reflection; 
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ServiceProcess;

namespace SOLRINIX.Bases
{
    /// <summary>
    /// Every member is static, so the whole process shares one set of values and one set of file
    /// paths.
    /// </summary>
    public class IniSettings
    {
        #region -|IniSettings : Base|-
        /// <summary>
        /// Evaluated once, during type initialization. It must stay above the path fields, because
        /// static initializers run in textual order; if it came later they would be built from null
        /// and become rooted paths such as "\\ads\\applgn.ads".
        /// </summary>
        private static string strBasePath = CurrentPath;
        private static string strAutoLogin = strBasePath + "\\ads\\applgn.ads";
        private static string strDatabase = strBasePath + "\\ads\\ss.dat";
        private static string strOthersPath = strBasePath + "\\ads\\others.ads";
        public static string strLanguagePath = strBasePath + "\\language\\language.ini";
        public static string strApplicationPath = strBasePath + "\\ads\\adapp.ads"; //应用程序
        public static string stMonitorPath = strBasePath + "\\ads\\admonitor.ads"; //监控通道
        private static string strCommunicationPath = strBasePath + "\\ads\\appcomm.ads";//通讯参数
        private static string strReaderPath = strBasePath + "\\ads\\appcomm.ads";//读卡器
        private static string strParkingPath = strBasePath + "\\ads\\adparking.ads";//停车道小票打印
        /// <summary>
        /// The name of the OS platform enum value, for example "Win32NT", compared as text by
        /// CurrentPath.
        /// </summary>
        private static string Platform { get { return Environment.OSVersion.Platform.ToString(); } }
        /// <summary>
        /// Holds the last computed base path; it keeps its old value (null at first) when the
        /// platform matches no branch.
        /// </summary>
        private static string m_CurrentPath;
        public static string CurrentPath
        {
            get
            {
                // On WinCE the folder of the running assembly's CodeBase is used. On desktop
                // Windows and Unix it is the process working directory at the moment of the call,
                // so the base path depends on where the program was started from.
                if (Platform.Equals("WinCE")) { m_CurrentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase); }
                else if (Platform.Equals("Win32NT") || Platform.Equals("Unix")) { m_CurrentPath = Directory.GetCurrentDirectory(); }
                // On any other platform no branch assigns the field, so the previous value is
                // returned, or null if nothing was computed yet.
                return m_CurrentPath;
            }
        }
        /// <summary>
        /// Creates only the parent folder of the given path, never the file itself. Callers
        /// therefore still check File.Exists afterwards and write the file through a Save method.
        /// </summary>
        public static void CreateFile(string path)
        {
            // For "C:\app\ads\ss.dat" this yields "C:\app\ads", which is created with any missing
            // parents when absent.
            string file  =  Path.GetDirectoryName(path);
            if (!Directory.Exists(file))
            { Directory.CreateDirectory(file); }
        }
        /// <summary>
        /// Loads the language, application, auto-login, communication and reader groups. Database,
        /// others, monitor and parking need their own Load calls before their properties hold file
        /// values.
        /// </summary>
        public static void LoadBaseFile()
        {
            // Language is loaded first, so mLanguageName is already set before code that picks a
            // language folder from it runs.
            LoadLanguage(); LoadApplication(); LoadAutoLogin();
            LoadCommunication(); LoadReader();
        }
        #endregion

        #region -|IniSettings : AutoLogin|-
        private static bool mFirstLogin = false;
        /// <summary>
        /// Every setter in this region rewrites the entire auto-login file, so assigning five
        /// properties in a row writes the file five times.
        /// </summary>
        public static bool FirstLogin { get { return mFirstLogin; } set { mFirstLogin = value; SaveAutoLogin(); } }//是否首次登录
        private static bool mIsSaveLoginPassword = false;
        public static bool IsSaveLoginPassword { get { return mIsSaveLoginPassword; } set { mIsSaveLoginPassword = value; SaveAutoLogin(); } }//是否保存密码
        private static string mSaveLoginName = "";
        public static string SaveLoginName { get { return mSaveLoginName; } set { mSaveLoginName = value; SaveAutoLogin(); } }//保存登录用户名称
        private static string mSaveLoginPassword = "";
        public static string SaveLoginPassword { get { return mSaveLoginPassword; } set { mSaveLoginPassword = value; SaveAutoLogin(); } }//保存用户密码
        private static bool mAutoLogin = false;
        public static bool AutoLogin { get { return mAutoLogin; } set { mAutoLogin = value; SaveAutoLogin(); } }//自动登陆
        private static bool mIsLogin = false;
        public static bool IsLogin { get { return mIsLogin; } set { mIsLogin = value; SaveAutoLogin(); } }// 是否已经登陆
        private static bool mAutoNavigation = false;
        public static bool AutoNavigation { get { return mAutoNavigation; } set { mAutoNavigation = value; SaveAutoLogin(); } }//自动导航
        private static bool mIncludeDepart = false;
        public static bool IncludeDepart { get { return mIncludeDepart; } set { mIncludeDepart = value; SaveAutoLogin(); } }//查询包括部门
        #region -|Login : Info|-
        /// <summary>
        /// These defaults apply until LoadAutoLogin runs; the department ID starts at 1 while the
        /// other IDs start at 0.
        /// </summary>
        private static int mLoginID = 0;
        public static int LoginID { get { return mLoginID; } set { mLoginID = value; SaveAutoLogin(); } }
        private static string mLoginUsername = "";
        public static string LoginUsername { get { return mLoginUsername; } set { mLoginUsername = value; SaveAutoLogin(); } }
        private static string mLoginPassword = "";
        public static string LoginPassword { get { return mLoginPassword; } set { mLoginPassword = value; SaveAutoLogin(); } }
        private static int mLoginLevel = 0;
        public static int LoginLevel { get { return mLoginLevel; } set { mLoginLevel = value; SaveAutoLogin(); } }
        private static int mLoginPersonID = 0;
        public static int LoginPersonID { get { return mLoginPersonID; } set { mLoginPersonID = value; SaveAutoLogin(); } }
        private static int mLoginDepartID = 1;
        public static int LoginDepartID { get { return mLoginDepartID; } set { mLoginDepartID = value; SaveAutoLogin(); } }
        private static int mLoginDepartType = 0;
        public static int LoginDepartType { get { return mLoginDepartType; } set { mLoginDepartType = value; SaveAutoLogin(); } }
        #endregion
        /// <summary>
        /// 保存自动登录信息
        /// </summary>
        public static void SaveAutoLogin()
        {
            // Each write goes directly to the INI file, one key at a time, through IniFile.
            CreateFile(strAutoLogin); IniFile IF = new IniFile(strAutoLogin);
            IF.WriteValue("AUTOLOGIN", "FirstLogin", mFirstLogin);
            IF.WriteValue("AUTOLOGIN", "IsSaveLoginPassword", mIsSaveLoginPassword);
            IF.WriteValue("AUTOLOGIN", "SaveLoginName", mSaveLoginName);
            // Only the two password values are encrypted here, with the same literal key that
            // LoadAutoLogin uses to decrypt them. Changing the key on one side only would leave
            // stored passwords unreadable.
            IF.WriteValue("AUTOLOGIN", "SaveLoginPassword", SecurityBase.DESEncrypt(mSaveLoginPassword, "Parking2"));//Encrypt
            IF.WriteValue("AUTOLOGIN", "AutoLogin", mAutoLogin);
            // The key is "IsLoginIn", not the property name, and LoadAutoLogin must read the same
            // spelling.
            IF.WriteValue("AUTOLOGIN", "IsLoginIn", mIsLogin);
            IF.WriteValue("AUTOLOGIN", "AutoNavigation", mAutoNavigation);
            IF.WriteValue("AUTOLOGIN", "IncludeDepart", mIncludeDepart);
            IF.WriteValue("LOGININFO", "LoginID", mLoginID);
            IF.WriteValue("LOGININFO", "LoginUsername", mLoginUsername);
            IF.WriteValue("LOGININFO", "LoginPassword", SecurityBase.DESEncrypt(mLoginPassword, "Parking2"));//Encrypt
            IF.WriteValue("LOGININFO", "LoginLevel", mLoginLevel);
            IF.WriteValue("LOGININFO", "LoginPersonID", mLoginPersonID);
            IF.WriteValue("LOGININFO", "LoginDepartID", mLoginDepartID);
            IF.WriteValue("LOGININFO", "LoginDepartType", mLoginDepartType);
        }
        /// <summary>
        /// 加载自动登录信息
        /// </summary>
        public static void LoadAutoLogin()
        {
            CreateFile(strAutoLogin); 
            // When the file is missing the current in-memory defaults are written first, so the
            // reads below find every key.
            if (!File.Exists(strAutoLogin)) SaveAutoLogin();
            IniFile IF = new IniFile(strAutoLogin);
            // The current field is the fallback, so a missing key keeps the in-memory value
            // instead of resetting it.
            mFirstLogin = IF.GetBoolean("AUTOLOGIN", "FirstLogin", mFirstLogin);
            mIsSaveLoginPassword = IF.GetBoolean("AUTOLOGIN", "IsSaveLoginPassword", mIsSaveLoginPassword);
            mSaveLoginName = IF.GetString("AUTOLOGIN", "SaveLoginName", mSaveLoginName);
            // The stored text is cipher text produced by SaveAutoLogin and is decrypted back to
            // the plain password.
            mSaveLoginPassword = SecurityBase.DESDecrypt(IF.GetString("AUTOLOGIN", "SaveLoginPassword", mSaveLoginPassword), "Parking2");//Decrypt
            mAutoLogin = IF.GetBoolean("AUTOLOGIN", "AutoLogin", mAutoLogin);
            mIsLogin = IF.GetBoolean("AUTOLOGIN", "IsLoginIn", mIsLogin);
            mAutoNavigation = IF.GetBoolean("AUTOLOGIN", "AutoNavigation", mAutoNavigation);
            mIncludeDepart = IF.GetBoolean("AUTOLOGIN", "IncludeDepart", mIncludeDepart);
            mLoginID = IF.GetInt32("LOGININFO", "LoginID", mLoginID);
            mLoginUsername = IF.GetString("LOGININFO", "LoginUsername", mLoginUsername);
            mLoginPassword = SecurityBase.DESDecrypt(IF.GetString("LOGININFO", "LoginPassword", mLoginPassword), "Parking2");//Decrypt
            mLoginLevel = IF.GetInt32("LOGININFO", "LoginLevel", mLoginLevel);
            mLoginPersonID = IF.GetInt32("LOGININFO", "LoginPersonID", mLoginPersonID);
            mLoginDepartID = IF.GetInt32("LOGININFO", "LoginDepartID", mLoginDepartID);
            mLoginDepartType = IF.GetInt32("LOGININFO", "LoginDepartType", mLoginDepartType);
        }
        #endregion

        #region -|IniSettings : Database|-
        private static int mDBType = 0;
        /// <summary>
        /// Any value above 0 selects the Access settings and 0 selects SQL, as DBName shows.
        /// </summary>
        public static int DBType { get { return mDBType; } set { mDBType = value; SaveDatabase(); } }//数据库类型（0：SQL，1：ACCESS）
        public static string DBName
        {
            // With DBType 1 this returns mAccessDBName; with DBType 0 it returns mSqlDBName.
            get { if (DBType > 0) return mAccessDBName; else return mSqlDBName; }
            // Only the field for the current database type changes; the other name is left as it
            // was.
            set { if (DBType > 0) { mAccessDBName = value; } else { mSqlDBName = value; } SaveDatabase(); }
        }//数据库名称

        #region -|Database : File|-
        private static string mBackupDatabaseName = "";
        public static string BackupDatabaseName { get { return mBackupDatabaseName; } set { mBackupDatabaseName = value; SaveDatabase(); } }//数据库备份文件名
        #endregion

        #region -|Database : SQL|-
        private static string mSqlConnectInit = "";
        /// <summary>
        /// Both connection strings are rebuilt from server, ID, password and name in SaveDatabase
        /// and LoadDatabase. A value assigned here is replaced straight away, because the setter
        /// itself calls SaveDatabase.
        /// </summary>
        public static string SqlConnectInit { get { return mSqlConnectInit; } set { mSqlConnectInit = value; SaveDatabase(); } }//初始化
        private static string mSqlServerFiles = "";
        public static string SqlServerFiles { get { return mSqlServerFiles; } set { mSqlServerFiles = value; SaveDatabase(); } }//服务器文件夹
        private static string mSqlConnectString = "";
        public static string SqlConnectString { get { return mSqlConnectString; } set { mSqlConnectString = value; SaveDatabase(); } }//连接字符串
        private static string mSqlServerName = ".";
        public static string SqlServerName { get { return mSqlServerName; } set { mSqlServerName = value; SaveDatabase(); } }//服务器名称/IP
        private static string mSqlDBName = "addatabase";
        public static string SqlDBName { get { return mSqlDBName; } set { mSqlDBName = value; SaveDatabase(); } }//数据库名称
        private static string mSqlID = "sa";
        public static string SqlID { get { return mSqlID; } set { mSqlID = value; SaveDatabase(); } }//用户ID
        private static string mSqlPassword = "password";
        public static string SqlPassword { get { return mSqlPassword; } set { mSqlPassword = value; SaveDatabase(); } }//服务器密码
        private static bool mSqlAuthentication = false;
        public static bool SqlAuthentication { get { return mSqlAuthentication; } set { mSqlAuthentication = value; SaveDatabase(); } }//是否身份认证
        #endregion

        #region -|Database : Access|-
        private static string mAccessServerFiles = "";
        public static string AccessServerFiles { get { return mAccessServerFiles; } set { mAccessServerFiles = value; SaveDatabase(); } }//服务器文件夹
        private static string mAccessConnectString = "";
        public static string AccessConnectString { get { return mAccessConnectString; } set { mAccessConnectString = value; SaveDatabase(); } }//连接字符串
        private static string mAccessDataSource = "";
        public static string AccessDataSource { get { return mAccessDataSource; } set { mAccessDataSource = value; SaveDatabase(); } }//数据源
        private static string mAccessDBName = "";
        public static string AccessDBName { get { return mAccessDBName; } set { mAccessDBName = value; SaveDatabase(); } }//数据库文件名称
        private static string mAccessPassword = "";
        public static string AccessPassword { get { return mAccessPassword; } set { mAccessPassword = value; SaveDatabase(); } }//数据库密码
        #endregion

        /// <summary>
        /// Writes the DB, SQL and ACCESS sections and recomputes the two SQL connection strings;
        /// the connection strings themselves are never written to the file.
        /// </summary>
        public static void SaveDatabase()
        {
            CreateFile(strDatabase); IniFile IF = new IniFile(strDatabase);
            IF.WriteValue("DB", "DBType", mDBType);
            IF.WriteValue("DB", "BackupDatabaseName", mBackupDatabaseName);

            IF.WriteValue("SQL", "ServerName", mSqlServerName);
            // Stored as the text of bool.ToString, which is read back by GetBoolean in
            // LoadDatabase.
            IF.WriteValue("SQL", "Authentication", mSqlAuthentication.ToString());
            // The SQL ID, password and database name are encrypted with the same literal key used
            // everywhere else in this class; the server name stays plain text.
            IF.WriteValue("SQL", "ID", SecurityBase.DESEncrypt(mSqlID, "Parking2"));//Encrypt
            IF.WriteValue("SQL", "Password", SecurityBase.DESEncrypt(mSqlPassword, "Parking2"));//Encrypt
            IF.WriteValue("SQL", "DBName", SecurityBase.DESEncrypt(mSqlDBName, "Parking2"));//Encrypt
            // True means a SQL login with uid and pwd; false means Windows integrated (SSPI)
            // security with no credentials in the string.
            if (mSqlAuthentication)
            {
                // Server ".", ID "sa" and name "addatabase" produce
                // "server=.;uid=sa;pwd=…;database=addatabase;Connection Timeout=5".
                mSqlConnectString = "server=" + mSqlServerName + ";uid=" + mSqlID + ";pwd=" + mSqlPassword + ";database=" + mSqlDBName + ";Connection Timeout=5";
                mSqlConnectInit = "server=" + mSqlServerName + ";uid=" + mSqlID + ";pwd=" + mSqlPassword + ";persist security info=false;packet size=4096";
            }
            else
            {
                // Server "." and name "addatabase" produce "server=.;Initial Catalog=addatabase
                // ;Integrated Security=SSPI;Connection Timeout=5".
                mSqlConnectString = "server=" + mSqlServerName + ";Initial Catalog=" + mSqlDBName + " ;Integrated Security=SSPI;Connection Timeout=5";
                mSqlConnectInit = "server=" + mSqlServerName + ";Integrated Security=SSPI;persist security info=false;packet size=4096";
            }

            IF.WriteValue("ACCESS", "AccessServerFiles", mAccessServerFiles);
            IF.WriteValue("ACCESS", "AccessConnectString", mAccessConnectString);
            IF.WriteValue("ACCESS", "AccessDataSource", mAccessDataSource);
            IF.WriteValue("ACCESS", "AccessDBName", mAccessDBName);
            IF.WriteValue("ACCESS", "AccessPassword", mAccessPassword);
        }
        /// <summary>
        /// Reads the database file into the static fields and then derives the connection strings
        /// from the values just read.
        /// </summary>
        public static void LoadDatabase()
        {
            CreateFile(strDatabase); 
            // A missing file is first written with the current defaults, which go through the same
            // encryption as any later save.
            if (!File.Exists(strDatabase)) SaveDatabase();
            IniFile IF = new IniFile(strDatabase);
            mDBType = IF.GetInt32("DB", "DBType", mDBType);
            mBackupDatabaseName = IF.GetString("DB", "BackupDatabaseName", mBackupDatabaseName);
            mSqlServerName = IF.GetString("SQL", "ServerName", mSqlServerName);

            // Authentication is read before the branch below, so the connection strings follow the
            // stored setting rather than the previous in-memory one.
            mSqlAuthentication = IF.GetBoolean("SQL", "Authentication", mSqlAuthentication);
            // The stored values are cipher text from SaveDatabase and are decrypted back to plain
            // text here.
            mSqlID = SecurityBase.DESDecrypt(IF.GetString("SQL", "ID", mSqlID), "Parking2");//Decrypt
            mSqlPassword = SecurityBase.DESDecrypt(IF.GetString("SQL", "Password", mSqlPassword), "Parking2");//Decrypt
            mSqlDBName = SecurityBase.DESDecrypt(IF.GetString("SQL", "DBName", mSqlDBName), "Parking2");//Decrypt
            // The strings built here carry no "Connection Timeout" part, unlike those built in
            // SaveDatabase, so mSqlConnectString differs depending on which of the two methods ran
            // last.
            if (mSqlAuthentication)
            {
                mSqlConnectString = "server=" + mSqlServerName + ";uid=" + mSqlID + ";pwd=" + mSqlPassword + ";database=" + mSqlDBName;
                mSqlConnectInit = "server=" + mSqlServerName + ";uid=" + mSqlID + ";pwd=" + mSqlPassword + ";persist security info=false;packet size=4096";
            }
            else
            {
                mSqlConnectString = "server=" + mSqlServerName + ";Initial Catalog=" + mSqlDBName + " ;Integrated Security=SSPI";
                mSqlConnectInit = "server=" + mSqlServerName + ";Integrated Security=SSPI;persist security info=false;packet size=4096";
            }

            mAccessServerFiles = IF.GetString("ACCESS", "AccessServerFiles", mAccessServerFiles);
            mAccessConnectString = IF.GetString("ACCESS", "AccessConnectString", mAccessConnectString);
            mAccessDataSource = IF.GetString("ACCESS", "AccessDataSource", mAccessDataSource);
            mAccessDBName = IF.GetString("ACCESS", "AccessDBName", mAccessDBName);
            mAccessPassword = IF.GetString("ACCESS", "AccessPassword", mAccessPassword);
        }
        /// <summary>
        /// Returns the raw bytes of the encrypted database settings file, so they can be passed to
        /// SaveSQLFileFromBin on another machine.
        /// </summary>
        public static byte[] LoadSQLFileToBin()
        {
            // LoadDatabase creates the file when it is missing, so the FileStream below does not
            // fail on a fresh install.
            LoadDatabase();
            byte[] bin = new byte[0];
            FileStream fs = new FileStream(strDatabase, FileMode.Open, FileAccess.Read);
            int maxLen = (int)fs.Length;
            // The buffer is sized from the file length, and a single Read call fills it.
            bin = new byte[maxLen]; fs.Read(bin, 0, maxLen); fs.Close();
            return bin;
        }
        /// <summary>
        /// Replaces the local database file with the given bytes, keeps their settings, and points
        /// the SQL server name at ip.
        /// </summary>
        public static void SaveSQLFileFromBin(string ip, byte[] bin)
        {
            CreateFile(strDatabase);
            // FileMode.Create truncates any existing file, so the old settings are fully replaced
            // by bin.
            FileStream fs = new FileStream(strDatabase, FileMode.Create, FileAccess.Write);
            fs.Write(bin, 0, bin.Length); fs.Close();
            // The received file is loaded first, so its credentials and database name become the
            // in-memory values that the following save writes back.
            System.Threading.Thread.Sleep(100); LoadDatabase();

            // The SqlServerName setter already saves once; the explicit SaveDatabase then writes
            // the same values a second time, and the final load rebuilds the connection strings
            // from the saved file.
            System.Threading.Thread.Sleep(100); SqlServerName = ip; SaveDatabase();
            System.Threading.Thread.Sleep(100); LoadDatabase();
        }
        #endregion

        #region -|IniSettings : Others|-
        private static int mModuleType = 0;
        /// <summary>
        /// This group lives in its own file and is read only by LoadOthers, which LoadBaseFile does
        /// not call.
        /// </summary>
        public static int ModuleType { get { return mModuleType; } set { mModuleType = value; SaveOthers(); } }//模块类型（停车场，门禁...）
        /// <summary>
        /// Writes the single module-type key to others.ads.
        /// </summary>
        public static void SaveOthers()
        {
            CreateFile(strOthersPath); IniFile IF = new IniFile(strOthersPath);
            IF.WriteValue("APPOTHER", "ModuleType", mModuleType);
        }
        /// <summary>
        /// Uses the same create-if-missing-then-read pattern as the other groups.
        /// </summary>
        public static void LoadOthers()
        {
            CreateFile(strOthersPath); 
            if (!File.Exists(strOthersPath)) SaveOthers();
            IniFile IF = new IniFile(strOthersPath);
            mModuleType = IF.GetInt32("APPOTHER", "ModuleType", mModuleType);
        }
        #endregion

        #region -|IniSettings : Language|-
        /// <summary>
        /// 语言种类
        /// </summary>
        public enum LngType { ENG = 0, CHN = 1, TW = 2, Other = 10 }
        /// <summary>
        /// Casts the stored int straight to LngType, so an unlisted number such as 5 gives an enum
        /// value with no name.
        /// </summary>
        public static LngType AppsLanguage { get { return (LngType)mLanguage; } set { mLanguage = (int)value; SaveLanguage(); } }//软件语言 //0：英文；1：简体；2：繁体。
        /// <summary>
        /// Culture-style folder name for the current language; LoadLanguage(fileName, …) uses it
        /// both to build file paths and to choose the array.
        /// </summary>
        public static string mLanguageName = "en-us";
        /// <summary>
        /// Public, and shared by AppsLanguage and Language, so both properties always report the
        /// same setting.
        /// </summary>
        public static int mLanguage = 0;
        public static int Language { get { return mLanguage; } set { mLanguage = value; SaveLanguage(); } }//软件语言 //0：英文；1：简体；
        /// <summary>
        /// Controls how many ModeN entries SaveLanguage writes, from 1 up to 3.
        /// </summary>
        public static int mLngCount = 1;
        public static int LngCount { get { return mLngCount; } set { mLngCount = value; SaveLanguage(); } }//软件支持语言个数
        /// <summary>
        /// Writes the selected index and the count, then refreshes mLanguageName from the ModeN
        /// entry that matches the index.
        /// </summary>
        public static void SaveLanguage()
        {
            CreateFile(strLanguagePath); IniFile IF = new IniFile(strLanguagePath);
            IF.WriteValue("LANGUAGE", "Type", mLanguage);
            IF.WriteValue("LANGUAGE", "LngCount", mLngCount);//软件支持语言个数
            // With a count of 2, Mode0 and Mode1 are written and Mode2 is left as it is in the
            // file.
            if (mLngCount > 0) IF.WriteValue("LANGUAGE", "Mode0", "en-us");
            if (mLngCount > 1) IF.WriteValue("LANGUAGE", "Mode1", "zh-cn");
            if (mLngCount > 2) IF.WriteValue("LANGUAGE", "Mode2", "zh-tw");
            // With Type 1 and a count of at least 2 this reads Mode1 and gives "zh-cn". If that
            // key was never written, the previous mLanguageName is kept.
            mLanguageName = IF.GetString("LANGUAGE", "Mode" + mLanguage, mLanguageName);
        }
        /// <summary>
        /// Reads the index, the count and the matching culture name; mLanguageName keeps its old
        /// value when the ModeN key is absent.
        /// </summary>
        public static void LoadLanguage()
        {
            CreateFile(strLanguagePath); 
            if (!File.Exists(strLanguagePath)) SaveLanguage();
            IniFile IF = new IniFile(strLanguagePath);
            mLanguage = IF.GetInt32("LANGUAGE", "Type", mLanguage);
            mLngCount = IF.GetInt32("LANGUAGE", "LngCount", mLngCount);//软件支持语言个数
            mLanguageName = IF.GetString("LANGUAGE", "Mode" + mLanguage, mLanguageName);
        }
        /// <summary>
        /// Only CHN selects cn; ENG, TW and Other all return en.
        /// </summary>
        public static string GetLanguageString(string en, string cn)
        {
            if (AppsLanguage == LngType.CHN) { return cn; }
            else { return en; } 
        }
        /// <summary>
        /// Returns localized strings for one screen or module. They are taken from
        /// language\&lt;name&gt;\&lt;fileName&gt;.ini, and array entries the file lacks are added
        /// to it.
        /// </summary>
        public static string[] LoadLanguage(string fileName, string[] enArray, string[] cnArray, string[] twArray)
        {
            // With mLanguageName "zh-cn" and fileName "Main", the path is
            // <base>\language\zh-cn\Main.ini.
            string file = strBasePath + "\\language\\" + mLanguageName + "\\" + fileName + ".ini";
            // A new file is filled with every entry from the array of the current language before
            // reading starts.
            CreateFile(file); if (!File.Exists(file)) SaveLanguage(fileName, enArray, cnArray, twArray);
            IniFile IF = new IniFile(file); List<string> list = new List<string>();
            // The stored COUNT is capped at enArray.Length, so extra entries in the file are
            // ignored. With no COUNT key, every array entry is read.
            int count = Math.Min(IF.GetInt32("MAIN", "COUNT", enArray.Length), enArray.Length);
            int i = 0;
            // Keys are formatted as "Name" plus four digits, for example Name0000 and Name0012,
            // and each falls back to the matching array entry.
            for (; i < count; i++)
            {
                // The language is chosen by culture name, so cnArray and twArray must be at least
                // as long as enArray whenever that language is active.
                if (mLanguageName == "zh-cn") { list.Add(IF.GetString("MAIN", "Name" + i.ToString("0000"), cnArray[i])); }
                else if (mLanguageName == "zh-tw") { list.Add(IF.GetString("MAIN", "Name" + i.ToString("0000"), twArray[i])); }
                else { list.Add(IF.GetString("MAIN", "Name" + i.ToString("0000"), enArray[i])); }
            }
            // Continues from where the first loop stopped. With COUNT 3 in the file and 5 array
            // entries, indices 3 and 4 are written from the arrays and then read back.
            for (; i < enArray.Length; i++)
            { 
                if (mLanguageName == "zh-cn") { IF.WriteValue("MAIN", "Name" + i.ToString("0000"), cnArray[i]); list.Add(IF.GetString("MAIN", "Name" + i.ToString("0000"), cnArray[i])); }
                else if (mLanguageName == "zh-tw") { IF.WriteValue("MAIN", "Name" + i.ToString("0000"), twArray[i]); list.Add(IF.GetString("MAIN", "Name" + i.ToString("0000"), twArray[i])); }
                else { IF.WriteValue("MAIN", "Name" + i.ToString("0000"), enArray[i]); list.Add(IF.GetString("MAIN", "Name" + i.ToString("0000"), enArray[i])); }
            }
            // Records the full array length, so the next call reads every entry from the file.
            IF.WriteValue("MAIN", "COUNT", enArray.Length);
            return list.ToArray();
        }
        /// <summary>
        /// Overwrites the file of the current language with COUNT and all array entries for that
        /// language; it does not create the folder itself.
        /// </summary>
        public static void SaveLanguage(string fileName, string[] enArray, string[] cnArray, string[] twArray)
        {
            string file = strBasePath + "\\language\\" + mLanguageName + "\\" + fileName + ".ini";
            // IniFile is opened without CreateFile, so callers must make sure the language folder
            // exists first, as LoadLanguage does.
            IniFile IF = new IniFile(file); IF.WriteValue("MAIN", "COUNT", enArray.Length);
            for (int i = 0; i < enArray.Length; i++)
            {
                if (mLanguageName == "zh-cn") { IF.WriteValue("MAIN", "Name" + i.ToString("0000"), cnArray[i]); }
                else if (mLanguageName == "zh-tw") { IF.WriteValue("MAIN", "Name" + i.ToString("0000"), twArray[i]); }
                else { IF.WriteValue("MAIN", "Name" + i.ToString("0000"), enArray[i]); }
            }
        }
        #endregion

        #region -|IniSettings : Application|-
        private static string mAppsNameEN = "";
        private static string mAppsNameCN = "";
        /// <summary>
        /// Default font until LoadApplication replaces it with the font stored in the file.
        /// </summary>
        private static Font mAppsFont = new Font("微软雅黑", 9f, FontStyle.Regular);
        private static Color mAppsColor = Color.AliceBlue;
        private static int mImageType = 0;
        private static string mCompany = "";
        /// <summary>
        /// Default card type is taken from an enum value in Lat.IDType.
        /// </summary>
        private static int mCardType = (int)Lat.IDType.HexNineByte;
        private static int mTips = 1;
        /// <summary>
        /// Reads and writes the Chinese name when the language is CHN and the English name for
        /// every other language.
        /// </summary>
        public static string AppsName
        {
            get
            {
                if (AppsLanguage == LngType.CHN) { return mAppsNameCN; }
                else { return mAppsNameEN; }
            }
            set
            {
                // Only the name for the current language changes, and the whole application file
                // is then rewritten.
                if (AppsLanguage == LngType.CHN) { mAppsNameCN = value; }
                else { mAppsNameEN = value; }
                SaveApplication();
            }
        }
        public static string AppsNameEN { get { return mAppsNameEN; } set { mAppsNameEN = value; SaveApplication(); } }//软件名称 
        public static string AppsNameCN { get { return mAppsNameCN; } set { mAppsNameCN = value; SaveApplication(); } }//软件名称 
        public static Font AppsFont { get { return mAppsFont; } set { mAppsFont = value; SaveApplication(); } }//字体 
        public static Color AppsColor { get { return mAppsColor; } set { mAppsColor = value; SaveApplication(); } }//颜色

        /// <summary>
        /// 图像保存类型
        /// </summary>
        public enum ImageType { Database = 0, Xml = 1, Photo = 2 }
        public static ImageType SaveImageType { get { return (ImageType)mImageType; } set { mImageType = (int)value; SaveApplication(); } }//0:Database,1:XML,2:Photo
        public static string AppsCompany { get { return mCompany; } set { mCompany = value; SaveApplication(); } }//公司名称
        public static int CardType { get { return mCardType; } set { mCardType = value; SaveApplication(); } }//卡号类型 [车牌号码 = 0,身份证 = 1,银行卡 = 2,普通卡 = 3]
        public static int Tips { get { return mTips; } set { mTips = value; SaveApplication(); } }//0：无；1：简洁；2：详细；

        /// <summary>
        /// Writes every application key; the font and color are stored as invariant-culture text so
        /// they read back the same under any locale.
        /// </summary>
        public static void SaveApplication()
        {
            CreateFile(strApplicationPath); IniFile IF = new IniFile(strApplicationPath);
            IF.WriteValue("APPBASE", "AppsNameEN", mAppsNameEN);
            IF.WriteValue("APPBASE", "AppsNameCN", mAppsNameCN);
            // FontConverter turns the Font into a family, size and style string that
            // LoadApplication converts back.
            IF.WriteValue("APPBASE", "Font", new System.Drawing.FontConverter().ConvertToInvariantString(mAppsFont));
            IF.WriteValue("APPBASE", "AppsColor", new System.Drawing.ColorConverter().ConvertToInvariantString(mAppsColor));
            // The value is followed by explanatory text on the same line, so the stored text is
            // more than the bare number.
            IF.WriteValue("APPBASE", "ImageType", mImageType + "  //Database = 0,Xml = 1,Photo = 2");
            IF.WriteValue("APPBASE", "Company", mCompany);
            IF.WriteValue("APPBASE", "CardType", mCardType + "  //车牌号码 = 0,身份证 = 1,银行卡 = 2,普通卡 = 3");
            IF.WriteValue("APPBASE", "Tips", mTips);
        }
        /// <summary>
        /// Reads the application settings; font and color fall back to the text form of the current
        /// values when their keys are missing.
        /// </summary>
        public static void LoadApplication()
        {
            CreateFile(strApplicationPath); 
            if (!File.Exists(strApplicationPath)) SaveApplication();
            IniFile IF = new IniFile(strApplicationPath);
            mAppsNameEN = IF.GetString("APPBASE", "AppsNameEN", mAppsNameEN);
            mAppsNameCN = IF.GetString("APPBASE", "AppsNameCN", mAppsNameCN);
            // A missing key falls back to the current font's own text, so the conversion
            // round-trips to an equal font.
            mAppsFont = (Font)(new System.Drawing.FontConverter().ConvertFromInvariantString(IF.GetString("APPBASE", "Font", new System.Drawing.FontConverter().ConvertToInvariantString(mAppsFont))));
            mAppsColor = (Color)(new System.Drawing.ColorConverter().ConvertFromInvariantString(IF.GetString("APPBASE", "AppsColor", new System.Drawing.ColorConverter().ConvertToInvariantString(mAppsColor))));
            mImageType = IF.GetInt32("APPBASE", "ImageType", mImageType);
            mCompany = IF.GetString("APPBASE", "Company", mCompany);
            mCardType = IF.GetInt32("APPBASE", "CardType", mCardType);
            mTips = IF.GetInt32("APPBASE", "Tips", mTips);
        }
        #endregion

        #region -|IniSettings : Monitor|-
        private static int mFlowType = 0;
        private static string mDefaultMonitor = "";
        private static int mIndex = 0;
        /// <summary>
        /// Written with trailing note text by SaveMonitor and read back as an int by LoadMonitor.
        /// </summary>
        public static int FlowType { get { return mFlowType; } set { mFlowType = value; SaveMonitor(); } }//业务类型00:640×480,01:1600 * 1200，02:2048 * 1536（高清）,03:2592 * 1944
        public static string DefaultMonitor { get { return mDefaultMonitor; } set { mDefaultMonitor = value; SaveMonitor(); } }
        public static int Index { get { return mIndex; } set { mIndex = value; SaveMonitor(); } }
        /// <summary>
        /// Rewrites the three monitor keys; this group is loaded only when LoadMonitor is called.
        /// </summary>
        public static void SaveMonitor()
        {
            CreateFile(stMonitorPath); IniFile IF = new IniFile(stMonitorPath);
            IF.WriteValue("MONITOR", "FlowType", mFlowType + " //0-640,1-1600,2-2048,3-2592");
            IF.WriteValue("MONITOR", "Monitor", mDefaultMonitor);
            IF.WriteValue("MONITOR", "Index", mIndex);
        }
        /// <summary>
        /// Same create-if-missing-then-read pattern, with current values as fallbacks.
        /// </summary>
        public static void LoadMonitor()
        {
            CreateFile(stMonitorPath); 
            if (!File.Exists(stMonitorPath)) SaveMonitor();
            IniFile IF = new IniFile(stMonitorPath);
            mFlowType = IF.GetInt32("MONITOR", "FlowType", mFlowType);
            mDefaultMonitor = IF.GetString("MONITOR", "Monitor", mDefaultMonitor);
            mIndex = IF.GetInt32("MONITOR", "Index", mIndex);
        }
        #endregion

        #region -|IniSettings : Communication|-
        /// <summary>
        /// 通讯类型
        /// </summary>
        public enum CommType { SERIAL = 0, NET = 1, USB = 2 }
        /// <summary>
        /// Stored as an int, so a number outside the enum can come from the file and is then
        /// handled by the default branches below.
        /// </summary>
        private static int mCommunication = (int)CommType.SERIAL;
        public static CommType Communication { get { return (CommType)mCommunication; } set { mCommunication = (int)value; SaveCommunication(); } }//通讯类型/*0：串口；1：网口TCP/IP*/
        /// <summary>
        /// Gives the connection target for the active channel type, so callers need not check
        /// Communication themselves.
        /// </summary>
        public static string HostName
        {
            get
            {
                // SERIAL gives the port name such as "COM1", NET the IP text, and USB the device
                // path. Any other stored number yields "".
                switch (Communication)
                {
                    case CommType.SERIAL: return mPortName;
                    case CommType.NET: return mIP;
                    case CommType.USB: return mUSBDevPath;
                    default: return "";
                }
            }
        }
        /// <summary>
        /// Pairs with HostName. SERIAL gives the baud rate (9600 by default), NET the TCP port
        /// (49152 by default), USB the USB type, and any other value gives 0.
        /// </summary>
        public static int HostPort
        {
            get
            {
                switch (Communication)
                {
                    case CommType.SERIAL: return mBaudRate;
                    case CommType.NET: return mIPPort;
                    case CommType.USB: return mUSBType;
                    default: return 0;
                }
            }
        }

        private static string mUSBDevPath = "";
        public static string USBDevPath { get { return mUSBDevPath; } set { mUSBDevPath = value; SaveCommunication(); } }//USB界面设备路径
        private static int mUSBType = 0;
        public static int USBType { get { return mUSBType; } set { mUSBType = value; SaveCommunication(); } }//USB界面类型

        private static string mIP = "192.168.2.115";
        public static string IP { get { return mIP; } set { mIP = value; SaveCommunication(); } }//IP
        private static int mIPPort = 49152;
        public static int IPPort { get { return mIPPort; } set { mIPPort = value; SaveCommunication(); } }//TCP IP端口
        private static string mPortName = "COM1";
        public static string PortName { get { return mPortName; } set { mPortName = value; SaveCommunication(); } }//串口号
        private static int mBaudRate = 9600;
        public static int BaudRate { get { return mBaudRate; } set { mBaudRate = value; SaveCommunication(); } }//波特率

        private static string mAddressList = "";
        public static string AddressList { get { return mAddressList; } set { mAddressList = value; SaveCommunication(); } }//本机网卡地址列表
        private static string mTemporaryPath = "";
        public static string TemporaryPath { get { return mTemporaryPath; } set { mTemporaryPath = value; SaveCommunication(); } }//远程图像临时路径

        /// <summary>
        /// Writes every communication key, including those that do not belong to the selected
        /// channel type, so switching types keeps the old values.
        /// </summary>
        public static void SaveCommunication()
        {
            CreateFile(strCommunicationPath);
            IniFile IF = new IniFile(strCommunicationPath);
            IF.WriteValue("COMMUNICATION", "Communication", mCommunication);
            IF.WriteValue("COMMUNICATION", "IP", mIP);
            IF.WriteValue("COMMUNICATION", "IPPort", mIPPort);
            IF.WriteValue("COMMUNICATION", "PortName", mPortName);
            IF.WriteValue("COMMUNICATION", "BaudRate", mBaudRate);
            IF.WriteValue("COMMUNICATION", "USBDevPath", mUSBDevPath);
            IF.WriteValue("COMMUNICATION", "USBType", mUSBType);
            IF.WriteValue("COMMUNICATION", "AddressList", mAddressList);
            IF.WriteValue("COMMUNICATION", "TemporaryPath", mTemporaryPath);
        }
        /// <summary>
        /// Reads the channel type and all channel parameters; HostName and HostPort reflect them as
        /// soon as this returns.
        /// </summary>
        public static void LoadCommunication()
        {
            CreateFile(strCommunicationPath); 
            if (!File.Exists(strCommunicationPath)) SaveCommunication();
            IniFile IF = new IniFile(strCommunicationPath);
            mCommunication = IF.GetInt32("COMMUNICATION", "Communication", mCommunication);
            mIP = IF.GetString("COMMUNICATION", "IP", mIP);
            mIPPort = IF.GetInt32("COMMUNICATION", "IPPort", mIPPort);
            mPortName = IF.GetString("COMMUNICATION", "PortName", mPortName);
            mBaudRate = IF.GetInt32("COMMUNICATION", "BaudRate", mBaudRate);
            mUSBDevPath = IF.GetString("COMMUNICATION", "USBDevPath", mUSBDevPath);
            mUSBType = IF.GetInt32("COMMUNICATION", "USBType", mUSBType);
            mAddressList = IF.GetString("COMMUNICATION", "AddressList", mAddressList);
            mTemporaryPath = IF.GetString("COMMUNICATION", "TemporaryPath", mTemporaryPath);
        }
        #endregion
        #region -|IniSettings : Reader|-
        private static int mReaderID = 0;
        public static int ReaderID { get { return mReaderID; } set { mReaderID = value; SaveReader(); } }
        #region -|Reader : Write|-
        private static string mWriteCard = "";
        public static string WriteCard { get { return mWriteCard; } set { mWriteCard = value; SaveReader(); } }
        private static string mWriteCardA = "";
        public static string WriteCardA { get { return mWriteCardA; } set { mWriteCardA = value; SaveReader(); } }
        private static int mWriteMode = 0;
        public static int WriteMode { get { return mWriteMode; } set { mWriteMode = value; SaveReader(); } }
        private static int mWriteType = 0;
        public static int WriteType { get { return mWriteType; } set { mWriteType = value; SaveReader(); } }
        private static int mWritePosition = 0;
        public static int WritePosition { get { return mWritePosition; } set { mWritePosition = value; SaveReader(); } }
        /// <summary>
        /// Default length of 3 applies until LoadReader reads a stored value.
        /// </summary>
        private static int mWriteLength = 3;
        public static int WriteLength { get { return mWriteLength; } set { mWriteLength = value; SaveReader(); } }
        private static bool mWriteAutoAdd = false;
        public static bool WriteAutoAdd { get { return mWriteAutoAdd; } set { mWriteAutoAdd = value; SaveReader(); } }
        #endregion
        /// <summary>
        /// Rewrites every reader key in the READER section; each setter in this region calls it.
        /// </summary>
        public static void SaveReader()
        {
            CreateFile(strReaderPath); IniFile IF = new IniFile(strReaderPath);
            IF.WriteValue("READER", "ReaderID", mReaderID);
            IF.WriteValue("READER", "WriteCard", mWriteCard);
            IF.WriteValue("READER", "WriteCardA", mWriteCardA);
            IF.WriteValue("READER", "WriteMode", mWriteMode);
            IF.WriteValue("READER", "WriteType", mWriteType);
            IF.WriteValue("READER", "WritePosition", mWritePosition);
            IF.WriteValue("READER", "WriteLength", mWriteLength);
            IF.WriteValue("READER", "WriteAutoAdd", mWriteAutoAdd);
        }
        /// <summary>
        /// Reads the READER section back with the current fields as fallbacks.
        /// </summary>
        public static void LoadReader()
        {
            CreateFile(strReaderPath); 
            if (!File.Exists(strReaderPath)) SaveReader();
            IniFile IF = new IniFile(strReaderPath);
            mReaderID = IF.GetInt32("READER", "ReaderID", mReaderID);
            mWriteCard = IF.GetString("READER", "WriteCard", mWriteCard);
            mWriteCardA = IF.GetString("READER", "WriteCardA", mWriteCardA);
            mWriteMode = IF.GetInt32("READER", "WriteMode", mWriteMode);
            mWriteType = IF.GetInt32("READER", "WriteType", mWriteType);
            mWritePosition = IF.GetInt32("READER", "WritePosition", mWritePosition);
            mWriteLength = IF.GetInt32("READER", "WriteLength", mWriteLength);
            mWriteAutoAdd = IF.GetBoolean("READER", "WriteAutoAdd", mWriteAutoAdd);
        }
        #endregion

        #region -|IniSettings : Parking|-
        private static string mProvince = "粤";
        public static string Province { get { return mProvince; } set { mProvince = value; SaveParking(); } }//汉字
        private static string mLockPassword = "";
        public static string LockPassword { get { return mLockPassword; } set { mLockPassword = value; SaveParking(); } }//汉字

        private static int mControllerID = 0;
        public static int ControllerID { get { return mControllerID; } set { mControllerID = value; SaveParking(); } }
        private static bool mAutoController = false;
        public static bool AutoController { get { return mAutoController; } set { mAutoController = value; SaveParking(); } }
        private static int mParkingAreaID = 0;
        public static int ParkingAreaID { get { return mParkingAreaID; } set { mParkingAreaID = value; SaveParking(); } }
        private static int mParkingIn2Out = 5;
        public static int ParkingIn2Out { get { return mParkingIn2Out; } set { mParkingIn2Out = value; SaveParking(); } }
        private static int mParkingOut2In = 20;
        public static int ParkingOut2In { get { return mParkingOut2In; } set { mParkingOut2In = value; SaveParking(); } }

        private static bool mIsSingleDoor = false;//单门模式
        public static bool IsSingleDoor { get { return mIsSingleDoor; } set { mIsSingleDoor = value; SaveParking(); } }//单门模式
        private static bool mIsAntiPassback = false;//反潜
        public static bool IsAntiPassback { get { return mIsAntiPassback; } set { mIsAntiPassback = value; SaveParking(); } }//反潜
        private static bool mIsDuplicateThrough = false;//拷机
        public static bool IsDuplicateThrough { get { return mIsDuplicateThrough; } set { mIsDuplicateThrough = value; SaveParking(); } }//拷机
        private static bool mIsMonitorHost = false;//电视墙
        public static bool IsMonitorHost { get { return mIsMonitorHost; } set { mIsMonitorHost = value; SaveParking(); } }//电视墙

        private static bool mShiftExchange = false;
        public static bool ShiftExchange { get { return mShiftExchange; } set { mShiftExchange = value; SaveParking(); } }//轮班交接
        private static bool mIsRunStartMonitor = false;//开机启动
        public static bool IsRunStartMonitor { get { return mIsRunStartMonitor; } set { mIsRunStartMonitor = value; SaveParking(); } }//开机启动
        /// <summary>
        /// Times are stored as strings from DateTime.ToString under the current culture and parsed
        /// back with Convert.ToDateTime, so both sides rely on the same regional date format. Until
        /// loaded, the value is the moment the type was initialized.
        /// </summary>
        private static string mShiftTime = DateTime.Now.ToString();
        /// <summary>
        /// Parses on every get; text that Convert.ToDateTime cannot read throws FormatException
        /// from the getter.
        /// </summary>
        public static DateTime ShiftTime { get { return Convert.ToDateTime(mShiftTime); } set { mShiftTime = value.ToString(); SaveParking(); } }//轮班时间
        private static string mShiftStartTime = DateTime.Now.ToString();
        public static DateTime ShiftStartTime { get { return Convert.ToDateTime(mShiftStartTime); } set { mShiftStartTime = value.ToString(); SaveParking(); } }//轮班开始
        private static string mShiftStopTime = DateTime.Now.ToString();
        public static DateTime ShiftStopTime { get { return Convert.ToDateTime(mShiftStopTime); } set { mShiftStopTime = value.ToString(); SaveParking(); } }//轮班结束
         
        /// <summary>
        /// Writes every parking key; the shift times go out as the stored strings, not as
        /// re-formatted DateTime values.
        /// </summary>
        public static void SaveParking()
        {
            CreateFile(strParkingPath); IniFile IF = new IniFile(strParkingPath);
            IF.WriteValue("PARKING", "Province", mProvince);
            IF.WriteValue("PARKING", "LockPassword", mLockPassword);

            IF.WriteValue("PARKING", "ControllerID", mControllerID);
            IF.WriteValue("PARKING", "AutoController", mAutoController);
            IF.WriteValue("PARKING", "ParkingAreaID", mParkingAreaID);
            IF.WriteValue("PARKING", "ParkingIn2Out", mParkingIn2Out);//入场返允许过程时间
            IF.WriteValue("PARKING", "ParkingOut2In", mParkingOut2In);//离场返允许过程时间

            IF.WriteValue("PARKING", "SingleDoor", mIsSingleDoor);//单门模式
            IF.WriteValue("PARKING", "AntiPassback", mIsAntiPassback);//反潜
            IF.WriteValue("PARKING", "DuplicateThrough", mIsDuplicateThrough);//拷机
            IF.WriteValue("PARKING", "MonitorHost", mIsMonitorHost);//是否主监控机【电视墙】

            IF.WriteValue("PARKING", "ShiftExchange", mShiftExchange);//轮班交接
            IF.WriteValue("PARKING", "RunStartMonitor", mIsRunStartMonitor);//开机启动
            IF.WriteValue("PARKING", "ShiftTime", mShiftTime);//轮班时间
            IF.WriteValue("PARKING", "ShiftStartTime", mShiftStartTime);//轮班开始
            IF.WriteValue("PARKING", "ShiftStopTime", mShiftStopTime);//轮班结束
        }
        /// <summary>
        /// Loaded only on an explicit call; LoadBaseFile does not include the parking group.
        /// </summary>
        public static void LoadParking()
        {
            CreateFile(strParkingPath); 
            if (!File.Exists(strParkingPath)) SaveParking();
            IniFile IF = new IniFile(strParkingPath);
            mProvince = IF.GetString("PARKING", "Province", mProvince);
            mLockPassword = IF.GetString("PARKING", "LockPassword", mLockPassword);

            mControllerID = IF.GetInt32("PARKING", "ControllerID", mControllerID);
            mAutoController = IF.GetBoolean("PARKING", "AutoController", mAutoController);
            mParkingAreaID = IF.GetInt32("PARKING", "ParkingAreaID", mParkingAreaID);
            mParkingIn2Out = IF.GetInt32("PARKING", "ParkingIn2Out", mParkingIn2Out);//入场返允许过程时间
            mParkingOut2In = IF.GetInt32("PARKING", "ParkingOut2In", mParkingOut2In);//离场返允许过程时间

            mIsSingleDoor = IF.GetBoolean("PARKING", "SingleDoor", mIsSingleDoor);//单门模式
            mIsAntiPassback = IF.GetBoolean("PARKING", "AntiPassback", mIsAntiPassback);//反潜
            mIsDuplicateThrough = IF.GetBoolean("PARKING", "DuplicateThrough", mIsDuplicateThrough);//拷机
            mIsMonitorHost = IF.GetBoolean("PARKING", "MonitorHost", mIsMonitorHost);//是否主监控机【电视墙】

            mShiftExchange = IF.GetBoolean("PARKING", "ShiftExchange", mShiftExchange);//轮班交接
            mIsRunStartMonitor = IF.GetBoolean("PARKING", "RunStartMonitor", mIsRunStartMonitor);//开机启动
            // Read as raw text, so a malformed value only surfaces later, when a ShiftTime getter
            // parses it.
            mShiftTime = IF.GetString("PARKING", "ShiftTime", mShiftTime);//轮班时间
            mShiftStartTime = IF.GetString("PARKING", "ShiftStartTime", mShiftStartTime);//轮班开始
            mShiftStopTime = IF.GetString("PARKING", "ShiftStopTime", mShiftStopTime);//轮班结束
        }
        #endregion

        #region -|IniSettings : Parking UIControl|-
        /// <summary>
        /// Public fields with no save or load; they live only in memory for the life of the
        /// process.
        /// </summary>
        public static DateTime InputTime = DateTime.Now;
        public static int InputOrder = 0;

        /// <summary>
        /// Rolling buffer of typed characters that KeyContains(string) searches.
        /// </summary>
        private static string mKeyInput = "";
        private static int mKeyCount = 0;
        /// <summary>
        /// Casts the Keys value to a char, for example Keys.A (65) becomes 'A'. The buffer is
        /// emptied once it passes 100 characters, before the new character is added, so its length
        /// stays at most 101.
        /// </summary>
        public static void KeyInput(Keys keys)
        { if (mKeyInput.Length > 100) mKeyInput = ""; mKeyInput += ((char)keys).ToString(); }
        /// <summary>
        /// Case-insensitive search. After typing A, B and C the buffer is "ABC", so
        /// KeyContains("bc") returns true and clears the buffer for the next keyword.
        /// </summary>
        public static bool KeyContains(string keyword)
        {
            if (mKeyInput.ToUpper().Contains(keyword.ToUpper())) { mKeyInput = ""; return true; }
            else return false;
        }

        /// <summary>
        /// Resets to 0 once it passes 100 and then adds one, so the counter stays between 1 and
        /// 101.
        /// </summary>
        public static void KeyCount()
        { if (mKeyCount > 100) mKeyCount = 0; mKeyCount++; }
        /// <summary>
        /// Returns true once at least count presses were recorded and resets the counter. With
        /// count 3, the third press returns true and the fourth starts again from 1.
        /// </summary>
        public static bool KeyContains(int count)
        {
            if (mKeyCount >= count) { mKeyCount = 0; return true; }
            else return false;
        }

        /// <summary>
        /// Records one key and then checks for the keyword in a single step; a match clears the
        /// buffer.
        /// </summary>
        public static bool KeyContains(Keys keys, string keyword)
        {
            IniSettings.KeyInput(keys);//input character
            return IniSettings.KeyContains(keyword);
        }
        /// <summary>
        /// Counts one press and then tests the threshold. Calling it with count 3 on every key
        /// event returns true on every third press.
        /// </summary>
        public static bool KeyContains(Keys keys, int count)
        {
            IniSettings.KeyCount();//count
            return IniSettings.KeyContains(count);
        }
        #endregion
    }
}
