/*
 * Two scroll directions; Up is zero and so the default.
 */
namespace LordeMex {

  public enum ScrollDirection {
    Up,
    Down
  }
}
