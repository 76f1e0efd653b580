/*
 * Runs a device firmware update from the UI. It switches the communication manager to the given
 * protocol, reads the version, and builds a proxy, a resource and a strategy through the two
 * factories. It then asks the strategy whether an update is needed. If one is, it subscribes to
 * the strategy's progress and finished events and runs the strategy's UpdateFirmware inside a
 * modal WaitingForm. The _waitingForm and _firmwareUpdateStrategy fields are shared with both
 * event handlers, which update and stop that form.
 */
using System;
using System.IO;
using CommLayer;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using MultiOne.Forms;
using LordeMex;
using Utility;
using Threading = Utility.Threading;

namespace MultiOne.FirmwareUpdate
{

    internal class FirmwareUpdateController
    {
        private System.Windows.Forms.Control _mainForm;
        private IFirmwareUpdateStrategy _firmwareUpdateStrategy;
        private WaitingForm _waitingForm;

        internal void UpdateFirmware(ICommunicationManager commManager, CommType commType, System.Windows.Forms.Control mainForm)
        {
            _mainForm = mainForm;
            var firmwareVersion = commManager.SwitchToProtocol(commType).GetVersion();
            // A null or empty version means no version was read back, so no update is attempted.
            if (string.IsNullOrEmpty(firmwareVersion))
            {
                return;
            }
            var firmwareUpdateProxy = new FirmwareUpdateProxy(commManager, commType);
            var firmwareResource = FirmwareResourceFactory.GetFirmwareResource(commType);
            _firmwareUpdateStrategy = FirmwareUpdateStrategyFactory.GetFirmwareUpdateStrategy(firmwareUpdateProxy, firmwareResource,commType,commManager);
            bool updateRequired;
            try
            {
                // A missing firmware file arrives as FileNotFoundException. Its message is shown
                // through Threading.ExecuteAction against the main form, and the update is
                // abandoned.
                _firmwareUpdateStrategy.PrepareFirmwareUpdate(out updateRequired);
            }
            catch (FileNotFoundException e)
            {
                Threading.ExecuteAction(() => ZentevikMessageBox.Show(_mainForm, e.Message, FirmwareUpdateStrings.FirmwareUpdateFailedTitle), _mainForm);
                return;
            }
            if (updateRequired)
            {
                // The handlers are attached before the dialog starts the update, so no progress or
                // finished event is missed. FirmwareUpdateFinished removes them again.
                _firmwareUpdateStrategy.FirmwareUpdateFinished += FirmwareUpdateFinished;
                _firmwareUpdateStrategy.FirmwareUpdateProgress += FirmwareUpdateProgress;
                // The strategy's UpdateFirmware is handed to the WaitingForm to run. _waitingForm
                // is assigned here before any handler can use it, and the using block disposes the
                // form once ShowDialog returns.
                using (_waitingForm = new WaitingForm(_firmwareUpdateStrategy.UpdateFirmware))
                {
                    _waitingForm.CustomTextLine2 = FirmwareUpdateStrings.DontUnplugInterface;
                    
                    _waitingForm.ShowDialog(_mainForm);
                }
            }
        }

        private void FirmwareUpdateProgress(object sender, FirmwareUpdateStateAndProgressEventArgs args)
        {
            // The Recover state selects the recovery wording and any other state the normal
            // wording. For example, a Progress of 40 fills the format placeholder with 40.
            var msg = args.State == FirmwareUpdateState.Recover
                ? string.Format(FirmwareUpdateStrings.FirmwareRecoveryProgress, args.Progress)
                : string.Format(FirmwareUpdateStrings.FirmwareUpdateProgress, args.Progress);
            Threading.ExecuteAction(() =>
            {
                _waitingForm.CustomTextLine1 = msg;
            }, _waitingForm);
        }

        private void FirmwareUpdateFinished(object sender, FirmwareUpdateEventArgs firmwareUpdateEventArgs)
        {
            // Detaches both handlers so the finished strategy no longer calls back into this
            // controller.
            _firmwareUpdateStrategy.FirmwareUpdateFinished -= FirmwareUpdateFinished;
            _firmwareUpdateStrategy.FirmwareUpdateProgress -= FirmwareUpdateProgress;
            if (!firmwareUpdateEventArgs.UpdateSuccessful)
            {
                // Only a failed update shows the strategy's result message; success goes straight
                // to stopping the waiting form.
                _waitingForm.ShowMessageBox(firmwareUpdateEventArgs.UpdateResultMessage, FirmwareUpdateStrings.FirmwareUpdateFailedTitle);
            }
            _waitingForm.Stop();
        }
    }
}
