/*
 * Builds an audit script from the Auditors list. Build hands the list to BuildAuditScript, which
 * adds one download-and-hash command for each stateless auditor and skips the rest.
 */
using System.Reflection;
using log4net;
using MibeNo.Framework;

namespace MibeNo.Foundation
{
  public class HostAuditScriptBuilder : IScriptBuilder
  {
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    private AuditorInfo[] auditors;
    public virtual AuditorInfo []Auditors
    {
      get { return this.auditors; }
      set { this.auditors = value; }
    }

    protected virtual void BuildAuditScript(Script script, params AuditorInfo[] auditors)
    {
      foreach(AuditorInfo auditor in auditors)
      {
        if (auditor.Stateless)
        {
          // The remote name is the bare auditor name plus compression, while the local copy adds
          // ".xml". For example, "sys" becomes "/sys{compression}" remotely and
          // "sys.xml{compression}" locally.
          WebClientDownloadFileCommand wdc = new WebClientDownloadAndHashFileCommand(
            auditor.AuditorName, 
            "{scheme}://{host}:{port}/" + auditor.AuditorName +
            "{compression}", 
            "{hostauditpath}" + auditor.AuditorName + ".xml{compression}");
          
          // For example, description "system info" gives "Getting system info"; without a
          // description, the auditor name is used.
          wdc.DisplayName = auditor.Description == null ?
            auditor.AuditorName :
            "Getting " + auditor.Description;
          
          script.Commands.Add(wdc);
        }
      }
    }

    public virtual void Build(Script script)
    {
      BuildAuditScript(script, this.auditors);
    }
  }
}
