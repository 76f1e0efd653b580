/*
 * Key strings for OEM traceability data: identity numbers, luminaire description, manufacture
 * date, electrical ratings, power factor dim levels, optical data and free text. Every member is a
 * read-only property that calls cg.pw with its own number on each read. There is no stored state
 * and no call order to keep.
 */
namespace Utility
{

    public class OemTraceability : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(18279);
        public string LongName => cg.pw(18263);
        public string ShortName => cg.pw(18103);
        public string OemGtin => cg.pw(18080);
        public string OemIdentificationNumber => cg.pw(18075);
        public string UseDeviceUid => cg.pw(18062);
        public string FormatIdentifier => cg.pw(18169);
        public string AdditionalInfo => cg.pw(18159);
        public string LuminaireColor => cg.pw(18136);
        public string LuminaireDateOfManufacture => cg.pw(18121);
        public string UseDynamicDateIndicator => cg.pw(17974);
        /// <summary>
        /// CCTPart209 is a key in its own right, separate from the Cct key further down.
        /// </summary>
        public string CCTPart209 => cg.pw(17950);
        public string LuminaireManufacturerName => cg.pw(17931);
        public string LuminaireStyle => cg.pw(18033);
        /// <summary>
        /// The electrical keys run from nominal input power, through the mains voltage range, to
        /// power at the minimum and nominal levels.
        /// </summary>
        public string NominalInputPower => cg.pw(18018);
        public string MinAcMainsVoltage => cg.pw(18000);
        public string MaxAcMainsVoltage => cg.pw(17990);
        public string PowerMinDimLevel => cg.pw(17844);
        public string InputPowerAtNominalInputPower => cg.pw(17819);
        public string InputPowerAtPhysicalMinLevel => cg.pw(17797);
        public string DaliDimLevelPfZeroDotNine => cg.pw(17888);
        public string DaliDimLevelPfZeroDotEight => cg.pw(17870);
        public string DaliDimLevelPfZeroDotSeven => cg.pw(17707);
        public string LuminaireLightSource => cg.pw(17680);
        public string LuminaireColorCode => cg.pw(17787);
        public string NominalLightOutput => cg.pw(17768);
        public string Cct => cg.pw(17757);
        public string Cri => cg.pw(17745);
        public string DistributionType => cg.pw(17749);
        public string LightDistribution => cg.pw(17732);
        /// <summary>
        /// The presence flags for the sensor and the ZENMETIX device are independent keys.
        /// </summary>
        public string IndependentOccupancySensorPresent => cg.pw(17578);
        public string ZenmetixDevicePresent => cg.pw(17544);
        /// <summary>
        /// The remaining keys are identification and free-text entries.
        /// </summary>
        public string ServiceTag => cg.pw(17663);
        public string LuminaireDesignation => cg.pw(17652);
        public string LuminaireIdentification => cg.pw(17631);
        public string OemName => cg.pw(17607);
        public string CustomerStockingNumber => cg.pw(17471);
        /// <summary>
        /// The order of properties here has no effect on any key, since each expression is
        /// evaluated on its own.
        /// </summary>
        public string LampCurrentAt100ArcPower => cg.pw(17440);
        public string FreeUseCharacters => cg.pw(17423);
    }
}
