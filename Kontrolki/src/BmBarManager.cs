/*
 * A DevExpress BarManager subclass that only adds a toolbox icon taken from Menu.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(Menu))]
    public class BmBarManager : DevExpress.XtraBars.BarManager
    {
        public BmBarManager()
        {  
        }
    }
}
