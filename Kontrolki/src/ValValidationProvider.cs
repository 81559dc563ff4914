/*
 * Runs the standard DevExpress validation when focus leaves an editor, then clears Cancel so that
 * an invalid editor never keeps focus.
 */
namespace Kontrolki
{
  using System.ComponentModel;
  using System.Windows.Forms;
  using DevExpress.XtraEditors.DXErrorProvider;

  public class ValValidationProvider : DXValidationProvider
  {
    protected override void Validating(object sender, CancelEventArgs e)
    {
      base.Validating(sender, e);
      e.Cancel = false;
    }
  }
}
