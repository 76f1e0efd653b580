/*
 * Keeps one process-wide WorkflowSettings instance. It is loaded from user.config in an
 * application-specific data folder the first time the class is touched, and written back by Save.
 * Loading never throws to callers: a missing file gives fresh defaults, and a file that fails to
 * load gives defaults with HasLoadFailure set. Save clears the flag and creates the folder when it
 * is absent.
 */
using System;
using System.IO;

using FileHandler.XML;
using Utility;

namespace MultiOneWorkflowGUI.Models
{
    internal static class WorkflowSettingsManager
    {
        private const string FILE_NAME = "user.config";
        private static readonly string _settingsPath;

        /// <summary>
        /// The static constructor runs once, before the first member access, so Settings is filled
        /// before any caller can read it.
        /// </summary>
        static WorkflowSettingsManager()
        {
            HasLoadFailure = false;
            _settingsPath = AssemblyInfo.GetApplicationDataPathWithApplicationSpecificHash();
            LoadSettings();
        }

        internal static WorkflowSettings Settings
        {
            get;
            set;
        }

        internal static bool HasLoadFailure
        {
            get;
            private set;
        }

        internal static void Save()
        {
            // The flag is cleared before the write, so a load failure stops being reported even if
            // saving then throws.
            HasLoadFailure = false;
            if (!Directory.Exists(_settingsPath))
            {
                Directory.CreateDirectory(_settingsPath);
            }
            XMLHandler.SaveObjectToXml(Path.Combine(_settingsPath, FILE_NAME), Settings, typeof(WorkflowSettings));
        }

        private static void LoadSettings()
        {
            if (File.Exists(Path.Combine(_settingsPath, FILE_NAME)))
            {
                // A file that exists but fails to load is replaced in memory by defaults; the file
                // on disk stays as it is until the next Save overwrites it.
                HasLoadFailure = false;
                try
                {
                    Settings = (WorkflowSettings)XMLHandler.Load(Path.Combine(_settingsPath, FILE_NAME), typeof(WorkflowSettings));
                }
                catch (Exception)
                {
                    Settings = new WorkflowSettings();
                    HasLoadFailure = true;
                }
            }
            else
            {
                Settings = new WorkflowSettings();
            }
        }
    }
}
