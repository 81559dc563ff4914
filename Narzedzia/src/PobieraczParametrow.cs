/*
 * Implements IParametryKontrolek for the Kontrolki controls by reading values straight from
 * Parametry and DaneStale, so controls get settings without referencing those classes; every call
 * reads the current value.
 */
using Kontrolki;

namespace Narzedzia
{
    /// <summary>
    /// Klasa pomocnicza dla kontrolek, umozliwia pobranie określonych parametrów.
    /// </summary>
    public class PobieraczParametrow : IParametryKontrolek
    {
        #region IParametryKontrolek Members

        public int JezykKlawiaturyNumer()
        {
            return Parametry.JezykKlawiaturyEkranowej;
        }

        public bool CzyGrafikiNaPrzyciskach()
        {
 	        return Parametry.CzyGrafikiNaPrzyciskach;
        }

        public string FirmaNazwa1()
        {
            return Parametry.FirmaNazwa1;
        }

        public string FirmaNazwa2()
        {
            return Parametry.FirmaNazwa2;
        }

        public string FirmaNIP()
        {
            // Unlike the other getters, returns a label from Napisy.Napis("NIP"), a space and then
            // the number, not the bare number.
            return Napisy.Napis("NIP") + " " + Parametry.FirmaNIP;
        }

        public string MiejsceWystawieniaFaktur() { return Parametry.MiejsceWystawianiaFaktur; }

        public string WersjaProgramu() { return DaneStale.WersjaProgramu; }
        
        #endregion
    }
}
