/*
 * Forwards firmware update calls to the communication handler picked by comm type, and re-raises
 * that handler's progress and completion events with this proxy as sender. If the handler does not
 * implement IFirmwareUpdate, each call does nothing or returns false. Event handlers are attached
 * for each update run and detached when it completes.
 */
using System;
using CommLayerInterface;
using Utility.EventArgs;

namespace CommLayer.InterfaceProxy
{
    public class FirmwareUpdateProxy
    {
        private readonly IFirmwareUpdate _firmwareUpdate;

        public FirmwareUpdateProxy(ICommunicationManager commManager, CommType commType)
        {
            var commHandler = commManager.GetCommunicationHandler(commType);
            // The as cast leaves the field null instead of throwing when the handler lacks
            // firmware support, and every public method checks for that.
            _firmwareUpdate = commHandler as IFirmwareUpdate;
            
        }

        public event EventHandler<FirmwareUpdateProgressEventArgs> FirmwareUpdateProgress;
        public event EventHandler<ResultEventArgs> FirmwareUpdated;

        public void UpdateFirmware(string updateFile)
        {
            if (_firmwareUpdate == null)
                return;

            // Subscribing before the update starts means events raised while UpdateFirmware is
            // still running reach this proxy.
            _firmwareUpdate.FirmwareUpdateProgress += OnFirmwareUpdateProgress;
            _firmwareUpdate.FirmwareUpdated += OnFirmwareUpdated;
            _firmwareUpdate.UpdateFirmware(updateFile);
        }

        public bool FirmwareUpdateRequired()
        {
            return _firmwareUpdate != null && _firmwareUpdate.FirmwareUpdateRequired();
        }

        public bool FallbackInstalled(string fallbackDirectory)
        {
            return _firmwareUpdate != null && _firmwareUpdate.FallbackInstalled(fallbackDirectory);
        }

        public bool InstallFallbackFlag(string fallbackFlagDirectory)
        {
            return _firmwareUpdate != null && _firmwareUpdate.InstallFallbackFlag(fallbackFlagDirectory);
        }
        
        private void OnFirmwareUpdated(object sender, ResultEventArgs args)
        {
            // Detaching here stops forwarding after each run, so the next UpdateFirmware call
            // attaches both handlers again.
            _firmwareUpdate.FirmwareUpdateProgress -= OnFirmwareUpdateProgress;
            _firmwareUpdate.FirmwareUpdated -= OnFirmwareUpdated;
            RaiseFirmwareUpdated(args.Result);
        }

        private void OnFirmwareUpdateProgress(object sender, FirmwareUpdateProgressEventArgs args)
        {
            RaiseFirmwareUpdateProgress(args.Progress);
        }

        private void RaiseFirmwareUpdated(bool result)
        {
            // Only the result is carried over, and the other two arguments of the new event args
            // are null.
            if (FirmwareUpdated != null)
                FirmwareUpdated(this, new ResultEventArgs(result, null, null));
        }

        private void RaiseFirmwareUpdateProgress(int progress)
        {
            if (FirmwareUpdateProgress != null)
                FirmwareUpdateProgress(this, new FirmwareUpdateProgressEventArgs(progress));
        }
    }
}
