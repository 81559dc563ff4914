/*
 * Holds a mutable pair of background and font colours for a chart grid item. Both are set through
 * the constructor and can then be changed one at a time through the properties.
 */
using System.Drawing;

namespace Kontrolki.ChartGrid.Components
{
    public class ChartGridAppearance
    {
        private Color _backColor;
        private Color _foreColor;

        /// <summary>
        /// The arguments come in the order background, then font, which is the reverse of the order
        /// of the assignments below.
        /// </summary>
        public ChartGridAppearance(Color backColor, Color foreColor)
        {
            _foreColor = foreColor;
            _backColor = backColor;
        }
        /// <summary>
        /// Kolor przypisany do zdarzenia (tło)
        /// </summary>
        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }
        /// <summary>
        /// Kolor przypisany do zdarzenia (czcionka)
        /// </summary>
        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; }
        }
    }
}
