/*
 * Error provider subclass that adds only a toolbox icon to the base.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Kontrolki
{
	[ToolboxBitmap(typeof(CheckBox))]
	public class EpErrorProvider : ErrorProvider
	{
		public EpErrorProvider() {}
	}
}
