/*
 * Names the steps an update handler moves through. None to SwitchToNewImage are numbered 0 to 10
 * in order, and the trailing aliases reuse those numbers, except Unknown, which is -1.
 */
namespace SoftwareUpdateInterface
{
    public enum HandlerState
    {
        None,

        Restarting,
        
        VerifyRestart,

        WritePages,

        VerifyPages,

        VerifyVersion,

        Finished,

        TransferFile,

        TransferPackets,

        VerifyPackets,

        SwitchToNewImage,

        AppReady = None,
        StartUpdate = TransferFile,
        VerifyTransferredData = VerifyPackets,
        SwitchDevices = SwitchToNewImage,
        UpdateFinished = Finished,
        Unknown = -1,
    }
}
