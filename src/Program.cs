/*
 * Starts the config update tool: shows a splash screen, stops if a named mutex shows another copy
 * is already running, sets up a file log in the user's documents folder, offers to kill other
 * processes whose names contain the product string, and then runs the main form. IsFirstInstance
 * creates the mutex and keeps it in a static field, so later copies can find it by the product
 * name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using NLog;
using NLog.Targets;
using NLog.Config;

namespace telmeren.Ikelo.ConfigUpdate
{
    static class Program
    {
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern int SetForegroundWindow(IntPtr hWnd);

        private static NLog.Logger nLogger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Held in a static field so the mutex handle stays open while the main form runs; a local
        /// would let it be collected during Application.Run.
        /// </summary>
        private static Mutex SingleInstanceMutex;

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Winforms.Splasher.Show(typeof(SplashScreen));
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // A second copy stops here, before logging is set up, so nothing from it reaches the
            // log file.
            if (!IsFirstInstance())
            {
                MessageBox.Show("Another instance of this application is already running\r\nPlease close program or kill process in Task Manager !", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Builds Documents\CompanyName\ProductName\Logs\ plus the start time to the minute
            // (yyyy.MM.dd HH.mm.log), so two starts in the same minute share one file name.
            string sLog = Path.Combine(
                new string[] {
                    Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                    Application.CompanyName,
                    Application.ProductName,
                    "Logs",
                    DateTime.Now.ToString("yyyy.MM.dd HH.mm") + ".log" });

            FileTarget _fileTarget = new FileTarget();
            _fileTarget.FileName = sLog;
            _fileTarget.Name = "file";
            _fileTarget.Layout = @"${time} ${callsite} ${message}  ${onexception:EXCEPTION \: ${exception:format=Message,StackTrace}}";

            var _config = new LoggingConfiguration();
            _config.AddTarget("file", _fileTarget);
            // Only Error and above reach the file; the Warn calls below are not written by this
            // rule.
            var rule = new LoggingRule("*", LogLevel.Error, _fileTarget);
            _config.LoggingRules.Add(rule);
            // Set up before the process check, so a kill that fails there reaches this file.
            LogManager.Configuration = _config;

            Process[] processlist = Process.GetProcesses();
            if (processlist.Length > 0)
            {
                foreach (Process process in processlist)
                {
                    // Under Mono a name is read from the running process, so one that has exited
                    // since the list was taken has none to read.
                    if (process.HasExited)
                        continue;
                    // The match ignores case and accepts the string anywhere in the name; the next
                    // check skips processes that share this program's name, so this program is not
                    // offered for killing.
                    if (process.ProcessName.ToUpper().Contains("C8.IKELO"))
                    {
                        if (process.ProcessName != Process.GetCurrentProcess().ProcessName)
                        {
                            nLogger.Warn("process {0} is running", process.ProcessName);
                            // Kill is tried only on Yes; No leaves the process running and the
                            // loop moves on to the next one.
                            if (MessageBox.Show(string.Format("process {0} is still running.\r\nKill this process ?", process.ProcessName),
                                "warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                try
                                {
                                    process.Kill();
                                    // Reached only if Kill returned without throwing.
                                    nLogger.Warn("killing process {0}", process.ProcessName);
                                }
                                catch (Exception xcp)
                                {
                                    nLogger.Error(xcp, "could not kill process {0}", process.ProcessName);
                                }
                            }
                        }
                    }
                }
            }


            // Runs after every matching process has been offered, and blocks until the main form
            // closes.
            Application.Run(new Main());
        }


        private static bool IsFirstInstance()
        {
            try
            {
                // This succeeds only when another process already holds a mutex with this name,
                // which makes this copy not the first.
                SingleInstanceMutex = Mutex.OpenExisting(Application.ProductName);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                // Created and checked in one step, so of two copies that both found none only
                // one is first.
                SingleInstanceMutex = new Mutex(false, Application.ProductName, out bool createdNew);
                return createdNew;
            }
            return false;
        }
    }

    /// <summary>
    /// Backed by short, with each member given an explicit number out of declaration order, so
    /// values match by number and not by position.
    /// </summary>
    internal enum ProductTypes : short
    {
        IdoShape = 6,
        µCliMat = 10,
        Ikelo = 1,
        Ikela = 2,
        Tatchi = 3,
    }
}
