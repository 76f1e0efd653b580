/*
 * Loads a project file for the activity framework and reports the outcome through InvokeDone.
 * RunActivity reads either the in-memory EncryptedProjectFile text or the file at FileLocation.
 * When the input counts as encrypted, it passes the text through ConversionDllWrapper before
 * parsing. The parsed ProjectFile goes back to the caller through the shared activity content.
 * Every failure goes through the two-argument ExitActivity, which records the exit code and
 * message, may wait for the user, and then picks the final purpose.
 */
using System;
using System.IO;
using ActivitiesInterface;
using FeaturesHandler.FileHandler;
using ConversionWrapper;
using Languages;
using Languages.Resources;

namespace FeaturesHandler.Activity
{
    public class LoadProjectFileActivity : ActivitiesInterface.Activity
    {
        /// <summary>
        /// A FileLocation with exactly this extension selects the conversion path; the comparison
        /// below is ordinal and case-sensitive, so ".MPRJ" does not match.
        /// </summary>
        private const string ENCRYPTED_EXTENSION = ".mprj";
        private readonly ILoadProjectFileActivityContent _activityContent;

        public LoadProjectFileActivity(ILoadProjectFileActivityContent activityContent, bool waitForUserInput)
            : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        public override string Name
        {
            get { return Strings.LocalizedMessage08; }
        }

        /// <summary>
        /// Puts the displayed step back to FileLocation so that a rerun starts from the beginning.
        /// </summary>
        protected override void ResetActivity()
        {
            _activityContent.SetCurrentStep(
                Enum.GetName(typeof(LoadProjectFileActivityStep), LoadProjectFileActivityStep.FileLocation));
        }

        protected override void RunActivity()
        {
            var isEncryptedExtension = false;
            _activityContent.SetCurrentStep(
                Enum.GetName(typeof(LoadProjectFileActivityStep), LoadProjectFileActivityStep.FileLocation));

            // When reloading is skipped, nothing is read and ProjectFile keeps whatever value it
            // already had; control goes straight to the success signal.
            if (!_activityContent.SkipReloadingFile)
            {

                // The missing-file error fires only when there is also no in-memory text. A
                // non-empty EncryptedProjectFile lets a nonexistent path through, and the catch
                // below handles any later failure.
                if (!File.Exists(_activityContent.FileLocation) && string.IsNullOrEmpty(_activityContent.EncryptedProjectFile))
                {
                    InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(nameof(ComponentStrings.FeaturesHandler_Activity_LoadProjectFileActivity_ProjectFileNotExist)),LoggableEventArgs.Levels.Error);
 
                    ExitActivity(Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_LoadProjectFileActivity_ProjectFileNotExist), ExitCode.ProjectFileDoesNotExist);
                    return;
                }

                try
                {
                    // In-memory text wins over the path. It forces the conversion path even for a
                    // location that does not end in .mprj, and it is converted instead of the file
                    // contents.
                    if (Path.GetExtension(_activityContent.FileLocation) == ENCRYPTED_EXTENSION ||
                        !string.IsNullOrEmpty(_activityContent.EncryptedProjectFile))
                    {
                        isEncryptedExtension = true;
                    }

                    if (isEncryptedExtension)
                    {
                        var fileText = !string.IsNullOrEmpty(_activityContent.EncryptedProjectFile) ?
                            ConversionDllWrapper.Convert(_activityContent.EncryptedProjectFile, false) :
                            ConversionDllWrapper.Convert(File.ReadAllText(_activityContent.FileLocation), false);

                        var projectFile = FeatureFileHandler.DeserializeProjectFileXmlBlob(fileText);                        

                        ExitActivity(projectFile);
                    }
                    else
                    {
                        var projectFile = FeatureFileHandler.OpenProjectFile(_activityContent.FileLocation );
                        ExitActivity(projectFile);
                    }
                }
                catch (Exception)
                {
                    // Any exception from reading, converting or deserializing ends up here, so a
                    // bad file, a failed conversion and malformed content all report the same
                    // wrong-or-corrupt error.
                    InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(nameof(ComponentStrings.FeaturesHandler_Activity_LoadProjectFileActivity_WrongFileOrCorrupt)), LoggableEventArgs.Levels.Error);
                    
                    ExitActivity(Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_LoadProjectFileActivity_WrongFileOrCorrupt), ExitCode.WrongProjectFileOrCorrupt);
                    return;
                }
            }
            // Reached only when no failure path returned early; a successful load has already
            // stored ProjectFile at this point.
            InvokeDone(new SuccessPurpose());
        }

        /// <summary>
        /// Success-side exit only stores the result; RunActivity sends the success purpose
        /// afterwards.
        /// </summary>
        private void ExitActivity(FileHandler.ProjectFile projectFile)
        {
            _activityContent.ProjectFile = projectFile;
        }

        /// <summary>
        /// Failure-side exit records the code and pairs the RecentFiles step with the message
        /// before any wait, so the GUI can show it while the activity blocks. After the wait,
        /// termination takes precedence over the user's choice. Abort maps to cancel, and any other
        /// UserAction maps to failure.
        /// </summary>
        private void ExitActivity(string logMessage, ExitCode exitCode)
        {
            _activityContent.LastExitCode = exitCode;
            _activityContent.StepAndGuiMessage = new Tuple<string, string>(
                Enum.GetName(typeof(LoadProjectFileActivityStep), LoadProjectFileActivityStep.RecentFiles),
                logMessage);
            if (WaitForUserInput)
            {
                WaitForUserToCompleteInteraction();
            }

            if (Terminating)
            {
                InvokeDone(new TerminatedPurpose());
                return;
            }

            switch (_activityContent.UserAction)
            {
                case UserAction.Abort:
                    InvokeDone(new CancelPurpose());
                    break;
                default:
                    InvokeDone(new FailurePurpose());
                    break;
            }
        }
    }
}
