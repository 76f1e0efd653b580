/*
 * Reads one memory bank from a node and turns the reply into a single row of twelve energy values.
 * Each field is cut out by its absolute bank address, then stored as a ulong or, for unit codes,
 * as an sbyte.
 */
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

internal class EnergyValuesReader : EnergyValuesScriptBase
{
  private const ushort FEATURE_MB = 0xC803;
  /// <summary>
  /// First address of the bank read; every parsed address is relative to it.
  /// </summary>
  private const byte START_ADDR = 0x04;
  /// <summary>
  /// 51 bytes, covering addresses 0x04 through 0x36.
  /// </summary>
  private const byte LENGTH = 0x33;

  public EnergyValuesReader(ICommunicationManager commManager) : base(commManager)
  {
  }

  public override List<ushort> UsedMemoryBanks()
  {
    {
      return new List<ushort>()
      {
        EnergyValuesReader.FEATURE_MB
      };
    }
  }

  protected override void ParseValuesMessage(CommunicationMessage message)
  {
    {
      var energyMeterValues = this.FeatureData[FeatureSet.EnergyMeter.Values].Rows;
      // The array is added as one row, and DataRowCollection.Add fills columns by position. Each
      // index must therefore match the column order set up in EnergyValuesScriptBase, where index
      // 4 is UnitForEnergy and index 6 is ApparentEnergy.
      var values = new object[12];
      // Six bytes at the start address, that is indices 0 to 5 of the reply.
      values[0] = EnergyDataConverter.ToUnsignedLong(EnergyDataConverter.ExtractRange(message.Data, EnergyValuesReader.START_ADDR, 6, EnergyValuesReader.START_ADDR));
      values[1] = EnergyDataConverter.ToUnsignedLong(EnergyDataConverter.ExtractRange(message.Data, ValueHelper.pp(7), 6, EnergyValuesReader.START_ADDR));
      values[ValueHelper.pp(5)] = (sbyte) EnergyDataConverter.ExtractRange(message.Data, ValueHelper.pp(18), 1, EnergyValuesReader.START_ADDR)[0];
      values[ValueHelper.pp(12)] = EnergyDataConverter.ToUnsignedLong(EnergyDataConverter.ExtractRange(message.Data, ValueHelper.pp(19), 4, EnergyValuesReader.START_ADDR));
      // The single byte is cast to sbyte to match the sbyte unit columns and the parameter type of
      // ToFactor and GetUnitText.
      values[4] = (sbyte) EnergyDataConverter.ExtractRange(message.Data, ValueHelper.pp(16), 1, EnergyValuesReader.START_ADDR)[0];
      values[ValueHelper.pp(13)] = (sbyte) EnergyDataConverter.ExtractRange(message.Data, ValueHelper.pp(15), 1, EnergyValuesReader.START_ADDR)[0];
      values[6] = EnergyDataConverter.ToUnsignedLong(EnergyDataConverter.ExtractRange(message.Data, ValueHelper.pp(20), 6, EnergyValuesReader.START_ADDR));
      values[ValueHelper.pp(10)] = EnergyDataConverter.ToUnsignedLong(EnergyDataConverter.ExtractRange(message.Data, ValueHelper.pp(21), 6, EnergyValuesReader.START_ADDR));
      values[8] = EnergyDataConverter.ToUnsignedLong(EnergyDataConverter.ExtractRange(message.Data, ValueHelper.pp(22), 4, EnergyValuesReader.START_ADDR));
      values[ValueHelper.pp(23)] = EnergyDataConverter.ToUnsignedLong(EnergyDataConverter.ExtractRange(message.Data, ValueHelper.pp(24), 6, EnergyValuesReader.START_ADDR));
      values[ValueHelper.pp(7)] = EnergyDataConverter.ToUnsignedLong(EnergyDataConverter.ExtractRange(message.Data, ValueHelper.pp(25), 6, EnergyValuesReader.START_ADDR));
      // This is the last field: 51 - 4 = 47, so it uses indices 47 to 50, the final bytes of the
      // 51-byte reply.
      values[ValueHelper.pp(26)] = EnergyDataConverter.ToUnsignedLong(EnergyDataConverter.ExtractRange(message.Data, 51, 4, EnergyValuesReader.START_ADDR));
      energyMeterValues.Add(values);
    }
  }

  protected override void ReadValuesBank(NetworkNode node)
  {
    {
      // The reply goes to ParseValuesMessage, whose addressing assumes the data begins at
      // START_ADDR.
      this.ReadMemoryBank(EnergyValuesReader.FEATURE_MB, EnergyValuesReader.START_ADDR, EnergyValuesReader.LENGTH, this.ParseValuesMessage, node);
    }
  }
}
