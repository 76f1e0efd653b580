/*
 * Reads and writes a feature's settings in one memory bank of a network node: an enabled flag,
 * three temperature and dim bytes, and a selected resistance with an optional extend byte. Each
 * read request asks for one byte, and the reply reaches one of the three handler methods, which
 * cache values in fields and add rows. Writes are wrapped between unlocking and relocking the
 * bank. Replies are combined across calls, so the handlers depend on them arriving in request
 * order.
 */
using CommLayer;

using System;
using System.Collections.Generic;

internal class LightEngineSettings : MtpOutdoorScript
{
	const ushort FEATURE_MB = 0xCB6A;

	const byte ENABLED_ADDR = 0x1a;
	const byte NTC_WARN_ADDR = 0x1b;
	const byte NTC_MAX_ADDR = 0x1c;
	const byte DIMLEVEL_ADDR = 0x1d;

    const byte SELECTED_RESISTANCE_ADDR = 0x20;

    const byte NTC_EXTEND_ADDR = 0x22;
    /// <summary>
    /// Written to the extend address to mark resistance option 7, which is otherwise stored as
    /// option 1.
    /// </summary>
    const byte NTC_EXTEND_LIGHT_ENGINE_VALUE = 10;

	private int _dimStart;
	private int _dimStop;
	private int _highTempPerc;
	private int _selectedResistance;
    private bool _hasMtpExtend;

	internal LightEngineSettings(ICommunicationManager commManager) : base(commManager) { }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { FEATURE_MB };
    }

    protected override void ApplyValuesRequest(NetworkLayout.NetworkNode node)
	{
		ReadMemoryBank(FEATURE_MB, NTC_WARN_ADDR, 1, HandleCommandMessage, node);
		ReadMemoryBank(FEATURE_MB, NTC_MAX_ADDR, 1, HandleCommandMessage, node);
		// Read last on purpose: its handler adds the row using the two values cached from the
		// earlier replies.
		ReadMemoryBank(FEATURE_MB, DIMLEVEL_ADDR, 1, HandleCommandMessage, node);
	}

	protected override void ApplyEnabledRequest(NetworkLayout.NetworkNode node)
	{
		ReadMemoryBank(FEATURE_MB, ENABLED_ADDR, 1, HandleResponseMessage, node);
	}

	protected override void ApplyHasMtpExtendRequest(bool hasMtpExtend, NetworkLayout.NetworkNode node)
	{
        // Kept so HandleNotifyMessage knows whether to wait for the extend byte before reporting.
        _hasMtpExtend = hasMtpExtend;
		ReadMemoryBank(FEATURE_MB, SELECTED_RESISTANCE_ADDR, 1, HandleNotifyMessage, node);
        if (_hasMtpExtend)
        {
            ReadMemoryBank(FEATURE_MB, NTC_EXTEND_ADDR, 1, HandleNotifyMessage, node);
        }
	}

	protected override void ApplyHighTempRequest(int highTempPerc, int dimStart, int dimStop, NetworkLayout.NetworkNode node)
	{
		UnlockMemoryBank(FEATURE_MB, node);
		// Each cast keeps only the low byte, so 300 is written as 44.
		WriteMemoryBank(FEATURE_MB, NTC_MAX_ADDR, new byte[1] { (byte)dimStart }, node);
		WriteMemoryBank(FEATURE_MB, DIMLEVEL_ADDR, new byte[1] { (byte)dimStop }, node);
		WriteMemoryBank(FEATURE_MB, NTC_WARN_ADDR, new byte[1] { (byte)highTempPerc }, node);
		LockMemoryBank(FEATURE_MB, node);
	}

	protected override void ApplyEnabledChangeRequest(bool enabled, NetworkLayout.NetworkNode node)
	{
		UnlockMemoryBank(FEATURE_MB, node);
		WriteMemoryBank(FEATURE_MB, ENABLED_ADDR, new byte[1] { Convert.ToByte(enabled) }, node);
		LockMemoryBank(FEATURE_MB, node);
	}

    protected override void ApplySelectedResistanceRequest(int selectedResistance, bool hasMtpExtend, NetworkLayout.NetworkNode node)
    {
        _hasMtpExtend = hasMtpExtend;
        byte ntcExtendData;
        byte selectedResistanceData;
        // Option 7 is encoded as resistance 1 plus extend byte 10; any other option is written
        // directly and the extend byte is cleared to 0.
        if (selectedResistance == 7)
        {
            ntcExtendData = NTC_EXTEND_LIGHT_ENGINE_VALUE;
            selectedResistanceData = 1;
        }
        else
        {
            ntcExtendData = 0;
            selectedResistanceData = (byte)selectedResistance;
        }

        UnlockMemoryBank(FEATURE_MB, node);

        WriteMemoryBank(FEATURE_MB, SELECTED_RESISTANCE_ADDR, new byte[1] { selectedResistanceData }, node);

        // Without the extend byte, option 7 is stored only as 1 and reads back as 1.
        if (_hasMtpExtend)
        {
            WriteMemoryBank(FEATURE_MB, NTC_EXTEND_ADDR, new byte[1] { ntcExtendData }, node);
        }

        LockMemoryBank(FEATURE_MB, node);
    }

	protected override void HandleCommandMessage(CommLayerInterface.CommunicationMessage message)
	{
		if (message.Addr == NTC_WARN_ADDR)
		{
			// The raw byte is quartered and rounded half to even, so 250 gives 62.5 and then 62.
			_highTempPerc = (int) Math.Round(message.Data[0] / 4f);
		}
		else if (message.Addr == NTC_MAX_ADDR)
		{
			_dimStart = message.Data[0];
		}
		else if (message.Addr == DIMLEVEL_ADDR)
		{
			_dimStop = message.Data[0];
			AddValuesRow(_highTempPerc, _dimStart, _dimStop);
		}
	}

	protected override void HandleResponseMessage(CommLayerInterface.CommunicationMessage message)
	{
		// Any nonzero byte counts as enabled.
		AddEnabledRow(Convert.ToBoolean(message.Data[0]));
	}

	protected override void HandleNotifyMessage(CommLayerInterface.CommunicationMessage message)
	{
		switch (message.Addr)
		{
			case SELECTED_RESISTANCE_ADDR:
				_selectedResistance = message.Data[0];
				// With the extend byte, the row waits for the extend reply so option 7 can be
				// restored.
				if (!_hasMtpExtend)
				{
					AddSelectedResistanceRow(_selectedResistance);
				}
				break;
			case NTC_EXTEND_ADDR:
				// Reverses the write encoding: resistance 1 with extend 10 reads back as option 7.
				if (message.Data[0] == NTC_EXTEND_LIGHT_ENGINE_VALUE && _selectedResistance == 1)
				{
					_selectedResistance = 7;
				}
				AddSelectedResistanceRow(_selectedResistance);
				break;
		}
    }
}
