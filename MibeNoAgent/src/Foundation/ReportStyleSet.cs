/*
 * A list of styles typed as ReportStyle, with a typed indexer and Add.
 */
namespace MibeNo.Foundation
{
	public class ReportStyleSet : StyleSet
	{
		public ReportStyleSet()
		{
		}

		public ReportStyle this[int index]
		{
			// The cast throws InvalidCastException if an item in the list is not a ReportStyle.
			get{return (ReportStyle)this.List[index];}
			set{this.List[index]=value;}
		}

		public void Add(ReportStyle value)
		{
			this.List.Add(value);
		}


	}
}
