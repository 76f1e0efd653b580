/*
 * Builds the lookup tables that pair integer codes with label text for this feature's view model.
 * Every label has the same shape: the text of FeatureSet.Dali207DC, an underscore, a shared
 * generic string, then the code itself in parentheses. Each property getter builds and returns a
 * new dictionary on every read, so a caller that edits its copy does not change what the next
 * caller gets. DefaultConfigurations is keyed by the Dali207DC_Configuration enum values, while
 * the dimming-curve and channel tables use the literal keys 1 and 2.
 */
using FeatureGenerics;
using System.Collections.Generic;
using Utility;

namespace FeatureDali207DC
{
    public static class Dali207DCViewModelDefaults
    {
        /// <summary>
        /// Holds one entry per configuration item, keyed by the enum member's integer value. For
        /// example, Color_Format is 5, so key 5 maps to the feature text, an underscore, the
        /// colour-temperature string, and "(5)". An enum member with no Add call here has no
        /// default label in this table.
        /// </summary>
        public static Dictionary<int, string> DefaultConfigurations
        {
            get
            {
                // Dictionary.Add throws on a duplicate key, so each enum value may be added only
                // once; a repeated value would fail on the first read of this property.
                var ret = new Dictionary<int, string>();

                // The number in parentheses repeats the key, so each displayed label carries its
                // own code.
                ret.Add((int)Dali207DC_Configuration.Local_Level_Setting, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.DropDown_Enabled} ({(int)Dali207DC_Configuration.Local_Level_Setting})");
                ret.Add((int)Dali207DC_Configuration.Power_Off_Default_Level, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.DropDown_Default} ({(int)Dali207DC_Configuration.Power_Off_Default_Level})");
                ret.Add((int)Dali207DC_Configuration.Power_Off_Recall_Level, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.DropDown_Last_State} ({(int)Dali207DC_Configuration.Power_Off_Recall_Level})");
                ret.Add((int)Dali207DC_Configuration.Overheat_Protection, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.DropDown_Disabled} ({(int)Dali207DC_Configuration.Overheat_Protection})");
                ret.Add((int)Dali207DC_Configuration.Color_Format, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.RadioButton_ColorType_ColorTemperature} ({(int)Dali207DC_Configuration.Color_Format})");
                ret.Add((int)Dali207DC_Configuration.Default_Fade_Time, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.DropDown_Disabled} ({(int)Dali207DC_Configuration.Default_Fade_Time})");
                ret.Add((int)Dali207DC_Configuration.Page_0xFE_Write_Enabling, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.DropDown_Enabled} ({(int)Dali207DC_Configuration.Page_0xFE_Write_Enabling})");
                ret.Add((int)Dali207DC_Configuration.Page_0xFF_Write_Enabling , $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.DropDown_Enabled} ({(int)Dali207DC_Configuration.Page_0xFF_Write_Enabling})");
                ret.Add((int)Dali207DC_Configuration.Channel_Type, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.Channel_Type_CCT_WhiteTemp} ({(int)Dali207DC_Configuration.Channel_Type})");
                ret.Add((int)Dali207DC_Configuration.Connection_State, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.Channel_Status_Normal} ({(int)Dali207DC_Configuration.Connection_State})");
                ret.Add((int)Dali207DC_Configuration.Channel_Color_Mixed_Status, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.DropDown_NoMixed} ({(int)Dali207DC_Configuration.Channel_Color_Mixed_Status})");
                ret.Add((int)Dali207DC_Configuration.Heartbeat, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.DropDown_Disabled} ({(int)Dali207DC_Configuration.Heartbeat})");
                ret.Add((int)Dali207DC_Configuration.Color_Control_Initialization, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.DropDown_Default} ({(int)Dali207DC_Configuration.Color_Control_Initialization})");
                ret.Add((int)Dali207DC_Configuration.Energy_Report, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.DropDown_Disabled} ({(int)Dali207DC_Configuration.Energy_Report})");
                ret.Add((int)Dali207DC_Configuration.Abnormal_State, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.DropDown_Enabled}({(int)Dali207DC_Configuration.Abnormal_State})");
                ret.Add((int)Dali207DC_Configuration.Color_Control_Range, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.Color_Setting_Range_Warm_White} ({(int)Dali207DC_Configuration.Color_Control_Range})");
                ret.Add((int)Dali207DC_Configuration.RGBWF_Channel_0, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.Channel_Type_Red} ({(int)Dali207DC_Configuration.RGBWF_Channel_0})");
                ret.Add((int)Dali207DC_Configuration.RGBWF_Channel_1, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.Channel_Type_Green} ({(int)Dali207DC_Configuration.RGBWF_Channel_1})");
                ret.Add((int)Dali207DC_Configuration.RGBWF_Channel_2, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.Channel_Type_Blue} ({(int)Dali207DC_Configuration.RGBWF_Channel_2})");
                ret.Add((int)Dali207DC_Configuration.RGBWF_Channel_3, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.Channel_Type_White} ({(int)Dali207DC_Configuration.RGBWF_Channel_3})");
                ret.Add((int)Dali207DC_Configuration.RGBWF_Channel_4, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.Channel_Type_Amber} ({(int)Dali207DC_Configuration.RGBWF_Channel_4})");
                ret.Add((int)Dali207DC_Configuration.After_Sale_Record, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.DropDown_Disabled} ({(int)Dali207DC_Configuration.After_Sale_Record})");
                ret.Add((int)Dali207DC_Configuration.Apply_Channel_Limits, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.DropDown_No} ({(int)Dali207DC_Configuration.Apply_Channel_Limits})");
                ret.Add((int)Dali207DC_Configuration.Channel_Optimization, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.DropDown_Disabled} ({(int)Dali207DC_Configuration.Channel_Optimization})");
                // Uses the same generic Linear string as key 1 of DimmingCurveConfigurations, but
                // the number in parentheses here is the enum value 26, not 1.
                ret.Add((int)Dali207DC_Configuration.Dimming_Curve, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.Linear} ({(int)Dali207DC_Configuration.Dimming_Curve})");
                ret.Add((int)Dali207DC_Configuration.Saturation_Optimization, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.DropDown_Disabled} ({(int)Dali207DC_Configuration.Saturation_Optimization})");
                ret.Add((int)Dali207DC_Configuration.Scene_Control, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.DropDown_Disabled} ({(int)Dali207DC_Configuration.Scene_Control})");
                // Key 32 is reached straight after 28, because entries follow the enum's declared
                // values, which are not contiguous.
                ret.Add((int)Dali207DC_Configuration.Color_Mixing_Mode, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.DropDown_Default} ({(int)Dali207DC_Configuration.Color_Mixing_Mode})");

                return ret;
            }
        }

        /// <summary>
        /// Lists the two dimming-curve choices, 1 and 2. For example, key 2 yields the feature
        /// text, an underscore, the Logarithmic string and "(2)".
        /// </summary>
        public static Dictionary<int, string> DimmingCurveConfigurations
        {
            get
            {
                var ret = new Dictionary<int, string>();

                // The interpolation {1} inserts the literal 1, so the label ends in "(1)" and
                // matches its key.
                ret.Add(1, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.Linear} ({1})");
                ret.Add(2, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.Logarithmic} ({2})");

                return ret;
            }
        }

        /// <summary>
        /// Lists the two channel-status choices: 1 for normal or enabled and 2 for abnormal, each
        /// labelled with its own key.
        /// </summary>
        public static Dictionary<int, string> ChannelConfigurations
        {
            get
            {
                var ret = new Dictionary<int, string>();

                ret.Add(1, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.ChannelStatus_NormalEnabled} ({1})");
                ret.Add(2, $"{FeatureSet.Dali207DC}_{FeatureGenericStrings.ChannelStatus_Abnormal} ({2})");

                return ret;
            }
        }
    }
}
