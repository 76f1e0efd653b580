/*
 * Four ways to draw plotted values; Dots, listed first, is default.
 */
namespace LordeMex {

  public enum PlotStyle {
    Dots,
    ConnectDots,
    Line,
    Bar
  }
}
