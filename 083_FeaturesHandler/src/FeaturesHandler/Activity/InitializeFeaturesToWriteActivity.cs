namespace FeaturesHandler.Activity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ActivitiesInterface;
    using DatabaseHandler.EcoFactoryLink;
    using DeviceLayerInterface;
    using FeaturesHandler.FeatureFactories;
    using FeaturesHandler.MasterFeatureHandler;
    using Utility;

    /// <summary>
    /// A class that handles the activity for initialization of features to write in write settings.
    /// </summary>
    public class InitializeFeaturesToWriteActivity : Activity
    {
        /// <summary>
        /// Object that contains all different content needed for this activity. Not reset.
        /// </summary>
        private readonly IInitializeFeaturesToWriteActivityContent _activityContent;

        /// <summary>
        /// Initializes a new instance of the <see cref="InitializeFeaturesToWriteActivity"/> class.
        /// </summary>
        /// <param name="activityContent">Object that contains all different content needed for this activity.</param>
        /// <param name="waitForUserInput">
        /// True if Activity should tell an outside function that it has finished and then wait for a user input.
        /// Use the function "InvokeUserInputReceived", to tell activity to continue.
        /// </param>
        public InitializeFeaturesToWriteActivity(IInitializeFeaturesToWriteActivityContent activityContent, bool waitForUserInput)
            : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public override string Name
        {
            get { return Strings.LocalizedMessage07; }
        }

        /// <inheritdoc/>
        protected override void ResetActivity()
        {
            // Puts the step back to Start so a rerun of this activity begins from a clean step,
            // not from an earlier Error.
            _activityContent.SetCurrentStep(
                Enum.GetName(typeof(InitializeFeaturesToWriteStep), InitializeFeaturesToWriteStep.Start));
        }

        /// <inheritdoc/>
        protected override void RunActivity()
        {
            // Only the features the user set a value for are added, each at version 2, so an empty
            // list means neither value was given.
            List<IFeatureSettings> featuresToWrite = new List<IFeatureSettings>();
            if (_activityContent.AocValueToWrite.HasValue)
            {
                featuresToWrite.Add(new FeatureSettings(FeatureSet.Aoc.FeatureId, 2));
            }

            if (_activityContent.LightLevelToWrite.HasValue)
            {
                featuresToWrite.Add(new FeatureSettings(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, 2));
            }

            // With nothing to write, the activity stops with a missing-data error instead of
            // building handlers for an empty list.
            if (featuresToWrite.Any())
            {
                // The handlers are keyed by the write device but built from the features of the
                // read device, so the result merges what was last read with what is to be written.
                Dictionary<IDevice, LinkedList<IMasterFeatureHandler>> allDeviceFeatures = new Dictionary<IDevice, LinkedList<IMasterFeatureHandler>>()
                                                             {
                                                                 {
                                                                     _activityContent.WriteDevice,
                                                                     FeatureWriteWorkflow.BuildMasterHandlers(
                                                                         featuresToWrite,
                                                                         _activityContent.ReadDevice)
                                                                 },
                                                             };
                foreach (var deviceFeatures in allDeviceFeatures)
                {
                    // Each device's handlers are flattened to their feature infos so that view
                    // models and data handlers are set up for every feature, selected or not.
                    _activityContent.FeaturesHandlerInitializers.InitViewModelsAndDataHandlers(
                        deviceFeatures.Key,
                        deviceFeatures.Value.SelectMany<IMasterFeatureHandler, IFeatureInfo>(f => f.FeatureInfos).ToList(),
                        deviceFeatures.Key.Node,
                        _activityContent.WriteDevice.Node);
                }

                // Stored only after initialization has run for every device, so DeviceFeatures is
                // never set without its handlers.
                _activityContent.DeviceFeatures = allDeviceFeatures;

                InvokeDone(new SuccessPurpose());
            }
            else
            {
                // The Error step name and the message are set together as one tuple before
                // finishing, so the GUI and the step always agree.
                _activityContent.StepAndGuiMessage = new Tuple<string, string>(
                    Enum.GetName(typeof(InitializeFeaturesToWriteStep), InitializeFeaturesToWriteStep.Error),
                    Strings.IErrorMissingData);
                FinishAsUnsuccessful();
            }
        }
    }
}
