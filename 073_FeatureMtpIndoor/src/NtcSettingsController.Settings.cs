using System.Data;
using CommLayer;
using Utility;

/// <summary>
/// The rest of NtcSettingsController: its table and the order of the settings in the device's
/// flag byte (bit i flags _settingLookUp[i]). The settings a device can hold are listed in
/// NtcSetting's order.
/// </summary>
internal partial class NtcSettingsController
{
    private readonly NtcSetting[] _settingLookUp =
    {
        NtcSetting.Custom,
        NtcSetting.Ntc1,
        NtcSetting.Ntc2,
        NtcSetting.Ntc3,
        NtcSetting.Ntc4,
        NtcSetting.LedLightEnignes
    };

    internal NtcSettingsController(ICommunicationManager commManager) : base(commManager)
    {
        var table = new DataTable(FeatureSet.MtpIndoor.SelectedNtcSetting);
        table.Columns.Add(FeatureSet.MtpIndoor.SelectedNtcSetting, typeof(NtcSetting));
        FeatureData.Add(FeatureSet.MtpIndoor.SelectedNtcSetting, table);
    }
}
