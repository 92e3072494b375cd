/*
 * Copies each command of the assigned CustomScript into the target script and gives unnamed
 * commands a display name; the base builder's auditor commands are not generated.
 */
using System;
using MibeNo.Framework;

namespace MibeNo.Foundation
{
  public class CustomHostAuditScriptBuilder : HostAuditScriptBuilder
  {
    private CustomScript customScript;
    public CustomScript CustomScript
    {
      get { return this.customScript; }
      set { this.customScript = value; }
    }
    
    public override void Build(Script script)
    {
      if (customScript == null)
      {
        throw new ArgumentNullException("customScript must be set");
      }

      int cdn = 0;
      foreach(Command c in customScript.Commands)
      {
        // Falls back to Name, then to an indexed label: the third nameless command of script
        // "Nightly" gets "Nightly command 2". The same Command objects end up shared by both
        // scripts.
        if (c.DisplayName == null)
        {
          c.DisplayName = c.Name;
        }
        if (c.DisplayName == null)
        {
          c.DisplayName = String.Format("{0} command {1}", script.Name, cdn);
        }
        script.Commands.Add(c);
        cdn++;
      }
    }
  }
}
