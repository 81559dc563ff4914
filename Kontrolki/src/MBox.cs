/*
 * Thin static wrappers over the DevExpress XtraMessageBox that return the button the user chose;
 * PokazKomunikatBledu always shows an OK button, the Hand icon and a fixed caption.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Kontrolki
{
  public static class MBox
  {
    public static DialogResult Show(string p_strTresc)
    {
      return XtraMessageBox.Show(p_strTresc);
    }

    public static DialogResult Show(string p_strTekst, string p_strTytul, MessageBoxButtons p_buttons, MessageBoxIcon p_icon)
    {
      return XtraMessageBox.Show(p_strTekst, p_strTytul, p_buttons, p_icon);
    }

    public static DialogResult PokazKomunikatBledu(string pTrescKomunikatu)
    {
      return XtraMessageBox.Show(pTrescKomunikatu, "!*!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }
  }
}
