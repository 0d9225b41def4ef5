/*
 * Checks that the static IniSettings and IniCSServer values survive a save and a reload through
 * their files, that the frmServerSettings dialog validates input and saves only on OK, and that
 * AppSettings writes into a mapped config file. Reload snapshots the ads files, lets a lambda
 * overwrite the fields and files with other values, puts the snapshot back and runs the load
 * methods, so a passing assertion proves the value came from disk rather than memory. The tests
 * share static state and the same files, so each one sets every value it later reads.
 */
using System.IO;
using System.Net;
using System.Windows.Forms;
using SOLRINIX.Bases;
using SOLRINIX.Bases.Controls;
using Xunit;
using static TestSupport;

public class SettingsTests
{
    /// <summary>
    /// The server file is located from the application's startup folder.
    /// </summary>
    static readonly string ServerFile = Path.Combine(Application.StartupPath, "ads", "adserver.ads");

    [Fact]
    public void SettingsGroupsComeBackFromTheirFiles()
    {
        // Each setting is written to its file when set; the values include non-ASCII text and a
        // password containing @ and =, which must survive the key=value format.
        IniSettings.AppsNameCN = "停车场管理";
        IniSettings.SaveImageType = IniSettings.ImageType.Photo;
        IniSettings.Province = "粤";
        IniSettings.SqlServerName = "db1";
        IniSettings.SqlPassword = "p@ss=word";
        IniSettings.IP = "127.0.0.1";
        IniSettings.IPPort = 5000;
        IniSettings.WriteCard = "A1B2";
        IniSettings.LoginUsername = "admin";
        IniSettings.LoginPassword = "p@ss=word";
        IniSettings.AutoLogin = true;
        IniSettings.FlowType = 2;
        IniSettings.ModuleType = 3;

        // The first lambda sets different values, which replace the files; restoring the snapshot
        // then leaves the files holding the first values for the loads to read.
        Reload(() =>
        {
            IniSettings.AppsNameCN = ""; IniSettings.SaveImageType = IniSettings.ImageType.Database; IniSettings.Province = "";
            IniSettings.SqlServerName = "."; IniSettings.SqlPassword = ""; IniSettings.IP = ""; IniSettings.IPPort = 0;
            IniSettings.WriteCard = ""; IniSettings.LoginUsername = ""; IniSettings.LoginPassword = ""; IniSettings.AutoLogin = false;
            IniSettings.FlowType = 0; IniSettings.ModuleType = 0;
        }, () =>
        {
            IniSettings.LoadBaseFile(); IniSettings.LoadDatabase(); IniSettings.LoadParking();
            IniSettings.LoadMonitor(); IniSettings.LoadOthers();
        });

        Assert.Equal("停车场管理", IniSettings.AppsNameCN);
        Assert.Equal(IniSettings.ImageType.Photo, IniSettings.SaveImageType);
        Assert.Equal("粤", IniSettings.Province);
        Assert.Equal("db1", IniSettings.SqlServerName);
        Assert.Equal("p@ss=word", IniSettings.SqlPassword);
        Assert.Equal("127.0.0.1", IniSettings.IP);
        Assert.Equal(5000, IniSettings.IPPort);
        Assert.Equal("A1B2", IniSettings.WriteCard);
        Assert.Equal("admin", IniSettings.LoginUsername);
        Assert.Equal("p@ss=word", IniSettings.LoginPassword);
        Assert.True(IniSettings.AutoLogin);
        Assert.Equal(2, IniSettings.FlowType);
        Assert.Equal(3, IniSettings.ModuleType);
        // The numbers carry a comment after them, and the SQL credentials and the login password
        // are stored encrypted.
        Assert.Contains("ImageType=2  //", File.ReadAllText("ads/adapp.ads"));
        Assert.Contains("FlowType=2 //", File.ReadAllText("ads/admonitor.ads"));
        // Neither the SQL password nor the login password may appear in plain text in their files.
        Assert.DoesNotContain("p@ss=word", File.ReadAllText("ads/ss.dat"));
        Assert.DoesNotContain("p@ss=word", File.ReadAllText("ads/applgn.ads"));
    }

