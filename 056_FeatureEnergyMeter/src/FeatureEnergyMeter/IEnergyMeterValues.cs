using System.Collections.Generic;

namespace FeatureEnergyMeter
{
    /// <summary>
    /// A view model that holds energy meter values (110 EnergyMeterForm lists them through this).
    /// </summary>
    public interface IEnergyMeterValues
    {
        List<EnergyMeterValue> GetValues();
    }
}
