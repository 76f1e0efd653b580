/*
 * Device categories with fixed codes; NO_INFORMATION is an alias of Unknown, 0.
 */
namespace NetworkLayout
{
  public enum DeviceInfo
  {
    Unknown = 0,
    NO_INFORMATION = Unknown,
    Actuator = 1,
    ActiLume = 2,
    CombiSensor = 3,
    OccupancySensor = 4,
    Remote = 5,
  }
}
