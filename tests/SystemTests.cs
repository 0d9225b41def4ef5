/*
 * Covers TimeBase reading the time from a time server, Languages reporting locale ids from the
 * environment, and CmdProcess capturing the output and errors of each run. The time test starts a
 * local sntpd helper on the chosen port and talks to it through TimeBase's static server settings.
 */
using System;
using System.Diagnostics;
using System.IO;
using SOLRINIX.Bases;
using Xunit;

public class SystemTests
{
    [Fact]
    public void StandardTimeComesFromTheTimeServerAndIs2001WhenNoneAnswers()
    {
        TimeBase.TimeServer = "127.0.0.1";
        TimeBase.TimePort = 12123;
        var start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sntpd"), "12123") { UseShellExecute = false, RedirectStandardOutput = true };
        using (Process server = Process.Start(start))
        {
            // Waiting for the helper's first output line keeps the request from racing its
            // start-up.
            server.StandardOutput.ReadLine();
            DateTime time = new TimeBase().GetStandardTime();
            server.Kill();
            Assert.InRange(time, DateTime.Now.AddSeconds(-5), DateTime.Now.AddSeconds(5));
        }
        // With the helper killed nothing answers, so the year falls back to 2001.
        Assert.Equal(2001, new TimeBase().GetStandardTime().Year);
    }

    [Fact]
    public void LanguageIdsFollowTheLocale()
    {
        try
        {
            Environment.SetEnvironmentVariable("LC_ALL", "zh_CN.UTF-8");
            // 2052 and 1033 are the Windows locale ids of zh-CN and en-US.
            Assert.Equal(2052, Languages.UserDefaultUILanguage);
            Assert.Equal(2052, Languages.UserDefaultLangID);
            Environment.SetEnvironmentVariable("LC_ALL", "en_US.UTF-8");
            Assert.Equal(1033, Languages.SystemDefaultLangID);
        }
        finally
        {
            // Cleared so the locale does not leak into other tests.
            Environment.SetEnvironmentVariable("LC_ALL", null);
        }
    }

    [Fact]
    public void CommandOutputAndErrorsAreCapturedForEachRun()
    {
        var cmd = new CmdProcess();
        string lines = "";
        cmd.ReadStdOutput += line => lines += line;
        Assert.Contains("out", cmd.Start("sh", "-c \"echo out; echo e1 >&2\""));
        Assert.Equal("out", lines);
        // Error holds only the standard error of the latest run, so e2 replaces e1.
        Assert.Equal("e1", cmd.Error);
        cmd.Start("sh", "-c \"echo e2 >&2\"");
        Assert.Equal("e2", cmd.Error);
        // A program that cannot start gives the reason instead of throwing.
        Assert.Contains("Exception", cmd.Start("no-such-program-here", ""));
    }
}
