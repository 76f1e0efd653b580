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
        QueueAction(() => ReloadValues(node),
            FeatureSet.DiiALoadSideEnergy.Values, ReadWriteStatus.Block, node);
    }

    protected override void RequestMemoryBank(NetworkNode node)
    {
        ReadMemoryBank(31, 
            3,
            17,
            ParseResponse, node);
    }

    protected override void ParseResponse(CommunicationMessage message)
    {
        sbyte exponent = (sbyte)EnergyDataConverter.ExtractRange(message.Data,
            3,
            1, 
            3)[0];

        EnergyValues.Add(new EnergyMeterValue
                   {
                       DisplayName = FeatureEnergyMeter.DiiA.Strings.ForwardEnergyName,
                       DisplayUnit = EnergyDataConverter.GetUnitText(exponent) + "Wh",
                       DisplayValue = EnergyDataConverter.ToUnsignedLong(
                           EnergyDataConverter.ExtractRange(message.Data, 13,
                           8,
                            3)),
                       DisplayNumberOfDecimalDigits = 0,
                       DisplayValueFactor = EnergyDataConverter.ToFactor(exponent)
                   });

        exponent = (sbyte)EnergyDataConverter.ExtractRange(message.Data,
            26, 1, 
            3)[0];

        EnergyValues.Add(new EnergyMeterValue
                   {
                       DisplayName = FeatureEnergyMeter.DiiA.Strings.ReverseEnergyName,
                       DisplayUnit = EnergyDataConverter.GetUnitText(exponent) + "Wh",
                       DisplayValue = EnergyDataConverter.ToUnsignedLong(
                            EnergyDataConverter.ExtractRange(message.Data, 17,
                            3,
                            3)),
                       DisplayNumberOfDecimalDigits = 0,
                       DisplayValueFactor = EnergyDataConverter.ToFactor(exponent)
                   });
    }
}
