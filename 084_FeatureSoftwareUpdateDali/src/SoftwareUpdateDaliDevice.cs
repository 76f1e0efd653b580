/*
 * Update device that adds the per-transfer values the data handler sends in its commands: type and
 * version arrays, file id, packet id, CRC and packet bytes. It counts as initialized only once its
 * retrieved device information flag is set. The IUpdateDevice members are implemented explicitly,
 * and each one forwards to the same member of UpdateDeviceBase. As a result, code using the
 * interface and code using the class read and write one shared state.
 */
using DeviceLayerInterface;
using SoftwareUpdateInterface;
using System;

namespace FeatureSoftwareUpdateDali
{
  public class SoftwareUpdateDaliDevice : UpdateDeviceBase, ISoftwareUpdateDaliDevice, IUpdateDevice
  {
    public SoftwareUpdateDaliDevice(IDevice dev)
    : base(dev)
    {
    }

    public override bool Initialized
    {
      // Initialized depends only on the DeviceInformation flag of RetrievedInformation.
      get { return RetrievedInformation.DeviceInformation; }
    }

    public byte[] UuType { get; set; }
    public byte[] HwVersion { get; set; }
    public byte[] SwVersion { get; set; }
    /// <summary>
    /// FileId is sent with the transfer-file, transfer-packet and switch-image commands.
    /// </summary>
    public byte[] FileId { get; set; }
    /// <summary>
    /// PacketId, Crc and TransferDataBytes go together in one transfer-packet command. As UInt16,
    /// the id and CRC range from 0 to 65535.
    /// </summary>
    public UInt16 PacketId { get; set; }
    public UInt16 Crc { get; set; }
    public byte[] TransferDataBytes { get; set; }
    /*=============IUpdateDevice=====================*/
    event EventHandler IUpdateDevice.UpdateStateChanged
    {
      // The event accessors attach and detach handlers on the base events, so interface
      // subscribers receive whatever the base raises.
      add { base.UpdateStateChanged += value; }
      remove { base.UpdateStateChanged -= value; }
    }

    event EventHandler IUpdateDevice.SupportedStateChanged
    {
      add { base.SupportedStateChanged += value; }
      remove { base.SupportedStateChanged -= value; }
    }

    event EventHandler IUpdateDevice.SelectedChanged
    {
      add { base.SelectedChanged += value; }
      remove { base.SelectedChanged -= value; }
    }

    IDevice IUpdateDevice.Device
    {
      // Device is read-only through the interface.
      get { return base.Device; }
    }

    /// <summary>
    /// The following explicit properties pass each get and set straight through to the base, so no
    /// value is stored twice.
    /// </summary>
    byte[] IUpdateDevice.ManufCode
    {
      get { return base.ManufCode; }
      set { base.ManufCode = value; }
    }

    byte IUpdateDevice.DeviceType
    {
      get { return base.DeviceType; }
      set { base.DeviceType = value; }
    }

    byte IUpdateDevice.FamilyType
    {
      get { return base.FamilyType; }
      set { base.FamilyType = value; }
    }

    byte IUpdateDevice.SubFamilyType
    {
      get { return base.SubFamilyType; }
      set { base.SubFamilyType = value; }
    }
    UpdateSupportedState IUpdateDevice.SupportedState
    {
      get { return base.SupportedState; }
      set { base.SupportedState = value; }
    }
    bool IUpdateDevice.Selected
    {
      get { return base.Selected; }
      set { base.Selected = value; }
    }
    int IUpdateDevice.CurrentRunningUpdateMode
    {
      get { return base.CurrentRunningUpdateMode; }
      set { base.CurrentRunningUpdateMode = value; }
    }

    int IUpdateDevice.CurrentFlashNumber
    {
      get { return base.CurrentFlashNumber; }
      set { base.CurrentFlashNumber = value; }
    }
    byte[] IUpdateDevice.CurrentFirmwareUpdateId
    {
      get { return base.CurrentFirmwareUpdateId; }
      set { base.CurrentFirmwareUpdateId = value; }
    }
    UpdateProcessState IUpdateDevice.UpdateState
    {
      get { return base.UpdateState; }
      set { base.UpdateState = value; }
    }
    UpdateDeviceInformation IUpdateDevice.RetrievedInformation
    {
      get { return base.RetrievedInformation; }
      set { base.RetrievedInformation = value; }
    }
    bool IUpdateDevice.DeviceFailed
    {
      get { return base.DeviceFailed; }
      set { base.DeviceFailed = value; }
    }
    byte[] IUpdateDevice.FailedPacketIds
    {
      get { return base.FailedPacketIds; }
      set { base.FailedPacketIds = value; }
    }
    /// <summary>
    /// This is the same UpdateParams object the data handler reads CalculatedNumberOfPackets from.
    /// </summary>
    UpdateParameters IUpdateDevice.UpdateParams
    {
      get { return base.UpdateParams; }
      set { base.UpdateParams = value; }
    }
    UpdateProcessFailureReason IUpdateDevice.UpdateProcessFailureReason
    {
      get { return base.UpdateProcessFailureReason; }
      set { base.UpdateProcessFailureReason = value; }
    }

  }
}
