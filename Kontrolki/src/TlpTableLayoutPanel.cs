/*
 * A TableLayoutPanel subclass that adds no behaviour and uses the TableLayoutPanel toolbox icon.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(TableLayoutPanel))]
    public class TlpTableLayoutPanel : TableLayoutPanel
    {
        public TlpTableLayoutPanel()
        {
        }
    }
}
