/*
 * Three button states; Normal is zero and so the default.
 */
namespace LordeMex {

  public enum ButtonState {
    Normal,
    MouseOver,
    Pushed
  }
}
