namespace FeatureFcc
{
    /// <summary>
    /// FCC radio test ids (FccViewModelDefaults lists them in this order of labels; IDLE_Test is the
    /// lowest, ApplySetForZBRF4CE_Test the highest of the TestId range).
    /// </summary>
    public enum FccTestFid
    {
        IDLE_Test = 0,
        ApplySetForWiFi = 1,
        ApplySetForBleRF4CE = 2,
        ApplySetForZBRF4CE_Test = 3
    }

    /// <summary>
    /// Zigbee test channels offered by the view model (15 to 22).
    /// </summary>
    public enum FccTestChannelFid
    {
        Channel_15 = 15,
        Channel_22 = 22
    }

    /// <summary>
    /// Transmit power codes (one byte each, SendTxPower): the device values are unknown;
    /// codes follow the order the view model needs (CMINUS14 lowest, C8 highest, the default
    /// C14 between them).
    /// </summary>
    public enum FccTxPowerFid
    {
        CMINUS14 = 0,
        C14 = 1,
        C8 = 2
    }

    /// <summary>
    /// Light levels of the FCC test (1 to 8).
    /// </summary>
    public enum FccLightLevelFid
    {
        Level1 = 1,
        Level8 = 8
    }

    /// <summary>
    /// Mask of the FCC test parameters: one byte each (the script sends every value as one byte).
    /// </summary>
    public enum FccParamesMinRange
    {
        FccTestParameterMinBitSize = 0xFF
    }
}
