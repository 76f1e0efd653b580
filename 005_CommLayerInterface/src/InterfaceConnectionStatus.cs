namespace CommLayerInterface
{
    public enum InterfaceConnectionStatus
    {
        Disconnected = 0,
        NotConnected = Disconnected,

        Connected = 1,
        CONNECTED = Connected,

        CONNECTED_LIMITED_MODE,

        IncorrectFirmware,
        INCORRECT_FIRMWARE = IncorrectFirmware,

        Error
    }
}
