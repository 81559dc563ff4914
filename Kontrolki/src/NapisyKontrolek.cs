/*
 * Static text lookup for controls: until Ustaw installs a translator, Napis returns its input
 * unchanged; after that, every call goes through the one shared translator, and Ustaw(null)
 * restores pass-through.
 */
namespace Kontrolki
{
    public static class NapisyKontrolek
    {
        private static INapisyKontrolek _tlumacz;

        public static string Napis(string napis)
        {
            if (_tlumacz == null)
            {
                return napis;
            }
            else
            {
                return _tlumacz.Napis(napis);
            }
        }

        public static void Ustaw(INapisyKontrolek tlumacz)
        {
            _tlumacz = tlumacz;
        }
    }
}
