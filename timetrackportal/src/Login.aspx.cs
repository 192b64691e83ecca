using System;
using System.Web.UI.WebControls;
using time.track.logic;
using Resx = time.track.logic.Resources.Localization.Resx;

namespace time.track.portal {
  /// <summary>
  /// The portal's start: checks the user name and password against the Users table, then opens
  /// the session and goes to the return address or the hours-bank page.
  /// </summary>
  public class Login : BasePage {
    protected TextBox UserName;
    protected TextBox Password;
    protected DropDownList Language;
    protected Label Message;

    protected void Page_Load(object sender, EventArgs e) {
      if (!IsPostBack && Request.QueryString["message"] != null) {
        Message.Text = Resx.ResourceManager.GetString(Request.QueryString["message"]);
      }
    }

    protected void LoginButton_Click(object sender, EventArgs e) {
      Logic logic = new Logic();
      string idUser = logic.DbMethods.GetUserId(UserName.Text, Password.Text);
      if (idUser == null) {
        Message.Text = (string)GetGlobalResourceObject("Portal", "WrongCredentials");
        return;
      }
      string picturesPath = Server.MapPath("~/pictures");
      logic.LoadParameters(picturesPath);
      Session["TimeTrackLogic"] = new TimeTrackLogic(logic, picturesPath);
      Session["idUser"] = idUser;
      Session["UserFunctions"] = logic.DbMethods.GetUserFunctions(idUser);
      Session["Language"] = Language.SelectedValue;
      Response.Redirect(Request.QueryString["ReturnUrl"] ?? "~/PackageHoursConfigurations.aspx", false);
    }
  }
}
