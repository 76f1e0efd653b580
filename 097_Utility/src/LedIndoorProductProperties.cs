/*
 * Key strings for LED indoor product properties, each fetched from cg.pw on every read.
 */
namespace Utility
{

    public class LedIndoorProductProperties : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(20178);
        public string LongName => cg.pw(20031);
        public string ShortName => cg.pw(20004);
        /// <summary>
        /// Current and voltage come as separate Msb and Lsb keys, so a full value needs both
        /// halves, each read under its own key.
        /// </summary>
        public string MinNominalCurrentMsb => cg.pw(19969);
        public string MinNominalCurrentLsb => cg.pw(20084);
        public string MaxNominalCurrentMsb => cg.pw(20063);
        public string MaxNominalCurrentLsb => cg.pw(20034);
        public string MaxLedVoltageMsb => cg.pw(19893);
        public string MaxLedVoltageLsb => cg.pw(19876);
        public string DeltaDimStartStop => cg.pw(19851);
    }
}