    [Fact]
    public void DatabaseTypeAndBackupNameAreLoadedBack()
    {
        // With DBType 1 the expected DBName is the Access file name, so DBName follows the chosen
        // type.
        IniSettings.SqlDBName = "sqldb";
        IniSettings.AccessDBName = "parking.mdb";
        IniSettings.DBType = 1;
        IniSettings.BackupDatabaseName = "bak_2024.bak";
        Reload(() => { IniSettings.DBType = 0; IniSettings.BackupDatabaseName = ""; }, IniSettings.LoadDatabase);
        Assert.Equal(1, IniSettings.DBType);
        Assert.Equal("bak_2024.bak", IniSettings.BackupDatabaseName);
        Assert.Equal("parking.mdb", IniSettings.DBName);
        // Put back to 0 so later tests see the default database type.
        IniSettings.DBType = 0;
    }

    [Fact]
    public void LanguageFilesHoldTheStringsOfTheCurrentLanguage()
    {
        string[] en = { "File", "Exit", "Help" }, cn = { "文件", "退出", "帮助" }, tw = { "檔案", "結束", "說明" };
        IniSettings.LngCount = 3;
        IniSettings.AppsLanguage = IniSettings.LngType.CHN;
        try
        {
            string file = "language/zh-cn/frmMain.ini";
            // Deleted so the first call has to create the file from the built-in strings.
            if (File.Exists(file)) File.Delete(file);
            // Only two strings are passed, so the new file starts with two entries.
            Assert.Equal(new[] { "文件", "退出" }, IniSettings.LoadLanguage("frmMain", new[] { "File", "Exit" }, new[] { "文件", "退出" }, new[] { "檔案", "結束" }));
            Assert.True(File.Exists(file));
            // A translator's edit wins over the built-in text, and new entries are added to the file.
            File.WriteAllText(file, File.ReadAllText(file).Replace("退出", "关闭"));
            // With three strings, the edited second entry is read from the file and the new third
            // one comes from the built-in list.
            Assert.Equal(new[] { "文件", "关闭", "帮助" }, IniSettings.LoadLanguage("frmMain", en, cn, tw));
            // Entries are numbered from zero with four digits, so the third is Name0002.
            Assert.Contains("Name0002=帮助", File.ReadAllText(file));
            // A count above the strings the program has is cut to them.
            File.WriteAllText(file, File.ReadAllText(file).Replace("COUNT=3", "COUNT=5"));
            Assert.Equal(new[] { "文件", "关闭", "帮助" }, IniSettings.LoadLanguage("frmMain", en, cn, tw));
        }
        finally
        {
            // Reset so tests that run later are not left in Chinese.
            IniSettings.AppsLanguage = IniSettings.LngType.ENG;
        }
    }

    [Fact]
    public void ServerSettingsSaveAndLoadWithTheHostResolved()
    {
        IniCSServer.ServerHost = "localhost";
        IniCSServer.MsgPort = "12000";
        IniCSServer.ReaderPort = "12001";
        IniCSServer.CollectionDelay = 7;
        IniCSServer.SaveServerFile();
        Assert.Equal("127.0.0.1", IniCSServer.ServerIP);

        // Changed after the save so the load must restore every value from the file.
        IniCSServer.ServerHost = "127.0.0.2"; IniCSServer.MsgPort = "1"; IniCSServer.CollectionDelay = 1;
        IniCSServer.LoadServerFile();
        Assert.Equal("localhost", IniCSServer.ServerHost);
        Assert.Equal(7, IniCSServer.CollectionDelay);
        // Both local endpoints are built from the resolved loopback address and the stored ports.
        Assert.Equal(new IPEndPoint(IPAddress.Loopback, 12000), IniCSServer.LocalMsgIPE);
        Assert.Equal(new IPEndPoint(IPAddress.Loopback, 12001), IniCSServer.LocalReaderIPE);
        Assert.Equal(IniCSServer.LocalMsgIPE, IniCSServer.RemoteIPEndPoint);
    }

