using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using DevExpress.Web;
using time.track.logic;
using time.track.portal;

namespace TimeTrack.Tests {
  /// <summary>
  /// The hours-bank page behind the licence check: a request with a logged-in session on a new
  /// database, the page's controls made from the stand-in classes under the IDs of its fields, and
  /// its own methods called by name.
  /// </summary>
  internal sealed class PageFixture {
    public const string AdminId = "9c3d2e1f-0003-4000-8000-000000000001";

    private static readonly Dictionary<string, string> ListBoxIds = new Dictionary<string, string> {
      { "ASPxDropDownEdit1", "listBox" },
      { "ASPxDropDownEditDaysToUsePackageHoursNegative", "listBoxDaysToUsePackageHoursNegative" },
      { "ASPxDropDownEditHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours", "listBoxHourPackageDaysToUseNumberOfMinutesToAccumulateForEachExtraHours" },
      { "ASPxDropDownEditReasons", "listBoxReasons" }
    };

    public PageFixture() {
      TestDb.Create();
      Logic = new Logic();
      HttpContext context = new HttpContext(new HttpRequest("PackageHoursConfigurations.aspx", "http://localhost/PackageHoursConfigurations.aspx", ""), new HttpResponse(new StringWriter()));
      SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test", new SessionStateItemCollection(),
        new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
      HttpContext.Current = context;
      typeof(Page).GetField("_context", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Page, context);
      typeof(Page).GetField("_request", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Page, context.Request);
      Logic.LoadParameters("/tmp/pictures");
      context.Session["TimeTrackLogic"] = new TimeTrackLogic(Logic, "/tmp/pictures");
      context.Session["idUser"] = AdminId;
      context.Session["UserFunctions"] = Logic.DbMethods.GetUserFunctions(AdminId);
      // The master's script manager, which the page's alerts are registered with.
      ScriptManager scriptManager = new ScriptManager();
      Page.Controls.Add(scriptManager);
      typeof(ScriptManager).GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(scriptManager, new object[] { EventArgs.Empty });
      foreach (FieldInfo field in typeof(PackageHoursConfigurations).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)) {
        if (typeof(Control).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract && field.FieldType != typeof(UpdatePanel)) {
          Control control = (Control)Activator.CreateInstance(field.FieldType);
          control.ID = field.Name;
          if (ListBoxIds.ContainsKey(field.Name)) {
            control.Controls.Add(new ASPxListBox { ID = ListBoxIds[field.Name] });
          }
          Page.Controls.Add(control);
          Invoke(control, "TrackViewState");
          field.SetValue(Page, control);
        }
      }
    }

    public PackageHoursConfigurations Page { get; } = new PackageHoursConfigurations();

    public Logic Logic { get; }

    public T Control<T>(string id) where T : Control {
      return (T)typeof(PackageHoursConfigurations).GetField(id, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Page);
    }

    public ASPxListBox ListBox(string dropDownId) {
      return (ASPxListBox)Control<ASPxDropDownEdit>(dropDownId).FindControl(ListBoxIds[dropDownId]);
    }

    /// <summary>
    /// Makes the control anew from the view state it saved, as the next request of a postback
    /// does.
    /// </summary>
    public void Postback(string id) {
      Control saved = Control<Control>(id);
      Control control = (Control)Activator.CreateInstance(saved.GetType());
      control.ID = id;
      Page.Controls.Remove(saved);
      Page.Controls.Add(control);
      Invoke(control, "TrackViewState");
      Invoke(control, "LoadViewState", Invoke(saved, "SaveViewState"));
      typeof(PackageHoursConfigurations).GetField(id, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Page, control);
    }

    private static object Invoke(Control control, string method, params object[] arguments) {
      return control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, arguments);
    }

    public void Call(string method) {
      MethodInfo info = typeof(PackageHoursConfigurations).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
      info.Invoke(Page, info.GetParameters().Length == 0 ? new object[0] : new object[] { Page, EventArgs.Empty });
    }

    /// <summary>
    /// The first render as Page_Load does it behind its checks.
    /// </summary>
    public void Open() {
      Call("loadLanguageResources");
      Call("buildListBox");
      Call("loadData");
      Call("updateFields");
    }

    /// <summary>
    /// The startup scripts the page has registered, as they are written into the page.
    /// </summary>
    public string Scripts() {
      StringWriter text = new StringWriter();
      typeof(ClientScriptManager).GetMethod("WriteStartupScriptBlocks", BindingFlags.Instance | BindingFlags.NonPublic)
        .Invoke(Page.ClientScript, new object[] { new HtmlTextWriter(text) });
      return text.ToString();
    }
  }
}
