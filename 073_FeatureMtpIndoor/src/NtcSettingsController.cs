/*
 * Reads and writes a node's selected NTC setting as a 32-bit mask in memory bank 0 at address
 * 0x004A, where bit i stands for _settingLookUp[i]. Reads and writes are queued through
 * QueueAction, and each one first clears the SelectedNtcSetting rows; a successful read adds one
 * decoded row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CommLayerInterface;
using FeatureMtpIndoor;
using NetworkLayout;
using Utility;
using Action = System.Action;

// ReSharper disable once CheckNamespace
internal partial class NtcSettingsController : EnabledFeature
{
	internal void RequestRefresh(NetworkNode node)
	{
		FeatureData[FeatureSet.MtpIndoor.SelectedNtcSetting].Rows.Clear();

		QueueAction(
			action: () => ReadNtcSettings(node),
			relatedFeature: FeatureSet.MtpIndoor.SelectedNtcSetting,
			expectedStatus: ReadWriteStatus.MemBankRead,
			node: node);
	}

	internal void ApplyNtcSetting(NtcSetting setting, NetworkNode node)
	{
		// The type's default value is rejected before anything is queued or cleared.
		if (setting == default(NtcSetting))
		{
			throw
				new ArgumentOutOfRangeException(
					"ReadOnlyNtcSettingAccessed",
					message: Strings.ResourceText30);
		}

		FeatureData[FeatureSet.MtpIndoor.SelectedNtcSetting].Rows.Clear();

		QueueAction(
			action: () => WriteNtcSettings(setting, node),
			relatedFeature: FeatureSet.MtpIndoor.SelectedNtcSetting,
			expectedStatus: ReadWriteStatus.MemBankWritten,
			node: node);
	}

	private void ReadNtcSettings(NetworkNode node)
	{
		ReadMemoryBank(
			address: 0x004A,
			bank: 0x00,
			offset: 0x01,
			onSuccess: GetNtcSettingsFromMessage,
			node: node);
	}

	private void WriteNtcSettings(NtcSetting setting, NetworkNode node)
	{
		var activeSettings = new BitArray(32);

		var index = 0;

		// Only positions that match the setting are set, so one match gives a one-hot mask.
		foreach (var ntcSetting in _settingLookUp)
		{
			if (setting == ntcSetting)
			{
				activeSettings[index] = true;
			}

			index += 1;
		}

		var data = new byte[4];

		// Bit 0 becomes the lowest bit of data[0]; index 9, for example, sets bit 1 of data[1].
		activeSettings.CopyTo(data, 0);

		// The write is wrapped in unlock, then lock, in this order.
		UnlockMemoryBank(
			address: 0x004A,
			node: node);

		WriteMemoryBank(
			address: 0x004A,
			bank: 0x00,
			data: data,
			node: node);

		LockMemoryBank(
			address: 0x004A,
			node: node);
	}

	private void GetNtcSettingsFromMessage(CommunicationMessage message)
	{
		var data = new BitArray(message.Data);

		var index = 0;

		var activeSettings = new List<NtcSetting>();

		// All 32 bits are read, so message.Data needs at least 4 bytes or the indexer throws.
		while (index < 32)
		{
			if (data[index])
			{
				activeSettings.Add(_settingLookUp[index]);
			}

			index += 1;
		}

		NtcSetting setting;

		// Exactly one set bit picks that setting; no bits, or bits 3 and 5 together, give Unknown.
		if (activeSettings.Count <= 1 && activeSettings.Any())
		{
			setting = activeSettings.First();
		}
		else
		{
			setting = NtcSetting.Unknown;
		}

		FeatureData[FeatureSet.MtpIndoor.SelectedNtcSetting].Rows.Add(setting);
	}
}
