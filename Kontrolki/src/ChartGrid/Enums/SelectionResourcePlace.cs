namespace Kontrolki.ChartGrid.Enums
{
    /// <summary>
    /// Tells which part of the chart was clicked.
    /// </summary>
    public enum SelectionResourcePlace
    {
        /// <summary>
        /// Metoda kliknieto w tło
        /// </summary>
        Day,

        /// <summary>
        /// Kliknieto nawodnicika
        /// </summary>
        Hour,

        /// <summary>
        /// Kliknieto w zarezerwowana wczesniej godzine
        /// </summary>
        Interval
    }
}
