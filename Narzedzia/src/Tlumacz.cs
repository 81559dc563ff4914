/*
 * Forwards each lookup from the INapisyKontrolek interface unchanged to Napisy.Napis.
 */
using Kontrolki;

namespace Narzedzia
{
    public class Tlumacz : INapisyKontrolek
    {
        public string Napis(string napis)
        {
            return Napisy.Napis(napis);
        }
    }
}
