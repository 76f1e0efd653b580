/*
 * Four plain values, not flags, so Both is separate; None defaults.
 */
namespace LordeMex {

  public enum LinkedPoint {
    None,
    Both,
    NextPoint,
    PrevPoint
  }
}
