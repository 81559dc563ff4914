namespace BelleLor
{

    /// <summary>
    /// Enum opisujący statusu zapisu w ostatnim oknie obserwacji (trzeci krok procesowania bazy).
    /// Brak = 0,
    /// Zapisano = 1,
    /// BladZapisu = 2,
    /// BladKluczaRekurencyjnego = 4, (wymagane wymuszenie powtórzenia)
    /// BladAktualizacjiStatusu = 5, (null w kolumnie komunikacja)
    /// RekordZmodyfikowany = 3, 
    /// </summary>
    public enum EnumStatusWysylki
    {
        /// <summary>
        /// Numeric values are not in declaration order of meaning. RekordZmodyfikowany is 3 and
        /// ZapisanoStatusOdroczony is 6. Keep the existing codes when adding members.
        /// </summary>
        Brak = 0,
        Zapisano = 1,
        BladZapisu = 2,
        RekordZmodyfikowany = 3,
        BladKluczaRekurencyjnego = 4,
        BladAktualizacjiStatusu = 5,
        ZapisanoStatusOdroczony = 6
    }
} 
