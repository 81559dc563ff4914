using System.Drawing;

namespace Kontrolki
{
    /// <summary>
    /// Date box kept as a separate type for the toolbox.
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.DateTimePicker))]
    public class DtDateBox : DevExpress.XtraEditors.DateEdit
    {
        public DtDateBox()
        {
        }
    }
}
