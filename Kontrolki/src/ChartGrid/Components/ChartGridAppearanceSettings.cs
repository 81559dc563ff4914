using DevExpress.Utils;
using System.Drawing;

namespace Kontrolki.ChartGrid.Components
{
    /// <summary>
    /// Holds the booking chart's colours, mostly back and fore pairs for each reservation state.
    /// Every colour starts as Color.Empty until it is set.
    /// </summary>
    public class ChartGridAppearanceSettings
    {
        private Color _kolorAwarii;
        /// <summary>
        /// Kolor awarii
        /// </summary>
        public Color KolorAwarii
        {
            get { return _kolorAwarii; }
            set { _kolorAwarii = value; }
        }

        private Color _singleReservationWithoutConfirmBackColor;
        /// <summary>
        /// Kolor tła bez potwierdzenia
        /// </summary>
        public Color SingleReservationWithoutConfirmBackColor
        {
            get { return _singleReservationWithoutConfirmBackColor; }
            set { _singleReservationWithoutConfirmBackColor = value; }
        }

        private Color _singleReservationWithoutConfirmForeColor;
        /// <summary>
        /// Kolor czcionki bez potwierdzenia
        /// </summary>
        public Color SingleReservationWithoutConfirmForeColor
        {
            get { return _singleReservationWithoutConfirmForeColor; }
            set { _singleReservationWithoutConfirmForeColor = value; }
        }

        private Color _singleReservationWithConfirmBackColor;
        /// <summary>
        /// Kolor tła z potwierdzeniem
        /// </summary>
        public Color SingleReservationWithConfirmBackColor
        {
            get { return _singleReservationWithConfirmBackColor; }
            set { _singleReservationWithConfirmBackColor = value; }
        }

        private Color _singleReservationWithConfirmForeColor;
        /// <summary>
        /// Kolor czcionki z potwierdzeniem
        /// </summary>
        public Color SingleReservationWithConfirmForeColor
        {
            get { return _singleReservationWithConfirmForeColor; }
            set { _singleReservationWithConfirmForeColor = value; }
        }

        private Color _singleReservationBlockedBackColor;
        /// <summary>
        /// Kolor tła blokady
        /// </summary>
        public Color SingleReservationBlockedBackColor
        {
            get { return _singleReservationBlockedBackColor; }
            set { _singleReservationBlockedBackColor = value; }
        }

        private Color _singleReservationBlockedForeColor;
        /// <summary>
        /// Kolor czcionki blokady
        /// </summary>
        public Color SingleReservationBlockedForeColor
        {
            get { return _singleReservationBlockedForeColor; }
            set { _singleReservationBlockedForeColor = value; }
        }

        private Color _groupReservationWithoutConfirmBackColor;
        /// <summary>
        /// Kolor tła rezerwacji grupowej bez potwierdzenia
        /// </summary>
        public Color GroupReservationWithoutConfirmBackColor
        {
            get { return _groupReservationWithoutConfirmBackColor; }
            set { _groupReservationWithoutConfirmBackColor = value; }
        }

        private Color _groupReservationWithoutConfirmForeColor;
        /// <summary>
        /// Kolor czcionki rezerwacji grupowej bez potwierdzenia
        /// </summary>
        public Color GroupReservationWithoutConfirmForeColor
        {
            get { return _groupReservationWithoutConfirmForeColor; }
            set { _groupReservationWithoutConfirmForeColor = value; }
        }

        private Color _groupReservationWithConfirmBackColor;
        /// <summary>
        /// Kolor tła rezerwacji grupowej z potwierdzeniem
        /// </summary>
        public Color GroupReservationWithConfirmBackColor
        {
            get { return _groupReservationWithConfirmBackColor; }
            set { _groupReservationWithConfirmBackColor = value; }
        }

        private Color _groupReservationWithConfirmForeColor;
        /// <summary>
        /// Kolor czcionki rezerwacji grupowej z potwierdzeniem
        /// </summary>
        public Color GroupReservationWithConfirmForeColor
        {
            get { return _groupReservationWithConfirmForeColor; }
            set { _groupReservationWithConfirmForeColor = value; }
        }

        private Color _groupReservationBlockedBackColor;
        /// <summary>
        /// Kolor tła blokady rezerwacji grupowej
        /// </summary>
        public Color GroupReservationBlockedBackColor
        {
            get { return _groupReservationBlockedBackColor; }
            set { _groupReservationBlockedBackColor = value; }
        }

