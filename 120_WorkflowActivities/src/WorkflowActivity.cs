using System;
using System.Collections.Generic;
using System.Linq;
using DeviceLayerInterface;
using FeatureGenerics.ViewModel;
using FeaturesHandler.MasterFeatureHandler;
using ActivitiesInterface;
using WorkflowActivities.Storage;
using WorkflowDataHandler;

namespace WorkflowActivities
{
    /// <summary>
    /// Shared part of the workflow's own activities: each reports its step in the storage, and ends
    /// with success, or with its exit code, error step and message as a failure.
    /// </summary>
    public abstract class WorkflowActivity : ActivitiesInterface.Activity
    {
        protected WorkflowActivity(WorkflowStorage storage, bool waitForUserInput)
            : base(storage, waitForUserInput)
        {
            Storage = storage;
        }

        protected WorkflowStorage Storage { get; }

        /// <summary>The step shown while the activity runs.</summary>
        protected abstract Step ActivityStep { get; }

        public override string Name => GetType().Name;

        protected override void ResetActivity()
        {
            Storage.CurrentStep = ActivityStep;
        }

        protected void Succeed()
        {
            InvokeDone(new SuccessPurpose());
        }

        protected void Fail(Step errorStep, ExitCode exitCode, string message)
        {
            Storage.LastExitCode = exitCode;
            Storage.StepAndGuiMessage = new Tuple<string, string>(errorStep.ToString(), message);
            InvokeLoggableEvent(message, LoggableEventArgs.Levels.Error);
            FinishAsUnsuccessful();
        }

        /// <summary>The settings of every feature of the device, as its view models serialize them.</summary>
        protected List<SerializedFeatureItemData> GetSerializedFeatureItems(IDevice device)
        {
            LinkedList<IMasterFeatureHandler> handlers;
            if (device == null || Storage.DeviceFeatures == null || !Storage.DeviceFeatures.TryGetValue(device, out handlers))
            {
                return new List<SerializedFeatureItemData>();
            }

            return handlers.SelectMany(h => h.FeatureInfos)
                           .Where(f => f.ViewModel != null)
                           .SelectMany(f => f.ViewModel.Serialize())
                           .ToList();
        }

        /// <summary>The device identifier the bus reported for the device (empty when unknown).</summary>
        protected static string GetDeviceIdentifier(IDevice device)
        {
            return (device?.Node?.NodeInfo as NetworkLayout.NodeInfo)?.DeviceIdentifier ?? string.Empty;
        }

        /// <summary>Waits for the user's answer when the workflow has a user; true unless the user cancelled.</summary>
        protected bool WaitForUser()
        {
            if (!WaitForUserInput)
            {
                return true;
            }

            WaitForUserToCompleteInteraction();
            return !Terminating && Storage.UserAction != UserAction.Cancel;
        }
    }
}
