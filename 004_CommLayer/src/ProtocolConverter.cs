/*
 * Translates protocol identifiers between two enums, with one switch per direction. Each of the
 * eight matched members maps to its same-named counterpart, so converting one way and back returns
 * the starting value. The NONE and none sentinels reach each other through the defaults.
 */
using CommLayerInterface;
using NetworkLayout;

/// <summary>
/// Maps protocol values between ProtocolType and CommType. Only the protocols below have a
/// counterpart in both enums; any other value, including casts of undefined integers, falls to the
/// default.
/// </summary>
public static class ProtocolConverter
{
    /// <summary>
    /// For example, ProtocolType.NFC yields CommType.Nfc, and ToProtocolType turns that back into
    /// ProtocolType.NFC.
    /// </summary>
    public static CommType ToCommType(ProtocolType type)
    {
        switch (type)
        {
            case ProtocolType.Dali:
                return CommType.Dali;
            case ProtocolType.NFC:
                return CommType.Nfc;
            case ProtocolType.Gmcan:
                return CommType.Gmcan;
            case ProtocolType.DaliBridge:
                return CommType.DaliBridge;
            case ProtocolType.ALlenBradley:
                return CommType.ALlenBradley;
            case ProtocolType.ModbusTCP:
                return CommType.ModbusTCP;
            case ProtocolType.S7:
                return CommType.S7;
            case ProtocolType.ModbusRTU:
                return CommType.ModbusRTU;
            // A protocol added to both enums needs a case here and in ToProtocolType, or it
            // silently becomes NONE.
            default:
                return CommType.NONE;
        }
    }

    internal static ProtocolType ToProtocolType(CommType type)
    {
        switch(type)
        {
            case CommType.Dali:
                return ProtocolType.Dali;
            case CommType.Nfc:
                return ProtocolType.NFC;
            case CommType.Gmcan:
                return ProtocolType.Gmcan;
            case CommType.DaliBridge:
                return ProtocolType.DaliBridge;
            case CommType.ALlenBradley:
                return ProtocolType.ALlenBradley;
            // The cases are ordered differently from ToCommType, but this has no effect because
            // each case matches exactly one constant.
            case CommType.ModbusRTU:
                return  ProtocolType.ModbusRTU;
            case CommType.ModbusTCP:
                return ProtocolType.ModbusTCP;
            case CommType.S7:
                return ProtocolType.S7;
            default:
                return ProtocolType.none;
        }
    }
}
