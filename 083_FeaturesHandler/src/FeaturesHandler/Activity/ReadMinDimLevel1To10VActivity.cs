/*
 * Reads the minimum dim level for 1-10V from the read device and stores the resulting light level
 * in the activity content. RunActivity finishes successfully at once when reading is not requested
 * and fails when the device lacks the feature. Otherwise it builds the feature info, view model
 * and master feature handler and starts a read from file. Completion then arrives through events.
 * A replaced view model reports success, while a data handler callback or a non-success first
 * result from the master handler finishes unsuccessfully.
 */
using ActivitiesInterface;
using DatabaseHandler.EcoFactoryLink;
using FeatureGenerics;
using Result = FeatureGenerics.Success;
using FeatureGenerics.ViewModel;
using FeaturesHandler.FeatureFactories;
using FeaturesHandler.MasterFeatureHandler;
using FeatureMinDimLevel1To10V;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility;

namespace FeaturesHandler.Activity
{
    public class ReadMinDimLevel1To10VActivity : ActivitiesInterface.Activity
    {
        private readonly IReadMinDimLevel1To10VActivityContent _activityContent;
        private MinDimLevel1To10VViewModel _viewModel;
        private IFeatureInfo _minDimLevel1To10VFeatureInfo;
        private IMasterFeatureHandler _masterFeatureHandler;
        /// <summary>
        /// Set to a WorkflowFeatureFactory in the constructor; because it is internal and settable,
        /// another factory can be assigned before RunActivity calls InitializeFeatures.
        /// </summary>
        internal IFeatureFactory FeatureFactory { get; set; }

        public ReadMinDimLevel1To10VActivity(IReadMinDimLevel1To10VActivityContent activityContent, bool waitForUserInput)
            : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
            FeatureFactory = new WorkflowFeatureFactory();
        }

        public override string Name => Strings.LocalizedMessage14;

        protected override void ResetActivity()
        {
            // Resetting returns the step to Start, stored as the enum member's name string rather
            // than the enum value.
            _activityContent.SetCurrentStep(
                Enum.GetName(typeof(ReadMinDimLevel1To10VActivityStep),
                    ReadMinDimLevel1To10VActivityStep.Start));
        }

        // Code that actually runs the activity (when Run is called)
        protected override void RunActivity()
        {
            if (!_activityContent.ShouldReadMinDimLevel1To10V)
            {
                InvokeDone(new SuccessPurpose());
                return;
            }

            // The feature is looked up by id among the device's raw features before any factory
            // work, so a device without it fails without building feature infos.
            if (_activityContent.ReadDevice.Features.Exists(x => x.FeatureId == FeatureSet.MinDimLevelOneToTenVolt.FeatureId))
            {
                List<IFeatureInfo> minDimLevel1To10VFeatureInfos = FeatureFactory.InitializeFeatures(_activityContent.ReadDevice.Features, _activityContent.ReadDevice).ToList();
                _minDimLevel1To10VFeatureInfo = minDimLevel1To10VFeatureInfos.Find(x => x.Feature.FeatureId == FeatureSet.MinDimLevelOneToTenVolt.FeatureId);
                // View models and data handlers are initialized for this single feature info only;
                // this must precede the cast below, which reads its ViewModel and throws if it is
                // not a MinDimLevel1To10VViewModel.
                _activityContent.FeaturesHandlerInitializers.InitViewModelsAndDataHandlers(_activityContent.ReadDevice, new List<IFeatureInfo> { _minDimLevel1To10VFeatureInfo }, null);
                _masterFeatureHandler = new MasterFeatureHandlerBase();
                _masterFeatureHandler.AddFeatureInfo(_minDimLevel1To10VFeatureInfo);
                _viewModel = (MinDimLevel1To10VViewModel)_minDimLevel1To10VFeatureInfo.ViewModel;
                // All three event hookups happen before HandleFeatureInfos starts the read, so
                // completion events raised during that call are not missed.
                _viewModel.ViewModelReplaced += ViewModelReplacedOnActionDone;
                _masterFeatureHandler.ActionDone += MasterFeatureHandlerOnActionDone;
                _masterFeatureHandler.SetDataHandlerFacadeEvents(_minDimLevel1To10VFeatureInfo, null, DfrIfrOnActionDone);
                _masterFeatureHandler.HandleFeatureInfos(CommLayerInterface.ReadWriteStatus.ReadFromFile, false, false, true, true);
            }
            else
            {
                _activityContent.StepAndGuiMessage = new System.Tuple<string, string>(Enum.GetName(typeof(ReadMinDimLevel1To10VActivityStep), ReadMinDimLevel1To10VActivityStep.Failed), Strings.Error_DQDeviceDoesntContainFeatureDoNotCareAboutr);
                FinishAsUnsuccessful();
            }
        }

        private void ViewModelReplacedOnActionDone(object sender, EventArgs eventArgs)
        {
            _viewModel.ViewModelReplaced -= ViewModelReplacedOnActionDone;
            // The light level is copied from the replaced view model into the activity content
            // before the step is marked Finished and success is reported.
            _activityContent.ReadLightLevel = _viewModel.LightLevel.Value;
            _activityContent.SetCurrentStep(Enum.GetName(typeof(ReadMinDimLevel1To10VActivityStep), ReadMinDimLevel1To10VActivityStep.Finished));
            InvokeDone(new SuccessPurpose());
        }

        private void DfrIfrOnActionDone(object sender, ResultEventArgs e)
        {
            // Any data handler callback is treated as a read failure; the event arguments are not
            // inspected.
            _activityContent.StepAndGuiMessage = new System.Tuple<string, string>(Enum.GetName(typeof(ReadMinDimLevel1To10VActivityStep), ReadMinDimLevel1To10VActivityStep.Failed), Strings.Error_DQNotAbleToReadDataHandler);
            FinishAsUnsuccessful();
        }

        private void MasterFeatureHandlerOnActionDone(object sender, MasterFeatureHandlerResultEventArgs e)
        {
            // Both the ActionDone and data handler subscriptions are removed so a later master
            // handler result cannot finish the activity again.
            _masterFeatureHandler.ActionDone -= MasterFeatureHandlerOnActionDone;
            _masterFeatureHandler.RemoveDataHandlerFacadeEvents(_minDimLevel1To10VFeatureInfo, null, DfrIfrOnActionDone);

            // Only the first result is checked. For results [Success, Failure] nothing fails here,
            // and an empty list likewise leaves the activity open until ViewModelReplaced finishes
            // it.
            bool hasResults = e.ResultEventArgs.Any();
            if (hasResults && e.ResultEventArgs.First().Success != Result.Success)
            {
                _activityContent.StepAndGuiMessage = new System.Tuple<string, string>(Enum.GetName(typeof(ReadMinDimLevel1To10VActivityStep), ReadMinDimLevel1To10VActivityStep.Failed), Strings.Error_DQNotAbleToReadDataHandler);
                FinishAsUnsuccessful();
            }
        }
    }
}
