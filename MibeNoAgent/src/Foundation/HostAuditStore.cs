/*
 * Abstract base for stores of host audits. It owns an AuditDataLoader for one platform and defines
 * the list table whose rows subclasses fill for each audit.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Xml.Serialization;

using MibeNo.Framework;

using log4net;


namespace MibeNo.Foundation
{
  public abstract class HostAuditStore
  {
    private AuditDataLoader dataLoader;

    public AuditDataLoader DataLoader 
    {
      get { return dataLoader; }
      set { dataLoader = value; }
    }

    public HostAuditStore(PlatformDefinition platform)
    {
      dataLoader = new AuditDataLoader(platform);
    }

    public abstract HostAuditCollection GetHostAudits(Host host);

    public virtual void CreatePlatformHostAuditSchema(DataTable table, PlatformDefinition platform)
    {
      table.TableName = "HostAuditList";
      table.Columns.AddRange(new DataColumn[] {
      new DataColumn("Time", typeof(DateTime)),
      new DataColumn("HostAudit", typeof(HostAudit))
      });

      // Adds one bool column per auditor, named by AuditorName and captioned with DisplayName. A
      // repeated name, or one equal to "Time" or "HostAudit", makes Columns.Add throw
      // DuplicateNameException, as does running this twice on the same table.
      foreach(AuditorDefinition ad in platform.AuditorDefinitions.Values)
      {
        DataColumn dc = new DataColumn(ad.AuditorName, typeof(bool));
        dc.Caption = ad.DisplayName;
        table.Columns.Add(dc);
      }
    }

    public abstract void SummarizeHostAudit(PlatformDefinition platform,
      DataTable table, HostAudit audit);

    public abstract DataTable GetHostAuditData(HostAudit hostAudit, string auditor);
  }
}
