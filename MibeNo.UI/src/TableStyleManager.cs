using System.Collections;
using MibeNo.Foundation;

namespace MibeNo.UI
{
	/// <summary>
	/// Gives each auditor of a platform the table style source its definition names, made once.
	/// </summary>
	public class TableStyleManager
	{
		private PlatformDefinition platform;
		private Hashtable sources = new Hashtable();

		public TableStyleManager(PlatformDefinition platform)
		{
			this.platform = platform;
		}

		public ITableStyleSource GetTableStyleSource(string auditorName)
		{
			ITableStyleSource source = (ITableStyleSource) sources[auditorName];
			if (source == null)
			{
				source = (ITableStyleSource) TypeLoader.GetInstance(
					platform.AuditorDefinitions[auditorName].StyleSourceType, true);
				sources[auditorName] = source;
			}
			return source;
		}
	}
}
