/*
 * Turns the view model's current update state into one call on the update script, aimed at the
 * device in progress: read states are handled by ReadConfiguration and write states by
 * WriteConfiguration. Both methods return without doing anything when the script isn't an
 * ISoftwareUpdateDaliScript or DeviceInProgress isn't a SoftwareUpdateDaliDevice. A state the
 * method has no case for throws DaliStateException. Each script call is wrapped in a lambda and
 * handed to the inherited ExecuteReadWriteFunction together with its RemoteSoftwareUpdate feature
 * entry. The caller must therefore set SoftwareUpdateState, DeviceInProgress and the device's
 * packet fields before calling either method.
 */
using CommLayerInterface;
using FeatureGenerics.DataHandler;
using NetworkLayout;
using SoftwareUpdateInterface;
using Utility;
using CommLayer;

namespace FeatureSoftwareUpdateDali
{
  public class SoftwareUpdateDaliDataHandler : FeatureDataHandlerBase
  {
    public SoftwareUpdateDaliDataHandler(SoftwareUpdateViewModel viewModel)
      : base(viewModel, FeatureSet.RemoteSoftwareUpdate)
    {
    }

    /// <summary>
    /// Typed view of Model. The constructor only ever passes a SoftwareUpdateViewModel to the base.
    /// </summary>
    private SoftwareUpdateViewModel UpdateModel
    {
      get { return (SoftwareUpdateViewModel)Model; }
    }

    public override void ReadConfiguration()
    {
      ISoftwareUpdateDaliScript daliScript = Script as ISoftwareUpdateDaliScript;
      switch (daliScript)
      {
        case null:
          return;
        default:
          SoftwareUpdateDaliDevice daliDevice = UpdateModel.DeviceInProgress as SoftwareUpdateDaliDevice;
          switch (daliDevice)
          {
            case null:
              return;
            default:
              // Only the three read states are valid here. A write state lands in the default case
              // and throws, so the caller must pick Read or Write to match the state.
              switch (UpdateModel.SoftwareUpdateState)
              {
                case SoftwareUpdateState.ReadStatusRegister:
                  ExecuteReadWriteFunction(() => daliScript.ReadStatusRegister(daliDevice.Device.Node), FeatureSet.RemoteSoftwareUpdate.StatusRegister);
                  return;
                case SoftwareUpdateState.ReadUpdateStatus:
                  // Passes CalculatedNumberOfPackets from the device's UpdateParams, so those
                  // parameters must be set before this state is read.
                  ExecuteReadWriteFunction(() => daliScript.ReadUpdateStatus(daliDevice.Device.Node, daliDevice.UpdateParams.CalculatedNumberOfPackets), FeatureSet.RemoteSoftwareUpdate.UpdateStatus);
                  return;
                case SoftwareUpdateState.ReadUpdateParams:
                  ExecuteReadWriteFunction(() => daliScript.ReadUpdateParams(daliDevice.Device.Node), FeatureSet.RemoteSoftwareUpdate.UpdateParameters);
                  return;
                default:
                  throw new DaliStateException(Strings.ExceptionInvalidStatus);
              }
          }
      }
    }

    public override void WriteConfiguration()
    {
      ISoftwareUpdateDaliScript daliScript = Script as ISoftwareUpdateDaliScript;
      switch (daliScript)
      {
        case null:
          return;
        default:
          SoftwareUpdateDaliDevice daliDevice = UpdateModel.DeviceInProgress as SoftwareUpdateDaliDevice;
          switch (daliDevice)
          {
            case null:
              return;
            default:
              // Only the four write states are valid here. Any read state throws.
              switch (UpdateModel.SoftwareUpdateState)
              {
                case SoftwareUpdateState.WriteTransferFile:
                  // Announces the transfer to the device's own node, giving the packet count and
                  // the FileId that later packets and the image switch repeat.
                  ExecuteReadWriteFunction(() => daliScript.WriteTransferFile(daliDevice.Device.Node, daliDevice.UpdateParams.CalculatedNumberOfPackets, daliDevice.FileId), FeatureSet.RemoteSoftwareUpdate.TransferFile);
                  return;
                case SoftwareUpdateState.WriteTransferPacket:
                  // Packets and the image switch go to BroadCastNode instead of the device node.
                  // PacketId, TransferDataBytes and Crc must hold the current packet before each
                  // call.
                  ExecuteReadWriteFunction(() => daliScript.WriteTransferPacket(UpdateModel.BroadCastNode, daliDevice.PacketId, daliDevice.TransferDataBytes, daliDevice.Crc, daliDevice.FileId), FeatureSet.RemoteSoftwareUpdate.TransferPacket);
                  return;
                case SoftwareUpdateState.WriteSwitchToNewImage:
                  ExecuteReadWriteFunction(() => daliScript.WriteSwitchToNewImage(UpdateModel.BroadCastNode, daliDevice.FileId), FeatureSet.RemoteSoftwareUpdate.SwitchToNewImage);
                  return;
                case SoftwareUpdateState.WriteSwImageVersion:
                  // Targets the device's own node with its UuType, HwVersion and SwVersion arrays.
                  // The feature entry passed is SwitchToNewImage.
                  ExecuteReadWriteFunction(() => daliScript.WriteSwImageVersion(daliDevice.Device.Node, daliDevice.UuType, daliDevice.HwVersion, daliDevice.SwVersion), FeatureSet.RemoteSoftwareUpdate.SwitchToNewImage);
                  return;
                default:
                  throw new DaliStateException(Strings.ExceptionInvalidStatus);
              }
          }
      }
    }

    /// <summary>
    /// Ignores every received feature name.
    /// </summary>
    public override void HandleFeatureDataReceived(string featureName)
    {
    }
  }
}
