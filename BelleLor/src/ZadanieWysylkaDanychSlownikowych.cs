
/*
 * Fixes, for the inherited data-sending task, which configured server each kind of table is read
 * from and written to. Dictionary tables go from the local server to the remote one, and
 * transactional tables go the other way.
 */
namespace BelleLor
{
    /// <summary>
    /// odpowiada za wysyłkę danych słownikowych z dowolnej bazy na inną bazę
    /// </summary>
    public class ZadanieWysylkaDanychSlownikowych : ZadanieWysylkaDanych
    {
        public ZadanieWysylkaDanychSlownikowych(TorroVex.KonfiguracjaSerwera p_konfiguracjaSerwerLokalny, TorroVex.KonfiguracjaSerwera p_konfiguracjaSerwerZdalny)
            : base(p_konfiguracjaSerwerLokalny,p_konfiguracjaSerwerZdalny)
        {
        }

        protected override IPolaczenieDoBazy mPodajSerwerZrodlowyTabeleSlownikowe()
        {
            return this.m_serwerLokalny;
        }

        protected override IPolaczenieDoBazy mPodajSerwerDocelowyTabeleSlownikowe()
        {
            return this.m_serwerZdalny;
        }

        /// <summary>
        /// The transactional pair mirrors the dictionary pair; if both pairs return the same
        /// servers, the two kinds of table flow the same way.
        /// </summary>
        protected override IPolaczenieDoBazy mPodajSerwerZrodlowyTabeleTransakcyjne()
        {
            return this.m_serwerZdalny;
        }

        protected override IPolaczenieDoBazy mPodajSerwerDocelowyTabeleTransakcyjne()
        {
            return this.m_serwerLokalny;
        }

        public override string ToString()
        {
            return global::Narzedzia.Napisy.Napis("Wysyłka danych słownikowych");
        }
    }
}
