/*
 * Extends the memory bank layer with device capability handling and a checked update of the tag's
 * dirty bytes. Initialization builds fresh device properties and a capabilities facade for the
 * node, and routes the facade's completion event to this class's handler, which reports the
 * facade's features. WriteAndVerifyDirtyBytes reads a fixed block, merges in the new bytes, writes
 * them back and reads them again, returning the merged bytes with the outcome.
 */
using System;
using System.Linq;
using CommLayerInterface;
using CapabilitiesModule;
using DeviceLayerInterface;
using NfcCommunication;

internal abstract class CapabilitiesLayer : MemoryBankBase
{
    private readonly INfcReaderSession _adapter;
    private const int DIRTY_BYTES_BLOCK_ADDRESS = 33;
    private DeviceProperties _deviceProperties;
    private CapabilitiesFacade _capabilitiesFacade;

    public CapabilitiesLayer(INfcReaderSession adapter, MemoryBankStore nfcDataStructure) : base(adapter, nfcDataStructure)
    {
        _adapter = adapter;
        DirtyBytes = new byte[2];
    }

    public override void NotifyInitialized(NetworkLayout.NetworkNode node, ReadWriteStatus status)
    {
        _deviceProperties = new DeviceProperties();

        _capabilitiesFacade = new CapabilitiesFacade(node, _deviceProperties);
        // The handler is attached before Initialize is called, so a completion raised during that
        // call still reaches it.
        _capabilitiesFacade.InitializationDone += OnReadOwpDone;
        _capabilitiesFacade.Initialize(status, CapabilitiesMode.UseOldCapabilities);
    }

    public override void Dispose()
    {
        // The facade exists only after NotifyInitialized, hence the null check.
        _capabilitiesFacade?.Dispose();
        base.Dispose();
    }

    protected override void OnReadOwpDone(object sender, StatusEventArgs eventArgs)
    {
        // Without event arguments, the base handler runs instead of reporting features.
        if (eventArgs != null)
            SendEvent(_capabilitiesFacade.Features, eventArgs.Result, eventArgs.Cancelled);
        else 
            base.OnReadOwpDone(sender,null);
    }

    protected CommunicationResult WriteAndVerifyDirtyBytes(byte[] dirtyBytes)
    {
        bool status;
        byte[] buffer;
        status = DeviceLayerTag.ReadBytes(DIRTY_BYTES_BLOCK_ADDRESS, 4, out buffer, _adapter);
        if (status)
        {
            byte[] result = new byte[2];
            for (int i = 0; i < 2; i++)
            {
                // Bits are only ever set, never cleared: a stored 0x01 with a requested 0x04 gives
                // 0x05. The input needs at least two bytes.
                result[i] = (byte)(buffer[i] | dirtyBytes[i]);
            }

            status = DeviceLayerTag.WriteBytes(DIRTY_BYTES_BLOCK_ADDRESS, 4, result, _adapter);
            if (!status)
            {
                return new CommunicationResult(ResultValue.VerifyFailure, result);
            }
            byte[] verifyDirtyBytes;
            status = DeviceLayerTag.ReadBytes(DIRTY_BYTES_BLOCK_ADDRESS, 4, out verifyDirtyBytes, _adapter);
            if (!status)
            {
                return new CommunicationResult(ResultValue.VerifyFailure, result);
            }
            // Only the first two read-back bytes must match the merged pair.
            bool verifysame = verifyDirtyBytes.Take(2).SequenceEqual<byte>(result);
            if (!verifysame)
            {
                return new CommunicationResult(ResultValue.VerifyFailure, result);
            }
            else
            {
                return new CommunicationResult(ResultValue.Success, result);
            }

        }
        else
        {
            // If the first read fails, the caller's own bytes come back, not a merged value.
            return new CommunicationResult(ResultValue.VerifyFailure, dirtyBytes);
        }
    }
}
