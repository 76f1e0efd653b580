/*
 * Constant strings for an injector feature: identifier, display names and names for CRC use and
 * preload, random data, an enable flag, symbol rate, modulation depth, AbsRel, data length, data
 * and CRC.
 */
namespace Utility
{
    public class CodedLightInjectorFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string FeatureId => "9122423424697643781";
        public string LongName => "Coded Light Injector";
        public string ShortName => "Coded Light Injector";
        /// <summary>
        /// Three properties return text that differs from their names: UseCrc gives "UseCrcData",
        /// CrcPreloadValue gives "CrcPreloadedValue" and CodedLightData gives "Data".
        /// </summary>
        public string UseCrc => "UseCrcData";
        public string CrcPreloadValue => "CrcPreloadedValue";
        public string Imi => "Imi";
        public string Ipi => "Ipi";
        public string UseRandomData => "UseRandomData";
        public string Enabled => "Enabled";
        public string SymbolRate => "SymbolRate";
        public string ModulationDepth => "ModulationDepth";
        public string AbsRel => "AbsRel";
        public string DataLength => "DataLength";
        public string CodedLightData => "Data";
        public string Crc => "Crc";
        #endregion
    }
}
