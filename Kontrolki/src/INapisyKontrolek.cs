/*
 * Contract mapping one string to another through Napis.
 */
namespace Kontrolki
{
    public interface  INapisyKontrolek
    {
        string Napis(string napis);
    }
}
