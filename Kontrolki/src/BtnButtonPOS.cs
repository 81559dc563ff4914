/*
 * Sets up a DevExpress button's look once, at construction: a flat LightSteelBlue fill when the
 * inherited m_bCzyUltraFlat flag is set, otherwise a vertical white-to-LightSteelBlue gradient
 * under its own Office2003 style; both cases wrap text and turn off drag-and-drop.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace Kontrolki
{
    /// <summary>
    /// Kontrolka przycisku POS
    /// </summary>
    [ToolboxBitmap(typeof(Button))]
    public class BtnButtonPOS : BtnDataButton
    {
        /// <summary>
        /// konstruktor
        /// </summary>
        public BtnButtonPOS()
        {
            if (m_bCzyUltraFlat)
            {
                this.Appearance.BackColor = Color.LightSteelBlue;
            }
            else
            {
                this.Appearance.BackColor = Color.White;
                this.Appearance.BackColor2 = Color.LightSteelBlue;

                this.LookAndFeel.Style = LookAndFeelStyle.Office2003;
                // Turning off the default look and feel lets this button keep the Office2003 style
                // instead of following the application-wide one.
                this.LookAndFeel.UseDefaultLookAndFeel = false;

                this.Appearance.Options.UseBackColor = true;
                this.Appearance.GradientMode = LinearGradientMode.Vertical;
            }

            this.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            this.AllowDrop = false;
        }
    }
}
