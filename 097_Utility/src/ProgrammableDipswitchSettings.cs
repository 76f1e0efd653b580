/*
 * Key strings for programmable dipswitch settings: a settings group, sixteen per-setting keys
 * numbered 0 to 15, and a key for the number of settings. Each is fetched from cg.pw on every
 * read.
 */
namespace Utility
{

    public class ProgrammableDipswitchSettings : BaseFeatures, IFeatures
    {
        public string FeatureId => cg.pw(31554);
        public string LongName => cg.pw(31416);
        public string ShortName => cg.pw(31384);
        public string Settings => cg.pw(31382);
        /// <summary>
        /// Suffixes 0 to 15 give sixteen keys, each with its own cg.pw number. The numbers do not
        /// follow the suffix order, so a new setting needs its own explicit number.
        /// </summary>
        public string Current_Dipswitch_Setting_0 => cg.pw(31373);
        public string Current_Dipswitch_Setting_1 => cg.pw(31470);
        public string Current_Dipswitch_Setting_2 => cg.pw(31439);
        public string Current_Dipswitch_Setting_3 => cg.pw(31272);
        public string Current_Dipswitch_Setting_4 => cg.pw(31241);
        public string Current_Dipswitch_Setting_5 => cg.pw(31338);
        public string Current_Dipswitch_Setting_6 => cg.pw(31307);
        public string Current_Dipswitch_Setting_7 => cg.pw(31156);
        public string Current_Dipswitch_Setting_8 => cg.pw(31125);
        public string Current_Dipswitch_Setting_9 => cg.pw(31222);
        public string Current_Dipswitch_Setting_10 => cg.pw(31191);
        public string Current_Dipswitch_Setting_11 => cg.pw(31031);
        public string Current_Dipswitch_Setting_12 => cg.pw(30999);
        public string Current_Dipswitch_Setting_13 => cg.pw(31095);
        public string Current_Dipswitch_Setting_14 => cg.pw(31063);
        public string Current_Dipswitch_Setting_15 => cg.pw(30903);
        /// <summary>
        /// Only the key text is held here. The count this key names is not set in this class.
        /// </summary>
        public string NrOfProgDipswitchSettings => cg.pw(30871);
    }
}
