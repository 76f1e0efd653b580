/*
 * Adds no behaviour of its own: it passes the communication manager to PowerConsumptionMeter and
 * inherits all of its readings.
 */
using CommLayer;

class EnergyMeterDevice : PowerConsumptionMeter
{
    public EnergyMeterDevice(ICommunicationManager commManager) : base(commManager)
    {
    }
}
