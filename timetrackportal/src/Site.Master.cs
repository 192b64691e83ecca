namespace time.track.portal {
  /// <summary>
  /// The site master: the form, the script manager, the alert box and the styles.
  /// </summary>
  public class MasterPage : System.Web.UI.MasterPage {
  }
}
