using System;
using ActivitiesInterface;
using CommLayer;
using CommLayerInterface;
using DaliCommunicationModule;
using DevLayer;
using FeaturesHandler;
using NfcCommunication;
using WorkflowActivities.Storage;
using WorkflowDataHandler;

namespace WorkflowActivities
{
    /// <summary>
    /// First activity of every workflow: starts a fresh run in the storage, sets up the protocol of
    /// the run on the selected interface and port, and hands the device layer and the feature
    /// initializers to the activities after it.
    /// </summary>
    public class PrepareSystemActivity : WorkflowActivity
    {
        public PrepareSystemActivity(WorkflowStorage storage, bool waitForUserInput)
            : base(storage, waitForUserInput)
        {
        }

        protected override Step ActivityStep => Step.PrepareSystem;

        protected override void RunActivity()
        {
            Storage.LastExitCode = ExitCode.Success;
            Storage.EarlierActivityFailed = false;
            Storage.ReadDevice = null;
            Storage.WriteDevice = null;
            Storage.DeviceFeatures.Clear();
            Storage.FeaturesWrittenToDevice.Clear();

            try
            {
                Storage.CommunicationManager = Storage.CommunicationManager ?? CommunicationManager.Instance;
                InitProtocol(Storage.CommunicationType);
                Storage.CommunicationManager.SwitchToProtocol(Storage.CommunicationType);

                Storage.DevLayer = DeviceLayer.GetInstance;
                Storage.FeaturesHandlerInitializers = Storage.FeaturesHandlerInitializers ?? new FeaturesHandlerInitializers();
            }
            catch (Exception e)
            {
                Fail(Step.SystemError, ExitCode.ThereIsNoMultiOneInterfaceToConnectTo, e.Message);
                return;
            }

            Succeed();
        }

        /// <summary>Registers the handler of the protocol once, pointed at the selected interface and port.</summary>
        protected void InitProtocol(CommType commType)
        {
            ICommHandler handler;
            switch (commType)
            {
                case CommType.Dali:
                    handler = DaliCommunicationFactory.CreateDaliCommHandler();
                    break;
                case CommType.Nfc:
                    handler = NfcCommunicationFactory.CreateNfcCommunicationModule(true);
                    break;
                default:
                    throw new ArgumentException(commType.ToString());
            }

            if (!string.IsNullOrEmpty(Storage.SelectedInterface) && !string.IsNullOrEmpty(Storage.SelectedPort))
            {
                handler.Settings = handler.ChangeInterfaceAndPortInSettings(Storage.SelectedInterface, Storage.SelectedPort);
            }

            Storage.CommunicationManager.InitProtocol(commType, handler, commType == CommType.Dali ? Storage.CommunicationAddress : null);
        }
    }
}
