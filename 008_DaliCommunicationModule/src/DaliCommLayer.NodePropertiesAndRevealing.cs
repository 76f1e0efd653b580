/*
 * Reads identifying data from a DALI node's memory banks through _comm and stores it on the node's
 * DaliNodeInfo, then sets PropertiesRead and raises NodePropertiesChanged. ReadNodeProperties and
 * ReadNodePropertiesProductcode both start the same way. They read a bank/offset pair from the
 * device, fall back to bank 1 and a fixed offset when _memoryBanksDatabaseHandler does not support
 * that pair, and then ask the handler where each named parameter lives before reading it. The rest
 * of the file holds a free-group search, node classification checks, raisers for the grouping
 * result events, and Reveal, which makes a DALI device blink.
 */
using System.Linq;

internal sealed partial class DaliCommLayer : global::CommLayerInterface.ICommissioning, global::CommLayerInterface.ICommunicationInterface, global::CommLayerInterface.ICommHandler, global::System.IDisposable, global::CommLayerInterface.ISniffer, global::CommLayerInterface.ICommInitialization, global::CommLayerInterface.IAddressing, global::CommLayerInterface.IDaliDiscover, global::CommLayerInterface.IDaliSettings, global::CommLayerInterface.IGrouping, global::CommLayerInterface.INodeProperties, global::CommLayerInterface.IRevealing
{
    /// <summary>
    /// Probes group indices from 0 upward and stops at the first group whose reply code equals
    /// ConstantTable.MapStatusCode(11). That group is reported as free.
    /// </summary>
    private bool TryFindFreeGroup(out int groupNumber)
    {
        global::DaliCommunicationModule.CommunicationData response;
        var groupIndex = 0;
        while (groupIndex < ConstantTable.MapStatusCode(15))
        {
            var groupAddress = ToGroupAddress(groupIndex);
            // Each probe goes to the address that ToGroupAddress gives for the index. The reply's
            // Result, cast to int, decides whether the group qualifies.
            response = this._comm.CommandSend(groupAddress, ConstantTable.MapStatusCode(18), 0);
            if ((int)response.Result == ConstantTable.MapStatusCode(11))
            {
                groupNumber = groupIndex;
                return true;
            }

            groupIndex++;
        }

        // When no index qualifies, groupNumber is set to 0, which is also a valid index. Callers
        // must therefore test the returned bool rather than the number.
        groupNumber = 0;
        return false;
    }

    /// <summary>Checks if node is from device type.</summary>
    /// <param name="node">Network node to check type.</param>
    /// <returns>Returns true, if node is of type device node.</returns>
    private bool IsDeviceNode(global::NetworkLayout.NetworkNode node)
    {
        // The as-cast also accepts subclasses of DeviceNode. SupportsPropertyReading is stricter
        // and requires the exact DeviceNode type.
        var deviceNode = node as global::NetworkLayout.DeviceNode;
        return deviceNode != null;
    }

    private bool HasValidDaliAddress(global::NetworkLayout.NetworkNode node)
    {
        // A null address, or an address that is not a DaliAddress, makes the cast yield null, and
        // the node is rejected.
        var address = node.Address as global::NetworkLayout.DaliAddress;
        if (address is null)
        {
            return false;
        }

        // The accepted range is inclusive at both ends, from MapStatusCode(14) up to
        // MapStatusCode(21).
        if (address.Address < ConstantTable.MapStatusCode(14))
        {
            return false;
        }

        return address.Address <= ConstantTable.MapStatusCode(21);
    }

    private bool IsDaliDevice(global::NetworkLayout.NetworkNode node)
    {
        // Only DALI protocol nodes that carry a DALI address count as DALI devices; a null node is
        // rejected here before any member is read.
        if (node is null || node.Type != global::NetworkLayout.ProtocolType.Dali)
        {
            return false;
        }

        // The type pattern is false for a null Address, so a DALI node without an address is not a
        // DALI device.
        return node.Address is global::NetworkLayout.DaliAddress;
    }

    private void RaiseGroupsQueried(bool result)
    {
        // The handler is copied to a local first. An unsubscribe on another thread between the
        // null check and the call then cannot cause a null invocation.
        var handler = this.groupsQueriedHandler;
        // All four grouping result events carry only the bool result. The other two
        // ResultEventArgs arguments are always null.
        handler?.Invoke(this, new global::Utility.EventArgs.ResultEventArgs(result, null, null));
    }

