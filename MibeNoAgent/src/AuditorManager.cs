/*
 * Builds and owns the registry of auditors keyed by AuditorName, and is itself an auditor that
 * reports the list of public auditors as XML. The constructor calls ResetAuditors, which loads
 * public and private auditor types from the settings and registers the manager and a null auditor
 * for favicon. It then wires every registered auditor's issue event to the issues auditor. The
 * info list is captured before private auditors are added, so private auditors stay callable by
 * name but are left out of the served list.
 */
using System;
using System.Collections;
using MibeNo.Foundation;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Specialized;

using Framework = MibeNo.Framework;
using Foundation = MibeNo.Foundation;

using log4net;
using System.Reflection;

namespace MibeNo {

    /// <summary>
    /// Manages Audits
    /// </summary>
    public class AuditorManager: Auditing.AuditorBase {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
       #region Fields

       private AuditorManagerSettings settings;
       private IDictionary auditors = new Hashtable();
       private AuditorInfoList auditorInfos;

       /// <summary>
       /// Serializer for sedning the auditor info list
       /// </summary>
       private XmlSerializer auditorListXs =
          new XmlSerializer(typeof(AuditorInfoList), String.Empty);

       #endregion

       #region Properties

       public override Framework.AuditorInfo AuditorInfo
       {
	      get
	      {
		     return new Framework.AuditorInfo
			    ("auditors", 
			     this.GetType().AssemblyQualifiedName, 
			     ContentType, 
			     "AuditorInfoList",
			     false);
	      }
       }

       public AuditorInfoList AuditorInfos
       {
	      get { return auditorInfos; }
	      set { auditorInfos = value; }
       }

       #endregion
       
       #region Constructor

       public AuditorManager(AuditorManagerSettings settings)
       {
	      this.settings = settings;
	      ResetAuditors();
       }


       #endregion

       #region Methods

       private void LoadAuditors()
       {
	      // Clearing first makes ResetAuditors a full rebuild rather than a merge.
	      auditors.Clear();
	  
	      Framework.IAuditor[] loadedAuditors = 
		     (Framework.IAuditor[])
		     TypeLoader.GetInstancesOfCommonType
			    (settings.PublicAuditorTypes, typeof(Framework.IAuditor), true);

          // Only the public types are checked here; an empty private list is accepted.
          if (loadedAuditors.Length == 0)
	      {
		     throw new ApplicationException("No auditors loaded, assemblies may be unavailable");
	      }

	      foreach (Framework.IAuditor auditor in loadedAuditors)
	      {
		     // Keys are AuditorName, so a later type with the same name replaces an earlier one.
		     auditors[auditor.AuditorInfo.AuditorName] = auditor;
	      }

	      auditors[AuditorInfo.AuditorName] = this;

	      // do this here so it gets in every audit file
	      auditorInfos = GetAuditorInfoList(auditors.Values);

	      Framework.IAuditor[] privateAuditors = 
		     (Framework.IAuditor[])TypeLoader.GetInstancesOfCommonType
		     (settings.PrivateAuditorTypes, typeof(Framework.IAuditor), true);

	      foreach(Framework.IAuditor auditor in privateAuditors)
	      {
		     auditors[auditor.AuditorInfo.AuditorName] = auditor;
	      }

	      SuppressExceptionConverter.Register();
	      ExceptionMessageConverter.Register();
       }

       private void ConfigureAuditors()
       {
        // Set after loading, so it overrides any loaded auditor named favicon.
        auditors["favicon"] = Auditing.NullAuditor.Default;

	      // Requires an auditor named issues of type AuditIssuesAuditor. If the entry is missing,
	      // the lookup gives null and HookIssueEvent then throws; an auditor of a different type
	      // fails the cast.
	      Auditing.AuditIssuesAuditor issueAuditor =
		     (Auditing.AuditIssuesAuditor)auditors["issues"];
	      // Runs after every auditor is registered, including private ones, the manager and the
	      // null auditor, so issues from all of them are collected.
	      issueAuditor.HookIssueEvent(auditors.Values);
       }

       public static AuditorInfoList GetAuditorInfoList(ICollection auditorsToEnumerate)
       {
	      AuditorInfoList newAuditorInfoList = new AuditorInfoList();

	      ArrayList list = new ArrayList();
	      // Order follows the collection's enumeration, which for the Hashtable used here is not
	      // the load order.
	      foreach (Framework.IAuditor auditor in auditorsToEnumerate)
	      {
		     list.Add(auditor.AuditorInfo);
	      }
	      newAuditorInfoList.AuditorInfos = 
		     (Framework.AuditorInfo[])list.ToArray(typeof(Framework.AuditorInfo));

	      return newAuditorInfoList;
       }

       public IDictionary Auditors
       {
	      get { return auditors; }
	      set { auditors = value; }
       }

       public override void Audit(Stream output, NameValueCollection parameters)
       {
	      // The load value is a type name handed to TypeLoader. The new instance is registered by
	      // name, but the list written below is still the snapshot taken in LoadAuditors, and the
	      // new instance is not hooked to the issues auditor.
	      string auditorToLoad = parameters["load"];
	      if (auditorToLoad != null)
	      {
		     Framework.IAuditor newAuditor = 
			    (Framework.IAuditor)
			    TypeLoader.GetInstance(auditorToLoad, true);

		     auditors[newAuditor.AuditorInfo.AuditorName] = newAuditor;
	      }

          XmlTextWriter writer = new XmlTextWriter(output, System.Text.Encoding.UTF8);
	      // auditorListXs was built with an empty default namespace.
	      auditorListXs.Serialize(writer, auditorInfos);
	      writer.Flush();
       }

       public void ResetAuditors()
       {
	      LoadAuditors();
	      ConfigureAuditors();
       }

       #endregion
    }
}
