using System;
using DataUtils;
using log4net;

namespace time.track.utils {
  public static class Utils {
    /// <summary>
    /// The current reporting period, worked out by Parameters.LoadConfigurationParametro.
    /// </summary>
    public static DateTime appStartDate;

    public static DateTime appEndDate;

    public static string DateTimeNowToString() {
      return SharedUtils.DateTimeNowToString("yyyy-MM-dd HH:mm:ss", false);
    }
  }

  public static class Shared {
    /// <summary>
    /// The application's logger, configured by the data layer.
    /// </summary>
    public static ILog Log { get; } = LogManager.GetLogger("TimeTrack");
  }
}
