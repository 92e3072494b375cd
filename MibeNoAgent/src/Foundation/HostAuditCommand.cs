/*
 * An audit command bound to one host audit. It loads that audit's runtime variables before
 * execution, exposes a derived queued state, and marks itself cancelled when disabled.
 */
using log4net;

using MibeNo.Foundation;
using MibeNo.Framework;

namespace MibeNo.Foundation
{
  public class HostAuditCommand : 
    AuditCommand
  {
    private HostAudit hostAudit;
    
    [System.Xml.Serialization.XmlIgnore()]
    public HostAudit HostAudit
    {
      get { return hostAudit; }
      set { hostAudit = value; }
    }

    private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Creates Variables when missing. HostAudit must already be assigned, because it is asked to
    /// fill the variables before the base step runs.
    /// </summary>
    protected override void BeforeExecute()
    {
      if (Variables == null)
      {
        Variables = new RuntimeVariables();
      }

      HostAudit.UpdateRuntimeVariables(Variables);
      base.BeforeExecute ();
    }

    public HostAuditCommand()
    {
    }

    /// <summary>
    /// The host name becomes the command name, and the display name becomes, for example, "Audit
    /// srv1".
    /// </summary>
    public HostAuditCommand(Host host)
      : base(host.HostName, "Audit " + host.HostName)
    {
      this.Context = host;
    }

    public bool IsQueued
    {
      get { return IsEnabled && !IsActive && !IsStopped && !IsFailed; }
    }

    public override bool IsEnabled
    {
      get { return base.IsEnabled; }
      set { base.IsEnabled = value;
        // Re-enabling the command does not reset the "Cancelled" status.
        if (!IsEnabled) this.StatusString = "Cancelled";
      }
    }
  }
}
