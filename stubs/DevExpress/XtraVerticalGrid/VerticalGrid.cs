// Stand-in for DevExpress.XtraVerticalGrid (DevExpress WinForms): the project only derives from
// VGridControl, so it is a plain bordered panel.
using System.Windows.Forms;

namespace DevExpress.XtraVerticalGrid
{
    public class VGridControl : Panel
    {
        public VGridControl() { BorderStyle = BorderStyle.FixedSingle; }
    }
}
