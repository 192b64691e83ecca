using System;

namespace DataUtils {
  public static class SharedUtils {
    public static int BoolToInt(bool value) {
      return value ? 1 : 0;
    }

    /// <summary>
    /// The current time as text in the given format, in UTC when utc is true, else local time.
    /// </summary>
    public static string DateTimeNowToString(string format, bool utc) {
      return (utc ? DateTime.UtcNow : DateTime.Now).ToString(format);
    }
  }
}