    private void RaiseDeviceAddedToGroup(bool result)
    {
        var handler = this.deviceAddedToGroupHandler;
        handler?.Invoke(this, new global::Utility.EventArgs.ResultEventArgs(result, null, null));
    }

    private void RaiseDeviceRemovedFromGroup(bool result)
    {
        var handler = this.deviceRemovedFromGroupHandler;
        handler?.Invoke(this, new global::Utility.EventArgs.ResultEventArgs(result, null, null));
    }

    private void RaiseGroupRemoved(bool result)
    {
        var handler = this.groupRemovedHandler;
        handler?.Invoke(this, new global::Utility.EventArgs.ResultEventArgs(result, null, null));
    }

    // Defines the NodePropertiesChanged event handler with event arguments, containing the information about the changes of the node properties. 
    public event global::System.EventHandler<global::System.EventArgs>? NodePropertiesChanged
    {
        // This is a lock-free add. It combines the new handler with a snapshot, then swaps the
        // result in only if the field still holds that snapshot. If another thread changed the
        // field in between, it retries with the newer value, so concurrent subscriptions are not
        // lost.
        add
        {
            var current = this.nodePropertiesChangedHandler;
            global::System.EventHandler<global::System.EventArgs> previous;
            do
            {
                previous = current;
                var combined = (global::System.EventHandler<global::System.EventArgs>)global::System.Delegate.Combine(previous, value);
                current = global::System.Threading.Interlocked.CompareExchange(ref this.nodePropertiesChangedHandler, combined, previous);
            }
            while (!ReferenceEquals(current, previous));
        }

        // This mirrors add. When the last handler is removed, Delegate.Remove yields null, so
        // RaiseNodePropertiesChanged then invokes nothing.
        remove
        {
            var current = this.nodePropertiesChangedHandler;
            global::System.EventHandler<global::System.EventArgs> previous;
            do
            {
                previous = current;
                var reduced = (global::System.EventHandler<global::System.EventArgs>)global::System.Delegate.Remove(previous, value);
                current = global::System.Threading.Interlocked.CompareExchange(ref this.nodePropertiesChangedHandler, reduced, previous);
            }
            while (!ReferenceEquals(current, previous));
        }
    }

