/*
 * Extends the DevExpress tabbed MDI manager to paint BackImage in the non-client area while no MDI
 * pages are open. Whenever any page exists, or no image is set, painting is left entirely to the
 * base class.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using System.Drawing;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(TableLayoutPanel))]
    public class TmdimTabbedMdiManager : DevExpress.XtraTabbedMdi.XtraTabbedMdiManager
    {
       
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {

            this.components = new System.ComponentModel.Container();
        }

        public TmdimTabbedMdiManager()
        {
        }

        public TmdimTabbedMdiManager(IContainer container)
            : base(container)
        {
        }
        private IContainer components;

        private Image _backImage;

        /// <summary>
        /// Setting the image does not trigger a repaint; it appears on the next non-client paint.
        /// </summary>
        public Image BackImage
        {
            get { return _backImage; }
            set { _backImage = value; }
        }

        protected override void DrawNC(DXPaintEventArgs e)
        {
            if (Pages.Count > 0 || _backImage == null)
            {
                base.DrawNC(e);
                return;
            }

            // The image is drawn at natural size at the fixed offset 100,100, and base drawing is
            // skipped in this case.
            e.Graphics.DrawImage(_backImage, new Point(100, 100));
        }

    }
}
