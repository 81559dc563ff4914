namespace Kontrolki.ChartGrid.Enums
{
    /// <summary>
    /// Typ widoczności dla kontrolki ChartGrid
    /// </summary>
    public enum ChartGridVisibleType
    {
        /// <summary>
        /// Zasoby
        /// </summary>
        Resources = 1,
        /// <summary>
        /// Interwencje
        /// </summary>
        Intervention = 2,
        /// <summary>
        /// Pracownicy
        /// </summary>
        Employees = 3,
        /// <summary>
        /// Hotel
        /// </summary>
        Hotel = 4
    }
}
