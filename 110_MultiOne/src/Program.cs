/*
 * Starts a Windows Forms application and funnels every fatal error into one report-and-exit path.
 * Main first loads the application profile, because both the privileges controller and the main
 * form are built from it. It then hooks UI-thread and app-domain exception events and runs the
 * main form's message loop. Exceptions from Main, the UI thread or the app domain all reach
 * ShowErrorDialog. That method writes version, system and license details to the crash log, shows
 * an error dialog and then exits. A restart request from the main form closes it and relaunches
 * the process.
 */
namespace MultiOne
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;

    using Logging;

    using MultiOne.Forms;
    using MultiOne.Privileges;

    using Utility;

    using Application = System.Windows.Forms.Application;

    /// <summary>
    /// Main program class.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// General log, written as a rolling file under an application-specific hashed data folder
        /// and handed to MainForm.
        /// </summary>
        private static readonly ILogging _logger = LoggerFactory.CreateLogger(
            "EVDARIA Log",
            new List<Tuple<LogType, string>>
                {
                    new Tuple<LogType, string>(
                        LogType.RollingFile,
                        Path.Combine(AssemblyInfo.GetApplicationDataPathWithApplicationSpecificHash(), Properties.Resources.rollingLogFile))
                },
            false);

        /// <summary>
        /// Crash log, kept as an overwritable file in the unhashed data folder; ShowErrorDialog
        /// rebuilds this same path to tell the user where it is, so the two must stay in step.
        /// </summary>
        private static readonly ILogging _crashLogger = LoggerFactory.CreateLogger(
            "EVDARIA Debug Log",
            new List<Tuple<LogType, string>>
                {
                    new Tuple<LogType, string>(
                        LogType.OverwritableFile,
                        Path.Combine(AssemblyInfo.GetApplicationDataPath(), Properties.Resources.crashDumpFile))
                },
            false);

        /// <summary>
        /// Stays null until Main constructs it, so an error before then makes the cleanup call in
        /// ShowErrorDialog fail into its catch.
        /// </summary>
        private static MainForm _mainForm;

        private static ApplicationProfile _applicationProfile;

        private static PrivilegesController PrivilegesController { get; set; }

        [STAThread]
        private static void Main()
        {
            try
            {
                // Must run before the controller and form below, which both receive
                // _applicationProfile.
                SetApplicationType();
                // Set before any window is created, so UI-thread exceptions raise ThreadException
                // instead of being thrown on.
                Application.SetUnhandledExceptionMode(GetExceptionMode());
                Application.ThreadException += ApplicationOnThreadException;
                AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                PrivilegesController = new PrivilegesController(_applicationProfile);

                _mainForm = new MainForm(_crashLogger, _logger, PrivilegesController, _applicationProfile)
                {
                    ShowInTaskbar = false
                };

                _mainForm.RestartRequired += MainFormRestartRequired;

                Application.Run(_mainForm);
            }
            catch (Exception e)
            {
                // Reports only one level of InnerException when present, otherwise the exception
                // itself.
                ShowErrorDialog(e.InnerException ?? e);
            }
        }

        private static UnhandledExceptionMode GetExceptionMode()
        {
            return UnhandledExceptionMode.CatchException;
        }

        private static void SetApplicationType()
        {
            _applicationProfile = Profile.GetApplicationProfile();
        }

        private static void MainFormRestartRequired(object sender, EventArgs e)
        {
            // Detached before closing so this handler cannot run again while the form shuts down
            // and restarts.
            _mainForm.RestartRequired -= MainFormRestartRequired;
            _mainForm.Close();
            Application.Restart();
        }

        private static void ApplicationOnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ShowErrorDialog(e.Exception);
        }

        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ShowErrorDialog((Exception)e.ExceptionObject);
        }

        private static void ShowErrorDialog(Exception e)
        {
            try
            {
                var assembly = Assembly.GetEntryAssembly();

                // ReSharper disable once PossibleNullReferenceException
                object[] modAttributes = assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // Uses the title only when exactly one AssemblyTitleAttribute exists; otherwise a
                // fixed fallback name.
                string applicationName = modAttributes.Length == 1 ? ((AssemblyTitleAttribute)modAttributes[0]).Title : "EVDARIA (unknown application name)";

                List<string> extraInformation = new List<string> { "Version " + AssemblyInfo.GetApplicationVersionFull(), SystemInfo.FullSystemInfo };

                // Each diagnostic step has its own try, so a failure adds a marker line to the
                // report instead of abandoning it.
                try
                {
                    _mainForm.CleanUpForError();
                }
                catch (Exception)
                {
                    extraInformation.Add("Error CleanupOnError");
                }

                try
                {
                    extraInformation.AddRange(PrivilegesController.Privileges.GetDisplayableLicenseDetails().Select(pair => string.Format("{0}: {1}", pair.Key, pair.Value)).ToList());
                    extraInformation.Add(PrivilegesController.Privileges.GetDisplayableBackdoorCode());
                    extraInformation.Add(PrivilegesController.Privileges.GetDisplayablePluginBackdoorCode());
                }
                catch (Exception)
                {
                    extraInformation.Add("Error license crashed");
                }

                // Ends the extra information with an empty entry.
                extraInformation.Add(string.Empty);

                _crashLogger.Fatal(string.Format(Strings.ExceptionOccurred, applicationName), e, extraInformation);

                string errorLogLocation = Path.Combine(AssemblyInfo.GetApplicationDataPath(), Properties.Resources.crashDumpFile);
                Threading.ExecuteAction(
                    () =>
                    {
                        // Passes the crash log path so the dialog can point the user at the
                        // written report.
                        ErrorDialog.Show(_mainForm, errorLogLocation);
                    },
                    _mainForm);
            }
            finally
            {
                // Runs even if logging or the dialog throws, so every reported error ends the
                // application.
                Application.Exit();
            }
        }
    }
}
