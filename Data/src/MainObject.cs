namespace TimeTrack.Data {
  /// <summary>
  /// Base class of the data layer's entity classes.
  /// </summary>
  public abstract class MainObject {
  }
}
