/*
 * Walks chosen registry keys and writes each key and each of its values as a serialized
 * RegistryItem inside one XML container. Audit reads the "keys" and "subkeys" parameters into
 * fields, fills the hive table, runs WriteData, and then empties the table in a finally block, so
 * GetRegistryKey resolves names only during an audit. WriteData resolves each name and hands the
 * key to recurseRegistry. recurseRegistry writes a header entry, then the key's values, and then,
 * when recursion is on, each subkey depth-first. Failures on one key's values or on one subkey are
 * logged and reported through OnAuditIssue, and the walk continues; an IOException from a subkey
 * propagates out of Audit.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

using Microsoft.Win32;

using log4net;

namespace MibeNo.Auditing
{
	/// <summary>
	/// This class implements the Windows auditor for the 'registry' function.
	/// 
	/// @Layer: Utilities
	/// </summary>
	public class RegistryAuditor : AuditorBase
	{
		#region Private Members
		private static readonly ILog log = LogManager.GetLogger ( MethodBase.GetCurrentMethod().DeclaringType );
		private Foundation.Xml xml;
		/// <summary>
		/// Default roots; Audit resets the field to this same pair on every call without a "keys"
		/// parameter.
		/// </summary>
		private string[] keys = new string[] { "HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE" };
		/// <summary>
		/// Set on every Audit call from the "subkeys" parameter, so no setting carries over between
		/// audits.
		/// </summary>
		private bool recurse = true;
		/// <summary>
		/// Maps full hive names to their root keys; a SortedList, so GetRegistryKey tries hive
		/// names in sorted order. It is filled only between InitHives and FreeHives.
		/// </summary>
		private IDictionary registryHives = new SortedList();
		#endregion

		#region Constructor
		public RegistryAuditor () : base()
		{
			xml = new Foundation.Xml ( typeof ( Framework.RegistryItem ) );
		}
		#endregion

		#region Freeing and Initializing Registry Hives
		protected void InitHives()
		{
			// Only these seven full names are entries, so an abbreviation such as 'HKCU' finds no
			// hive and resolves to null.
			registryHives["HKEY_CLASSES_ROOT"] = Registry.ClassesRoot;
			registryHives["HKEY_CURRENT_CONFIG"] = Registry.CurrentConfig;
			registryHives["HKEY_CURRENT_USER"] = Registry.CurrentUser;
			registryHives["HKEY_DYN_DATA"] = Registry.DynData;
			registryHives["HKEY_LOCAL_MACHINE"] = Registry.LocalMachine;
			registryHives["HKEY_PERFORMANCE_DATA"] = Registry.PerformanceData;
			registryHives["HKEY_USERS"] = Registry.Users;
		}

		protected void FreeHives()
		{
			// Disposes every stored value that implements IDisposable, then empties the table so a
			// later lookup finds no hive.
			foreach ( object hive in registryHives.Values )
			{
				IDisposable disposable = hive as IDisposable;
				if ( disposable != null )
					disposable.Dispose();
			}
			registryHives.Clear();
		}
		#endregion

		protected override void DisposeManaged()
		{
			try
			{
				// Also runs on disposal so the table is emptied; the finally still runs base
				// cleanup if freeing throws.
				FreeHives();
			}
			finally
			{
				base.DisposeManaged ();
			}
		}
		#region AuditorBase Implementation
		/// <summary>
		/// Contains information that describes this audit function.
		/// </summary>
		public override Framework.AuditorInfo AuditorInfo
		{
			get
			{
				Framework.AuditorInfo retVal = new Framework.AuditorInfo ( 
					"w32registry", 
					GetType().AssemblyQualifiedName, 
					ContentType, 
					"RegistryList", 
					true, 
					new Framework.AuditorParameterInfo [] {} );
				
				Framework.AuditorParameterInfo keysparp = new Framework.AuditorParameterInfo();
				keysparp.Name = "keys";
				keysparp.Description = "A ;-separated list of keys to search.  (Example: 'HKEY_CURRENT_USER\\Software\\SomeApp')  To represent a ; in a key name use ';;'";
				keysparp.Type = "string";
				
				Framework.AuditorParameterInfo subkeysparp = new Framework.AuditorParameterInfo();
				subkeysparp.Name = "subkeys";
				subkeysparp.Description = "1 to recurse subkeys, 0 not to";
				subkeysparp.Type = "bool";
				
				return retVal;
			}
		}	
		public override void Audit ( Stream output, NameValueCollection parameters )
		{
			try
			{
				// The value is split on ';' with ';;' passed as the escape, so
				// 'HKEY_USERS;HKEY_CURRENT_USER\Software' yields two roots, walked in that order.
				if ( parameters[ "keys" ] != null )
				{
					this.keys = Foundation.CollectionUtils.ToStringArray ( 
						Foundation.CollectionUtils.Split ( parameters[ "keys" ], ";", ";;" ) );
				}
				else
					this.keys = new string[] { "HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE" };
				if ( parameters[ "subkeys" ] != null )
				{
					// Any value other than exactly "0" turns recursion on, so 'false' or an empty
					// string still recurses.
					this.recurse = ( parameters[ "subkeys" ] != "0" );
				}
				else
					this.recurse = true;
				
				// Hives must be loaded before WriteData because every key name is resolved through
				// the table; the finally empties it even when writing fails.
				InitHives();

				XmlWriter writer = base.GetXmlWriter ( output );
				WriteData ( writer );
				writer.Flush();
			}
			finally
			{
				FreeHives();
			}
		}
		#endregion
		
		/// <summary>
		/// Takes in a specified key and tries to pick out one of the hives it represents.
		/// (i.e. 'HKEY_CURRENT_USER' or 'HKCU')
		/// </summary>
		/// <param name="keyname">Registry Key.</param>
		/// <returns>A key that hangs off the top of one of the hives directly.</returns>
		protected virtual RegistryKey GetRegistryKey ( string keyname )
		{
			if ( keyname == null )
				return null;
			if ( keyname == String.Empty )
				return null;

			// A bare name such as 'HKEY_LOCAL_MACHINE' is looked up directly; an unknown bare name
			// gives null through the as cast.
			if ( keyname.IndexOf ( "\\" ) < 0 )
				return registryHives[ keyname ] as RegistryKey;

			foreach ( string hiveName in registryHives.Keys )
			{
				// The first hive name that prefixes keyname wins: for
				// 'HKEY_LOCAL_MACHINE\SOFTWARE\App' the recursive call yields the root, and the
				// text after the first backslash, 'SOFTWARE\App', is opened read-only.
				if ( keyname.StartsWith ( hiveName ) )
				{
					RegistryKey hive = GetRegistryKey ( hiveName );
					try
					{
						int hiveLength = keyname.IndexOf ( "\\" );
						string subkey = keyname.Substring ( hiveLength + 1 );
						
						RegistryKey foundKey = hive.OpenSubKey ( subkey, false );
						return foundKey;
					}
					finally
					{
						if ( hive != null )
							hive.Dispose();
					}
				}
			}
			
			// No hive prefix matched, so null is returned, and recurseRegistry logs it and skips
			// it.
			return null;
		}
		
		#region Registry iteration and recursion
		/// <summary>
		/// Writes the registry key and recurses into the subkeys.
		/// </summary>
		/// <param name="writer">The writer to which to write the keys.</param>
		protected virtual void WriteData ( XmlWriter writer )
		{
			try
			{
				StartContainer ( writer );
				foreach ( string keyname in keys )
				{
					log.Info ( keyname );
					// An unresolvable name yields null and is skipped by recurseRegistry, so one
					// bad entry does not stop the remaining keys.
					RegistryKey key = GetRegistryKey ( keyname );
					recurseRegistry ( key, writer );
				}
			}
			finally
			{
				EndContainer ( writer );
			}
		}

		protected virtual string GetTypeString ( object obj )
		{
			// Maps the type returned by GetValue back to a registry type name; other types fall
			// through to their type name, so a long gives 'Int64', and null gives an empty string.
			if ( obj is byte[] )
				return "REG_BINARY";
			if ( obj is string )
				return "REG_SZ";
			if ( obj is string[] )
				return "REG_MULTI_SZ";
			if ( obj is int )
				return "REG_DWORD";
			if ( obj == null )
				return string.Empty;

			return obj.GetType().Name;
		}

		protected virtual void WriteRegistryKeyValues ( RegistryKey key, XmlWriter writer )
		{
			try
			{
				if ( key.ValueCount > 0 )
				{
					string[] valueNames = key.GetValueNames();
					foreach ( string valueName in valueNames )
					{
						// Entries are named by the key path plus the value name, e.g.
						// 'HKEY_CURRENT_USER\Software\App\Version'; the unnamed default value
						// gives a trailing backslash.
						string valueKey = key.Name + "\\" + valueName;
						object regValue = key.GetValue ( valueName );
						// Each value is stored as bytes: binary as is, strings ASCII-encoded, a
						// DWORD via BitConverter in machine byte order (1 becomes 01 00 00 00 on
						// little-endian), and anything else as its DescribeObject text.
						string regType = GetTypeString ( regValue );
						
						// Handle binary
						if ( regValue is byte[] )
							WriteRegistryEntry ( valueKey, ( byte[] ) regValue, regType, writer );
						// We have to expand out multi-strings
						else if ( regValue is string[] )
						{
							// Elements are joined with two NUL characters before encoding, so
							// {"a","b"} becomes the bytes 61 00 00 62.
							string val = string.Join ( "\0\0", ( string[] ) regValue );
							WriteRegistryEntry ( valueKey, Encoding.ASCII.GetBytes ( val ), regType, writer );
						}
						else if ( regValue is string )
							WriteRegistryEntry ( valueKey, Encoding.ASCII.GetBytes ( ( string ) regValue ), regType, writer );
						else if ( regValue is int )
							WriteRegistryEntry ( valueKey, BitConverter.GetBytes ( ( int ) regValue ), regType, writer );
						else 
							WriteRegistryEntry ( valueKey, Encoding.ASCII.GetBytes ( Foundation.Reflect.DescribeObject ( regValue ) ), regType, writer );
					}
					valueNames = null;
				}
			}
			catch ( Exception e )
			{
				// A failure here abandons the rest of this key's values, but recurseRegistry still
				// walks its subkeys afterwards.
				log.Warn ( key, e );
				OnAuditIssue ( key, e );
			}
		}
		
		protected virtual void recurseRegistry ( RegistryKey key, XmlWriter writer )
		{
			if ( key == null )
			{
				log.Info ( "Null Registry Key" );
				return;
			}
			
			// A header entry with a null value precedes each key's values, and its type field
			// holds a count summary such as '(3 subkeys 2 values)'.
			WriteRegistryEntry ( key.Name, null, string.Format ( "({0} subkeys {1} values)", key.SubKeyCount, key.ValueCount ), writer );
			WriteRegistryKeyValues ( key, writer );
			// With recursion off, only the named keys and their own values are written.
			if ( recurse == false )
				return;

			// write the subkeys
			if ( key.SubKeyCount > 0 )
			{
				foreach ( string subKeyName in key.GetSubKeyNames() )
				{
					try
					{
						// Each subkey is opened read-only and disposed after its whole subtree is
						// written, so one handle per depth level stays open.
						RegistryKey subKey = key.OpenSubKey ( subKeyName );
						try
						{
							recurseRegistry ( subKey, writer );
						}
						finally
						{
							if ( subKey != null )
								subKey.Dispose();
						}
					}
					catch ( IOException )
					{
						// IOException is rethrown through every level and out of Audit, ending the
						// walk; any other error on one subkey is logged, and the loop moves on to
						// the next sibling.
						throw;
					}
					catch ( Exception e )
					{
						log.Warn ( key.Name, e );
						OnAuditIssue ( key, e );
					}
				}
			}
		}
		#endregion
		#region Writers
		/// <summary>
		/// Value is null for key header entries and holds the encoded bytes for values.
		/// </summary>
		protected virtual void WriteRegistryEntry ( string key, byte[] Value, string type, XmlWriter writer )
		{
			Framework.RegistryItem item = new Framework.RegistryItem();
			item.key = key;
			item.keyValue = Value;
			item.type = type;

			xml.Serialize ( writer, item );
		}
		#endregion
	}
}
