/*
 * Degrees Celsius or ohms; Dc is another name for DegreesCelcius.
 */
namespace LordeMex.Features {

  public enum MtpValuesUnit {
    DegreesCelcius,
    Ohm,
    Dc = DegreesCelcius
  }
}
