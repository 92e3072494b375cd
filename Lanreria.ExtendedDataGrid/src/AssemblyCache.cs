using System.Collections;
using System.Reflection;

namespace Lanreria.ExtendedDataGrid
{
	/// <summary>
	/// Simple cache for runtime compiled assemblies. Avoids DLL pollution.
	/// </summary>
	public class AssemblyCache
	{
		/// <summary>
		/// Keys are the item type name plus the expression text built in ExpressionEngine.Evaluate.
		/// Entries are never removed.
		/// </summary>
		static Hashtable assemblies = new Hashtable();

		/// <summary>
		/// Returns true if an assembly is in the cache.
		/// </summary>
		public static bool ContainsKey(string key) 
		{
			return assemblies.ContainsKey(key);
		}
		/// <summary>
		/// Adds an assembly to the cache.
		/// </summary>
		public static void Add(Assembly ass, string key) 
		{
			// Hashtable.Add throws on a duplicate key, so callers test ContainsKey first.
			assemblies.Add (key, ass);
		}

		/// <summary>
		/// Returns an assembly from the cache.
		/// </summary>
		public static Assembly GetAssembly(string key) 
		{
			return (Assembly)assemblies [key];
		}

		private AssemblyCache () 
		{
		}
	}
}
