/*
 * DevExpress PanelControl that adds only a toolbox icon taken from the WinForms Panel.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(Panel))]
    public class PanPanel : PanelControl
    {
        public PanPanel()
        {
        }
    }
}
