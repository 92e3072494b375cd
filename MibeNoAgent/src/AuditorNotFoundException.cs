using System;

namespace MibeNo {
  /// <summary>
  /// Raised with the name of an auditor that is not registered.
  /// </summary>
  public class AuditorNotFoundException : Exception {
    private string name;

    /// Gets or sets the name of the Auditor not found.
    public string Name {
      get {
        return name;
      }
      set {
        name = value;
      }
    }

    public AuditorNotFoundException() { }
    public AuditorNotFoundException(string name)
      : base("No auditor named " + name + " is registered.") {
      this.name = name;
    }

  }
}
