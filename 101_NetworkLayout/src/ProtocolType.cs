namespace NetworkLayout
{
    /// <summary>
    /// Protocol a network node speaks. Dali must be 1: callers build nodes from the number 1.
    /// </summary>
    public enum ProtocolType
    {
        none = 0,
        Dali = 1,
        DALI = Dali,
        Broadcast = 2,
        NFC = 3,
        DaliBusPack = 4,
        VSA = 5,
        Gmcan = 6,
        DaliBridge = 7,
        Dmx = 8,
        DynalitePl = 9,
        ALlenBradley = 10,
        ModbusTCP = 11,
        S7 = 12,
        ModbusRTU = 13
    }
}
