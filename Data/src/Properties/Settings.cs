using System.Configuration;

namespace Data.Properties {
  /// <summary>
  /// The data layer's settings: the connection string, read from the host's configuration file
  /// (connectionStrings entry "TimeTrack") unless a host sets it.
  /// </summary>
  public sealed class Settings {
    private string _connectionString;

    public static Settings Default { get; } = new Settings();

    public string ConnectionString {
      get { return _connectionString ?? ConfigurationManager.ConnectionStrings["TimeTrack"]?.ConnectionString; }
      set { _connectionString = value; }
    }
  }
}
