namespace Kontrolki.ChartGrid.Enums
{
    /// <summary>
    /// Tryb, w jakim kontrolka ChartGrid wykrywa nacisniecia rozmaitych przyciskow myszy i  wskaznika
    /// </summary>
    public enum ChartGridEditingMode
    {
        /// <summary>
        /// Wszystkie komenty wyswietlane jako normalne - zaden nie wyswietlany
        /// jako "rozciagajacy" sie
        /// </summary>
        None = 0,

        /// <summary>
        /// Wyswietlanie kazdego komentu jako jeden ciagly blok - jezeli jakis jest 
        /// zaznaczony, wyswietlany jest jako "przesuwajacy" sie w obrebie kontrolki
        /// ChartGrid
        /// </summary>
        Moving,

        /// <summary>
        /// Wyswietlanie kazdego komentu zaznaczonego - jako zaznaczonego zasobu
        /// wyswietlajace sie w kontrolce ChartGrid - jako "przesuwajacy" w gore
        /// sie komentarz
        /// </summary>
        MovingUp,

        /// <summary>
        /// Wyswietlanie kazdego komentu zaznaczonego - jako zaznaczonego zasobu 
        /// wyswietlajace sie w kontrolce ChartGrid - jako "przesuwajacy" w dol 
        /// sie komentarz
        /// </summary>
        MovingDown,

        /// <summary>
        /// Wyswietlanie kazdego komentu zaznaczonego - jako zaznaczonego zasobu 
        /// wyswietlajace sie w kontrolce ChartGrid - jako "rozciagajacy" sie w 
        /// lewo komentarz
        /// </summary>
        DrawOutLeft,

        /// <summary>
        /// Wyswietlanie kazdego komentu zaznaczonego - jako zaznaczonego zasobu 
        /// wyswietlajace sie w kontrolce ChartGrid - jako "rozciagajacy" sie w
        /// prawo komentarz
        /// </summary>
        DrawOutRight,
    }
}
