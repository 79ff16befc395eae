/*
 * Runs one command line in a hidden cmd.exe on a BackgroundWorker thread and returns its standard
 * output. RunWorkerAsync takes the command string. OnDoWork starts the shell, writes the command
 * and then exit, collects output lines as they arrive, and waits up to Timeout milliseconds.
 * OnRunWorkerCompleted then sends the result on: the output text goes to SuccessCallback, and an
 * error or cancel message goes to OutputCallBack. The live shell is held in process_ so that
 * Cancel and the ADBWorker2 subclass can reach it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace TaichiHome
{
    /// <summary>
    /// 表示ADB操作
    /// </summary>
    public class ADBWorker : BackgroundWorker
    {
        /// <summary>
        /// Shell started by the current run; OnDoWork's finally block closes it and sets it back to
        /// null.
        /// </summary>
        protected Process process_;
        /// <summary>
        /// Milliseconds passed to WaitForExit; the default of -1 waits with no limit.
        /// </summary>
        protected int timeout_ = -1;
        private int waitTime_ = 0;
        /// <summary>
        /// Receives args.Result, the captured standard output as a string.
        /// </summary>
        protected Action<object> successCallback_;
        /// <summary>
        /// Receives only failure text: the exception message or "Action canceled".
        /// </summary>
        protected Action<string> outputCallback_ = null;

        /// <summary>
        /// 超时
        /// </summary>
        public int Timeout
        {
            get
            {
                return timeout_;
            }
            set
            {
                timeout_ = value;
            }
        }
        public int WaitTime
        {
            get
            {
                return waitTime_;
            }
            set
            {
                waitTime_ = value;
            }
        }
        public Action<object> SuccessCallback
        {
            get
            {
                return successCallback_;
            }
            set
            {
                successCallback_ = value;
            }
        }

        /// <summary>
        /// Kills the running shell, which makes WaitForExit in OnDoWork return early. It does not
        /// set CancellationPending, so unless CancelAsync is also called the run finishes normally
        /// and the partial output goes to SuccessCallback. Kill and Close throw if the process has
        /// already exited or been released, and those errors are dropped.
        /// </summary>
        public void Cancel()
        {
            if (IsBusy)
            {
                if (this.process_ != null)
                {
                    try
                    {
                        this.process_.Kill();
                        this.process_.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
        public Action<string> OutputCallBack
        {
            get
            {
                return outputCallback_;
            }
            set
            {
                this.outputCallback_ = value;
            }
        }
        public ADBWorker()
            : base()
        {
        }
        protected override void OnDoWork(DoWorkEventArgs args)
        {
            args.Result = null;
            // The argument must be a string; any other type makes this cast throw, and
            // BackgroundWorker reports that through e.Error.
            var command = (string)args.Argument;
            var output = string.Empty;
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
                // A null line marks the end of the stream. The handle is checked because the
                // finally block closes it and nulls the captured variable, and an event can still
                // arrive after that; Set is then skipped, or its exception is swallowed.
                if (null == e.Data)
                {
                    try
                    {
                        if(outputWaitHandle!=null) 
                            outputWaitHandle.Set();
                    }
                    catch
                    { }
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
                    try
                    {
                        if(errorWaitHandle!=null)
                            errorWaitHandle.Set();
                    }
                    catch
                    { }
                }
                else
                {
                    sbError.AppendLine(e.Data);
                }
            };
            // Wrapping the lambdas in named delegates keeps the exact instances, so the finally
            // block can unsubscribe them.
            DataReceivedEventHandler odrh = (x, e) => onOutputDataReceived(x, e);
            DataReceivedEventHandler edrh = (x, e) => onErrorDataReceived(x, e);

            process_.OutputDataReceived += odrh;
            process_.ErrorDataReceived += edrh;
            try
            {
                process_.Start();
                process_.StandardInput.AutoFlush = true;
                // The command is written before the asynchronous reads begin; its output waits in
                // the pipe until BeginOutputReadLine starts draining it.
                process_.StandardInput.WriteLine(command);
                process_.BeginOutputReadLine();
                process_.BeginErrorReadLine();
                // Without exit, cmd.exe would keep waiting for input after the command, and
                // WaitForExit would only return at the timeout.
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
                // Rethrown so that BackgroundWorker catches it and hands it to
                // OnRunWorkerCompleted as e.Error.
                throw ex;
            }
            finally
            {
                process_.ErrorDataReceived -= edrh;
                process_.OutputDataReceived -= odrh;
                if (outputWaitHandle != null)
                {
                    outputWaitHandle.Close();
                    outputWaitHandle = null;
                }
                if (errorWaitHandle != null)
                {
                    errorWaitHandle.Close();
                    errorWaitHandle = null;
                }
                if (process_ != null)
                {
                    process_.Close();
                    process_ = null;
                }
            }
            if (CancellationPending)
            {
                // Indicate that the task was cancelled.
                args.Cancel = true;
                return;
            }
            // Only standard output becomes the result; lines written to standard error go to
            // sbError and are not returned.
            args.Result = output = sbOutput.ToString();
        }

        protected static void KillTree(Process process)
        {
            try
            {
                var info = new ProcessStartInfo("taskkill", "/F /T /PID " + process.Id);
                info.UseShellExecute = false;
                info.CreateNoWindow = true;
                using (var killer = Process.Start(info))
                {
                    killer.WaitForExit();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                process.Kill();
            }
            catch (Exception)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Always make sure to dispose the base class
            base.Dispose(disposing);
        }

        /// <summary>
        /// Error and Cancelled are tested first because reading e.Result in either state throws.
        /// The base handler is not called, so callers learn the outcome only through the two
        /// callbacks.
        /// </summary>
        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                if (this.OutputCallBack != null)
                    this.OutputCallBack(e.Error.Message);
            }
            else if (e.Cancelled)
            {
                if (this.OutputCallBack != null)
                    this.OutputCallBack("Action canceled");
            }
            else if (SuccessCallback != null)
            {
                SuccessCallback(e.Result);
            }
        }
        protected override void OnProgressChanged(ProgressChangedEventArgs e)
        {
            base.OnProgressChanged(e);
        }
    }
}
