using Xamarin.Forms;

namespace Teldara.Utils
{
	/// <summary>
	/// Adds no members. The distinct type lets platform rendering target these entries.
	/// </summary>
	public class RoundEntry : Entry
	{
		public RoundEntry()
		{
		}
	}
}
