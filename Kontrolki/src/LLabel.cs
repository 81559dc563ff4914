/*
 * DevExpress label control shown with the Label toolbox icon, otherwise unchanged.
 */
using System.Drawing;

namespace Kontrolki
{
	[ToolboxBitmap(typeof(System.Windows.Forms.Label))]
	public class LLabel : DevExpress.XtraEditors.LabelControl
	{
		public LLabel()
		{
		}
	}
}
