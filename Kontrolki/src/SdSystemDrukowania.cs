/*
 * A DevExpress PrintingSystem subclass with only a parameterless constructor and the
 * PrintingSystem toolbox bitmap. It adds no behaviour of its own.
 */
using DevExpress.XtraPrinting;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel.Design;
using System.CodeDom;
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace Kontrolki
{
    [ToolboxBitmap(typeof(PrintingSystem))]
    public class SdSystemDrukowania : PrintingSystem
    {
        public SdSystemDrukowania():base() { }
    }
}
