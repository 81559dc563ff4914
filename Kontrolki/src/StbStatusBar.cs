/*
 * A WinForms StatusBar subclass that only adds the StatusBar toolbox icon.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(StatusBar))]
    public class StbStatusBar : StatusBar
    {
        public StbStatusBar()
        {
        }
    }
}
