/*
 * Holds the settings for one report style: stylesheet path, resource source and destination
 * folders, output extension, namespace URI, flag styles and named parameters. Every value is
 * exposed through read-write properties.
 */
namespace MibeNo.Foundation
{
	public class ReportStyle : Style
	{
		string namespaceUri;
		string stylesheetPath;
		string stylesheetResourceSourceDir;
		string stylesheetResourceDestDir;
		string outputFileExtension;
		FlagStyleSet flagStyles = new FlagStyleSet();
		XmlSerializableStringDictionary parameters = new XmlSerializableStringDictionary();

		/// <summary>
		/// Any extra DictionaryEntry arguments become the Parameters entries. If none are passed,
		/// Entries gets an empty array.
		/// </summary>
		public ReportStyle(int displayOrder, string displayName, string stylesheetPath, string resourceSourceDir, string resourceDestDir, string outputFileExtension, FlagStyleSet flagStyles, string namespaceUri, params System.Collections.DictionaryEntry[] parameters)
			: base(displayOrder, displayName)
		{
			this.stylesheetPath = stylesheetPath;
			this.stylesheetResourceSourceDir = resourceSourceDir;
			this.stylesheetResourceDestDir = resourceDestDir;
			this.outputFileExtension = outputFileExtension;
			this.namespaceUri = namespaceUri;
			this.parameters.Entries = parameters;
			// Replaces the FlagStyleSet created by the field initializer with the caller's value,
			// which may be null.
			this.flagStyles = flagStyles;
		}

		/// <summary>
		/// Leaves every string setting null. FlagStyles and Parameters keep the empty instances
		/// from their field initializers.
		/// </summary>
		public ReportStyle()
		{
		}

		public FlagStyleSet FlagStyles
		{
			get{return this.flagStyles;}
			set{this.flagStyles=value;}
		}

		public string NamespaceUri
		{
			get{return this.namespaceUri;}
			set{this.namespaceUri=value;}
		}

		public XmlSerializableStringDictionary Parameters
		{
			get {return this.parameters; } 
			set { this.parameters = value; }
		}

		public string StylesheetPath
		{
			get{return this.stylesheetPath;}
			set{this.stylesheetPath=value;}
		}

		public string StylesheetResourceSourceDir
		{
			get{return this.stylesheetResourceSourceDir;}
			set{this.stylesheetResourceSourceDir=value;}
		}

		public string StylesheetResourceDestDir
		{
			get{return this.stylesheetResourceDestDir;}
			set{this.stylesheetResourceDestDir=value;}
		}
          

		public string OutputFileExtension
		{
			get{return this.outputFileExtension;}
			set{this.outputFileExtension=value;}
		}

		/// <summary>
		/// Hands the text description to Reflect.DescribeObject instead of building it here.
		/// </summary>
		public override string ToString()
		{
			return Reflect.DescribeObject(this);
		}

	}
}
