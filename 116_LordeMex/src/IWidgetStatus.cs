/*
 * Lets an implementing type expose one readable and settable BorderStatus.
 */
namespace LordeMex {

  public interface IWidgetStatus {

    BorderStatus WidgetStatus {
      get; set;
    }
  }
}
