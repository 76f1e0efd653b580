/*
 * Reads the AOC value from a device as a workflow activity, storing it in the activity content.
 * When the content says no read is needed, the activity succeeds at once. If the device lacks the
 * AOC feature, it fails with a message. Otherwise it builds feature infos through the factory,
 * initializes the view model and data handler for the AOC feature only, and has a master feature
 * handler read it. The outcome arrives through events: replacement of the view model stores the
 * value and succeeds, while a failed action result or a reading-result event ends the activity as
 * unsuccessful with a step and message.
 */
using System;
using System.Linq;

using ActivitiesInterface;

using CommLayerInterface;


using FeatureAoc;

using FeaturesHandler.FeatureFactories;
using FeaturesHandler.MasterFeatureHandler;

using FeatureGenerics;
using FeatureGenerics.ViewModel;

using Languages.Resources;

using Utility;
using System.Collections.Generic;

namespace FeaturesHandler.Activity
{
    /// <summary>
    /// Class holding the functionality for reading an AOC value off of a device.
    /// </summary>
    public class ReadAocValueActivity : ActivitiesInterface.Activity
    {
        private readonly IReadAocValueActivityContent _activityContent;
        private AocViewModel _viewModel;
        private IFeatureInfo _aocFeatureInfo;
        private IMasterFeatureHandler _masterFeatureHandler;

        /// <summary>
        /// Set to a WorkflowFeatureFactory in the constructor; the internal setter lets another
        /// factory be substituted before RunActivity.
        /// </summary>
        internal IFeatureFactory FeatureFactory { get; set; }

        public ReadAocValueActivity(IReadAocValueActivityContent activityContent, bool waitForUserInput)
            : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
            FeatureFactory = new WorkflowFeatureFactory();
        }

        public override string Name => Strings.LocalizedMessage09;

        protected override void ResetActivity()
        {
            // Resetting returns the recorded step to the first step, CreateWorkFlowFeatureInfos.
            _activityContent.SetCurrentStep(nameof(ReadAocValueActivityStep.CreateWorkFlowFeatureInfos));
        }

        protected override void RunActivity()
        {
            if (!_activityContent.ShouldReadAocValue)
            {
                InvokeDone(new SuccessPurpose());
                return;
            }

            // Read from device
            if (_activityContent.ReadDevice.Features.Exists(x => x.FeatureId == FeatureSet.Aoc.FeatureId))
            {
                var featureInfos = FeatureFactory.InitializeFeatures(_activityContent.ReadDevice.Features, _activityContent.ReadDevice).ToList();
                _aocFeatureInfo = featureInfos.Find(x => x.Feature.FeatureId == FeatureSet.Aoc.FeatureId);

                // Only the AOC info is passed, so only its view model and data handler are
                // initialized for this read.
                _activityContent.FeaturesHandlerInitializers.InitViewModelsAndDataHandlers(_activityContent.ReadDevice, new List<IFeatureInfo>() { _aocFeatureInfo }, null);
                _masterFeatureHandler = new MasterFeatureHandlerBase();
                _masterFeatureHandler.AddFeatureInfo(_aocFeatureInfo);
                _viewModel = (AocViewModel)_aocFeatureInfo.ViewModel;

                // These subscriptions are made before HandleFeatureInfos starts the read, so that
                // results raised during the read reach these handlers.
                _viewModel.ViewModelReplaced += ViewModelReplacedHandler;
                _masterFeatureHandler.ActionDone += ActionDoneHandler;
                _masterFeatureHandler.SetDataHandlerFacadeEvents(_aocFeatureInfo, null, ReadingResultEventHandler);
                _masterFeatureHandler.HandleFeatureInfos(ReadWriteStatus.Read, false, false, true, true);
            }
            else
            {
                _activityContent.StepAndGuiMessage = new Tuple<string, string>(nameof(ReadAocValueActivityStep.ReadFromDevice), Strings.FeatureActivity_AocNotSupported);
                FinishAsUnsuccessful();
            }
        }

        private void ViewModelReplacedHandler(object sender, EventArgs e)
        {
            // Unsubscribing first keeps a later replacement from storing the value or calling
            // InvokeDone again.
            _viewModel.ViewModelReplaced -= ViewModelReplacedHandler;

            _activityContent.ReadAocValue = _viewModel.AocValue.Value;
            _activityContent.SetCurrentStep(nameof(ReadAocValueActivityStep.UpdatePlaceholderViewModel));
            InvokeDone(new SuccessPurpose());
        }

        private void ActionDoneHandler(object sender, MasterFeatureHandlerResultEventArgs e)
        {
            // On the first ActionDone, both this subscription and the reading-result subscription
            // are removed.
            _masterFeatureHandler.ActionDone -= ActionDoneHandler;
            _masterFeatureHandler.RemoveDataHandlerFacadeEvents(_aocFeatureInfo, null, ReadingResultEventHandler);

            // With no results, or when the first result succeeds, the handler returns without
            // finishing, and ViewModelReplacedHandler completes the activity.
            if (!e.ResultEventArgs.Any())
            {
                return;
            }

            if (e.ResultEventArgs.First().Success == FeatureGenerics.Success.True)
            {
                return;
            }
            else
            {
                _activityContent.StepAndGuiMessage = new Tuple<string, string>(nameof(ReadAocValueActivityStep.ReadFromDevice), Strings.FeatureActivity_FeaturesReadCommunicationError);
                FinishAsUnsuccessful();
            }
        }

        /// <summary>
        /// Any reading-result event counts as a failure; its arguments are not inspected.
        /// </summary>
        private void ReadingResultEventHandler(object sender, ResultEventArgs e)
        {
            _activityContent.StepAndGuiMessage = new Tuple<string, string>(nameof(ReadAocValueActivityStep.ReadFromDevice), Strings.ReadAocValueActivity_Reading_Failed);
            FinishAsUnsuccessful();
        }
    }
}