        private Color _groupReservationBlockedForeColor;
        /// <summary>
        /// Kolor czcionki blokady rezerwacji grupowej
        /// </summary>
        public Color GroupReservationBlockedForeColor
        {
            get { return _groupReservationBlockedForeColor; }
            set { _groupReservationBlockedForeColor = value; }
        }

        /// <summary>
        /// Back colour for the check-in state.
        /// </summary>
        private Color _checkInBackColor;
        /// <summary>
        /// Kolor tła za zajętości wykwaterowania
        /// </summary>
        public Color CheckInBackColor
        {
            get { return _checkInBackColor; }
            set { _checkInBackColor = value; }
        }

        /// <summary>
        /// Fore colour paired with CheckInBackColor.
        /// </summary>
        private Color _checkInForeColor;
        /// <summary>
        /// Kolor czcionki za zajętości wykwaterowania
        /// </summary>
        public Color CheckInForeColor
        {
            get { return _checkInForeColor; }
            set { _checkInForeColor = value; }
        }

        private Color _curosorColor;
        /// <summary>
        /// Kolor kursora
        /// </summary>
        public Color CursorColor
        {
            get { return _curosorColor; }
            set { _curosorColor = value; }
        }

        private Color _weekendDaysColor;
        /// <summary>
        /// Kolor tła dla weekendu
        /// </summary>
        public Color WeekendDaysColor
        {
            get { return _weekendDaysColor; }
            set { _weekendDaysColor = value; }
        }

        private Color _resourceGridBackColor;
        /// <summary>
        /// Kolor tła zasobów
        /// </summary>
        public Color ResourceGridBackColor
        {
            get { return _resourceGridBackColor; }
            set { _resourceGridBackColor = value; }
        }

        private Color _resourceGridForeColor;
        /// <summary>
        /// Kolor czcionki zasobów
        /// </summary>
        public Color ResourceGridForeColor
        {
            get { return _resourceGridForeColor; }
            set { _resourceGridForeColor = value; }
        }

        /// <summary>
        /// The field name is spelled correctly, but the public property keeps its own spelling.
        /// </summary>
        private Color _verticalSeparatorColor;
        /// <summary>
        /// Kolor pionowego separatora
        /// </summary>
        public Color VerticatSpearatorColor
        {
            get { return _verticalSeparatorColor; }
            set { _verticalSeparatorColor = value; }
        }

        private Color _editResourceBackColor;
        /// <summary>
        /// Kolor tła edytowalnego zasobu
        /// </summary>
        public Color EditResourceBackColor
        {
            get { return _editResourceBackColor; }
            set { _editResourceBackColor = value; }
        }

        private Color _editResourceForeColor;
        /// <summary>
        /// Koler czcionki edytowalnego zasobu
        /// </summary>
        public Color EditResourceForeColor
        {
            get { return _editResourceForeColor; }
            set { _editResourceForeColor = value; }
        }

        /// <summary>
        /// First colour of the selection.
        /// </summary>
        private Color _selectionFirstColor;
        /// <summary>
        /// Kolor górnego narożnika zaznaczenia
        /// </summary>
        public Color SelectionFirstColor
        {
            get { return _selectionFirstColor; }
            set { _selectionFirstColor = value; }
        }

        /// <summary>
        /// Second colour of the selection, used with SelectionFirstColor.
        /// </summary>
        private Color _selectionSecondColor;
        /// <summary>
        /// Kolor dolnego narożnika zaznaczenia
        /// </summary>
        public Color SelectionSecondColor
        {
            get { return _selectionSecondColor; }
            set { _selectionSecondColor = value; }
        }

        /// <summary>
        /// Back colour for reservations held in the archive.
        /// </summary>
        private Color _archiveReservationBackColor;
        /// <summary>
        /// Kolor tła dla rezerwacji ze zrzutu do archiwum
        /// </summary>
        public Color ArchiveReservationBackColor
        {
            get { return _archiveReservationBackColor; }
            set { _archiveReservationBackColor = value; }
        }

        /// <summary>
        /// Fore colour for reservations held in the archive.
        /// </summary>
        private Color _archiveReservationForeColor;
        /// <summary>
        /// Kolor czcionki dla rezerwacji ze zrzutu do archiwum
        /// </summary>
        public Color ArchiveReservationForeColor
        {
            get { return _archiveReservationForeColor; }
            set { _archiveReservationForeColor = value; }
        }

    }
}
