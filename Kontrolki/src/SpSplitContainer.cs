/*
 * Subclasses the DevExpress split container with no added behaviour beyond its toolbox image
 * attribute.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(DevExpress.XtraEditors.SplitContainerControl))]
    public class SpSplitContainer : DevExpress.XtraEditors.SplitContainerControl
    {


        public SpSplitContainer()
            : base()
        {
        }
    }
}
