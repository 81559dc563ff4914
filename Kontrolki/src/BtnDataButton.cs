/*
 * A button that holds its own dictionary of arbitrary values under string keys and never takes
 * focus. When the inherited m_bCzyUltraFlat flag is set, it uses the default look and feel and
 * paints with BackColor2 as its only back colour.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Kontrolki
{
    /// <summary>
    /// Przycisk z przechowywaniem danych.
    /// </summary>
    [System.Drawing.ToolboxBitmapAttribute(typeof(Button))]
    public class BtnDataButton : BtnButton
    {
        public BtnDataButton()
            : base()
        {
            Dane = new System.Collections.Generic.Dictionary<string, object>();
            this.AllowFocus = false;
            if (m_bCzyUltraFlat)
                this.LookAndFeel.UseDefaultLookAndFeel = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_bCzyUltraFlat && Appearance.BackColor != Appearance.BackColor2)
                Appearance.BackColor = Appearance.BackColor2;

            base.OnPaint(e);
        }

        /// <summary>
        /// Public field, created empty in the constructor. Callers write and read values by key,
        /// for example a result and a row number.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, object> Dane;
    }
}
