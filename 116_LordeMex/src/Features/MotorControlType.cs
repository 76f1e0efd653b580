/*
 * Picks tilt, pan or zoom control; Tilt is the default.
 */
namespace LordeMex.Features {
  
  public enum MotorControlType {
    Tilt,
    Pan,
    Zoom
  }
}
