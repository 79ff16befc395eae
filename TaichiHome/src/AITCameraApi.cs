/*
 * Queries and switches the front or rear camera by running CameraRotationHelper.exe, which must
 * sit in the same folder as the entry executable. Each public method passes one command word to
 * the helper through RunCameraRotation. That method blocks until the helper exits and returns its
 * standard output. Callers decide only by a substring search in that text. If the helper fails to
 * start or run, the result is an empty string, which reads as false or CS_NONE.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.ComponentModel;
using System.Threading;
using System.IO;

namespace TaichiHome
{
    public static class AITCameraApi
    {
        /// <summary>
        /// CS_NONE is also the answer when the helper's output names neither camera.
        /// </summary>
        public enum CAMERA_SENSOR
        {
            CS_FRONT,
            CS_REAR,
            CS_NONE
        }

        public static bool EnableCameraRotation()
        {
            bool bres = false;
            string check = RunCameraRotation("SupportSwitch");
            // The match is case-sensitive, so an output of lower-case "true" counts as false.
            if (check.IndexOf("True") >= 0)
            {
                bres = true;
            }
            return bres;
        }

        public static CAMERA_SENSOR CurrentCameraSensor()
        {
            CAMERA_SENSOR sensor = CAMERA_SENSOR.CS_NONE;
            string check = RunCameraRotation("GetCamera");
            // Front is tested first, so output that contains both words reports CS_FRONT.
            if (check.IndexOf("Front") >= 0)
            {
                sensor = CAMERA_SENSOR.CS_FRONT;
            }
            else if (check.IndexOf("Rear") >= 0)
            {
                sensor = CAMERA_SENSOR.CS_REAR;
            }
            return sensor;
        }

        public static bool SetCameraSensor(CAMERA_SENSOR switchSensor)
        {
            bool bres = false;
            // CS_NONE leaves cmd empty, so the helper starts with no arguments, and the result
            // depends on whether its output still contains "True".
            string cmd = string.Empty;
            if (switchSensor == CAMERA_SENSOR.CS_FRONT)
            {
                cmd = "SetCamera Front";
            }
            else if (switchSensor == CAMERA_SENSOR.CS_REAR)
            {
                cmd = "SetCamera Rear";
            }

            string check = RunCameraRotation(cmd);
            if (check.IndexOf("True") >= 0)
            {
                bres = true;
            }

            return bres;
        }

        private static string RunCameraRotation(string cmd)
        {
            Process process = new Process();
            // The path is built from the entry assembly's location, not the current directory, so
            // it does not depend on where the application was started from.
            process.StartInfo.FileName = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\CameraRotationHelper.exe";
            process.StartInfo.Arguments = cmd;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.CreateNoWindow = true;

            var sbOutput = new StringBuilder();
            var sbError = new StringBuilder();
            var outputWaitHandle = new AutoResetEvent(false);
            var errorWaitHandle = new AutoResetEvent(false);

            process.OutputDataReceived += new DataReceivedEventHandler
                (
                    (sender, e) =>
                    {
                        if (e.Data == null)
                        {
                            try
                            {
                                if (outputWaitHandle != null)
                                {
                                    try
                                    {
                                        outputWaitHandle.Set();
                                    }
                                    catch { }
                                }
                            }
                            catch { }
                        }
                        else
                        {
                            sbOutput.AppendLine(e.Data);
                        }
                    }
                );
            process.ErrorDataReceived += new DataReceivedEventHandler
                (
                    (sender, e) =>
                    {
                        if (e.Data == null)
                        {
                            try
                            {
                                if (errorWaitHandle != null)
                                {
                                    errorWaitHandle.Set();
                                }
                            }
                            catch { }
                        }
                        else
                        {
                            sbError.AppendLine(e.Data);
                        }
                    }
                );

            bool flag = false;
            try
            {
                flag = process.Start();

                if (flag)
                {
                    process.StandardInput.AutoFlush = true;
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                    // The helper gets its command through Arguments; standard input only receives
                    // exit.
                    try
                    {
                        process.StandardInput.WriteLine("exit");
                    }
                    catch (IOException)
                    {
                    }
                    // With no timeout this overload also waits for the redirected output events to
                    // finish, so sbOutput is complete when it is read below. It also blocks the
                    // caller for as long as the helper runs.
                    process.WaitForExit();
                    process.Close();
                }
            }
            catch (Win32Exception)
            {
            }
            catch
            {
            }
            finally
            {
                outputWaitHandle.Close();
                errorWaitHandle.Close();
                if (process != null)
                {
                    process.Close();
                    process = null;
                }
                outputWaitHandle = null;
                errorWaitHandle = null;
            }
            return sbOutput.ToString();
        }
    }
}
