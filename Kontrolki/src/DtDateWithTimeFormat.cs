/*
 * A DevExpress DateEdit whose parameterless constructor sets a DateTime mask of "g", the standard
 * general pattern of a short date plus short time in the current culture. Because the mask is also
 * the display format, both date and time are edited and shown. The components container exists
 * only so that Dispose can release it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Controls;

namespace Kontrolki
{
    public class DtDateWithTimeFormat : DevExpress.XtraEditors.DateEdit
    {
        private System.ComponentModel.IContainer components = null;

        public DtDateWithTimeFormat()
        {
            InitializeComponent();
            // dodatkow ustawieia z bloga
            // here we got some additional settings from blog
            Properties.Mask.MaskType = MaskType.DateTime;
            Properties.Mask.EditMask = "g";
            Properties.Mask.UseMaskAsDisplayFormat = true;
        }

        /// <summary>
        /// Adds the control to the container but skips the mask setup of the parameterless
        /// constructor, so controls made this way keep DateEdit's default format.
        /// </summary>
        public DtDateWithTimeFormat(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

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
            components = new System.ComponentModel.Container();
        }
    }
}
