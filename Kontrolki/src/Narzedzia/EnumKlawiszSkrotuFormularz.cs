namespace Narzedzia
{
    /// <summary>
    /// Enum przechowujacy mozliwe do prypisania klawisze do przyspieszaczy w formularzach program
    /// </summary>
    public enum EnumKlawiszSkrotuFormularz
    {
        /// <summary>
        /// W rejestrze programu w polu klawiszy nie zostal dopuszczalny przysxpieszacz do formularza
        /// </summary>
        Brak = 0,
        /// <summary>
        /// Przypisanie przyspieszacza do formularza o przyspieszaczu 'Zapis'
        /// </summary>
        Zapis = 1,
        /// <summary>
        /// Przypisanie przyspieszacza do formularza o przyspieszaczu 'Zapis z wydrukiem'
        /// </summary>
        ZapisZWydrukiem = 2,
        /// <summary>
        /// Przypisanie przyspieszacza do formularza o przyspieszaczu 'Dodaj'
        /// </summary>
        Dodaj = 3,
        /// <summary>
        /// Przypisanie przyspieszacza do formularza o przyspieszaczu 'Zmien'
        /// </summary>
        Zmien = 4,
        /// <summary>
        /// Przypisanie przyspieszacza do formularza o przyspieszaczu 'Usun'
        /// </summary>
        Usun = 5,
        /// <summary>
        /// Przypisanie przyspieszacza do formularza o przyspieszaczu 'Drukuj'
        /// </summary>
        Drukuj = 6,
        /// <summary>
        /// Przypisanie przyspieszacza do formularza o przyspieszaczu 'Zamknij'
        /// </summary>
        Zamknij = 7,
        /// <summary>
        /// Przypisanie przyspieszacza do formularza o przyspieszaczu 'Podglad'
        /// </summary>
        Podglad = 8,
        /// <summary>
        /// Przypisanie przyspieszacza do formularza o przyspieszaczu 'Nastepny'
        /// </summary>
        Nastepny = 9,
        /// <summary>
        /// Przypisanie przyspieszacza do formularza o przyspieszaczu 'Poprzedni'
        /// </summary>
        Poprzedni = 10
    }
}
