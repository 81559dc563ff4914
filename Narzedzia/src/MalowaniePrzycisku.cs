/*
 * Switches a BtnButton between a highlighted look and its normal look by setting its DevExpress
 * appearance directly. Each call overwrites what the other one set.
 */
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.LookAndFeel;
using Kontrolki;

namespace Narzedzia
{
    /// <summary>
    /// Klasa do bólu prosta i banalna. Celowo dodana, by nie trzeba było zmieniać przycisków wszędzie
    /// wystarczy wywołać metodę w danym przycisku.
    /// </summary>
    public class MalowaniePrzycisku
    {
        /// <summary>
        /// Turns off the default skin and enables the custom back colour, so the vertical gradient
        /// from WhiteSmoke to Coral is drawn. While the default skin is in use, it would override
        /// these colours.
        /// </summary>
        public static void ZaznaczPrzycisk(BtnButton Przycisk)
        {
            Przycisk.Appearance.BackColor = Color.WhiteSmoke;
            Przycisk.Appearance.BackColor2 = Color.Coral;
            Przycisk.LookAndFeel.Style = LookAndFeelStyle.Flat;
            Przycisk.LookAndFeel.UseDefaultLookAndFeel = false;
            Przycisk.Appearance.Options.UseBackColor = true;
            Przycisk.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
        }
        /// <summary>
        /// Restores the default skin and stops using the custom back colour, so the colours set
        /// here stay stored but are not drawn.
        /// </summary>
        public static void OdznaczPrzycisk(BtnButton Przycisk)
        {
            Przycisk.Appearance.BackColor = Color.White;
            Przycisk.Appearance.BackColor2 = Color.FromKnownColor(KnownColor.ButtonFace);
            Przycisk.LookAndFeel.Style = LookAndFeelStyle.Flat;
            Przycisk.LookAndFeel.UseDefaultLookAndFeel = true;
            Przycisk.Appearance.Options.UseBackColor = false;
            Przycisk.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
        }

    }
}
