namespace DeviceLayerInterface.FeatureProperties
{
    /// <summary>
    /// Programmable dipswitch settings and current limits; null means the database gives no value.
    /// </summary>
    public interface IPropertiesDipswitch
    {
        int? NrOfProgDipswitchSettings { get; set; }
        int? AocMinCurrent { get; set; }
        int? AocMaxCurrent { get; set; }
        int? DefaultCurrentSetting0 { get; set; }
        int? DefaultCurrentSetting1 { get; set; }
        int? DefaultCurrentSetting2 { get; set; }
        int? DefaultCurrentSetting3 { get; set; }
        int? DefaultCurrentSetting4 { get; set; }
        int? DefaultCurrentSetting5 { get; set; }
        int? DefaultCurrentSetting6 { get; set; }
        int? DefaultCurrentSetting7 { get; set; }
        int? DefaultCurrentSetting8 { get; set; }
        int? DefaultCurrentSetting9 { get; set; }
        int? DefaultCurrentSetting10 { get; set; }
        int? DefaultCurrentSetting11 { get; set; }
        int? DefaultCurrentSetting12 { get; set; }
        int? DefaultCurrentSetting13 { get; set; }
        int? DefaultCurrentSetting14 { get; set; }
        int? DefaultCurrentSetting15 { get; set; }
    }
}