    /// <summary>
    /// Cache node properties for the given dali node based on the dali version of the node.
    /// </summary>
    /// <param name="node">network node for that the properties should be read</param>
    public void ReadNodeProperties(global::NetworkLayout.NetworkNode node)
    {
        // Nodes without a DaliAddress or a DaliNodeInfo are skipped silently. No flag is set and
        // no event is raised.
        if (node.Address is not global::NetworkLayout.DaliAddress address)
        {
            return;
        }

        if (node.NodeInfo is not global::NetworkLayout.DaliNodeInfo daliNodeInfo)
        {
            return;
        }

        // A major DALI version above 1 enables sub memory banks. For example, version 2 gives true
        // and version 1 gives false. The flag is combined with node.SupportsSubMemoryBanks in
        // every bank number passed to Read.
        var supportsSubMemoryBank = daliNodeInfo.SupportedDaliVersionMajor > 1;

        // This reads MapStatusCode(4) bytes from offset 0 of bank MapStatusCode(22). The bytes
        // tell which memory bank layout the device uses.
        var memoryBankNumberIdentificationResponse = this._comm.Read(
            address.Address,
            global::CommLayerInterface.MemoryBankConverter.ConvertMemorybankNumber(
                (ushort)ConstantTable.MapStatusCode(22),
                supportsSubMemoryBank,
                node.SupportsSubMemoryBanks),
            0,
            (byte)ConstantTable.MapStatusCode(4));

        // The byte at index MapStatusCode(11) becomes the bank and byte 0 becomes the offset.
        // Together they are the key for every later database lookup in this method.
        byte bank = memoryBankNumberIdentificationResponse.Data[ConstantTable.MapStatusCode(11)];
        byte offset = memoryBankNumberIdentificationResponse.Data[0];

        // Fall back to the default layout when the reported memory bank is not supported
        if (!this._memoryBanksDatabaseHandler.CheckIfMemoryBankIsSupported(
                ConstantTable.MapStatusCode(22),
                bank,
                offset))
        {
            // If the database does not support the reported pair, bank 1 and offset
            // MapStatusCode(23) are used for all later lookups.
            bank = 1;
            offset = (byte)ConstantTable.MapStatusCode(23);
        }

        // Read twelve numbered code
        var parameterValue = this._memoryBanksDatabaseHandler.GetParameterValues(
            ConstantTable.MapStatusCode(22),
            bank,
            offset,
            ResourceStringTable.GetString(23297));
        // A null result means the database has no entry for this parameter under that bank and
        // offset. The read is then skipped and TwelveNumberedCode keeps its old value.
        if (parameterValue is not null)
        {
            var twelveNumberedCodeResponse = this._comm.Read(
                address.Address,
                global::CommLayerInterface.MemoryBankConverter.ConvertMemorybankNumber(
                    (ushort)ConstantTable.MapStatusCode(22),
                    supportsSubMemoryBank,
                    node.SupportsSubMemoryBanks),
                System.Convert.ToByte(parameterValue.Offset),
                System.Convert.ToByte(parameterValue.BytesToRead));
            if (twelveNumberedCodeResponse.Result == global::DaliCommunicationModule.CommunicationResult.Success)
            {
                daliNodeInfo.TwelveNumberedCode = twelveNumberedCodeResponse.Data;
            }
        }

        // Read device identifier
        if (daliNodeInfo.SupportedDaliVersionMajor > 1)
        {
            // For DALI major versions above 1, the identifier is read from bank 0 at offset
            // MapStatusCode(24), with length MapStatusCode(25).
            var deviceIdentifierCommandResponse = this._comm.Read(
                address.Address,
                global::CommLayerInterface.MemoryBankConverter.ConvertMemorybankNumber(
                    0,
                    supportsSubMemoryBank,
                    node.SupportsSubMemoryBanks),
                (byte)ConstantTable.MapStatusCode(24),
                (byte)ConstantTable.MapStatusCode(25));
            if (deviceIdentifierCommandResponse.Result == global::DaliCommunicationModule.CommunicationResult.Success)
            {
                // The bytes are reversed and then written as two-digit uppercase hex, so the last
                // byte read comes first. For example, Data {0x01, 0xAB} becomes "AB01".
                daliNodeInfo.DeviceIdentifier = global::System.Linq.Enumerable.Reverse(deviceIdentifierCommandResponse.Data).Aggregate(
                    string.Empty,
                    static (c, b) => c + b.ToString("X2", global::System.Globalization.CultureInfo.InvariantCulture));
            }

            // Read hardware version
            var hardwareVersionCommandResponse = this._comm.Read(
                address.Address,
                global::CommLayerInterface.MemoryBankConverter.ConvertMemorybankNumber(
                    0,
                    supportsSubMemoryBank,
                    node.SupportsSubMemoryBanks),
                (byte)ConstantTable.MapStatusCode(26),
                (byte)ConstantTable.MapStatusCode(3));

            // The hardware version is taken from the data only when the read succeeded.
            if (hardwareVersionCommandResponse.Result == global::DaliCommunicationModule.CommunicationResult.Success)
            {
                // Byte 0 is the major version and byte 1 the minor version. If the read fails,
                // both keep their previous values.
                daliNodeInfo.HardwareVersionMajor = hardwareVersionCommandResponse.Data[0];
                daliNodeInfo.HardwareVersionMinor = hardwareVersionCommandResponse.Data[1];
            }
        }
        else
        {
            // Read device identifier
            var deviceIdentificationCommandResponse = this._comm.Read(
                address.Address,
                global::CommLayerInterface.MemoryBankConverter.ConvertMemorybankNumber(
                    0,
                    supportsSubMemoryBank,
                    node.SupportsSubMemoryBanks),
                (byte)ConstantTable.MapStatusCode(24),
                (byte)ConstantTable.MapStatusCode(4));

            // Older devices read from the same offset, but with length MapStatusCode(4) instead of
            // MapStatusCode(25).
            if (deviceIdentificationCommandResponse.Result == global::DaliCommunicationModule.CommunicationResult.Success)
            {
                daliNodeInfo.DeviceIdentifier = global::System.Linq.Enumerable.Reverse(deviceIdentificationCommandResponse.Data).Aggregate(
                    string.Empty,
                    static (c, d) => c + d.ToString("X2", global::System.Globalization.CultureInfo.InvariantCulture));
            }

            // For DALI major version 1 or lower, the hardware version is always cleared, whether
            // or not the identifier read succeeded.
            daliNodeInfo.HardwareVersionMajor = null;
            daliNodeInfo.HardwareVersionMinor = null;
        }

        // Read firmware version
        parameterValue = this._memoryBanksDatabaseHandler.GetParameterValues(
            ConstantTable.MapStatusCode(22),
            bank,
            offset,
            ResourceStringTable.GetString(23300));
        if (parameterValue is not null)
        {
            var firmwareVersionCommandResponse = this._comm.Read(
                address.Address,
                global::CommLayerInterface.MemoryBankConverter.ConvertMemorybankNumber(
                    (ushort)ConstantTable.MapStatusCode(22),
                    supportsSubMemoryBank,
                    node.SupportsSubMemoryBanks),
                System.Convert.ToByte(parameterValue.Offset),
                System.Convert.ToByte(parameterValue.BytesToRead));
            if (firmwareVersionCommandResponse.Result == global::DaliCommunicationModule.CommunicationResult.Success)
            {
                // The revision packs byte 0, shifted left by MapStatusCode(25) bits, above byte 1.
                // On failure the revision is set to null, unlike the twelve-numbered code, which
                // keeps its old value.
                daliNodeInfo.FirmwareRevision = (firmwareVersionCommandResponse.Data[0] << ConstantTable.MapStatusCode(25)) | firmwareVersionCommandResponse.Data[1];
            }
            else
            {
                daliNodeInfo.FirmwareRevision = null;
            }
        }

        // Read release level
        parameterValue = this._memoryBanksDatabaseHandler.GetParameterValues(
            ConstantTable.MapStatusCode(22),
            bank,
            offset,
            ResourceStringTable.GetString(23339));
        if (parameterValue is not null)
        {
            var firmwareReleaseLevelCommandResponse = this._comm.Read(
                address.Address,
                global::CommLayerInterface.MemoryBankConverter.ConvertMemorybankNumber(
                    (ushort)ConstantTable.MapStatusCode(22),
                    supportsSubMemoryBank,
                    node.SupportsSubMemoryBanks),
                System.Convert.ToByte(parameterValue.Offset),
                System.Convert.ToByte(parameterValue.BytesToRead));
            // The first data byte is used only when the read succeeded.
            if (firmwareReleaseLevelCommandResponse.Result == global::DaliCommunicationModule.CommunicationResult.Success)
            {
                // Only the first byte is used, and it is turned into a one-character string.
                daliNodeInfo.FirmwareReleaseLevel = ((char)firmwareReleaseLevelCommandResponse.Data[0]).ToString();
            }
        }

        // Everything has been loaded - now mark the node info as loaded
        daliNodeInfo.PropertiesRead = true;

        // The event is raised after PropertiesRead is set, so subscribers already see the node
        // marked as read.
        this.RaiseNodePropertiesChanged();
    }

