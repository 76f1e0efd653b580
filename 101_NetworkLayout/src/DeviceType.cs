/*
 * Device type codes run from 0 to 18, and many members are aliases that share a value with another
 * member, so turning a value back into a name may give any of its aliases.
 */
namespace NetworkLayout
{
  public enum DeviceType
  {
    Unknown = 0,
    FLUO = 1,
    HID = 2,
    /// <summary>
    /// Light shares HID's value, 2, as HidDriver does below.
    /// </summary>
    Light = HID,
    LED = 3,
    Led = LED,
    CONTROL = 4,
    Control = CONTROL,
    ControlDs = CONTROL,
    COLOUR = 5,
    EMERGENCY = 6,
    SEQUENCER = 7,
    END_DEVICE = 8,
    COORDINATOR = 9,
    ROUTER = 10,
    SwitchBox = 11,
    SwitchBoxDriver = SwitchBox,
    HidDriver = HID,
    FlouDriver = FLUO,
    LedDriver = LED,
    ControlDriver = CONTROL,
    /// <summary>
    /// Undefined equals Unknown, so an unset field (0) reads as both.
    /// </summary>
    Undefined = Unknown,
    TrioControl = 12,
    ML960_ML986_1 = 13,
    ML967 = 14,
    ML962 = 15,
    ML74R_ML75R = 16,
    UCM = 17,
    ML964 = 18,
  }

  /// <summary>
  /// Device families that are compared with DeviceNode.FamilyType.
  /// </summary>
  public enum IxNFamiliyType
  {
    /// <summary>
    /// With no explicit values, these are numbered 0 to 4 in declaration order.
    /// </summary>
    Tune,
    Actuna,
    Lanrenor1,
    Lanrenor2,
    Lanrenor3
  }
}
