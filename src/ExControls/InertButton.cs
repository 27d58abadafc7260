using System.Windows.Forms;

namespace Melvanex.ExControls
{
	/// <summary>
	/// A small flat button that never takes the focus, for panel title bars.
	/// </summary>
	public class InertButton : Button
	{
		// ------------------------------------------------------------------------
		/// <summary>
		/// Clicks act, but the focus stays where it was.
		/// </summary>
		public InertButton()
		{
			SetStyle ( ControlStyles.Selectable, false );
		}
	}
}
