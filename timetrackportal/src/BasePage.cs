using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Web;
using System.Web.UI;

namespace time.track.portal {
  /// <summary>
  /// Base of the portal's pages: the session's logic and user, the language and the alerts.
  /// </summary>
  public class BasePage : Page {
    public const string LoginUrl = "~/Login.aspx";

    /// <summary>
    /// The session's logic, or null when there is no logged-in session.
    /// </summary>
    public TimeTrackLogic TimeTrackLogic {
      get { return Session["TimeTrackLogic"] as TimeTrackLogic; }
    }

    /// <summary>
    /// The ids of the functions the logged-in user holds.
    /// </summary>
    public List<string> UserFunctions {
      get { return Session["UserFunctions"] as List<string> ?? new List<string>(); }
    }

    public string loggedIdUser {
      get { return Session["idUser"] as string; }
    }

    public string HomeUrl {
      get { return ResolveUrl(LoginUrl); }
    }

    protected override void InitializeCulture() {
      setLanguageFromSelect();
      base.InitializeCulture();
    }

    /// <summary>
    /// Applies to this request the language chosen on the login page, or, when none was chosen,
    /// the logic's Language parameter. The month and schedule lists are built again in it.
    /// </summary>
    public void setLanguageFromSelect() {
      string language = Request.Form["Language"] ?? Session["Language"] as string;
      if (language == null && TimeTrackLogic != null) {
        language = TimeTrackLogic.Logic.Parameters.GetStringLanguage(TimeTrackLogic.Logic.Parameters.Language);
      }
      CultureInfo culture = new CultureInfo(language ?? "pt-PT");
      Thread.CurrentThread.CurrentCulture = culture;
      Thread.CurrentThread.CurrentUICulture = culture;
      TimeTrackLogic?.Logic.Parameters.LoadAuxiliarParameters();
    }

    /// <summary>
    /// Shows the message in the browser as Success, Warning or Error, then goes to url when one is
    /// given.
    /// </summary>
    public void ShowAlertBox(string message, string type, string url) {
      string script = string.Format("ShowAlertBox({0}, {1}, {2});", HttpUtility.JavaScriptStringEncode(message, true),
        HttpUtility.JavaScriptStringEncode(type, true), HttpUtility.JavaScriptStringEncode(url, true));
      ScriptManager.RegisterStartupScript(this, GetType(), "ShowAlertBox", script, true);
    }

    /// <summary>
    /// Sends the user to the login page, which shows the message of the resource key and returns to
    /// returnUrl after login. The response ends here, so nothing of the page runs after it.
    /// </summary>
    public static void RedirectToLoginN(string messageKey, string returnUrl) {
      HttpContext.Current.Response.Redirect(LoginUrl + "?message=" + HttpUtility.UrlEncode(messageKey) + "&ReturnUrl=" + HttpUtility.UrlEncode(returnUrl));
    }
  }
}
