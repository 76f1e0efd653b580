/*
 * Keeps the maintenance values in memory bank 0xCF00. A read fetches four bytes from address 0x04
 * and splits them into three FeatureData tables. A write sends the packed bytes to that same
 * address between an unlock and a lock.
 */
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using FeatureDiagnostics.DiiA;
using NetworkLayout;

internal class LuminaireMemoryBankHandler : LuminaireDataScript
{
	private const ushort FEATURE_MB = 0xCF00;

	private const byte FIRST_ADDRESS = 0x04;
	private const int NUMBER_OF_BYTES = 4;

	public LuminaireMemoryBankHandler(ICommunicationManager commManager) :base(commManager)
	{

	}

	public override List<ushort> UsedMemoryBanks()
	{
		return new List<ushort>() { FEATURE_MB };
	}

	protected override void OnReadLuminaire(NetworkNode node)
	{
		ReadMemoryBank(FEATURE_MB, FIRST_ADDRESS, NUMBER_OF_BYTES, ReadRatedMedianUsefulLifeOfLuminaireResponseSpecialized, node);
	}

	/// <summary>
	/// Unlock, write and lock are issued in that order, so the bank is locked again after each
	/// write.
	/// </summary>
	protected override void OnValues(byte[] values, NetworkNode node)
	{
		UnlockMemoryBank(FEATURE_MB, node);
		WriteMemoryBank(FEATURE_MB, FIRST_ADDRESS, values, node);
		LockMemoryBank(FEATURE_MB, node);
	}

	/// <summary>
	/// Uses the same Offset indices WriteConfiguration packs with, so reads and writes share one
	/// layout. The temperature byte is stored raw, still offset. The two starts bytes are rejoined
	/// with the high byte first: with a shift of 8, 0x03 and 0xE8 give 1000.
	/// </summary>
	protected override void ReadRatedMedianUsefulLifeOfLuminaireResponseSpecialized(CommunicationMessage message)
	{
		FeatureData[Utility.FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLifeOfLuminaire].Rows.Add(message.Data[Offset.DiiADiagnosticsLuminaireMaintenance.RATED_MEDIAN_USEFUL_LIFE_OF_LUMINAIRE_FIRST_ADDRESS]);
		FeatureData[Utility.FeatureSet.DiiADiagnosticsLuminaireMaintenance.InternalControlGearReferenceTemperature].Rows.Add(message.Data[Offset.DiiADiagnosticsLuminaireMaintenance.INTERNAL_CONTROL_GEAR_REFERENCE_TEMPERATURE_FIRST_ADDRESS]);
		FeatureData[Utility.FeatureSet.DiiADiagnosticsLuminaireMaintenance.RatedMedianUsefulLightSourceStarts].Rows.Add((message.Data[Offset.DiiADiagnosticsLuminaireMaintenance.RATED_MEDIAN_USEFULL_LIGHT_SOURCE_STARTS_UPPER_BYTE] << Offset.DiiADiagnosticsLuminaireMaintenance.SHIFT) | message.Data[Offset.DiiADiagnosticsLuminaireMaintenance.RATED_MEDIAN_USEFULL_LIGHT_SOURCE_STARTS_LOWER_BYTE]);
	}
}
