/*
 * Holds a single settable flag saying whether a page is valid.
 */
namespace DraviTec.CoreApp.Configuration.Events {
  public class PageValidationChangedEventArgument {
    public bool IsPageValid { get; set; }
  }
}
