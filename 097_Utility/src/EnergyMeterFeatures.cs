/*
 * Key strings for the energy meter feature: energy and power readings, their resettable and
 * loadside variants, and the unit keys paired with them. Each member calls cg.pw with its own
 * number on every read, and no two properties here pass the same number.
 */
namespace Utility
{
    public class EnergyMeterFeatures : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(21601);
        public string EnergyConsumed => cg.pw(21597);
        public string EnergyConsumedTotal => cg.pw(21582);
        public string ActiveEnergyResettable => cg.pw(19378);
        /// <summary>
        /// Unit keys sit beside the readings they describe by name only. Nothing in this class ties
        /// a unit key to its reading.
        /// </summary>
        public string UnitForPower => cg.pw(19355);
        public string ActiveEnergy => cg.pw(19350);
        public string ResetEnabled => cg.pw(19329);
        public string LongName => cg.pw(19452);
        public string ShortName => cg.pw(19439);
        public string ActualPowerConsumption => cg.pw(19418);
        public string UnitOfEnergyConsumedTotal => cg.pw(19395);
        public string UnitOfEnergyConsumed => cg.pw(19241);
        public string ActivePower => cg.pw(19228);
        public string UnitForEnergyResettable => cg.pw(19208);
        public string UnitForEnergy => cg.pw(19312);
        public string ApparentEnergy => cg.pw(19298);
        public string ApparentEnergyResettable => cg.pw(19283);
        public string ApparentPower => cg.pw(19130);
        public string ActiveEnergyLoadside => cg.pw(19124);
        public string ActiveEnergyLoadsideResettable => cg.pw(19103);
        public string ActivePowerLoadside => cg.pw(19192);
        public string Values => cg.pw(19180);
    }
}
