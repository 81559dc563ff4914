/*
 * Picture editor meant to live inside a StylesContainerControl. It draws through a
 * StyleEditPainter tinted with the current skin's Highlight colour, and it tells the container
 * when it gains focus. It asks the container to close on a left double-click or the Enter key.
 * Outside such a container these calls do nothing.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;

using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace Kontrolki
{ 
    internal class StyleEdit: PictureEdit {
        StyleEditPainter painter;

        /// <summary>
        /// The painter is built on first use and then kept, so a later skin change does not update
        /// its colour.
        /// </summary>
        protected override BaseControlPainter Painter {
            get {
                if(painter == null) {
                    painter = new StyleEditPainter(CommonSkins.GetSkin(LookAndFeel).Colors["Highlight"]);
                }
                return painter;
            }
        }
        protected override void Dispose(bool disposing) {
            // The base is disposed before the painter, and any exception from either is swallowed.
            try{
                base.Dispose (disposing);
                if(disposing && painter != null) {
                    painter.Dispose();
                    painter = null;
                }
            }
            catch{}
        }
        protected override void OnGotFocus(EventArgs e) {
            base.OnGotFocus(e);
            StylesContainerControl container = Parent as StylesContainerControl;
            if(container != null) container.OnFocusChanged();
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e) {
            if(e.Button == MouseButtons.Left) {
                CloseContainer();
                return;
            }
            base.OnMouseDoubleClick(e);
        }
        protected override void OnKeyDown(KeyEventArgs e) {
            // Enter is consumed here and never reaches the base key handling.
            if(e.KeyCode == Keys.Return) {
                CloseContainer();
                return;
            }
            base.OnKeyDown(e);
        }
        void CloseContainer() {
            StylesContainerControl container = Parent as StylesContainerControl;
            if(container != null) container.RaiseNeedClose();
        }
    }
}
