using System;
using Utility.EventArgs;

namespace CommLayerInterface
{
    public interface IFirmwareUpdate
    {
        event EventHandler<FirmwareUpdateProgressEventArgs> FirmwareUpdateProgress;
        event EventHandler<ResultEventArgs> FirmwareUpdated;

        void UpdateFirmware(string updateFile);
        bool FirmwareUpdateRequired();
        bool FallbackInstalled(string fallbackDirectory);
        bool InstallFallbackFlag(string fallbackFlagDirectory);
    }
}