    [Fact]
    public void HandWrittenServerFileIsReadWithoutRegardToCaseAndKeepsItsOtherLines()
    {
        // The ads folder may not exist yet on a fresh run.
        Directory.CreateDirectory(Path.GetDirectoryName(ServerFile));
        // A comment line, a lower-case key with spaces around = and an upper-case MSGPORT, as a
        // person might write them.
        File.WriteAllText(ServerFile, "; written by hand\n[server]\nserverip = 127.0.0.1\nMSGPORT=13000\n");
        IniCSServer.CollectionDelay = 9;
        IniCSServer.LoadServerFile();
        Assert.Equal("13000", IniCSServer.MsgPort);
        // CollectionDelay is absent from the file, so the value set before the load remains.
        Assert.Equal(9, IniCSServer.CollectionDelay);

        IniCSServer.MsgPort = "13001";
        IniCSServer.SaveServerFile();
        string text = File.ReadAllText(ServerFile);
        Assert.StartsWith("; written by hand", text);
        // The comment stays first and the port key appears only once, matched without regard to
        // case on each line, so saving updates the existing key instead of appending another.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(text, "(?im)^msgport="));
        Assert.Contains("MSGPORT=13001", text, System.StringComparison.OrdinalIgnoreCase);
    }

    [Fact]
    public void ServerSettingsDialogShowsTheStoredValuesAndOkSavesThem()
    {
        IniCSServer.ServerHost = "127.0.0.1"; IniCSServer.MsgPort = "11000"; IniCSServer.ReaderPort = "49153"; IniCSServer.CollectionDelay = 15;
        IniCSServer.SaveServerFile();
        using (var form = new frmServerSettings())
        {
            form.Show();
            Assert.Equal("11000", Find<TextBox>(form, "txtChatPort").Text);
            Assert.Equal("15", Find<TextBox>(form, "txtCollectionDelay").Text);

            // A delay or a port that is not a number is refused with a message, and nothing is saved.
            Find<TextBox>(form, "txtCollectionDelay").Text = "";
            // An empty delay is refused with exactly one message box.
            Assert.Equal(1, AnswerMessageBoxes(() => Find<Button>(form, "btnOK").PerformClick()));
            Find<TextBox>(form, "txtCollectionDelay").Text = "31";
            Find<TextBox>(form, "txtChatPort").Text = "abc";
            // The delay 31 now passes but the port abc is refused, so the dialog stays open with
            // DialogResult None and the stored port is unchanged.
            Assert.Equal(1, AnswerMessageBoxes(() => Find<Button>(form, "btnOK").PerformClick()));
            Assert.Equal(DialogResult.None, form.DialogResult);
            Assert.Equal("11000", IniCSServer.MsgPort);
            Find<TextBox>(form, "txtChatPort").Text = "11500";
            // Valid input still shows one message box and then closes the dialog with OK.
            Assert.Equal(1, AnswerMessageBoxes(() => Find<Button>(form, "btnOK").PerformClick()));
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
        // Loading again proves OK wrote the new port and delay to the file.
        IniCSServer.LoadServerFile();
        Assert.Equal("11500", IniCSServer.MsgPort);
        Assert.Equal(31, IniCSServer.CollectionDelay);
    }

    [Fact]
    public void ServerSettingsDialogCancelLeavesTheFileAlone()
    {
        // Saved first so the comparison starts from a known file; Cancel must leave every byte
        // unchanged.
        IniCSServer.SaveServerFile();
        byte[] before = File.ReadAllBytes(ServerFile);
        using (var form = new frmServerSettings())
        {
            form.Show();
            Find<TextBox>(form, "txtChatPort").Text = "1";
            Find<Button>(form, "btnCancel").PerformClick();
            Assert.Equal(DialogResult.Cancel, form.DialogResult);
        }
        Assert.Equal(before, File.ReadAllBytes(ServerFile));
    }

    [Fact]
    public void AppConfigValuesAreSetAndReadInAMappedFile()
    {
        string config = Path.GetFullPath("mapped.config");
        File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings></appSettings></configuration>");
        // A key that is not yet in the file reads as an empty string.
        Assert.Equal("", AppSettings.GetValue("Port", config));
        AppSettings.SetValue("Port", "8080", config);
        // Setting the same key twice keeps only the last value.
        AppSettings.SetValue("Port", "8081", config);
        Assert.Equal("8081", AppSettings.GetValue("Port", config));
        Assert.Contains("8081", File.ReadAllText(config));
    }
}
