namespace NetworkLayout
{
    /// <summary>
    /// What a tag's unique id is made of (a 3-bit field of the device properties).
    /// </summary>
    public enum UidType
    {
        Informationless = 0,
        RandomId = 1,
        ProductCode12NC = 2,
        MacAddress = 3
    }
}
