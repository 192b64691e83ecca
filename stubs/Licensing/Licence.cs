// Stand-in for the installation's licence, which can't be had or validated here: it refuses
// every module, always.
namespace Licensing {
  public class Licence {
    public bool ModulePackageHours {
      get { return false; }
    }
  }
}
