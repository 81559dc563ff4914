/*
 * A VGridControl subclass adding nothing but the base control's toolbox icon.
 */
using System.Drawing;
using DevExpress.XtraVerticalGrid;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(VGridControl))]
    public class VgVerticalGrid : VGridControl
    {
        public VgVerticalGrid() : base()
        { }
    }
}
