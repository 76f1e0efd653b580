namespace CommLayerInterface
{
    /// <summary>
    /// How a settings ItemValue is edited.
    /// </summary>
    public enum SettingsType
    {
        String = 0,
        Text = String,

        Dropdown = 1,
        Combobox = Dropdown,

        SpinBox
    }
}
