/*
 * Runs the OEM write protection step for the write device. It first checks whether the device
 * carries the Owp feature and whether the proxy reports that communication initialization is
 * needed. If both hold, it starts initialization and waits for the proxy's completion event;
 * otherwise it finishes successfully at once. The completion handler turns a cancel, a success or
 * a failure into the activity's outcome. On success with a feature script, it attaches that script
 * to the Owp feature info and starts a write pass through a new master feature handler. The proxy,
 * the master handler and the Owp feature info are kept in fields between these callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ActivitiesInterface;
using Utility;
using CommLayerInterface;
using CommLayer.InterfaceProxy;
using DeviceLayerInterface;
using FeaturesHandler;
using FeaturesHandler.FeatureFactories;
using FeaturesHandler.MasterFeatureHandler;
using FeatureGenerics;
using Languages;
using FeatureOwp;
using static Utility.FeatureSet;

namespace Security.Activity
{
    public partial class HandleOwpSimplifiedWorkflowActivity : ActivitiesInterface.Activity
    {
        private readonly IHandleOwpActivityContent _activityContent;
        private CommInitializationProxy _proxy;
        private MasterFeatureHandlerBase _masterFeatureHandler;
        private IFeatureInfo _owpFeatureInfo;

        public HandleOwpSimplifiedWorkflowActivity(IHandleOwpActivityContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        public override string Name { get { return Strings.LocalizedMessage3; } }

        protected override void ResetActivity()
        {
            // Stores the step by its enum name, the same string that the failure path puts into
            // StepAndGuiMessage.
            _activityContent.SetCurrentStep(Enum.GetName(typeof(HandleOwpActivityStep), HandleOwpActivityStep.SetUpScriptingEngine));
        }

        protected override void RunActivity()
        {
            _proxy = new CommInitializationProxy(_activityContent.CommunicationManager);
            // Initialization is skipped, and the activity counts as a success, when the device
            // lacks the Owp feature or the proxy says no initialization is required.
            if (
                _activityContent.WriteDevice.Features.Any(f => f.FeatureId == Owp.FeatureId) &&
                _proxy.InitializationRequired(_activityContent.WriteDevice.Node))
            {
                // The handler is subscribed before the call, so a completion raised during
                // InitializeCommunication still reaches it.
                _proxy.CommInitializationDone += OnCommInitializationDone;
                _proxy.InitializeCommunication(_activityContent.WriteDevice.Node, ReadWriteStatus.Write, false);
            }
            else
            {
                InvokeDone(new SuccessPurpose());
            }
        }

        private void OnCommInitializationDone(object sender, StatusEventArgs eventArgs)
        {
            // Unsubscribing first means this handler runs only once for the proxy created in
            // RunActivity.
            _proxy.CommInitializationDone -= OnCommInitializationDone;
            if (eventArgs.Cancelled)
            {
                InvokeDone(new CancelPurpose());
                return;
            }

            if (eventArgs.Result)
            {
                // The as cast gives null for other event types, and ?. then makes the check fail,
                // so those cases end as a plain success.
                var owpInitializeEventArgs = eventArgs as OwpInitializeEventArgs;
                List<IFeatureInfo> featureInfos = GetWriteDeviceEnabledFeatures();
                if (owpInitializeEventArgs?.FeatureResult != null)
                {
                    // Selection is read from the master handlers in DeviceFeatures, not from
                    // WriteDevice.Features.
                    if (featureInfos.Exists(x => x.IsOemWriteProtectable))
                    {
                        InitializeOemWriteProtectHandlerScript(owpInitializeEventArgs.FeatureResult);
                        return;
                    }
                }

                InvokeDone(new SuccessPurpose());
                return;
            }

            // On failure it sets the exit code, pairs the step name with the exit code's numeric
            // text, logs English text, and then finishes as unsuccessful.
            _activityContent.LastExitCode = ExitCode.InitializationProblem;
            _activityContent.StepAndGuiMessage = new Tuple<string, string>(
                Enum.GetName(typeof(HandleOwpActivityStep), HandleOwpActivityStep.SetUpScriptingEngine),
                ((int)ExitCode.InitializationProblem).ToString());
            InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(nameof(Strings.OemWriteProtectionActivity_InitializationFailed)), LoggableEventArgs.Levels.Error);
            FinishAsUnsuccessful();
        }
        private void InitializeOemWriteProtectHandlerScript(FeatureResult owp)
        {
            IFeatureFactory factory = FeatureFactoryFactory.GetFeatureFactory(ApplicationProfile.Production);
            List<IFeatureInfo> featureInfos = factory.InitializeFeatures(_activityContent.WriteDevice.Features, _activityContent.WriteDevice).ToList();

            // Picks the first initialized feature info whose feature id matches Owp.
            _owpFeatureInfo = featureInfos.FirstOrDefault(x => x.Feature.FeatureId == Owp.FeatureId);

            var initializer = new FeaturesHandlerInitializers();
            // Attaches the script from the initialization result to the Owp feature info before
            // the master handler gets that info.
            initializer.InitDataHandlerScript(_activityContent.WriteDevice, _owpFeatureInfo, owp.FeatureScript);

            _masterFeatureHandler = new MasterFeatureHandlerBase();
            _masterFeatureHandler.AddFeatureInfo(_owpFeatureInfo);
            _masterFeatureHandler.SetDataHandlerFacadeEvents(_owpFeatureInfo, null, null);
            // ActionDone is subscribed before HandleFeatureInfos starts the write, so the
            // completion is not missed.
            _masterFeatureHandler.ActionDone += OnMasterFeatureActionDone;
            _masterFeatureHandler.HandleFeatureInfos(ReadWriteStatus.Write, false, false, false, false);
        }

        /// <summary>
        /// Gets the feature infos of all device features that are selected.
        /// </summary>
        /// <returns>A list of the selected <see cref="IFeatureInfo"/> objects</returns>
        private List<IFeatureInfo> GetWriteDeviceEnabledFeatures()
        {
            // Flattens dictionary values, which are linked lists of master handlers, into their
            // feature infos. For example, lists of 2 and 1 handlers, each with 3 infos, give 9
            // infos before the Selected filter.
            IEnumerable<LinkedList<IMasterFeatureHandler>> masterFeatureHandlerListList = _activityContent.DeviceFeatures.Values;
            IEnumerable<IMasterFeatureHandler> masterFeatureHandlerList = masterFeatureHandlerListList.SelectMany(handlerList => handlerList);
            IEnumerable<IFeatureInfo> allFeaturesForWriteDevice = masterFeatureHandlerList.SelectMany(masterFeatureHandler => masterFeatureHandler.FeatureInfos);
            List<IFeatureInfo> featureInfos = allFeaturesForWriteDevice.Where(featureInfo => featureInfo.Selected).ToList();

            return featureInfos;
        }
    }
}
