/*
 * A check box with 15-point Tahoma, a fixed 250x52 size with auto-height off, and the checked and
 * unchecked images from the project resources drawn in place of the default glyph.
 */
using DevExpress.XtraEditors.Controls;
using System.Drawing;

namespace Kontrolki
{
  public class ChCheckBoxPOS : ChCheckBox
  {
    public ChCheckBoxPOS()
    {
      this.Properties.Appearance.Font = new Font("Tahoma", 15f);
      this.Properties.Appearance.Options.UseFont = true;
      this.Properties.AutoHeight = false;
      this.Properties.CheckStyle = CheckStyles.UserDefined;
      this.Properties.PictureChecked = (Image) Kontrolki.Properties.Resources.checked_48;
      this.Properties.PictureUnchecked = (Image) Kontrolki.Properties.Resources.unchecked_48;
      this.Size = new Size(250, 52);
    }
  }
}
