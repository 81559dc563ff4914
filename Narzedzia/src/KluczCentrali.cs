/*
 * Divides the number by DaneStale.DC3 using integer division, then subtracts DaneStale.DC1.
 */
namespace Narzedzia
{
    public static class KluczCentrali
    {

        public static int PodajWynik(int p_iNumer)
        {
            int iTmp = p_iNumer / DaneStale.DC3;
            iTmp -= DaneStale.DC1;
            return iTmp;
        }

    }
}
