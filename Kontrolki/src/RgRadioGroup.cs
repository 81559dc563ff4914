/*
 * Subclasses the DevExpress radio group, and its Podlacz method replaces any existing bindings
 * with one binding of SelectedIndex to the given object's field.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(RadioButton))]
    public class RgRadioGroup : DevExpress.XtraEditors.RadioGroup
    {
        public void Podlacz(object Obiekt, string NazwaPola)
        {
            this.DataBindings.Clear();
            this.DataBindings.Add("SelectedIndex", Obiekt, NazwaPola);
        }

        public RgRadioGroup()
        {
        }
    }
}
