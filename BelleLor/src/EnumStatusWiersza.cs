namespace BelleLor
{
    /// <summary>
    /// Enum opisujący statusu zapisu w ostatnim oknie obserwacji (drugi krok procesowania bazy).
    /// Istniejacy = 1,
    /// Usuniety = 2,
    /// </summary>
    public enum EnumStatusWiersza
    {
        /// <summary>
        /// Numbering starts at 1, so 0 is not a valid status.
        /// </summary>
        Istniejacy = 1,
        Usuniety = 2,
    }
} 
