/*
 * Defines shared background colours for validation state: a light red for invalid input and white
 * for valid input.
 */
using System.Drawing;

namespace Kontrolki
{
    public static class KoloryDlaKontrolek
    {
        public static Color KolorNiepoprawnejWalidacji
        {
            get { return Color.FromArgb(255, 168, 179); }
        }
        public static Color KolorPoprawnejWalidacji
        {
            get { return Color.White; }
        }
    }
}
