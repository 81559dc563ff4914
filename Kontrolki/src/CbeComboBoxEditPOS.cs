/*
 * Builds a larger, touch-sized variant of the combo box. It sets 15-point Tahoma in both the edit
 * box and the dropdown, 50-pixel dropdown rows, an extra 50-pixel glyph button with an image from
 * resources, empty null text and a fixed 450 by 52 size.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace Kontrolki
{
    public class CbeComboBoxEditPOS : CbeComboBoxEdit
    {
        public CbeComboBoxEditPOS()
        {
            base.Properties.Appearance.Font = new Font("Tahoma", 15F);
            base.Properties.Appearance.Options.UseFont = true;

            base.Properties.AppearanceDropDown.Font = new Font("Tahoma", 15F);
            base.Properties.AppearanceDropDown.Options.UseFont = true;

            base.Properties.DropDownItemHeight = 50;
            // With AutoHeight off, the 52-pixel height set below is kept instead of a height
            // derived from the font.
            base.Properties.AutoHeight = false;

            // AddRange appends this button to the Buttons collection rather than replacing it.
            base.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", 50, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Kontrolki.Properties.Resources.down_edited_48)});

            base.Properties.NullText = "";

            this.Size = new System.Drawing.Size(450, 52);
        }
    }
}
