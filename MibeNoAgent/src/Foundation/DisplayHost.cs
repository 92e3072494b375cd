/*
 * Plain Host subclass that adds only a public parameterless constructor.
 */
namespace MibeNo.Foundation {
	public class DisplayHost : Host {
		public DisplayHost() { }
	}
}
