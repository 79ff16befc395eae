/*
 * Runs a batch of command lines through one hidden cmd.exe session and reuses ADBWorker's timeout,
 * callbacks, Cancel and completion handling. RunWorkerAsync takes a string array. Each entry is
 * written to the shell as its own line, in order, followed by exit, so later lines see the working
 * directory and variables set by earlier ones. The standard output of all lines together becomes
 * the single result passed to SuccessCallback.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace TaichiHome
{
    public class ADBWorker2 : ADBWorker
    {
        public ADBWorker2() : base()
        {
        }
        protected override void OnDoWork(DoWorkEventArgs args)
        {
            args.Result = null;
            // Any type other than a string array makes this cast throw, which is reported through
            // e.Error. A null array is accepted: the loop is skipped and the shell receives only
            // exit.
            var commands = (string[])args.Argument;
            var output = string.Empty;
            // Uses the inherited process_ field, so calling Cancel on this worker kills this
            // batch's shell.
            if (process_ != null)
            {
                //cancel
                try
                {
                    this.process_.Kill();
                    this.process_.Close();
                    this.process_ = null;
                }
                catch (Exception)
                {
                }
            }
            process_ = new Process();
            //start command
            process_.StartInfo.FileName = "cmd.exe";
            process_.StartInfo.UseShellExecute = false;
            process_.StartInfo.RedirectStandardInput = true;
            process_.StartInfo.RedirectStandardOutput = true;
            process_.StartInfo.RedirectStandardError = true;
            process_.StartInfo.CreateNoWindow = true;

            var sbOutput = new StringBuilder();
            var sbError = new StringBuilder();
            var outputWaitHandle = new AutoResetEvent(false);
            var errorWaitHandle = new AutoResetEvent(false);
            //append output
            Action<object, DataReceivedEventArgs> onOutputDataReceived = (x, e) =>
            {
                // A null line marks the end of standard output; non-null lines are appended in the
                // order they arrive.
                if (null == e.Data)
                {
                    var handle = outputWaitHandle;
                    if (handle != null)
                    {
                        try
                        {
                            handle.Set();
                        }
                        catch (ObjectDisposedException)
                        {
                        }
                    }
                }
                else
                {
                    sbOutput.AppendLine(e.Data);
                }
            };
            Action<object, DataReceivedEventArgs> onErrorDataReceived = (sender, e) =>
            {
                if (null == e.Data)
                {
                    var handle = errorWaitHandle;
                    if (handle != null)
                    {
                        try
                        {
                            handle.Set();
                        }
                        catch (ObjectDisposedException)
                        {
                        }
                    }
                }
                else
                {
                    sbError.AppendLine(e.Data);
                }
            };
            DataReceivedEventHandler odrh = (x, e) => onOutputDataReceived(x, e);
            DataReceivedEventHandler edrh = (x, e) => onErrorDataReceived(x, e);

            process_.OutputDataReceived += odrh;
            process_.ErrorDataReceived += edrh;
            try
            {
                process_.Start();
                process_.StandardInput.AutoFlush = true;
                if (commands != null)
                {
                    // The lines are written before reading starts, and their output collects in
                    // the pipe until BeginOutputReadLine drains it. cmd reads its input one line
                    // at a time, so each line runs only after the previous one returns.
                    foreach (var command in commands)
                    {
                        process_.StandardInput.WriteLine(command);
                    }
                }
                process_.BeginOutputReadLine();
                process_.BeginErrorReadLine();
                // exit follows the batch so the shell ends after the last line and WaitForExit
                // returns without waiting out the timeout.
                process_.StandardInput.WriteLine("exit");
                if (!process_.WaitForExit(timeout_))
                {
                    KillTree(process_);
                    throw new TimeoutException("Command timed out");
                }
                outputWaitHandle.WaitOne(timeout_);
                errorWaitHandle.WaitOne(timeout_);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                process_.ErrorDataReceived -= edrh;
                process_.OutputDataReceived -= odrh;
                outputWaitHandle.Close();
                outputWaitHandle = null;
                errorWaitHandle.Close();
                errorWaitHandle = null;
                if (process_ != null)
                {
                    process_.Close();
                    process_ = null;
                }
            }
            // True only when CancelAsync was called; a Cancel call alone still lets the partial
            // output through as the result.
            if (CancellationPending)
            {
                // Indicate that the task was cancelled.
                args.Cancel = true;
                return;
            }
            // Standard error is collected separately and left out of the result.
            args.Result = output = sbOutput.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        protected override void OnProgressChanged(ProgressChangedEventArgs e)
        {
            base.OnProgressChanged(e);
        }
    }
}
