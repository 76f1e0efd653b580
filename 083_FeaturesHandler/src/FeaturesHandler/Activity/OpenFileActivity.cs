/*
 * Obtains the feature configuration that an activity run will use and validates it before
 * signalling success. Unless reloading is skipped, RunActivity may wait for user input, honours
 * termination and abort, and then branches on ConfigurationType. A feature file is checked for
 * presence and opened. Its EnergyMeter entry is stripped, and the file is rejected if it has
 * duplicate or unsupported feature IDs. A connected network needs no file. Results go back through
 * the shared activity content, and every rejection goes through ExitActivity, which decides
 * between terminated, cancelled and failed.
 */
using System;
using System.IO;
using System.Linq;
using ActivitiesInterface;
using FeatureGenerics.DataHandler;
using FeaturesHandler.FileHandler;
using Languages;
using Languages.Resources;
using Utility;

namespace FeaturesHandler.Activity
{
    public class OpenFileActivity : ActivitiesInterface.Activity
    {
        private readonly IOpenFileActivityContent _activityContent;

        public OpenFileActivity(IOpenFileActivityContent activityContent, bool waitForUserInput)
            : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        public override string Name
        {
            get { return Strings.LocalizedMessage16; }
        }

        /// <summary>
        /// The first reset, or one after a cancelled batch, starts at FileLocation and clears the
        /// flag. Later resets resume at FeatureFileSelectedOrOpened until something sets the flag
        /// again.
        /// </summary>
        protected override void ResetActivity()
        {
            if (_activityContent.FirstTimeOrBatchCanceled)
            {
                _activityContent.FirstTimeOrBatchCanceled = false;
                _activityContent.SetCurrentStep(
                Enum.GetName(typeof(OpenFileActivityStep), OpenFileActivityStep.FileLocation));
            }
            else
            {
                _activityContent.SetCurrentStep(
                Enum.GetName(typeof(OpenFileActivityStep), OpenFileActivityStep.FeatureFileSelectedOrOpened));
            }
            
        }

        protected override void RunActivity()
        {
            // With reloading skipped, there is no user wait, no check and no file access;
            // FeatureConfigFileData is left as it is and success is reported.
            if (!_activityContent.SkipReloadingFile)
            {
                // The user's choices (file location, configuration type, possible abort) are read
                // from the content once this wait returns. Termination is checked before Abort, so
                // it overrides an Abort.
                if (WaitForUserInput)
                {
                    WaitForUserToCompleteInteraction();
                }

                if (Terminating)
                {
                    InvokeDone(new TerminatedPurpose());
                    return;
                }

                if (_activityContent.UserAction == UserAction.Abort)
                {
                    InvokeDone(new CancelPurpose());
                    return;
                }

                _activityContent.SetCurrentStep(
                    Enum.GetName(typeof(OpenFileActivityStep), OpenFileActivityStep.OpenFeatureFile));
                InvokeLoggableEvent(Strings.LocalizedMessage17, LoggableEventArgs.Levels.Standard);

                // The stored value is cast to the enum, so any number outside the named cases
                // lands in default and is reported as a wrong or corrupt file.
                switch ((ConfigurationType)_activityContent.ConfigurationType)
                {
                    case ConfigurationType.FeatureFile:
                        // Null or empty is checked before File.Exists so that the two situations
                        // get distinct exit codes.
                        if (string.IsNullOrEmpty(_activityContent.FileLocation))
                        {
                            InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(nameof(ComponentStrings.FeaturesHandler_Activity_SelectFeatureFileActivity_FeatureFileIsNullOrEmpty)), LoggableEventArgs.Levels.Error);

                            ExitActivity(Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_SelectFeatureFileActivity_FeatureFileIsNullOrEmpty), ExitCode.FeatureFileIsNullOrEmpty);
                            return;
                        }
                        InvokeLoggableEvent(string.Format("{0}", _activityContent.FileLocation), LoggableEventArgs.Levels.Standard);
                        if (!File.Exists(_activityContent.FileLocation))
                        {
                            InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(nameof(ComponentStrings.FeaturesHandler_Activity_SelectFeatureFileActivity_FeatureFileDoesNotExist)), LoggableEventArgs.Levels.Error);

                            ExitActivity(Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_SelectFeatureFileActivity_FeatureFileDoesNotExist), ExitCode.FeatureFileDoesNotExist);
                            return;
                        }

