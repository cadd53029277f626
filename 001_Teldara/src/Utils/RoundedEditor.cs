using Xamarin.Forms;

namespace Teldara.Utils
{
	/// <summary>
	/// Adds no members. The distinct type lets platform rendering target these editors.
	/// </summary>
	public class RoundedEditor : Editor
	{
		public RoundedEditor()
		{
		}
	}
}
