/*
 * DevExpress drop-down button shown with the standard Button toolbox icon.
 */
using System.Drawing;

namespace Kontrolki
{
  [ToolboxBitmap(typeof(System.Windows.Forms.Button))]
  public class DdDropDownButton : DevExpress.XtraEditors.DropDownButton
  {
    public DdDropDownButton()
    {
    }
  }
}
