using System;
using Drarovex.Common;

namespace Drarovex.Chainer.Customisation {
  /// <summary>
  /// Reports the folders that suites and customisation code work with. SuiteFolder and LogFolder are set by the
  /// chainer from its command line before any suite is loaded.
  /// </summary>
  public class FileSpy {
    public enum SpecialFolder {
      AllUserProfile
    }

    public static PathString SuiteFolder { get; set; }
    public static PathString LogFolder { get; set; }

    public PathString SpecialFolderPath(Environment.SpecialFolder folder) {
      return new PathString(Environment.GetFolderPath(folder));
    }

    /// <summary>
    /// AllUserProfile is %ALLUSERSPROFILE%; where that is not set, the common application data folder.
    /// </summary>
    public PathString SpecialFolderPath(SpecialFolder folder) {
      var path = Environment.GetEnvironmentVariable("ALLUSERSPROFILE");
      return string.IsNullOrEmpty(path) ? SpecialFolderPath(Environment.SpecialFolder.CommonApplicationData) : new PathString(path);
    }
  }
}
