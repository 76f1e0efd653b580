/*
 * Provides the tunable white feature's id, names, an extended short name and about thirty value
 * keys as strings. Every getter calls Code.Decrypt on each read, and none caches its result. The
 * class is the only one here that overrides a BaseFeatures member. It overrides
 * OwpExtendedShortName, which builds on the ShortName property. Cool and warm value keys come in
 * matching pairs, which callers can use side by side.
 */
namespace Utility
{
    /// <summary>
    /// Inherits BaseFeatures. The OwpExtendedShortName override shows that the base declares that
    /// member as virtual or abstract.
    /// </summary>
    public class TunableWhiteFeatures : BaseFeatures, IFeatures
    {
        #region Common Features
        public string FeatureId => Code.Decrypt(Code.TunableWhiteFeature);

        public string LongName => Code.Decrypt(Code.TunableWhiteFeatureLongName);

        public string ShortName => Code.Decrypt(Code.TunableWhiteFeatureShortName);

        /// <summary>
        /// Concatenates the decoded ShortName with a decoded appendix, so each read makes two
        /// Code.Decrypt calls. For example, a short name "A" with appendix "B" gives "AB".
        /// </summary>
        public override string OwpExtendedShortName => ShortName + Code.Decrypt(Code.OwpExtendedShortNameAppendix);

        #endregion

        #region FeatureValues
        public string ConfigurationMethod => Code.Decrypt(Code.TunableWhiteFeatureValuesConfigurationMethod);
        /// <summary>
        /// CoolX and CoolY read the members named CoolXCoordinate and CoolYCoordinate. WarmX and
        /// WarmY below follow the same pattern.
        /// </summary>
        public string CoolX => Code.Decrypt(Code.TunableWhiteFeatureValuesCoolXCoordinate);
        public string CoolY => Code.Decrypt(Code.TunableWhiteFeatureValuesCoolYCoordinate);
        /// <summary>
        /// TcPhysicalCoolest and TcPhysicalWarmest read the members named PhysicalCoolest and
        /// PhysicalWarmest, without the Tc prefix.
        /// </summary>
        public string TcPhysicalCoolest => Code.Decrypt(Code.TunableWhiteFeatureValuesPhysicalCoolest);
        public string CoolRatedLm => Code.Decrypt(Code.TunableWhiteFeatureValuesCoolRatedLm);
        public string CoolRatedCurrent => Code.Decrypt(Code.TunableWhiteFeatureValuesCoolRatedCurrent);
        public string WarmX => Code.Decrypt(Code.TunableWhiteFeatureValuesWarmXCoordinate);
        public string WarmY => Code.Decrypt(Code.TunableWhiteFeatureValuesWarmYCoordinate);
        public string TcPhysicalWarmest => Code.Decrypt(Code.TunableWhiteFeatureValuesPhysicalWarmest);
        public string WarmRatedLm => Code.Decrypt(Code.TunableWhiteFeatureValuesWarmRatedLm);
        public string WarmRatedCurrent => Code.Decrypt(Code.TunableWhiteFeatureValuesWarmRatedCurrent);
        public string LightOutputOverTc => Code.Decrypt(Code.TunableWhiteFeatureValuesLightOutputOverTc);
        public string PowerOnTc => Code.Decrypt(Code.TunableWhiteFeatureValuesPowerOnTc);
        /// <summary>
        /// CoolAOC and WarmAOC read different members from CoolLedAoc and WarmLedAoc further down.
        /// </summary>
        public string CoolAOC => Code.Decrypt(Code.TunableWhiteFeatureValuesCoolAOC);
        public string WarmAOC => Code.Decrypt(Code.TunableWhiteFeatureValuesWarmAOC);
        /// <summary>
        /// DutyCycles and DutyCycle are separate keys that read distinct members.
        /// </summary>
        public string DutyCycles => Code.Decrypt(Code.TunableWhiteFeatureValuesDutyCycles);
        public string DutyCycle => Code.Decrypt(Code.TunableWhiteFeatureValuesDutyCycle);
        public string Mirek => Code.Decrypt(Code.TunableWhiteFeatureValuesMirek);
        /// <summary>
        /// TcCoolest and TcWarmest read members other than those read by the TcPhysical pair above.
        /// </summary>
        public string TcCoolest => Code.Decrypt(Code.TunableWhiteFeatureValuesTcCoolest);
        public string TcWarmest => Code.Decrypt(Code.TunableWhiteFeatureValuesTcWarmest);
        public string SystemFailureTc => Code.Decrypt(Code.TunableWhiteFeatureValuesSystemFailureTc);
        public string CoolTc => Code.Decrypt(Code.TunableWhiteFeatureValuesCoolTc);
        public string WarmTc => Code.Decrypt(Code.TunableWhiteFeatureValuesWarmTc);
        public string CoolLedLm => Code.Decrypt(Code.TunableWhiteFeatureValuesCoolLedLm);
        public string WarmLedLm => Code.Decrypt(Code.TunableWhiteFeatureValuesWarmLedLm);
        public string CoolLedAoc => Code.Decrypt(Code.TunableWhiteFeatureValuesCoolLedAoc);
        public string WarmLedAoc => Code.Decrypt(Code.TunableWhiteFeatureValuesWarmLedAoc);
        public string TcOffset => Code.Decrypt(Code.TunableWhiteFeatureValuesTcOffset);
        /// <summary>
        /// Values reads TunableWhiteFeatureValuesValues, and TcOffsetValues reads a separate
        /// member.
        /// </summary>
        public string Values => Code.Decrypt(Code.TunableWhiteFeatureValuesValues);
        public string TcOffsetValues => Code.Decrypt(Code.TunableWhiteFeatureValuesTcOffsetValues);
        public string FlexTuneProperties => Code.Decrypt(Code.TunableWhiteFeatureValuesFlexTuneProperties);
        #endregion
    }
}
