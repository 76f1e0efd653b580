using System;
using FeatureGenerics;

namespace FeatureEnergyMeter
{
    /// <summary>
    /// A data handler that reads and resets the energy meter counters.
    /// </summary>
    public interface IEnergyMeterDataHandler
    {
        event EventHandler<ResultEventArgs> ActionDone;

        event EventHandler<ResultEventArgs> ResultAvailable;

        void Read();

        void Reset();
    }
}
