using System.Data;

namespace time.track.logic {
  /// <summary>
  /// Lookup tables kept with the parameters.
  /// </summary>
  public class AllAuxTables {
    /// <summary>
    /// The absence reasons: idReasons and name.
    /// </summary>
    public DataTable Reasons { get; set; }
  }

  /// <summary>
  /// The authenticated user.
  /// </summary>
  public class AutUser {
  }

  /// <summary>
  /// The installed version of the application.
  /// </summary>
  public class Version {
    /// <summary>
    /// The installed version's name, whose words may be joined by "_".
    /// </summary>
    public string AppVersionName { get; set; } = typeof(Version).Assembly.GetName().Version.ToString(3);
  }
}
