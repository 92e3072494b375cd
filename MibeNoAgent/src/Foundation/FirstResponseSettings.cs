/*
 * Holds application-wide settings that are serialized to XML and edited in a property grid.
 * Browsable(false) hides a value from the grid, Description supplies its help text, and
 * TypeConverter controls how entered text is parsed. The field initializers provide the values
 * kept when a setting is absent from the XML.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Xml.Serialization;
using MibeNo.Framework;
using Microsoft.Win32;
using log4net;

namespace MibeNo.Foundation
{
	public class FirstResponseSettings
	{
    /// <summary>
    /// Static, so it is computed once when the type is first used and is never written by
    /// XmlSerializer; it holds the running assembly's file version.
    /// </summary>
    public static string RequiresVersion = AssemblyUtils.GetAssemblyFileVersion().ToString();

    private string version;
    /// <summary>
    /// Serialized as an attribute of the root element rather than as a child element.
    /// </summary>
    [XmlAttribute()]
    [BrowsableAttribute(false)]
    public string Version
    {
      get {
        return version;
      }
      set { version = value; }
    }

    /// <summary>
    /// ByteConverter parses grid input as a byte, so values entered there fall between 0 and 255.
    /// </summary>
    private int maxSimultaneousNetworkAudits = 1;
    [Description("The maximum number of audits which will execute simultaneously.  (Values greater than 1 are experimental.)  Requires restart.")]
    [TypeConverter(typeof(ByteConverter))]
    public int MaxSimultaneousNetworkAudits
    {
      get { return maxSimultaneousNetworkAudits; }
      set { maxSimultaneousNetworkAudits = value; }
    }

    /// <summary>
    /// Off by default, so failed audits are kept.
    /// </summary>
    private bool deleteFailedAudits = false;
    [Description("When true, failed audits are deleted to prevent corruption of data.")]
    public bool DeleteFailedAudits
    {
      get { return deleteFailedAudits; }
      set { deleteFailedAudits = value; }
    }

    private string defaultHashMethod = "md5";

    /// <summary>
    /// Gives the grid a closed drop-down: standard values are supported and exclusive, so only
    /// "md5" or "sha1" can be picked there. The DefaultHashMethod setter itself accepts any string.
    /// </summary>
    public class HashMethodConverter : StringConverter
    {
      public override bool GetStandardValuesSupported(ITypeDescriptorContext context) 
      {
        return true;
      }

      public override bool GetStandardValuesExclusive(
        ITypeDescriptorContext context)
      {
        return true;
      }
      
      public override StandardValuesCollection GetStandardValues(
        ITypeDescriptorContext context)
      {
        StandardValuesCollection svc = new StandardValuesCollection(new string[] {"md5", "sha1"});
        return svc;
      }
  }

    [Description("The hash algorithm used to hash all downloaded files. (Supported values are \"md5\" and \"sha1\")")]
    [TypeConverter(typeof(HashMethodConverter))]
    public string DefaultHashMethod
    {
      get { return defaultHashMethod; }
      set { defaultHashMethod = value; }
    }

    private string defaultScheme = "http";
    [Description("Determines the scheme used to contact a remote host.")]
    
    [BrowsableAttribute(false)]
    public string DefaultScheme
    {
      get {return defaultScheme;}
      set {defaultScheme = value;}
    }

    /// <summary>
    /// Includes the leading dot so it can be appended straight to a file name; for example,
    /// "audit.xml" plus ".gz" gives "audit.xml.gz".
    /// </summary>
    private string defaultCompression = ".gz";
    [BrowsableAttribute(false)]
    [Description("Determines the extension used to indicate compression.")]
    public string DefaultCompression
    {
      get {return defaultCompression;}
      set {defaultCompression = value;}
    }

    /// <summary>
    /// UInt16Converter accepts 0 to 65535 in the grid, which is the TCP port range.
    /// </summary>
    private int defaultRemotePort = 0;
    [Description("The port on which remote hosts listen for connections from the console.  Changing this value affects connections to all hosts.")]
    [TypeConverter(typeof(UInt16Converter))]
    public int DefaultRemotePort
    {
      get {return defaultRemotePort;}
      set {defaultRemotePort = value;}
    }

    // **** UI
    private ReportStyleSet reportStyles = new ReportStyleSet();
    /// <summary>
    /// Created at construction, so these style objects are non-null unless XML or code replaces
    /// them.
    /// </summary>
    [BrowsableAttribute(false)]
    public ReportStyleSet ReportStyles
    {
      get { return reportStyles; }
      set { reportStyles = value; }
    }

    private UIStyle uiStyle = new UIStyle();
    [BrowsableAttribute(false)]
    public UIStyle UiStyle
    {
      get {return uiStyle;}
      set {uiStyle = value;}
    }

    /// <summary>
    /// Null until configured. Serialization uses the property name, not the field name.
    /// </summary>
    private string hostAuditStoreBasePath = null;
    
    [Description("The path to the folder at the root of the XML file database of host and audit data.")]
    public string HostAuditStoreBaseDir
    {
      get { return hostAuditStoreBasePath; }
      set { hostAuditStoreBasePath = value; }
    }

    private string scriptsDir = null;
    [Description("The path to the folder from which script files are loaded.")]
    public string ScriptsDir
    {
      get { return scriptsDir; }
      set { scriptsDir = value; }
    }

    private string scriptExtension = null;
    [Description("The extension for scripts.  Only files with this extension will be loaded.")]
    public string ScriptExtension
    {
      get { return scriptExtension; }
      set { scriptExtension = value; }
    }


    private string agentTargetDirName;
    [Description("The folder created when the First Response Agent is deployed.")]
    public string AgentTargetDirName
    {
      get { return agentTargetDirName; }
      set { agentTargetDirName = value; }
    }

    private string agentPackagePath = null;
    [Description("The path to the package containing the First Response Agent redistributable files.")]
    public string AgentPackagePath
    {
      get { return agentPackagePath; }
      set { agentPackagePath = value; }
    }

    private string helpUrl;
    [BrowsableAttribute(false)]
    public string HelpUrl
    {
      get { return helpUrl; }
      set { helpUrl = value; }
    }

    private string defaultAuditDataExportFilename;
    [Description("Format for the suggested name provided when exporting audit data.")]
    public string DefaultAuditDataExportFilename
    {
      get { return defaultAuditDataExportFilename; }
      set { defaultAuditDataExportFilename = value; }
    }
	}
}
