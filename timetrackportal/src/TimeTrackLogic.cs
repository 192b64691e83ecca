using Licensing;
using time.track.logic;

namespace time.track.portal {
  /// <summary>
  /// The session's object: its logic, the pictures folder and the installation's licence.
  /// </summary>
  public class TimeTrackLogic {
    public TimeTrackLogic(Logic logic, string picturesPath) {
      Logic = logic;
      PicturesPath = picturesPath;
    }

    public Logic Logic { get; }

    public string PicturesPath { get; }

    public Licence fLicence { get; } = new Licence();

    public bool IsCloud() {
      return Logic.DbMethods.UseCloud;
    }
  }
}
