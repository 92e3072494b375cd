/*
 * A style that carries a flag style set and a note image URL, both of which have defaults.
 */
namespace MibeNo.Foundation
{
	public class UIStyle : Style
	{
		public FlagStyleSet FlagStyleSet
		{
			get{return this.flagStyleSet;}
			set{this.flagStyleSet=value;}
		}

		public string NoteImageUrl
		{
			get{return this.noteImageUrl;}
			set{this.noteImageUrl=value;}
		}

		FlagStyleSet flagStyleSet = new FlagStyleSet();
		/// <summary>
		/// The default URL starts with an {appdir} token, kept here as literal text.
		/// </summary>
		string noteImageUrl = "{appdir}Resources/Note.gif";

		public UIStyle()
		{
		}

	}
}
