using MibeNo.Framework;

namespace MibeNo.Foundation
{
  /// <summary>
  /// This class assists the review of a host audit.
  /// </summary>
  public class HostAuditReviewSession : DisposableBase
  {
    private FirstResponseModel model;

    public FirstResponseModel Model
    {
      get { return this.model; }
      set { this.model = value; }
    }

    /// <summary>
    /// The audit argument is not stored; Model must be set separately.
    /// </summary>
    public HostAuditReviewSession(HostAudit ha)
    {
    }

    protected override void DisposeManaged()
    {
      base.DisposeManaged ();
    }
  }
}
