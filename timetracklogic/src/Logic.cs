using DataLayer;

namespace time.track.logic {
  /// <summary>
  /// The session's logic: the database calls, the one Parameters instance and the audit.
  /// </summary>
  public class Logic {
    public Logic() {
      DbMethods = new DbMethods();
      Parameters = new Parameters(this);
      Core = new Core(this);
    }

    public DbMethods DbMethods { get; }

    public Parameters Parameters { get; }

    public Core Core { get; }

    /// <summary>
    /// Reads the stored parameters into Parameters, works out the reporting period and builds the
    /// auxiliary lists and tables. Called again after a save, it makes the saved values current.
    /// </summary>
    public void LoadParameters(string picturesPath) {
      Parameters.LoadParameters(Parameters, DbMethods.GetParameters());
      Parameters.LoadConfigurationParametro(picturesPath);
      Parameters.LoadAuxiliarParameters();
      Parameters.AllAuxTab = new AllAuxTables { Reasons = DbMethods.GetReasons() };
      Parameters.TimeTrackPermitions = new Version();
    }
  }
}