    /// <inheritdoc cref="global::CommLayerInterface.INodeProperties.ReadNodePropertiesProductcode"/>
    public void ReadNodePropertiesProductcode(global::NetworkLayout.NetworkNode node)
    {
        if (node.Address is not global::NetworkLayout.DaliAddress address)
        {
            return;
        }

        if (node.NodeInfo is not global::NetworkLayout.DaliNodeInfo daliNodeInfo)
        {
            return;
        }

        // This follows the same version rule as ReadNodeProperties, but only the single parameter
        // named by GetString(23358) is read afterwards.
        var supportsSubMemoryBank = daliNodeInfo.SupportedDaliVersionMajor > 1;

        // Fallback used when the reported memory bank is not supported.
        byte defaultBank = 1;
        // The fallback bank and offset are the same as in ReadNodeProperties.
        byte defaultOffset = (byte)ConstantTable.MapStatusCode(23);

        var memoryBankNumberIdentificationResponse = this._comm.Read(
            address.Address,
            global::CommLayerInterface.MemoryBankConverter.ConvertMemorybankNumber(
                (ushort)ConstantTable.MapStatusCode(22),
                supportsSubMemoryBank,
                node.SupportsSubMemoryBanks),
            0,
            (byte)ConstantTable.MapStatusCode(4));

        // The bank comes from index MapStatusCode(11) and the offset from byte 0, as in
        // ReadNodeProperties.
        byte bank = memoryBankNumberIdentificationResponse.Data[ConstantTable.MapStatusCode(11)];
        byte offset = memoryBankNumberIdentificationResponse.Data[0];

        if (!this._memoryBanksDatabaseHandler.CheckIfMemoryBankIsSupported(
                ConstantTable.MapStatusCode(22),
                bank,
                offset))
        {
            bank = defaultBank;
            offset = defaultOffset;
        }

        var parameterValue = this._memoryBanksDatabaseHandler.GetParameterValues(
            ConstantTable.MapStatusCode(22),
            bank,
            offset,
            ResourceStringTable.GetString(23358));

        if (parameterValue is not null)
        {
            var twelveNumberedCodeResponse = this._comm.Read(
                address.Address,
                global::CommLayerInterface.MemoryBankConverter.ConvertMemorybankNumber(
                    (ushort)ConstantTable.MapStatusCode(22),
                    supportsSubMemoryBank,
                    node.SupportsSubMemoryBanks),
                System.Convert.ToByte(parameterValue.Offset),
                System.Convert.ToByte(parameterValue.BytesToRead));
            if (twelveNumberedCodeResponse.Result == global::DaliCommunicationModule.CommunicationResult.Success)
            {
                // The value read here is stored in TwelveNumberedCode, the same field that
                // ReadNodeProperties fills from GetString(23297).
                daliNodeInfo.TwelveNumberedCode = twelveNumberedCodeResponse.Data;
            }
        }

        // Everything has been loaded - now mark the node info as loaded
        daliNodeInfo.PropertiesRead = true;

        // PropertiesRead is set above and the event is raised here, even though only this one
        // value was read.
        this.RaiseNodePropertiesChanged();
    }

