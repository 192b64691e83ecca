using System.Globalization;
using log4net;
using time.track.logic.Resources.Localization;

namespace time.track.logic {
  public static class Shared {
    public static ILog Log => utils.Shared.Log;

    /// <summary>
    /// Turns the "_" between words of a stored name into spaces.
    /// </summary>
    public static string ReplaceStrings(string text) {
      return text?.Replace("_", " ");
    }

    /// <summary>
    /// The text of a resource key in the language of an audit code: PT, EN, FR or ES.
    /// </summary>
    public static string Rm_GetString(string key, string language) {
      string culture;
      switch (language) {
        case "EN": culture = "en-GB"; break;
        case "FR": culture = "fr-FR"; break;
        case "ES": culture = "es-ES"; break;
        default: culture = "pt-PT"; break;
      }
      return Resx.ResourceManager.GetString(key, new CultureInfo(culture));
    }
  }
}
