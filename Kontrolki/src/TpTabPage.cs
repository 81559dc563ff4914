/*
 * A DevExpress XtraTabPage subclass with a parameterless constructor and a toolbox bitmap, adding
 * no behaviour.
 */
using DevExpress.XtraTab;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;
namespace Kontrolki
{
    [ToolboxBitmap(typeof(TabControl))]
    public class TpTabPage : XtraTabPage
    {
        public TpTabPage():base() { }
    }
}
