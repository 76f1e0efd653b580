/*
 * Reads energy data from a network node's memory bank and turns the reply into display values.
 * ReadEnergy queues ReloadValues for the node. RequestMemoryBank asks for LENGTH bytes of bank
 * ENERGY_MB, starting at START_ADDRESS, and passes the reply to ParseResponse. ParseResponse adds
 * two entries to EnergyValues, and each entry is scaled by its own exponent byte.
 */
using CommLayer;
using CommLayerInterface;
using FeatureEnergyMeter;
using NetworkLayout;
using Utility;

class EnergyMeterReader : EnergyMeterScriptBase
{
    private const ushort ENERGY_MB = 52224;

    public EnergyMeterReader(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    public override void ReadEnergy(NetworkNode node)
    {
        // The queued reload is tied to the DiiALoadSideEnergy values feature and to
        // ReadWriteStatus.Block for this node.
        QueueAction(() => ReloadValues(node),
            FeatureSet.DiiALoadSideEnergy.Values, ReadWriteStatus.Block, node);
    }

    protected override void RequestMemoryBank(NetworkNode node)
    {
        ReadMemoryBank(ENERGY_MB, 
            START_ADDRESS,
            LENGTH,
            ParseResponse, node);
    }

    protected override void ParseResponse(CommunicationMessage message)
    {
        // The scale byte is cast to sbyte so the exponent can be negative. Each ExtractRange call
        // gets START_ADDRESS so its position maps onto the first byte of message.Data.
        sbyte exponent = (sbyte)EnergyDataConverter.ExtractRange(message.Data,
            SCALE_FACTOR_FOR_ENERGY_START_ADDRESS,
            SCALE_FACTOR_LENGTH, 
            START_ADDRESS)[0];

        // The raw value is kept as an unsigned whole number with no decimals. The unit prefix and
        // the display factor both come from the same exponent.
        EnergyValues.Add(new EnergyMeterValue
                   {
                       DisplayName = FeatureEnergyMeter.DiiA.Strings.ForwardEnergyName,
                       DisplayUnit = EnergyDataConverter.GetUnitText(exponent) + "Wh",
                       DisplayValue = EnergyDataConverter.ToUnsignedLong(
                           EnergyDataConverter.ExtractRange(message.Data, ENERGY_START_ADDRESS,
                           ENERGY_LENGTH,
                            START_ADDRESS)),
                       DisplayNumberOfDecimalDigits = 0,
                       DisplayValueFactor = EnergyDataConverter.ToFactor(exponent)
                   });

        // The exponent variable is reused for the second value and now holds the power scale byte
        // instead of the energy one.
        exponent = (sbyte)EnergyDataConverter.ExtractRange(message.Data,
            SCALE_FACTOR_FOR_POWER_START_ADDRESS, SCALE_FACTOR_LENGTH, 
            START_ADDRESS)[0];

        EnergyValues.Add(new EnergyMeterValue
                   {
                       DisplayName = FeatureEnergyMeter.DiiA.Strings.ReverseEnergyName,
                       DisplayUnit = EnergyDataConverter.GetUnitText(exponent) + POWER_UNIT,
                       DisplayValue = EnergyDataConverter.ToUnsignedLong(
                            EnergyDataConverter.ExtractRange(message.Data, POWER_START_ADDRESS,
                            POWER_LENGTH,
                            START_ADDRESS)),
                       DisplayNumberOfDecimalDigits = 0,
                       DisplayValueFactor = EnergyDataConverter.ToFactor(exponent)
                   });
    }
}
