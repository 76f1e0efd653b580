/*
 * Reads a DiiA meter's active-energy readings from memory bank ENERGY_MB and turns them into two
 * display entries. ReadEnergy queues the base ReloadValues, which empties EnergyValues and calls
 * RequestMemoryBank. That reads 12 bytes from address 4 and hands the reply to ParseResponse.
 * ParseResponse appends an energy entry in Wh and then a power entry in W, each scaled by its own
 * signed scale-factor byte. A value in the top of its field's range is blanked.
 */
using CommLayer;
using CommLayerInterface;
using FeatureEnergyMeter;
using FeatureGenerics.Scripts;
using NetworkLayout;

class ActiveEnergyScript : EnergyMeterScriptBase
{
    #region Constants and Fields
    private const ushort ENERGY_MB = 51712;
    /// <summary>
    /// Equals 2^48 - 3, so only the two largest 6-byte values, 281474976710654 and 281474976710655,
    /// are above it and get blanked.
    /// </summary>
    private const ulong SIX_BYTE_MAX_RANGE = 281474976710653UL;
    /// <summary>
    /// Equals 2^32 - 3, which blanks 4294967294 and 4294967295 in the 4-byte power field.
    /// </summary>
    private const ulong FOUR_BYTE_MAX_RANGE = 4294967293UL;
    #endregion Constants and Fields

    #region Constructor
    public ActiveEnergyScript(ICommunicationManager commManager)
        : base(commManager)
    {
    }
    #endregion

    #region ReadDiiAEnergyMeterValuesWithoutScaleFactor

    public override void ReadEnergy(NetworkNode node)
    {
        // The reload is queued with the DiiAActiveEnergy feature values and Reading status rather
        // than run at once.
        QueueAction(
                () => ReloadValues(node),
                Utility.FeatureSet.DiiAActiveEnergy.Values,
                ReadWriteStatus.Reading,
                node
            );
    }

    protected override void RequestMemoryBank(NetworkNode node)
    {
        // ParseResponse is the callback, so parsing happens only once the reply for this bank
        // arrives.
        ReadMemoryBank(
                ENERGY_MB,
                START_ADDRESS,
                LENGTH,
                ParseResponse,
                node
            );
    }

    #endregion ReadDiiAEnergyMeterValuesWithoutScaleFactor

    #region ReadDiiAEnergyMeterValues

    // Read the diia energy meter value
    protected override void ParseResponse(CommunicationMessage message)
    {
        var responseData = message.Data;

        // Casting to sbyte makes bytes of 0x80 and above negative, e.g. 0xFD becomes -3; both the
        // unit text and DisplayValueFactor come from this signed value.
        sbyte scalefactorForRQ1Range = (sbyte)EnergyDataConverter.ExtractRange(
            responseData, SCALE_FACTOR_FOR_ENERGY_START_ADDRESS, SCALE_FACTOR_LENGTH, 4)[0];
        EnergyValues.Add(new EnergyMeterValue
        {
            DisplayName = FeatureEnergyMeter.DiiA.Strings.ActiveEnergyName,
            DisplayUnit = EnergyDataConverter.GetUnitText(scalefactorForRQ1Range).ToString() + ENERGY_UNIT,
            DisplayValue = EnergyDataConverter.ToUnsignedLong(
               EnergyDataConverter.ExtractRange(
                                responseData, 
                                ENERGY_START_ADDRESS,
                                ENERGY_LENGTH,
                                4
                    )
                ),
            DisplayValueFactor = EnergyDataConverter.ToFactor(scalefactorForRQ1Range)
        });
        // Count - 1 is the entry just added, since nothing else appends between the Add and here.
        var energyValue = this.EnergyValues[this.EnergyValues.Count - 1].DisplayValue; 
        // An over-limit value keeps its entry but with an empty unit and a null value, so the list
        // still gets two entries.
        if (energyValue > SIX_BYTE_MAX_RANGE)
        {

            EnergyValues[EnergyValues.Count - 1].DisplayUnit = string.Empty;
            EnergyValues[EnergyValues.Count - 1].DisplayValue = null;
        }
        EnergyValues[EnergyValues.Count - 1].DisplayNumberOfDecimalDigits = 0;


        // Second entry, from the power part of the same reply, always placed after the energy
        // entry.
        var scalefactorForRQ3Range = (sbyte)EnergyDataConverter.ExtractRange(
            responseData, SCALE_FACTOR_FOR_POWER_START_ADDRESS, SCALE_FACTOR_LENGTH, 4)[0];

        EnergyValues.Add(new EnergyMeterValue
        {
            DisplayName = FeatureEnergyMeter.DiiA.Strings.ReactiveEnergyName,
            DisplayUnit = EnergyDataConverter.GetUnitText(scalefactorForRQ3Range).ToString() + POWER_UNIT,
            DisplayValue = EnergyDataConverter.ToUnsignedLong(
               EnergyDataConverter.ExtractRange(
                    responseData,
                    POWER_START_ADDRESS,
                    POWER_LENGTH,
                    4)
                ),
            DisplayValueFactor = EnergyDataConverter.ToFactor(scalefactorForRQ3Range)
        });

        var energyValue2 = this.EnergyValues[this.EnergyValues.Count - 1].DisplayValue;
        if (energyValue2 > FOUR_BYTE_MAX_RANGE)
        {

            EnergyValues[EnergyValues.Count - 1].DisplayUnit = string.Empty;
            EnergyValues[EnergyValues.Count - 1].DisplayValue = null;
        }
        EnergyValues[EnergyValues.Count - 1].DisplayNumberOfDecimalDigits = 0;
    }
    #endregion ReadDiiAEnergyMeterValues
}
