/*
 * Numbers this feature's configurable items. Their integer values are the keys of
 * DefaultConfigurations and also appear in parentheses inside its labels.
 */
using DeviceLayerInterface;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureDali207DC
{
    /// <summary>
    /// Every value is assigned explicitly, so reordering the members does not change any key. The
    /// numbers 14 and 29 to 31 are not assigned to any member.
    /// </summary>
    public enum Dali207DC_Configuration
    {
        Local_Level_Setting = 1,
        Power_Off_Default_Level = 2,
        Power_Off_Recall_Level = 3,
        Overheat_Protection = 4,
        Color_Format = 5,
        Default_Fade_Time = 6,
        Page_0xFE_Write_Enabling = 7,
        Page_0xFF_Write_Enabling = 8,
        Channel_Type = 9,
        Connection_State = 10,
        Channel_Color_Mixed_Status = 11,
        Heartbeat = 12,
        Color_Control_Initialization = 13,
        Energy_Report = 15,
        Abnormal_State = 16,
        Color_Control_Range = 17,
        RGBWF_Channel_0 = 18,
        RGBWF_Channel_1 = 19,
        RGBWF_Channel_2 = 20,
        RGBWF_Channel_3 = 21,
        RGBWF_Channel_4 = 22,
        After_Sale_Record = 23,
        Apply_Channel_Limits = 24,
        Channel_Optimization = 25,
        Dimming_Curve = 26,
        Saturation_Optimization = 27,
        Scene_Control = 28,
        /// <summary>
        /// Its value of 32 is the key and label number that DefaultConfigurations uses for this
        /// item.
        /// </summary>
        Color_Mixing_Mode = 32
    }
}
