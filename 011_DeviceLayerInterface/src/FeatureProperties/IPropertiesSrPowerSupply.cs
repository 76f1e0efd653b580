/*
 * Declares two groups of nullable SR PSU flags. The first group holds the Has members for current
 * select, auto disable, heartbeat and last gasp, and the second holds the matching setting values.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesSrPowerSupply
    {
        bool? HasSrPsuCurrentSelect { get; set; }
        bool? HasSrPsuAutoDisable { get; set; }
        bool? HasSrPsuHeartBeat { get; set; }
        bool? HasSrPsuLastGasp { get; set; }

        /// <summary>
        /// SrPsuEnabled is the only setting here that has no matching Has member above.
        /// </summary>
        bool? SrPsuEnabled { get; set; }
        bool? SrPsuCurrentSelect { get; set; }
        bool? SrPsuAutoDisable { get; set; }
        bool? SrPsuHBEnable { get; set; }
        bool? SrPsuLastGaspEnable { get; set; }
    }
}
