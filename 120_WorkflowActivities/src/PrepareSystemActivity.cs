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
                Storage.DevLayer = DeviceLayer.GetInstance;
                Storage.FeaturesHandlerInitializers = Storage.FeaturesHandlerInitializers ?? new FeaturesHandlerInitializers();

                if (Storage.CommunicationType == CommType.Dali || Storage.CommunicationType == CommType.Nfc)
                {
                    InitProtocol(Storage.CommunicationType);
                    var status = Storage.CommunicationManager.SwitchToProtocol(Storage.CommunicationType).Connect();
                    if (status != InterfaceConnectionStatus.Connected)
                    {
                        Fail(Step.NoSupportedInterfaceConnected, ExitCode.ThereIsNoMultiOneInterfaceToConnectTo, status.ToString());
                        return;
                    }
                }
                else
                {
                    // Before a protocol is chosen (the GUI's start-up run) both handlers are set up, so
                    // the connected interfaces can be listed; nothing is connected yet.
                    InitProtocol(CommType.Dali);
                    InitProtocol(CommType.Nfc);
                }
            }
            catch (Exception e)
            {
                Fail(Step.SystemError, ExitCode.ThereIsNoMultiOneInterfaceToConnectTo, e.Message);
                return;
            }

            Succeed();
        }

        /// <summary>
        /// Registers the handler of the protocol once, and points the registered handler at the
        /// selected interface and port.
        /// </summary>
        protected void InitProtocol(CommType commType)
        {
            if (Storage.CommunicationManager.GetNetworkLayout(commType) == null)
            {
                ICommHandler created;
                switch (commType)
                {
                    case CommType.Dali:
                        created = DaliCommunicationFactory.CreateDaliCommHandler();
                        break;
                    case CommType.Nfc:
                        created = NfcCommunicationFactory.CreateNfcCommunicationModule(true);
                        break;
                    default:
                        throw new ArgumentException(commType.ToString());
                }

                Storage.CommunicationManager.InitProtocol(commType, created, commType == CommType.Dali ? Storage.CommunicationAddress : null);
            }

            var handler = Storage.CommunicationManager.GetCommunicationHandler(commType);
            if (commType == Storage.CommunicationType && !string.IsNullOrEmpty(Storage.SelectedInterface) && !string.IsNullOrEmpty(Storage.SelectedPort))
            {
                handler.Settings = handler.ChangeInterfaceAndPortInSettings(Storage.SelectedInterface, Storage.SelectedPort);
            }
        }
    }
}
