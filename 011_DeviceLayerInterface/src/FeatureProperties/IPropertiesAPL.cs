namespace DeviceLayerInterface.FeatureProperties.Interfaces
{
    /// <summary>
    /// APL power limits and default value; null means the database gives no value.
    /// </summary>
    public interface IPropertiesAPL
    {
        int? APLMaxPower { get; set; }
        int? APLMinPower { get; set; }
        int? APLDefaultValue { get; set; }
    }
}
