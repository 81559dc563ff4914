/*
 * A plain WinForms radio button subclass that adds no behavior of its own.
 */
using System.Windows.Forms;

namespace Kontrolki
{
  public class RbRadioButton : RadioButton
  {
  }
}
