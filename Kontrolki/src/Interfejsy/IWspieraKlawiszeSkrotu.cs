namespace Kontrolki.Interfejsy
{
    /// <summary>
    /// Interfejs implementowany przez wszystkie kontrolki obsługujące klawisze skrótu.
    /// Jeżeli dana konrolka jest skonfigurowana, to centralny/inny objekt ugości ją o wciśnięte klawisze skrótu.
    /// </summary>
    public interface IWspieraKlawiszeSkrotu
    {
        /// <summary>
        /// Metoda zwraca informacje czy obsługa klawiszy skrótu jest włączona, czy wyłączona.
        /// W przypadku wyłączonej obsługa klawiszy skrótu, objekt nie będzie ugoszczony klawiszami skrótu, ani nie nastąpi
        /// wywołanie metody ObsluzKlawiszSkrotu.
        /// </summary>
        /// <returns>Informacja czy obsługa klawiszy skrótu jest włączona(TRUE), czy wyłączona(FALSE).</returns>
        bool ObslugaKlawiszySkrotuWlaczona();
        /// <summary>
        /// Metoda obsługująca klawisz skrótu.
        /// </summary>
        /// <param name="e">Argumenty nadsyłane przez Windows z eventu wciśnięcia klawisza.</param>
        void ObsluzKlawiszSkrotu(System.Windows.Forms.KeyEventArgs e);
    }
}
