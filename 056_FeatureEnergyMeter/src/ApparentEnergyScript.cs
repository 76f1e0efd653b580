/*
 * Does the same two-entry read as the active-energy script, but for apparent values, using memory
 * bank 51968 and the units VAh and VA. ReadEnergy queues ReloadValues, which empties EnergyValues
 * before RequestMemoryBank reads 12 bytes from address 4. The reply is routed to ParseResponse.
 * ParseResponse adds the energy entry and then the power entry, and blanks either value if it
 * exceeds the limit for its field.
 */
using CommLayer;
using CommLayerInterface;
using FeatureEnergyMeter;
using FeatureGenerics.Scripts;
using NetworkLayout;

class ApparentEnergyScript : EnergyMeterScriptBase
{
    
    #region Constants and Fields

    private const ushort ENERGY_MB = 51968;
    private const string APPARENT_ENERGY_UNIT = "VAh";
    private const string APPARENT_POWER_UNIT = "VA";
    /// <summary>
    /// These limits are 2^48 - 3 and 2^32 - 3. A reading above one of them is one of the two
    /// highest values its 6- or 4-byte field can hold, and it is shown with no unit and no value.
    /// </summary>
    private const ulong SIX_BYTE_MAX_RANGE = 281474976710653UL;
    private const ulong FOUR_BYTE_MAX_RANGE = 4294967293UL;

    #endregion Constants and Fields

    #region Constructor
    public ApparentEnergyScript(ICommunicationManager commManager)
        : base(commManager)
    {
    }
    #endregion

    #region ReadDiiAEnergyMeterValuesWithoutScaleFactor
 
    public override void ReadEnergy(NetworkNode node)
    {
        // Queued with the DiiAApparentEnergy feature values and Reading status instead of being
        // run directly.
        QueueAction(
            () => ReloadValues(node),
            Utility.FeatureSet.DiiAApparentEnergy.Values,
            ReadWriteStatus.Reading,
            node
        );
    }

    protected override void RequestMemoryBank(NetworkNode node)
    {
        // Only the bank number differs from the active-energy script; address, length and callback
        // follow the base layout.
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
    protected override void ParseResponse(CommunicationMessage message)
    {
        var responseData = message.Data;

        // Signed scale factor; for example 0xFE reads as -2, and both GetUnitText and ToFactor
        // take this signed number.
        sbyte scalefactorForRQ1Range = (sbyte)EnergyDataConverter.ExtractRange(
            responseData, SCALE_FACTOR_FOR_ENERGY_START_ADDRESS, SCALE_FACTOR_LENGTH, 4)[0];
        EnergyValues.Add(new EnergyMeterValue
        {
            DisplayName = FeatureEnergyMeter.DiiA.Strings.PowerName,
            DisplayUnit = EnergyDataConverter.GetUnitText(scalefactorForRQ1Range).ToString() + APPARENT_ENERGY_UNIT,
            DisplayValue = EnergyDataConverter.ToUnsignedLong(
                EnergyDataConverter.ExtractRange(
                        responseData,
                        ENERGY_START_ADDRESS,
                        ENERGY_LENGTH,
                        4)
                ),
            DisplayValueFactor = EnergyDataConverter.ToFactor(scalefactorForRQ1Range)
        });
        // The last entry is the one just added; if it is over the 6-byte limit, it gets an empty
        // unit and a null value but stays in the list.
        var energyValue = this.EnergyValues[this.EnergyValues.Count - 1].DisplayValue;
        if (energyValue > SIX_BYTE_MAX_RANGE)
        {

            EnergyValues[EnergyValues.Count - 1].DisplayUnit = string.Empty;
            EnergyValues[EnergyValues.Count - 1].DisplayValue = null;
        }
        EnergyValues[EnergyValues.Count - 1].DisplayNumberOfDecimalDigits = 0;


        var scalefactorForRQ3Range = (sbyte)EnergyDataConverter.ExtractRange(
            responseData, SCALE_FACTOR_FOR_POWER_START_ADDRESS, SCALE_FACTOR_LENGTH, 4)[0];
        // Power entry, built from the scale byte at 11 and bytes 12–15 of the same reply.
        EnergyValues.Add(new EnergyMeterValue
        {
            DisplayName = FeatureEnergyMeter.DiiA.Strings.VoltageName,
            DisplayUnit = EnergyDataConverter.GetUnitText(scalefactorForRQ3Range).ToString() + APPARENT_POWER_UNIT,
            DisplayValue = EnergyDataConverter.ToUnsignedLong(
                EnergyDataConverter.ExtractRange(
                    responseData,
                    POWER_START_ADDRESS,
                    POWER_LENGTH,
                    4)
                ),
            DisplayValueFactor = EnergyDataConverter.ToFactor(scalefactorForRQ3Range)
        });
        // Same blanking rule as above, but against the 4-byte limit.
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
