using System.Drawing;

namespace Kontrolki
{
    /// <summary>
    /// Check box kept as a separate type for the toolbox.
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.CheckBox))]
    public class ChCheckBox : DevExpress.XtraEditors.CheckEdit
    {
        public ChCheckBox()
        {
        }
    }
}
