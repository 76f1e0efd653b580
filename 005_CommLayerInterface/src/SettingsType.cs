namespace CommLayerInterface
{
    /// <summary>
    /// How a settings ItemValue is edited.
    /// </summary>
    public enum SettingsType
    {
        Text = 0,

        Dropdown = 1,
        Combobox = Dropdown,
        String = Dropdown,

        SpinBox
    }
}
