/*
 * Holds a host name, its last contact time, its audits, and IP addresses resolved on demand. The
 * addresses are not XML-serialized, so they are empty after loading until RefreshAddresses
 * resolves HostName through DNS.
 */
using System;
using System.Net;
using System.Reflection;
using System.Xml.Serialization;

using log4net;

namespace MibeNo.Foundation {
  public class Host {
    private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Stays DateTime.MinValue until a contact time is set.
    /// </summary>
    private DateTime lastContact = DateTime.MinValue;
    /// <summary>
    /// Starts as an empty collection, so Audits can be enumerated before anything is assigned.
    /// </summary>
    private HostAuditCollection hostAudits = new HostAuditCollection();
    private IPAddress[] ipAddresses;
    private string hostName;

    /// <summary>
    /// Excluded from XML serialization; call RefreshAddresses to fill it again after loading.
    /// </summary>
    [XmlIgnore]
    public IPAddress[] IpAddresses {
      get { return ipAddresses; }
      set { ipAddresses = value; }
    }

    public void RefreshAddresses() {
      // Blocking DNS lookup of HostName; the stored addresses change only when an entry is
      // returned.
      IPHostEntry hostEntry = Dns.GetHostByName(HostName);
      if (hostEntry != null) {
        ipAddresses = hostEntry.AddressList;
      }
    }

    public Host() { }
    public Host(string hostName) {
      this.hostName = hostName;
    }

    public DateTime LastContact {
      get { return lastContact; }
      set { lastContact = value; }
    }

    public string HostName {
      get { return hostName; }
      set { hostName = value; }
    }

    public override String ToString() {
      if (ipAddresses == null) {
        return hostName;
      }
      if (ipAddresses.Length == 0) {
        return hostName;
      }
      return hostName;
    }

    public HostAuditCollection Audits {
      get { return hostAudits; }
      set { hostAudits = value; }
    }
  }
}
