/*
 * A DevExpress scheduler ViewSelector subclass that adds only its toolbox icon.
 */
using DevExpress.XtraScheduler.UI;
using System.Drawing;

namespace Kontrolki
{
  [ToolboxBitmap(typeof (ViewSelector))]
  public class WyborWidokuKalendarza : ViewSelector
  {
    public WyborWidokuKalendarza()
    {
    }
  }
}