                        // Only IOException is caught here. Other exception types from
                        // OpenFeatureFile leave RunActivity without calling ExitActivity or
                        // InvokeDone.
                        try
                        {
                            _activityContent.FeatureConfigFileData = FeatureFileHandler.OpenFeatureFile(_activityContent.FileLocation);

                            // A new OemWriteProtection object is built and only Password is copied
                            // into it. If the file has no protection, the content's existing
                            // OemWriteProtection is left unchanged.
                            if (_activityContent.FeatureConfigFileData.OemWriteProtection != null)
                            {
                                _activityContent.OemWriteProtection = new OemWriteProtection();

                                _activityContent.OemWriteProtection.Password =
                                    _activityContent.FeatureConfigFileData.OemWriteProtection.Password;
                            }
                        }
                        catch (IOException)
                        {
                            InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(nameof(ComponentStrings.FeaturesHandler_Activity_SelectFeatureFileActivity_WrongFileOrCorrupt)), LoggableEventArgs.Levels.Error);

                            ExitActivity(Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_SelectFeatureFileActivity_WrongFileOrCorrupt), ExitCode.WrongFeatureFileOrCorrupt);
                            return;
                        }
                        // EnergyMeter is removed before the duplicate check. Find returns the
                        // first match, so only one entry goes: for example, [A, EnergyMeter,
                        // EnergyMeter] becomes [A, EnergyMeter] and then reaches the duplicate
                        // check.
                        if(_activityContent.FeatureConfigFileData.Features.Any(x => x.FeatureId == FeatureSet.EnergyMeter.FeatureId))
                        {
                            _activityContent.FeatureConfigFileData.Features.Remove(_activityContent.FeatureConfigFileData.Features.Find(x => x.FeatureId == FeatureSet.EnergyMeter.FeatureId));
                        }
                        if (FeatureFileHandler.ContainsDuplicateFeatures(_activityContent.FeatureConfigFileData))
                        {
                            InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(nameof(ComponentStrings.FeaturesHandler_Activity_SelectFeatureFileActivity_DuplicateFeatures)), LoggableEventArgs.Levels.Error);                            

                            ExitActivity(Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_SelectFeatureFileActivity_DuplicateFeatures), ExitCode.DuplicateFeatures);
                            return;
                        }

                        // The loop body returns on its first pass, so only the first feature in
                        // list order whose ID appears in UnsupportedFeatures is reported. For
                        // example, with IDs 3, 7, 9 and unsupported {9, 7}, feature 7 is reported.
                        foreach (var featureData in _activityContent.FeatureConfigFileData.Features.Where(featureData => _activityContent.UnsupportedFeatures.Any(x => featureData.FeatureId == x)))
                        {
                            InvokeLoggableEvent(string.Format(Languages.Languages.GetEnglishResourceTextFromResource(nameof(ComponentStrings.FeaturesHandler_Activity_SelectFeatureFileActivity_FeatureNotSupported)), featureData.FeatureId), LoggableEventArgs.Levels.Error);                            

                            ExitActivity(string.Format(Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_SelectFeatureFileActivity_FeatureNotSupported), featureData.FeatureId), ExitCode.FeatureNotSupported);
                            return;
                        }
                        break;

                    // A connected network needs no file and no feature checks, so it falls through
                    // to the success signal.
                    case ConfigurationType.ConnectedNetwork:
                        break;
                    default:
                        InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(nameof(ComponentStrings.FeaturesHandler_Activity_SelectFeatureFileActivity_WrongFileOrCorrupt)), LoggableEventArgs.Levels.Error);

                        ExitActivity(Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_SelectFeatureFileActivity_WrongFileOrCorrupt), ExitCode.WrongFeatureFileOrCorrupt);
                        return;
                }
            }
            // Reached only when no branch returned early through ExitActivity or an abort or
            // termination.
            InvokeDone(new SuccessPurpose());
        }

        private void ExitActivity(string logMessage, ExitCode exitCode)
        {
            _activityContent.LastExitCode = exitCode;
            // The step/message pair is set before any wait, so the GUI can show the
            // UserInformedOfPreviousError step with the prefixed message while the activity
            // blocks.
            _activityContent.StepAndGuiMessage = new Tuple<string, string>(
                Enum.GetName(typeof(OpenFileActivityStep), OpenFileActivityStep.UserInformedOfPreviousError),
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

            // Abort maps to cancel; any other UserAction value yields failure, because the file or
            // configuration was already rejected.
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
