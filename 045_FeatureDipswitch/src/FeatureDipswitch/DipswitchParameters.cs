/*
 * Supplies fixed string keys for the dipswitch feature. Settings names the single entry that
 * DipswitchViewModelData puts in its parameter dictionary and reads back through Schedule, so both
 * depend on this same property to find that entry.
 */
namespace FeatureDipswitch
{
    public static class DipswitchParameters
    {
        /// <summary>
        /// Changing this text changes the dictionary key; InitializeParameterDictionary and
        /// Schedule both read it through this property, so they stay in step.
        /// </summary>
        public static string Settings { get { return "Programmable Dipswitch Settings"; } }

        /// <summary>
        /// Each of these sixteen getters returns its own property name as text, numbered 0 through
        /// 15, so Current_Dipswitch_Setting_3 yields "Current_Dipswitch_Setting_3".
        /// </summary>
        public static string Current_Dipswitch_Setting_0 { get { return "Current_Dipswitch_Setting_0"; } }
        public static string Current_Dipswitch_Setting_1 { get { return "Current_Dipswitch_Setting_1"; } }
        public static string Current_Dipswitch_Setting_2 { get { return "Current_Dipswitch_Setting_2"; } }
        public static string Current_Dipswitch_Setting_3 { get { return "Current_Dipswitch_Setting_3"; } }
        public static string Current_Dipswitch_Setting_4 { get { return "Current_Dipswitch_Setting_4"; } }
        public static string Current_Dipswitch_Setting_5 { get { return "Current_Dipswitch_Setting_5"; } }
        public static string Current_Dipswitch_Setting_6 { get { return "Current_Dipswitch_Setting_6"; } }
        public static string Current_Dipswitch_Setting_7 { get { return "Current_Dipswitch_Setting_7"; } }
        public static string Current_Dipswitch_Setting_8 { get { return "Current_Dipswitch_Setting_8"; } }
        public static string Current_Dipswitch_Setting_9 { get { return "Current_Dipswitch_Setting_9"; } }
        public static string Current_Dipswitch_Setting_10 { get { return "Current_Dipswitch_Setting_10"; } }
        public static string Current_Dipswitch_Setting_11 { get { return "Current_Dipswitch_Setting_11"; } }
        public static string Current_Dipswitch_Setting_12 { get { return "Current_Dipswitch_Setting_12"; } }
        public static string Current_Dipswitch_Setting_13 { get { return "Current_Dipswitch_Setting_13"; } }
        public static string Current_Dipswitch_Setting_14 { get { return "Current_Dipswitch_Setting_14"; } }
        public static string Current_Dipswitch_Setting_15 { get { return "Current_Dipswitch_Setting_15"; } }
    }
}
