/*
 * Checks that the features named in the converted configuration data have everything they depend
 * on. RunActivity keeps only the feature infos whose id appears in that data. It passes them, the
 * full list of feature infos and the configuration file's version to VerifyFeatureCompleteness. On
 * failure it builds a message listing the long names of the reported features and hands it to
 * OnFeatureCompletenessError; otherwise it reports success.
 */
using Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using ActivitiesInterface;
using Languages;
using StringBuilder = System.Text.StringBuilder;

namespace FeaturesHandler.Activity
{
    public class FeatureCompletenessValidationActivity : ActivitiesInterface.Activity
    {
        private readonly IFeatureCompletenessValidationActivityContent _activityContent;

        public FeatureCompletenessValidationActivity(IFeatureCompletenessValidationActivityContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        public override string Name => Strings.LocalizedMessage06;

        protected override void ResetActivity()
        {
            _activityContent.SetCurrentStep(Enum.GetName(typeof(FeatureCompletenessValidationStep), FeatureCompletenessValidationStep.Initial));
        }

        protected override void RunActivity()
        {
            // Only configured features are checked, but the full FeatureInfos list is passed too
            // so dependencies can be looked up among every known feature.
            var configuredFeatureInfos = _activityContent.FeatureInfos.Where(x => _activityContent.ConvertedFeatureConfigFileData.Select(f => f.FeatureId).ToList().Contains(x.FeatureSettings.FeatureId)).ToList();
            var wasAbleToSatisfyDependentDualChannelFeatures = FeatureCompletenessValidation.VerifyFeatureCompleteness(configuredFeatureInfos, _activityContent.FeatureInfos, out List<string> problematicFeatures, _activityContent.FeatureConfigFileData.Version);
            if (!wasAbleToSatisfyDependentDualChannelFeatures)
            {
                var logString = new StringBuilder();
                logString.AppendLine(Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.FeaturesHandler_Activity_FeatureCompletenessActivity_DimmingInterfaceMissingFeatures));
                // If problematicFeatures is null, an empty list is joined, so the message holds
                // only the prefixed header line.
                logString.AppendLine(string.Join(Languages.Resources.ComponentStrings.General_SystemPropertyNewLine, problematicFeatures?.Select(FeatureSet.GetLongNameByFeatureId) ?? new List<string>()));
                OnFeatureCompletenessError(FeatureCompletenessValidationStep.FeatureCompleteness, ExitCode.Failure, logString.ToString());
                return;
            }
            InvokeDone(new SuccessPurpose());
        }

        /// <summary>
        /// Exit code, step name and message are stored on the content before FinishAsUnsuccessful,
        /// so they are already set when the activity ends.
        /// </summary>
        private void OnFeatureCompletenessError(FeatureCompletenessValidationStep step, ExitCode code, string logMessage)
        {
            _activityContent.LastExitCode = code;
            _activityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(FeatureCompletenessValidationStep), step), logMessage);
            FinishAsUnsuccessful();
        }

    }
}