    /// <summary>
    /// Get the unique chip identifier of the driver.
    /// </summary>
    /// <param name="node">instance node containing a DALI master</param>
    /// <returns>An empty string.</returns>
    public string GetUniqueChipId(global::NetworkLayout.NetworkNode node)
    {
        // The node is ignored, and the result is always empty.
        return string.Empty;
    }

    /// <summary>
    /// Check if given node supports reading of properties, because it is a dali ballast.
    /// </summary>
    /// <param name="node">Node to check</param>
    /// <returns>True, if node is a DALI device node.</returns>
    public bool SupportsPropertyReading(global::NetworkLayout.NetworkNode node)
    {
        var isDaliDevice = this.IsDaliDevice(node);
        if (!isDaliDevice)
        {
            return false;
        }

        // This requires the exact DeviceNode type, so subclasses return false even when they are
        // DALI devices.
        return node.GetType() == typeof(global::NetworkLayout.DeviceNode);
    }

    private void RaiseNodePropertiesChanged()
    {
        // The local copy guards against a concurrent unsubscribe, as in the grouping raisers.
        var handler = this.nodePropertiesChangedHandler;
        handler?.Invoke(this, new global::System.EventArgs());
    }

    /// <summary>
    /// Send the Reveal command to the node.
    /// </summary>
    /// <param name="node">Node that should receive the command.</param>
    /// <returns>If the operation succeeded, true is returned.</returns>
    public bool Reveal(global::NetworkLayout.NetworkNode node)
    {
        // Revealing is allowed for any DALI node that has a DaliAddress, not only for device
        // nodes.
        var canReveal = this.SupportsRevealing(node);
        if (!canReveal)
        {
            return false;
        }

        if (node.Address is not global::NetworkLayout.DaliAddress daliNodeAddress)
        {
            return false;
        }

        // The blink goes to the node's DALI address. The method returns true without looking at
        // any result from Blink.
        this._comm.Blink(daliNodeAddress.Address);
        return true;
    }

    /// <summary>
    /// Check whether the interface supports Revealing
    /// </summary>
    /// <param name="node">node to check for</param>
    /// <returns>true if the interface supports Revealing</returns>
    public bool SupportsRevealing(global::NetworkLayout.NetworkNode node)
    {
        // This is looser than SupportsPropertyReading, because it does not require the node to be
        // a DeviceNode.
        return this.IsDaliDevice(node);
    }
}
