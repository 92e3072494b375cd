using MibeNo;

namespace MibeNo.Foundation
{
  /// <summary>
  /// Placeholder for future pollable request file used to request really
  /// involved audits.
  /// </summary>
  public class HostAuditRequest 
  {
    /// <summary>
    /// New requests start in the New state; the state order is New, Running, Finished.
    /// </summary>
    HostAuditRequestState state = HostAuditRequestState.New;
    
    public HostAuditRequestState State {
      get {
        return state;
      }

      set {
        this.state = value;
      }
    }

    public enum HostAuditRequestState 
    {
      New,
      Running,
      Finished
    }
    
    private string auditor;
    
    public string Auditor
    {
      get { return this.auditor; }
      set { this.auditor = value; }
    }

    public HostAuditRequest()
    {
    }
  }
}
