/*
 * Settings source for controls: keyboard language, button graphics, company details, invoice place
 * and program version.
 */
namespace Kontrolki
{
    public interface IParametryKontrolek
    {
        int JezykKlawiaturyNumer();
        bool CzyGrafikiNaPrzyciskach();
        string FirmaNazwa1();
        string FirmaNazwa2();
        string FirmaNIP();
        string MiejsceWystawieniaFaktur();
        string WersjaProgramu();
    }
}
