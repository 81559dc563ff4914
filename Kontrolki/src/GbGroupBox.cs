/*
 * DevExpress group control shown with the GroupBox toolbox icon, otherwise unchanged.
 */
using System.Drawing;
namespace Kontrolki 
{
  [ToolboxBitmap(typeof(System.Windows.Forms.GroupBox))]
  public class GbGroupBox : DevExpress.XtraEditors.GroupControl
  {
    public GbGroupBox()
    {
    }
  }
}
