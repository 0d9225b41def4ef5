/*
 * Runs an external program with no window and redirected streams, and collects its standard output
 * and standard error lines into two string fields while also passing each line to subscribers
 * through events. Start blocks until the process exits and returns the collected output.
 * RealAction starts the process and returns at once, so its results arrive only through the events
 * and fields. The process handlers run on thread-pool threads, which is why the output and exit
 * appends lock on the instance. Only Start resets the fields, so RealAction runs add their text to
 * whatever is already stored.
 */
using System;
using System.Diagnostics;

namespace SOLRINIX.Bases
{
    public class CmdProcess
    {
        #region Member Veriable
        /// <summary>
        /// Output lines are joined with no separator, so lines "ab" and "cd" give "abcd", and "|"
        /// is added once the process exits.
        /// </summary>
        private string mMessage = "";
        private string mError = "";
        #endregion
        #region Member Properity
        public string Message
        {
            get { return mMessage; }
        }
        public string Error
        {
            get { return mError; }
        }
        #endregion
        #region Member Event
        public delegate void DelReadStdOutput(string result);
        public event DelReadStdOutput ReadStdOutput;
        public delegate void DelReadErrOutput(string result);
        public event DelReadErrOutput ReadErrOutput;
        public event EventHandler ProcessExited;

        #endregion


        #region Member Function
        public void Init()
        { }
        /// <summary>
        /// 调用
        /// </summary>
        public string Start(string StartFileName, string StartFileArg)
        {
            try
            {
                // Reset so that each Start returns only the output of this run.
                mMessage = "";
                mError = "";
                Process p = new Process();
                p.StartInfo.FileName = StartFileName;
                p.StartInfo.Arguments = StartFileArg;
                p.StartInfo.CreateNoWindow = true;
                // UseShellExecute must be false for the standard streams to be redirected.
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardError = true;
                p.OutputDataReceived += new DataReceivedEventHandler(p_OutputDataReceived);
                p.ErrorDataReceived += new DataReceivedEventHandler(p_ErrorDataReceived);
                // Exited is raised only when EnableRaisingEvents is true.
                p.EnableRaisingEvents = true;
                p.Exited += new EventHandler(p_Exited);
                p.Start();
                // Reading asynchronously after Start keeps a full output or error pipe from
                // stalling the child while this thread waits for it.
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();
                p.WaitForExit();
                return mMessage;
            }
            catch (Exception ex)
            {

                // On any exception, such as a program that cannot be found, the exception text is
                // returned in place of the output.
                return ex.ToString();
            }
        }
        public void RealAction(string StartFileName, string StartFileArg)
        {
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = StartFileName;
                p.StartInfo.Arguments = StartFileArg;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardError = true;
                p.OutputDataReceived += new DataReceivedEventHandler(p_OutputDataReceived);
                p.ErrorDataReceived += new DataReceivedEventHandler(p_ErrorDataReceived);
                p.EnableRaisingEvents = true;
                p.Exited += new EventHandler(p_Exited);
                p.Start();
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();
            }
            catch
            { }
        }
        #endregion


        #region Member Event Function
        private void p_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // A null Data marks the end of the stream, so it is skipped rather than appended.
            if (e.Data != null)
            {
                lock (this) mMessage += e.Data;
                if (ReadStdOutput != null)
                    ReadStdOutput(e.Data);
            }
        }

        private void p_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data != null)
            {
                mError += e.Data;
                if (ReadErrOutput != null)
                    ReadErrOutput(e.Data);
            }
        }

        private void p_Exited(object sender, EventArgs e)
        {
            try
            {
                // A trailing "|" in Message shows that the process has exited.
                lock (this) mMessage += "|";
                // Any exception thrown by a subscriber is absorbed by the surrounding try.
                if (ProcessExited != null)
                    ProcessExited(sender, e);
            }
            catch
            {
            }
        }

        #endregion


    }


}
