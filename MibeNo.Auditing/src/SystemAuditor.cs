/*
 * Collects one snapshot of host and operating-system details and writes it as a single serialized
 * SystemInfoItem inside the audit container. Audit only obtains the writer and flushes it after
 * WriteData. WriteData gathers values from Environment, DNS, several HKEY_LOCAL_MACHINE keys, and
 * WMI through GetMACAddress and GetUptime. A missing registry key leaves its fields empty, but any
 * exception inside WriteData is only logged, and then no item is written.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Management;
using System.Net;
using System.Reflection;
using System.Xml;

using Microsoft.Win32;

using log4net;

using MibeNo.Foundation;

namespace MibeNo.Auditing
{
	/// <summary>
	/// This part of the SystemInfo audit function gathers information specific to an operating system, 
	/// in this case Windows 2000 and XP.
	/// </summary>
	public class SystemAuditor : AuditorBase
	{
		#region Private Members
		private static readonly ILog log = LogManager.GetLogger ( MethodBase.GetCurrentMethod().DeclaringType );
		/// <summary>
		/// Built once in the constructor for SystemInfoItem and reused by WriteSystemInfo.
		/// </summary>
		private Foundation.Xml xml;
		#endregion
		#region Public Members
		public SystemAuditor ()
		{
			xml = new Foundation.Xml ( typeof ( Framework.SystemInfoItem ) );
		}
		#endregion

		#region AuditorBase Implementation
		/// <summary>
		/// Contains information that describes this audit function.
		/// </summary>
		public override Framework.AuditorInfo AuditorInfo
		{
			get
			{
				return new Framework.AuditorInfo ( 
					"w32system", 
					GetType().AssemblyQualifiedName, 
					ContentType, 
					"SystemInfo", 
					true 
					// No parameters for w32system
					);
			}
		}

		/// <summary>
		/// This function gathers the audit data and writes it to a file in XML format.
		/// </summary>
		/// <param name="output">Where the audit data will be written.</param>
		/// <param name="parameters">Parameters specified along with the audit function. </param>
		public override void Audit ( Stream output, NameValueCollection parameters )
		{
			XmlWriter writer = base.GetXmlWriter ( output );
			WriteData ( writer );
			writer.Flush();
		}
		#endregion

		protected virtual string GetMACAddress()
		{
			string retVal = string.Empty;
			try
			{
				using ( ManagementClass networkConfig = new ManagementClass ( "Win32_NetworkAdapterConfiguration" ) )
				{
					// Only the first adapter with IPEnabled true supplies the address; the empty
					// check skips every later one.
					ManagementObjectCollection networkInstances = networkConfig.GetInstances();
					foreach ( ManagementObject networkObject in networkInstances )
					{
						if ( retVal == string.Empty && (bool) networkObject[ "IPEnabled" ] )
						{
							retVal = Convert.ToString ( networkObject[ "MacAddress" ] );
						}
					}
				}
				// Colons are stripped, so 'AA:BB:CC:DD:EE:FF' becomes 'AABBCCDDEEFF'; with no
				// IP-enabled adapter the result stays empty.
				retVal = retVal.Replace ( ":", "" );
			}
			catch ( Exception e )
			{
				// Failures, including a null IPEnabled that cannot be unboxed to bool, come back
				// as the exception message in braces rather than being thrown.
				retVal = "{" + e.Message + "}";
			}
			return retVal;
		}

		private static string GetUptime()
		{
			try
			{
				using ( ManagementClass osClass = new ManagementClass ( "Win32_OperatingSystem" ) )
				{
					foreach ( ManagementObject osObject in osClass.GetInstances() )
					{
						// Whole seconds from the first Win32_OperatingSystem instance's boot time
						// to now; a boot 90 minutes ago gives '5400'.
						DateTime boot = ManagementDateTimeConverter.ToDateTime ( ( string ) osObject[ "LastBootUpTime" ] );
						return ( ( long ) ( DateTime.Now - boot ).TotalSeconds ).ToString();
					}
				}
			}
			catch ( Exception )
			{
			}
			// Fallback when WMI fails or returns no instance: TickCount counts milliseconds since
			// start-up, and the uint cast reads a wrapped negative count as unsigned, so this
			// holds for about 49.7 days.
			return ( ( uint ) Environment.TickCount / 1000 ).ToString();
		}

		#region Writers
		/// <summary>
		/// Collects the system information specific to Win32.
		/// </summary>
		/// <param name="writer">Where the data should go.</param>
		public void WriteData ( XmlWriter writer )
		{
			// Declared outside the try so the catch can describe the key in its log message.
			RegistryKey ntKey = null;
			try
			{
				StartContainer ( writer );

				ntKey = Registry.LocalMachine.OpenSubKey ( "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion" );
				string MAC = GetMACAddress();

				string installDate = string.Empty;
				string processorStr = string.Empty;
				string patchLevel = string.Empty;
				string currBuild = string.Empty;
				string procType = string.Empty;
				string prodID = string.Empty;
				string prodName = string.Empty;
				string regOrg = string.Empty;
				string regOwner = string.Empty;
				string timezone = string.Empty;

				// Only processor 0's name is read and trimmed; a missing key leaves the field
				// empty, and a missing value leaves it null.
				RegistryKey proc = Registry.LocalMachine.OpenSubKey ( "HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0" );
				if ( proc != null )
				{
					processorStr = ( string ) proc.GetValue ( "ProcessorNameString" );
					if ( processorStr != null )
						processorStr = processorStr.Trim();
				}

				if ( ntKey != null )
				{
					// InstallDate is taken as seconds since 1 January 1970; 86400 gives 1970-01-02
					// 00:00:00 before the ToUniversalTime conversion and the ToString formatting.
					long iDate = ( ( int ) ntKey.GetValue ( "InstallDate" ) ) * TimeSpan.TicksPerSecond;
					DateTime epoch = new DateTime ( 1970, 1, 1 );
					long lDate = epoch.Ticks + iDate;
					DateTime unified = new DateTime ( lDate );
					unified = unified.ToUniversalTime();
					installDate = unified.ToString();

					// These values are cast to string, so a value stored with another type throws
					// and sends control to the catch, and no item is written.
					patchLevel = ( string ) ntKey.GetValue ( "CSDVersion" );
					currBuild = ( string ) ntKey.GetValue ( "CurrentBuildNumber" );
					procType = ( string ) ntKey.GetValue ( "CurrentType" );
					prodID = ( string ) ntKey.GetValue ( "ProductId" );
					prodName = ( string ) ntKey.GetValue ( "ProductName" );
					regOrg = ( string ) ntKey.GetValue ( "RegisteredOrganization" );
					regOwner = ( string ) ntKey.GetValue ( "RegisteredOwner" );
				}

				RegistryKey tz = Registry.LocalMachine.OpenSubKey ( "System\\CurrentControlSet\\Control\\TimeZoneInformation" );
				if ( tz != null )
				{
					// Only the standard-time name is recorded.
					timezone = ( string ) tz.GetValue ( "StandardName" );
				}

				// Reached only if every lookup above succeeded; the date field is GlobalTime's
				// string for the current local time.
				WriteSystemInfo (
					Environment.SystemDirectory, 
					Environment.MachineName, 
					Environment.WorkingSet.ToString(), 
					GetUptime(), 
					Environment.OSVersion.ToString(), 
					Dns.GetHostName(), 
					Framework.GlobalTime.GetGlobalTimeString( DateTime.Now ),
					Environment.UserName, 
					Environment.UserDomainName, 
					processorStr, 
					patchLevel, 
					currBuild, 
					procType, 
					prodID, 
					prodName, 
					regOrg, 
					regOwner, 
					installDate, 
					MAC, 
					timezone,
					writer );
			}
			catch ( Exception e )
			{
				// Errors are logged only, not passed to OnAuditIssue or rethrown, so Audit still
				// flushes whatever was written.
				log.Warn ( Foundation.Reflect.DescribeValue ( ntKey ) + Environment.NewLine + e.Message, e );
			}
			finally
			{
				// The container is closed only once its start tag is written. A failure before
				// StartContainer therefore does not raise a second exception here.
				if ( writer.WriteState == WriteState.Content || writer.WriteState == WriteState.Element )
					EndContainer ( writer );
			}
		}
		private void WriteSystemInfo ( string sysDir, string machine, string workingSet, string uptime, string os,
			string hostname, string date, string user, string domain, string processor, string patchLevel, 
			string buildNumber, string processorType, string productId, string productName, string regOrg, 
			string regOwner, string installDate, string MAC, string timeZone, XmlWriter writer )
		{
			// Each argument fills one SystemInfoItem field, and the item is serialized as one
			// element inside the container.
			Framework.SystemInfoItem systemitem = new Framework.SystemInfoItem();
			systemitem.directory = sysDir;
			systemitem.machine = machine;
			systemitem.workingSet = workingSet;
			systemitem.uptime = uptime;
			systemitem.OS = os;
			systemitem.hostname = hostname;
			systemitem.date = date;
			systemitem.user = user;
			systemitem.domain = domain;
			systemitem.processor = processor;
			systemitem.patchLevel = patchLevel;
			systemitem.buildNumber = buildNumber;
			systemitem.procType = processorType;
			systemitem.productID = productId;
			systemitem.productName = productName;
			systemitem.regOrg = regOrg;
			systemitem.regOwner = regOwner;
			systemitem.installDate = installDate;
			systemitem.MAC = MAC;
			systemitem.timezone = timeZone;
			
			xml.Serialize ( writer, systemitem );
		}
		#endregion
	}
}
