namespace LblModule
{
    /// <summary>
    /// One field a label can carry. The fields are laid out in the order the caller lists them.
    /// </summary>
    public enum LabelContentItem
    {
        Feature1,
        Feature2,
        CustomField1,
        CustomField2,
        Date,
        DeviceId,
        Version,
        Qr
    }
}
