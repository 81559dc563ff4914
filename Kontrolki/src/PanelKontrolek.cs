/*
 * DevExpress panel control subclass that adds no members or behaviour of its own.
 */
namespace Kontrolki
{
	public class PanelKontrolek : DevExpress.XtraEditors.PanelControl
	{
		public PanelKontrolek()
		{
		}
	}
}
