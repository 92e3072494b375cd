/*
 * Turns type names into Type objects and those into instances built by Activator.CreateInstance
 * with no arguments. Names that fail to resolve are written to an error writer and skipped;
 * construction failures are logged, written, and then rethrown or replaced by null depending on
 * throwOnError.
 */
namespace MibeNo.Foundation
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Reflection;
	using log4net;

	public class TypeLoader
	{

		public TypeLoader()
		{
		}

		public static string[] GetTypeNames(ICollection types)
		{
			ArrayList tnames = new ArrayList();

			foreach (Type t in types)
			{
				tnames.Add(t.AssemblyQualifiedName);
			}

			// Passing typeof(string) makes ToArray return a real string[], so the cast succeeds.
			return (string[]) tnames.ToArray(typeof(string));
		}

		public static Type[] GetValidTypes(string[] typenames, TextWriter errors)
		{
			ArrayList types = new ArrayList();
			foreach (string typename in typenames)
			{
				try
				{
					// With true, a bad name throws, so it is reported and left out instead of
					// added as null.
					Type t = Type.GetType(typename, true);
					types.Add(t);
				}
				catch (Exception e)
				{
					errors.WriteLine(typename + ":" + e.ToString());
				}
			}

			return (Type[]) types.ToArray(typeof(Type));
		}


		public static object GetInstance(string typeName, bool throwOnError)
		{
			return GetInstance(typeName, Console.Error, throwOnError);
		}


		public static object GetInstance(string typeName,
			TextWriter errors, bool throwOnError)
		{
			// With throwOnError false an unknown name yields a null type, and the call below then
			// logs the failure and returns null.
			Type type = Type.GetType(typeName, throwOnError);
			
			return GetInstance(type, errors, throwOnError);
		}


		public static object GetInstance(Type type, bool throwOnError)
		{
			StringWriter messages = new StringWriter();
			try
			{
				return GetInstance(type, messages, throwOnError);
			}
			catch (Exception e)
			{
				// The wrapped exception's message is whatever the inner call wrote for the failed
				// type.
				string message = messages.ToString();
				throw new System.ApplicationException(message, e);
			}
		}


		public static object GetInstance(Type type,
			TextWriter errors, bool throwOnError)
		{
			
			try
			{
				if (log.IsDebugEnabled) log.DebugFormat("Creating instance of '{0}'",type);
				return Activator.CreateInstance(type);
			}
			catch (Exception e)
			{
				log.Error(type, e);
				errors.WriteLine(Convert.ToString(type) + ":" + e.ToString());
							
				if (throwOnError) throw;
				
				return null;
			}
		}


		public static Array GetInstancesOfCommonType(
			string[] typenames,
			Type commonType, bool throwOnError)
		{
			TextWriter tw = new StringWriter();
			return GetInstancesOfCommonType(typenames, commonType, tw, throwOnError);
		}


		public static Array GetInstancesOfCommonType(string[] typenames,
			Type commonType, TextWriter errors, bool throwOnError)
		{
			object[] theObjects = GetInstances(typenames, errors, throwOnError);
			if (theObjects == null || theObjects.Length == 0) return null;
			
			Array theSwitches = Array.CreateInstance(commonType, theObjects.Length);
			// Each element is cast to commonType during the copy; an instance of another type
			// makes Array.Copy throw.
			Array.Copy(theObjects, theSwitches, theObjects.Length);
			return theSwitches;
		}


		public static object[] GetInstances(string[] typenames)
		{
			return GetInstances(typenames, false);
		}


		public static object[] GetInstances(string[] typenames, bool throwOnError)
		{
			TextWriter tw = new StringWriter();
			return GetInstances(typenames, tw, throwOnError);
		}


		public static object[] GetInstances(
			string[] typenames, TextWriter errors, bool throwOnError)
		{
			Type[] types = GetValidTypes(typenames, errors);
			ArrayList instances = new ArrayList();

			foreach(Type type in types)
			{
				try
				{
					// Failed constructions with throwOnError false add null entries, so the result
					// length matches the resolved types, not the names.
					instances.Add(GetInstance(type, errors, throwOnError));
				}
				catch(Exception e)
				{
					errors.WriteLine (Convert.ToString(type) + ":" + e.ToString());
					if (throwOnError) throw;
				}
			}

			return (object[]) instances.ToArray(typeof(object));
		}

		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
	}
}
