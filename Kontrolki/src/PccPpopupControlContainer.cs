/*
 * A DevExpress PopupControlContainer subclass that adds nothing but a toolbox icon taken from
 * ContainerControl; its constructor is empty.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

using DevExpress;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;


namespace Kontrolki
{
    [ToolboxBitmap(typeof(ContainerControl))]
    public class PccPpopupControlContainer : PopupControlContainer
    {
        public PccPpopupControlContainer()
        {
        }
    }
}
