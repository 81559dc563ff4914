using System;

namespace Kontrolki.ChartGrid.EventArguments
{
    /// <summary>
    /// Komponent argumentow chartGridControl.ScrollBarChanged.
    /// </summary>
    public class ChartGridScrollBarChanged: EventArgs
    {
        #region Pola

        /// <summary>
        /// Both values are fixed at construction, so each handler sees the scroll state as it was
        /// when the event was raised.
        /// </summary>
        private readonly bool _isMinimum;
        private readonly int _maxValue;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Tworzy wlasciwe argumenty dla metod przyjmujacych ChartGridScrollBarChangedHandler
        /// </summary>
        /// <param name="isMinimum"></param>
        /// <param name="maxValue"></param>
        public ChartGridScrollBarChanged(bool isMinimum, int maxValue)
        {
            _isMinimum = isMinimum;
            _maxValue = maxValue;
        }

        #endregion

        #region Publiczne

        /// <summary>
        /// Zwraca maksymalna liczbe widocznych kolumn.
        /// </summary>
        public int MaxValue
        {
            get { return _maxValue; }
        }

        /// <summary>
        /// Zwraca czy poczatkowa widoczna kolumna.
        /// </summary>
        public bool IsMinimum
        {
            get { return _isMinimum; }
        }

        #endregion
    }
}
