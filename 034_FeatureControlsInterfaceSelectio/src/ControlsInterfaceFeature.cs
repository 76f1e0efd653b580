/*
 * Reads and writes which control interfaces are enabled on a network node, each interface mapped
 * to one memory bank and the address of an enable byte in it. QueueInterfaceRefresh queues
 * ReadInterfaceBanks, whose one-byte replies come back through HandleInterfacesMessage to
 * per-interface handlers that append to the shared _enabledInterfaces list.
 * NotifyEnabledInterfaces then turns that list into selected-interface rows, or one Undefined row.
 * QueueOverrideUpdate queues two steps in order: first the enable bytes for the available
 * interfaces are written, then the override settings for Stepdim and PlayPause. The PlayPause
 * override is a read-modify-write of one general byte, held in _dynaDimGeneralData between the
 * read callback and the write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommLayerInterface;
using FeatureControlsInterfaceSelection;
using FeatureGenerics;
using NetworkLayout;
using Utility;

/// <summary>
/// Relies on inherited queueing, memory-bank reads, unlock and lock, and the FeatureData store,
/// none of which are defined in this class.
/// </summary>
internal class ControlsInterfaceFeature : ControlsInterfaceSelectionFeature
{

    /// <summary>
    /// Each interface pairs a memory-bank code with the address of its enable byte in that bank;
    /// HandleInterfacesMessage matches replies against these bank codes.
    /// </summary>
    private const ushort ZTV_MB = 0x6409; //25609
    private const byte ZTV_ENABLED_ADDRESS = 0x06;
    private const ushort LINESWITCH_MB = 0x6405; //25605
    private const byte LINESWITCH_ENABLED_ADDRESS = 0x0D;
    private const ushort AMPDIM_MB = 0x6408; //25608
    private const byte AMPDIM_ENABLED_ADDRESS = 0x0C;
    private const ushort LUMISTEP_MB = 0x2200; //8704
    private const byte LUMISTEP_ENABLED_ADDRESS = 0x04;
    private const ushort DYNADIM_MB = 0x6403; //25603
    private const byte DYNADIM_ENABLED_ADDRESS = 0x04;
    private const byte DYNADIM_GENERAL_ADDRESS = 0x07;
    private const byte DYNADIM_OVERRIDE_BIT_ADDRESS = 0x1;
    private const ushort CODEDMAINS_MB = 0x2400; //9216
    private const byte CODEDMAINS_ENABLED_ADDRESS = 0x04;
    private const byte CODEDMAINS_OVERRIDE_ADDRESS = 0x05;
    /// <summary>
    /// Last value read from the DynaDim general address. WriteDynaDimSettings keeps all of its bits
    /// but one, so it must hold a fresh read before a write.
    /// </summary>
    private byte _dynaDimGeneralData;

    internal ControlsInterfaceFeature(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
    }

    /// <summary>
    /// Only these two interfaces have an override setting, and SetInterfaceOverride acts only on
    /// them.
    /// </summary>
    static readonly List<Interfaces> _overrideableInterfaces = new List<Interfaces> { Interfaces.Stepdim, Interfaces.PlayPause };
    /// <summary>
    /// Interfaces whose enable byte read back as 0x01 during the current refresh; the
    /// Handle...Enabled methods only ever append to it.
    /// </summary>
    private List<Interfaces> _enabledInterfaces;
    // When we create the feature we need to set all possible configurations reads.
    internal List<ushort> BuildSupportedCodes(ICollection<Interfaces> availableInterfaces)
    {
        // One bank code per available interface, in the same order that ReadInterfaceBanks issues
        // its reads. An empty collection gives an empty list.
        var queries = new List<ushort>();
        if (availableInterfaces.Contains(Interfaces.Stepdim)) queries.Add(LUMISTEP_MB);
        if (availableInterfaces.Contains(Interfaces.LCD)) queries.Add(ZTV_MB);
        if (availableInterfaces.Contains(Interfaces.LineSwitch)) queries.Add(LINESWITCH_MB);
        if (availableInterfaces.Contains(Interfaces.DALI)) queries.Add(AMPDIM_MB);
        if (availableInterfaces.Contains(Interfaces.CodedMains)) queries.Add(CODEDMAINS_MB);
        if (availableInterfaces.Contains(Interfaces.PlayPause)) queries.Add(DYNADIM_MB);
        return queries;
    }
    // Command to query the inputs, this needs the available interfaces.
    internal void QueueInterfaceRefresh(List<Interfaces> availableInterfaces, NetworkNode node)
    {
        // Reset the controlsdata and the enabledInterfaces
        FeatureData[Utility.FeatureSet.ControlsInterfaceSelection.SelectedInterface].Clear();
        // A fresh list is needed before the reads run, because the reply handlers only append and
        // NotifyEnabledInterfaces reports whatever the list holds.
        _enabledInterfaces = new List<Interfaces>();

        // The reads run as a queued action marked Reading, so ReadInterfaceBanks executes later,
        // not inside this call.
        QueueAction(() => ReadInterfaceBanks(availableInterfaces, node), Utility.FeatureSet.ControlsInterfaceSelection.SelectedInterface, ReadWriteStatus.Reading, node);
    }



    // When we set we enable the selected interface and the overriding ones,
    // then the override setting of the overrideable interfaces is written.
    internal void QueueOverrideUpdate(Interfaces selectedInterface, List<Interfaces> availableInterfaces, List<Interfaces> overrideInterfaces, NetworkNode node)
    {
        // Both checks run before anything is cleared or queued, so a rejected call leaves the
        // current rows intact: an empty list or a selection missing from it throws.
        if (availableInterfaces.Count == 0) throw new ArgumentException(FeatureControlsInterfaceSelection.Strings.te);
        if (!availableInterfaces.Contains(selectedInterface)) throw new ArgumentException(FeatureControlsInterfaceSelection.Strings.td);
        FeatureData[Utility.FeatureSet.ControlsInterfaceSelection.SelectedInterface].Clear();
        // The enable writes are queued ahead of the override writes, so both steps of one call are
        // applied in that order.
        QueueActions(new List<Action> {
            () => ApplyInterfaceSelection(selectedInterface, availableInterfaces, overrideInterfaces, node),
            () => ApplyOverrideableSelection(selectedInterface, availableInterfaces, overrideInterfaces, node),
        }, Utility.FeatureSet.ControlsInterfaceSelection.SelectedInterface, ReadWriteStatus.Queued, node);
    }
    /// <summary>
    /// Each read requests one byte at the interface's enable address and is answered through
    /// HandleInterfacesMessage. PlayPause is requested last, which lets its handler report the
    /// collected list.
    /// </summary>
    protected virtual void ReadInterfaceBanks(List<Interfaces> availableInterfaces, NetworkNode node) //enabled registers are read
    {
        var controls = FeatureData[Utility.FeatureSet.ControlsInterfaceSelection.SelectedInterface];
        controls.Clear();
        if (availableInterfaces.Contains(Interfaces.Stepdim))   ReadMemoryBank(LUMISTEP_MB, LUMISTEP_ENABLED_ADDRESS,       1, HandleInterfacesMessage, node);
        if (availableInterfaces.Contains(Interfaces.LCD))       ReadMemoryBank(ZTV_MB, ZTV_ENABLED_ADDRESS,                 1, HandleInterfacesMessage, node);
        if (availableInterfaces.Contains(Interfaces.LineSwitch))ReadMemoryBank(LINESWITCH_MB, LINESWITCH_ENABLED_ADDRESS,   1, HandleInterfacesMessage, node);
        if (availableInterfaces.Contains(Interfaces.DALI))      ReadMemoryBank(AMPDIM_MB, AMPDIM_ENABLED_ADDRESS,           1, HandleInterfacesMessage, node);
        if (availableInterfaces.Contains(Interfaces.CodedMains))ReadMemoryBank(CODEDMAINS_MB, CODEDMAINS_ENABLED_ADDRESS,   1, HandleInterfacesMessage, node);
        if (availableInterfaces.Contains(Interfaces.PlayPause)) ReadMemoryBank(DYNADIM_MB, DYNADIM_ENABLED_ADDRESS,         1, HandleInterfacesMessage, node);

        if (!availableInterfaces.Any()) // If there are no available interfaces this is undefined.
        {
            AddSelectedInterfaceRow(Interfaces.Undefined);
        }
        else if (!availableInterfaces.Contains(Interfaces.PlayPause))
        {
            // Without PlayPause no reply reports the list, so it is reported after the reads above.
            QueueActionsToExistingSubQueue(new List<Action> { NotifyEnabledInterfaces }, FeatureSet.ControlsInterfaceSelection.SelectedInterface, ReadWriteStatus.Reading, node);
        }
    }
    protected virtual void ApplyInterfaceSelection(Interfaces selectedInterface, ICollection<Interfaces> availableInterfaces, ICollection<Interfaces> overrideInterfaces, NetworkNode node) //enabled registers are written
    {
        // Clears the Values data, not the SelectedInterface rows that QueueOverrideUpdate has
        // already cleared.
        FeatureData[Utility.FeatureSet.ControlsInterfaceSelection.Values].Clear();
        // Only interfaces in availableInterfaces are written, so an override entry outside that
        // list gets no write. Example: available {Stepdim, LCD, DALI}, selected Stepdim and
        // overrides {DALI} write 1, 0 and 1 in that order.
        foreach (var itf in availableInterfaces)
        {
            var overridingThis = overrideInterfaces.Contains(itf);
            var configured = (selectedInterface == itf);
            // The configured interface and the overriding ones are enabled.
            var enable = (overridingThis || configured) ? (byte)0x01 : (byte)0x00;
            WriteInterfaceEnable(itf, enable, node);
        }
    }
    protected virtual void ApplyOverrideableSelection(Interfaces selectedInterface, ICollection<Interfaces> availableInterfaces, ICollection<Interfaces> overrideInterfaces, NetworkNode node) //override settings are written
    {
        // The selected interface's override is on (1) when any override interface is given, and
        // off otherwise. Example: selected Stepdim with overrides {LCD} calls
        // SetInterfaceOverride(Stepdim, 1), which writes 0x00 at address 0x05 of the Stepdim bank.
        if(_overrideableInterfaces.Contains(selectedInterface))
        {
            var v = overrideInterfaces.Any() ? (byte)0x01 : (byte)0x00;
            SetInterfaceOverride(selectedInterface, v, node);
        }
        // unlock the other ones
        foreach (var itf in availableInterfaces)
        {
            // Every other available overrideable interface has its override turned off with 0x00.
            if (_overrideableInterfaces.Contains(itf))
            {
                if (itf != selectedInterface)
                {
                    SetInterfaceOverride(itf, 0x00, node);
                }
            }
        }
    }
    protected override void HandleInterfacesMessage(CommLayerInterface.CommunicationMessage message)//all queued queries
    {
        // Replies are routed by their memory-bank code. Codes not listed here are ignored.
        switch (message.DC) //Data confirm
        {
            case LUMISTEP_MB:
                HandleStepdimEnabled(message);
                break;
            case CODEDMAINS_MB:
                HandleCodedMainsEnabled(message);
                break;
            case ZTV_MB:
                HandleLcdEnabled(message);
                break;
            case LINESWITCH_MB:
                HandleLineSwitchEnabled(message);
                break;
            case AMPDIM_MB:
                HandleDaliEnabled(message);
                break;
            case DYNADIM_MB:
                HandlePlayPauseEnabled(message);
                break;
            default:break;
        }
    }

    // Goes over the enabled interfaces and sets the state.
    protected void NotifyEnabledInterfaces()
    {
        // Rows are added in the order the replies arrived.
        foreach (var itf in _enabledInterfaces)
        {
            AddSelectedInterfaceRow(itf);
        }

        if (_enabledInterfaces.Count == 0)
        {
            // No interfaces enabled
            AddSelectedInterfaceRow(Interfaces.Undefined);
        }
    }

    // Interpret the Reading the interfaces.
    void HandleStepdimEnabled(CommLayerInterface.CommunicationMessage message)
    {
        // Replies from any other address in the bank are ignored. Only a data byte of exactly 0x01
        // counts as enabled, and any other value leaves the interface out; the other handlers
        // below follow the same rule.
        var addr = message.Addr;

        if (addr == LUMISTEP_ENABLED_ADDRESS)
        {
            if (message.Data[0] == 0x01) _enabledInterfaces.Add(Interfaces.Stepdim);
        }
    }

    void HandleLcdEnabled(CommLayerInterface.CommunicationMessage message)
    {
        var addr = message.Addr;

        if (addr == ZTV_ENABLED_ADDRESS)
        {
            if (message.Data[0] == 0x01) _enabledInterfaces.Add(Interfaces.LCD);
        }
    }
    void HandleLineSwitchEnabled(CommLayerInterface.CommunicationMessage message)
    {
        var addr = message.Addr;

        if (addr == LINESWITCH_ENABLED_ADDRESS)
        {
            if (message.Data[0] == 0x01) _enabledInterfaces.Add(Interfaces.LineSwitch);
        }
    }
    void HandleDaliEnabled(CommLayerInterface.CommunicationMessage message)
    {
        var addr = message.Addr;

        if (addr == AMPDIM_ENABLED_ADDRESS)
        {
            if (message.Data[0] == 0x01) _enabledInterfaces.Add(Interfaces.DALI);
        }
    }
    void HandleCodedMainsEnabled(CommLayerInterface.CommunicationMessage message)
    {
        var addr = message.Addr;

        if (addr == CODEDMAINS_ENABLED_ADDRESS)
        {
            if (message.Data[0] == 0x01) _enabledInterfaces.Add(Interfaces.CodedMains);
        }
    }
    void HandlePlayPauseEnabled(CommLayerInterface.CommunicationMessage message)
    {
        var addr = message.Addr;

        // The report runs whatever byte was read, so a disabled PlayPause still triggers
        // NotifyEnabledInterfaces.
        if (addr == DYNADIM_ENABLED_ADDRESS)
        {
            if (message.Data[0] == 0x01) _enabledInterfaces.Add(Interfaces.PlayPause);
            // PlayPause is always read last by ReadInterfaceBanks, so its reply is where the
            // collected enabled list is reported. If PlayPause is not available, ReadInterfaceBanks
            // queues the report after the reads instead.
            NotifyEnabledInterfaces();
        }
    }
    // Unlocks the memory bank, writes it and locks it again.
    void WriteMemoryBank(ushort memorybank, byte addr, byte[] data, NetworkNode node)
    {

        // Calls to WriteMemoryBank elsewhere in this class resolve to this method, so every write
        // here is wrapped. base.WriteMemoryBank is named explicitly to reach the inherited write.
        UnlockMemoryBank(memorybank, node);
        base.WriteMemoryBank(memorybank, addr, data, node);
        LockMemoryBank(memorybank, node);

    }
    void WriteInterfaceEnable(Interfaces itf, byte enabled, NetworkNode node)
    {
        // Each interface writes its one-byte value to its own enable address. Undefined, or any
        // value not listed, writes nothing.
        switch (itf)
        {
            case Interfaces.LCD:
                WriteMemoryBank(ZTV_MB, ZTV_ENABLED_ADDRESS, new byte[] { enabled }, node);
                break;
            case Interfaces.DALI:
                WriteMemoryBank(AMPDIM_MB, AMPDIM_ENABLED_ADDRESS, new byte[] { enabled }, node);
                break;
            case Interfaces.LineSwitch:
                WriteMemoryBank(LINESWITCH_MB, LINESWITCH_ENABLED_ADDRESS, new byte[] { enabled }, node);
                break;
            case Interfaces.Stepdim:
                WriteMemoryBank(LUMISTEP_MB, LUMISTEP_ENABLED_ADDRESS, new byte[] { enabled }, node);
                break;
            case Interfaces.CodedMains:
                WriteMemoryBank(CODEDMAINS_MB, CODEDMAINS_ENABLED_ADDRESS, new byte[] { enabled }, node);
                break;
            case Interfaces.PlayPause:
                WriteMemoryBank(DYNADIM_MB, DYNADIM_ENABLED_ADDRESS, new byte[] { enabled }, node);
                break;
            default:
                break;
        }
    }


    void SetInterfaceOverride(Interfaces itf, byte enabled, NetworkNode node)
    {
        switch (itf)
        {
            case Interfaces.PlayPause:
                {
                    var actions = new List<Action>();
                    // The read and the write are queued together in this order, so
                    // WriteDynaDimSettings works from the byte that OnDynaDimGeneralRead stores.
                    actions.Add(() => ReadMemoryBank(DYNADIM_MB, DYNADIM_GENERAL_ADDRESS, 1, OnDynaDimGeneralRead, node));
                    actions.Add(() => WriteDynaDimSettings(node, enabled));
                    QueueActionsToExistingSubQueue(actions, FeatureSet.ControlsInterfaceSelection.SelectedInterface, ReadWriteStatus.Queued, node);
                }
                break;
            case Interfaces.Stepdim:
                // The Stepdim value at address 0x05 is inverted: override on (0x01) writes 0x00,
                // and anything else writes 0x01.
                WriteMemoryBank(LUMISTEP_MB, 0x05, new byte[] { enabled == 0x01 ? (byte)0x00 : (byte)0x01 }, node);
                break;
            default:
                break;
        }
    }
    // Stores the DynaDim general byte so the other bits are preserved when it is written.
    void OnDynaDimGeneralRead(CommLayerInterface.CommunicationMessage message)
    {
        // Only the first data byte is kept, matching the one-byte read queued in
        // SetInterfaceOverride.
        _dynaDimGeneralData = message.Data[0];
    }
    /// <summary>
    /// Example: with a stored 0x07 and enabled 0x01, the result is 0x07 &amp; 0xfd = 0x05; with
    /// enabled 0x00 it is 0x05 | 0x02 = 0x07. As with Stepdim, turning the override on clears the
    /// written bit.
    /// </summary>
    void WriteDynaDimSettings(NetworkNode node, byte enabled)
    {
        // Clear the 2nd bit by anding with fd and preserve the stored state.
        var mesg = (byte)((_dynaDimGeneralData & 0xfd) | (enabled == 0x01 ? 0x00 : 0x02));

        // write the value of the DynaDim software bit to node
        WriteMemoryBank(DYNADIM_MB, DYNADIM_GENERAL_ADDRESS, new byte[] { mesg }, node);
    }
}
