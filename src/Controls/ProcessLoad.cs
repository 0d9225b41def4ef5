using System;
using System.Windows.Forms;
using System.Windows;

namespace SOLRINIX.Bases.Controls
{
    /// <summary>
    /// One static dialog serves every caller. After Close, by this class or by the user, the next
    /// call builds a new one centred on the primary screen.
    /// </summary>
    public class ProcessLoad
    {
        static ProcessForm fp = new ProcessForm();
        static int intCount = 0;
        static int intMaxCount = 0;
        static string strTitle = "Loading......";
        private static void ShowDialog()
        {
            if (fp == null || fp.IsDisposed)
            {
                fp = new ProcessForm();
                fp.Height = 60;
                // Example: a 1920 px screen and a 400 px wide dialog give Left = 760.
                fp.Left = (Screen.PrimaryScreen.Bounds.Width - fp.Width) / 2;
                fp.Top = (Screen.PrimaryScreen.Bounds.Height - fp.Height) / 2;
            }
            try { fp.Show(); }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }
        /// <summary>
        /// 进度条
        /// </summary>
        public static void Loading(int maxCount)
        {
            Loading(maxCount, strTitle);
        }
        /// <summary>
        /// 进度条
        /// </summary>
        /// <param name="title">标题</param>
        public static void Loading(int maxCount, string title)
        {
            ShowDialog();
            intMaxCount = maxCount;
            strTitle = title;
            intCount = 0;
            // DoEvents lets the dialog paint before the caller resumes work on the UI thread.
            Application.DoEvents();
            fp.SetValue(intCount, intMaxCount, strTitle);
            Application.DoEvents();
        }
        /// <summary>
        /// 进度加一步
        /// </summary>
        public static void Insert()
        {
            ShowDialog();
            fp.SetValue();
        }
        /// <summary>
        /// 进度增加一步
        /// </summary>
        public static void Insert(int step)
        {
            ShowDialog();
            fp.SetValue(step);
        }
        /// <summary>
        /// 进度增加一步
        /// </summary>
        public static void Insert(int step, string title)
        {
            ShowDialog();
            // This sets an absolute position rather than adding to it.
            intCount = step;
            strTitle = title;
            fp.SetValue(intCount, intMaxCount, strTitle);
        }
        public static bool Close()
        {
            try { if (fp != null) fp.Close(); }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
            // Cleared even if Close threw, so the next call starts a fresh dialog. The method
            // always returns true.
            fp = null;
            return true;
        }
    }
}
