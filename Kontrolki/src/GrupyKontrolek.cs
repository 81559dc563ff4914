/*
 * Subclasses the DevExpress group panel and adds only designer support: a components container is
 * created in InitializeComponent and disposed together with the control. The second constructor
 * registers the control in a container supplied by the designer before it initialises.
 */
using System.ComponentModel;

namespace Kontrolki
{
    public class GrupyKontrolek: DevExpress.XtraEditors.GroupControl
    {
        private IContainer components;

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
            //
            // GrupyKontrolek
            //
            this.components = new System.ComponentModel.Container();
        }

        public GrupyKontrolek()
        {
            InitializeComponent();
        }

        public GrupyKontrolek(IContainer container)
        {
            ///
            /// Wymagane dla obsługi projektanta Windows.Forms
            ///
            container.Add(this);

            InitializeComponent();
        }


    }
}
