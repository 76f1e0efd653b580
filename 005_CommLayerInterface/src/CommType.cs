namespace CommLayerInterface
{
    /// <summary>
    /// Communication protocol / interface kind. Callers name the same kind under several
    /// spellings; those are equal-valued aliases.
    /// </summary>
    public enum CommType
    {
        None = 0,
        NONE = None,

        Dali = 1,
        DALI = Dali,
        Hid = Dali,
        UsbHid = Dali,
        USB = Dali,
        COMM_ID_DALI = Dali,
        CommTypeDaliSerial = Dali,

        Nfc = 2,
        NFC = Nfc,
        IP = Nfc,
        Zentevik_SimpleSet = Nfc,
        COMM_ID_NFC = Nfc,
        CommTypeDefault = Nfc,

        VIRTUAL,
        Invalid,
        NotAvailable,
        Undefined = NotAvailable,
        Manual,
        Gmcan,
        DaliBridge,
        Ethernet,
        Bluetooth,
        BLUETOOTH = Bluetooth,
        SDA,
        INTERLOCK_BOX,
        WiFi,
        VCP,
        COM,
        Custom,
        QuickControl,
        Mgm,
        LifeAll,
        S7,
        ModbusTCP,
        ModbusRTU,
        ALlenBradley
    }
}
