/*
 * Drives the running portal over HTTP. A class fixture starts it once through start.sh on ports
 * 18080 and 19000 and stops it after the tests. Session acts as a browser that keeps cookies, sees
 * redirects itself and posts Web Forms pages back with their hidden fields. The tests cover the
 * redirect to login without a session or after it expires, a large postback, the licence message
 * after login, and a failed login answered in French.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace TimeTrack.Tests {
  /// <summary>
  /// The portal started as the README does, on ports of its own.
  /// </summary>
  public sealed class PortalHost : IDisposable {
    private readonly Process _start;

    public PortalHost() {
      // The repository root, four directories above the folder of the test binaries, where
      // start.sh lies.
      string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
      ProcessStartInfo info = new ProcessStartInfo("bash", "start.sh") { WorkingDirectory = root, UseShellExecute = false, RedirectStandardOutput = true };
      info.EnvironmentVariables["PORT"] = "18080";
      info.EnvironmentVariables["FCGI_PORT"] = "19000";
      _start = Process.Start(info);
      // Output is redirected, so it is read and discarded to keep the pipe from filling and
      // stalling the script.
      _start.OutputDataReceived += (sender, e) => { };
      _start.BeginOutputReadLine();
      // Polls the login page once a second until it answers 200; after three minutes the
      // constructor returns anyway.
      DateTime deadline = DateTime.Now.AddMinutes(3);
      while (DateTime.Now < deadline) {
        try {
          if (new Session().Get("/Login.aspx").StatusCode == HttpStatusCode.OK) {
            return;
          }
        } catch (Exception) {
        }
        Thread.Sleep(1000);
      }
    }

    public void Dispose() {
      // Sends SIGTERM to the bash process started above, then waits up to twenty seconds for it to
      // exit.
      Process.Start("kill", "-TERM " + _start.Id).WaitForExit();
      _start.WaitForExit(20000);
    }
  }

  /// <summary>
  /// A browser's session: cookies kept, redirects not followed.
  /// </summary>
  public sealed class Session {
    private readonly CookieContainer _cookies = new CookieContainer();
    private readonly HttpClient _client;

    public Session() {
      // Redirects are not followed, so tests can read the 302 and its Location; the address
      // matches the PORT given to the portal.
      _client = new HttpClient(new HttpClientHandler { CookieContainer = _cookies, AllowAutoRedirect = false }) { BaseAddress = new Uri("http://127.0.0.1:18080") };
    }

    public HttpResponseMessage Get(string url) {
      return _client.GetAsync(url).Result;
    }

    /// <summary>
    /// Posts the page's form back with its hidden fields and the given values.
    /// </summary>
    public HttpResponseMessage Post(string url, params string[] nameValues) {
      return PostForm(url, Get(url).Content.ReadAsStringAsync().Result, nameValues);
    }

    /// <summary>
    /// Posts the given form back with its hidden fields and the given values.
    /// </summary>
    public HttpResponseMessage PostForm(string url, string form, params string[] nameValues) {
      // Matches only hidden inputs written with name, id and value in that order; values are
      // decoded because the form content encodes them again.
      Dictionary<string, string> fields = Regex.Matches(form, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
        .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
      // nameValues alternates name and value; a given value replaces a hidden field of the same
      // name.
      for (int i = 0; i < nameValues.Length; i += 2) {
        fields[nameValues[i]] = nameValues[i + 1];
      }
      return _client.PostAsync(url, new FormUrlEncodedContent(fields)).Result;
    }

    /// <summary>
    /// Drops the session's cookie, as when the session has expired.
    /// </summary>
    public void Expire() {
      foreach (Cookie cookie in _cookies.GetCookies(_client.BaseAddress)) {
        // Expired cookies are no longer sent, so the server sees a request without a session.
        cookie.Expired = true;
      }
    }

    public static string Text(HttpResponseMessage response) {
      return WebUtility.HtmlDecode(response.Content.ReadAsStringAsync().Result);
    }
  }

  /// <summary>
  /// xUnit creates the fixture once for this class's tests and passes it to the constructor.
  /// </summary>
  public class HostTests : IClassFixture<PortalHost> {
    private const string Page = "/PackageHoursConfigurations.aspx";
    private const string LoginWithReturn = "/Login.aspx?ReturnUrl=%2fPackageHoursConfigurations.aspx";

    public HostTests(PortalHost host) { }

    [Fact]
    public void WithoutASessionThePageSendsToLoginWithTheMessage() {
      Session session = new Session();
      HttpResponseMessage response = session.Get(Page);
      Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
      Assert.Equal("/Login.aspx?message=SessionExpired&ReturnUrl=%2fPackageHoursConfigurations.aspx", response.Headers.Location.OriginalString);
      Assert.Contains("A sessão expirou", Session.Text(session.Get(response.Headers.Location.OriginalString)));
    }

    [Fact]
    public void AClickAfterTheSessionExpiredSendsToLoginAndRunsNothingOfThePage() {
      Session session = new Session();
      session.Post(LoginWithReturn, "UserName", "admin", "Password", "admin", "LoginButton", "Entrar");
      string form = session.Get(Page).Content.ReadAsStringAsync().Result;
      session.Expire();
      // The form read while logged in, posted back as a click on the create button after the
      // cookie is gone.
      HttpResponseMessage click = session.PostForm(Page, form, "ctl00$MainContent$ASPxButtonReasonsCreate", "x");
      Assert.Equal(HttpStatusCode.Redirect, click.StatusCode);
      Assert.Equal("/Login.aspx?message=SessionExpired&ReturnUrl=%2fPackageHoursConfigurations.aspx", click.Headers.Location.OriginalString);
      // The page's markup, which names the button, is absent from the answer.
      Assert.DoesNotContain("ASPxButtonReasonsCreate", Session.Text(click));
    }

    [Fact]
    public void PostbacksLargerThanNginxsMemoryBufferReachThePortal() {
      // The user name alone is 32 KiB, so the form body is larger than that.
      HttpResponseMessage response = new Session().Post("/Login.aspx", "UserName", new string('a', 32 * 1024), "Password", "x", "LoginButton", "x");
      Assert.Equal(HttpStatusCode.OK, response.StatusCode);
    }

    [Fact]
    public void LoggedInAdministratorIsToldTheModuleIsNotPurchased() {
      Session session = new Session();
      HttpResponseMessage login = session.Post(LoginWithReturn, "UserName", "admin", "Password", "admin", "LoginButton", "Entrar");
      Assert.Equal(Page, login.Headers.Location.OriginalString);
      // Licence.ModulePackageHours is false, so the page answers with an alert that leads back to
      // login.
      Assert.Contains("ShowAlertBox(\"Módulo não adquirido\", \"Warning\", \"/Login.aspx\")", Session.Text(session.Get(Page)));
    }

    [Fact]
    public void WrongPasswordShowsTheMessageInTheChosenLanguage() {
      Session session = new Session();
      // The Language field picks the culture of the messages and labels.
      HttpResponseMessage response = session.Post("/Login.aspx", "UserName", "admin", "Password", "wrong", "Language", "fr-FR", "LoginButton", "x");
      Assert.Equal(HttpStatusCode.OK, response.StatusCode);
      string text = Session.Text(response);
      Assert.Contains("Nom d'utilisateur ou mot de passe incorrect", text);
      Assert.Contains("<td>Mot de passe</td>", text);
    }
  }
}
