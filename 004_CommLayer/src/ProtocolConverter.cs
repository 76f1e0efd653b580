using CommLayerInterface;
using NetworkLayout;

/// <summary>
/// Maps protocol values between ProtocolType and CommType. Only four protocols have a counterpart
/// in both enums; any other value, including casts of undefined integers, falls to the default.
/// </summary>
internal static class ProtocolConverter
{
    internal static CommType ToCommType(ProtocolType type)
    {
        switch (type)
        {
            case ProtocolType.ALlenBradley:
                return CommType.ALlenBradley;
            case ProtocolType.ModbusTCP:
                return CommType.ModbusTCP;
            case ProtocolType.S7:
                return CommType.S7;
            case ProtocolType.ModbusRTU:
                return CommType.ModbusRTU;
            // Unmapped values become CommType.NONE, so converting back gives ProtocolType.none
            // rather than the original value.
            default:
                return CommType.NONE;
        }
    }

    internal static ProtocolType ToProtocolType(CommType type)
    {
        switch(type)
        {
            case CommType.ALlenBradley:
                return ProtocolType.ALlenBradley;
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
