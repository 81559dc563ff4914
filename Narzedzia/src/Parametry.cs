/*
 * Holds process-wide configuration as static properties of one static class, so any code in the
 * program can read a setting without passing an object around. Most properties are a plain getter
 * and setter over a private static field declared at the end of the class, and that field's
 * initializer supplies the value seen before anything is assigned. A few getters compute their
 * result instead. Some give way to a named semaphore read through Semafory or to a file in the
 * program's startup directory; some fall back to a default or to a related property when the
 * stored value is zero or too short; some combine several fields. Every reader therefore sees
 * whatever any caller last assigned, and results depend on the order in which setters run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Narzedzia
{
  /// <summary>
  /// Parametry ze zmiennej PAR
  /// Zmianna PAR bêdzie niewidoczna gdy¿ wszystkie jej pola bêdêdziej statyczne
  /// w ten sposób dostêp do pól PAR bêdzie mo¿liwy bez przekazywania przez parametr zmiennej PAR 
  /// </summary>
  public static class Parametry
  {
    /// <summary>
    /// The hotel day bounds have no initializer, so each starts at 0 and stays 0 until
    /// PAR_PoczatekDobyHotelowej or PAR_KoniecDobyHotelowej assigns it. They sit apart from the
    /// field block at the end of the class but behave like every other backing field, and no
    /// ordering between start and end is enforced here.
    /// </summary>
    private static int m_iPoczatekDobyHotelowej;
    private static int m_iKoniecDobyHotelowej;

    /// <summary>
    /// Standardowa wysokosc kontrolki, semafor StandardowaWysokoscKontrolki ma pierwszenstwo
    /// </summary>
    public static int PAR_StandardowaWysokoscKontrolki
    {
      // The semaphore wins on every read. When Semafory._CzySemafor reports
      // StandardowaWysokoscKontrolki, its text from Semafory._WartoscSemafora goes through
      // Convert.ToInt32, so "32" yields 32, while non-numeric text makes Convert throw
      // FormatException out of this getter. Nothing is cached, so each read asks Semafory again.
      // Without the semaphore the stored field is returned, which is 26 from its initializer
      // unless a setter changed it.
      get
      {
        if (Semafory._CzySemafor("StandardowaWysokoscKontrolki"))
          return Convert.ToInt32(Semafory._WartoscSemafora("StandardowaWysokoscKontrolki"));
        return m_iPAR_StandardowaWysokoscKontrolki;
      }
      // Assigning changes only the fallback. While the semaphore exists, the assigned value is
      // never returned.
      set { m_iPAR_StandardowaWysokoscKontrolki = value; }
    }

    /// <summary>
    /// Nazwy na wyswietlaczu, gdy nie ustawione to 1 lub wartosc semafora NazwyNaWyswietlaczu
    /// </summary>
    public static byte PAR_NazwyNaWyswietlaczu
    {
      get
      {
        // Zero means the value is not resolved yet. The lookup below runs on the first read and
        // again on any later read that still finds 0; once the field holds a non-zero byte, it is
        // returned without asking Semafory.
        if (m_byPAR_NazwyNaWyswietlaczu == 0)
        {
          // Writing 1 before the semaphore check makes 1 the result, and the cached value, when no
          // NazwyNaWyswietlaczu semaphore exists.
          m_byPAR_NazwyNaWyswietlaczu = 1;
          if (Semafory._CzySemafor("NazwyNaWyswietlaczu"))
          {
            string strWartosc = Semafory._WartoscSemafora("NazwyNaWyswietlaczu");
            // TryParse writes straight into the cached field and replaces the 1 written above. "3"
            // gives 3 and is kept. Text that is not a byte, such as "abc" or "300", leaves 0
            // there, so that read returns 0 and the next read repeats the whole lookup.
            byte.TryParse(strWartosc, out m_byPAR_NazwyNaWyswietlaczu);
          }
        }
        return m_byPAR_NazwyNaWyswietlaczu;
      }
      // Assigning a non-zero byte fixes the result and skips the semaphore from then on. Assigning
      // 0 makes the next read resolve the value again.
      set { m_byPAR_NazwyNaWyswietlaczu = value; }
    }

    /// <summary>
    /// Plain stored value with no range check; it reads 0 from its initializer until assigned. The
    /// simple get/set pairs that follow work the same way over their own m_ fields, with starting
    /// values in the field block at the end of the class.
    /// </summary>
    public static int SSPIDSejfu
    {
      get { return m_SSPIDSejfu; }
      set { m_SSPIDSejfu = value; }
    }

    /// <summary>
    /// The boolean switches in this run all start false, so whatever they gate stays off until
    /// configuration assigns true.
    /// </summary>
    public static bool CzyHotelWieloobiektowy
    {
      get { return m_CzyHotelWieloobiektowy; }
      set { m_CzyHotelWieloobiektowy = value; }
    }

    public static bool CzySaSystemyRezerwacjiInternetowej
    {
      get { return m_CzySaSystemyRezerwacjiInternetowej; }
      set { m_CzySaSystemyRezerwacjiInternetowej = value; }
    }

    public static bool CzyDuzaBazaKlientow
    {
      get { return m_bCzyDuzaBazaKlientow; }
      set { m_bCzyDuzaBazaKlientow = value; }
    }

    /// <summary>
    /// Separate from CzySerwisCentral further down, which reads its own field. Assigning one of
    /// them does not change the other.
    /// </summary>
    public static bool CzyMamySerwisCentral
    {
      get { return m_CzyMamySerwisCentral; }
      set { m_CzyMamySerwisCentral = value; }
    }

    public static bool PAR_CzyWydrukOlapBezKolorow
    {
      get { return m_bPAR_CzyWydrukOlapBezKolorow; }
      set { m_bPAR_CzyWydrukOlapBezKolorow = value; }
    }

    /// <summary>
    /// The type code and the connection string are stored independently. A non-zero type paired
    /// with an empty connection string is accepted here as it stands.
    /// </summary>
    public static byte PAR_TypSystemuPrzywolawczego
    {
      get { return m_byPAR_TypSystemuPrzywolawczego; }
      set { m_byPAR_TypSystemuPrzywolawczego = value; }
    }

    public static string PAR_PolaczenieSystemuPrzywolawczego
    {
      get { return m_strPAR_PolaczenieSystemuPrzywolawczego; }
      set { m_strPAR_PolaczenieSystemuPrzywolawczego = value; }
    }

    /// <summary>
    /// Starts at 1 rather than 0, so a reader that never receives configuration already sees 1.
    /// </summary>
    public static byte PAR_TypNaglowkaEkranuRachunku
    {
      get { return m_byPAR_TypNaglowkaEkranuRachunku; }
      set { m_byPAR_TypNaglowkaEkranuRachunku = value; }
    }

    /// <summary>
    /// Defaults to 4. As a byte it holds 0 to 255, and the setter accepts any of those values
    /// without a check.
    /// </summary>
    public static byte PAR_MaksymalnyPodzialPizzy
    {
      get { return m_byPAR_MaksymalnyPodzialPizzy; }
      set { m_byPAR_MaksymalnyPodzialPizzy = value; }
    }

    /// <summary>
    /// The production-order location id and the central-database switch are separate settings.
    /// Neither property reads the other.
    /// </summary>
    public static int LOKIDSkladaniaZamowienProdukcji
    {
      get { return m_LOKIDSkladaniaZamowienProdukcji; }
      set { m_LOKIDSkladaniaZamowienProdukcji = value; }
    }

    public static bool CzyZamowieniaProdukcjiNaBazieCentralnej
    {
      get { return m_CzyZamowieniaProdukcjiNaBazieCentralnej; }
      set { m_CzyZamowieniaProdukcjiNaBazieCentralnej = value; }
    }

    /// <summary>
    /// The climate-fee article id, the starting day and the hotel-day switch start at 0, 0 and
    /// false. They are stored without cross-checks between them.
    /// </summary>
    public static int ARTIDOplataKlimatyczna
    {
      get { return m_ARTIDOplataKlimatyczna; }
      set { m_ARTIDOplataKlimatyczna = value; }
    }

    public static int OdJakiegoDniaNaliczamyOplateKlimatyczna
    {
      get { return m_OdJakiegoDniaNaliczamyOplateKlimatyczna; }
      set { m_OdJakiegoDniaNaliczamyOplateKlimatyczna = value; }
    }

    public static bool CzyOplataKlimatycznaOdDobyHotelowej
    {
      get { return m_CzyOplataKlimatycznaOdDobyHotelowej; }
      set { m_CzyOplataKlimatycznaOdDobyHotelowej = value; }
    }

    /// <summary>
    /// Both transfer modes start at 1, not 0, so the unconfigured case already selects mode 1 for
    /// fetching and for sending.
    /// </summary>
    public static byte SposobPobieraniaTransferow
    {
      get { return m_SposobPobieraniaTransferow; }
      set { m_SposobPobieraniaTransferow = value; }
    }

    public static byte SposobWysylaniaTransferow
    {
      get { return m_SposobWysylaniaTransferow; }
      set { m_SposobWysylaniaTransferow = value; }
    }

    public static bool PAR_CzyKontrolowacPoprawnoscNIP
    {
      get { return m_bPAR_CzyKontrolowacPoprawnoscNIP; }
      set { m_bPAR_CzyKontrolowacPoprawnoscNIP = value; }
    }

    /// <summary>
    /// The public name differs from its backing field, m_iPAR_ZGZIDDomyslna. Search for the field
    /// name when tracing where this default group is stored; it starts at 0.
    /// </summary>
    public static int DomyslnaGrupaZywieniowa
    {
      get { return m_iPAR_ZGZIDDomyslna; }
      set { m_iPAR_ZGZIDDomyslna = value; }
    }

    /// <summary>
    /// Starts true, unlike most switches here, so it stays on unless configuration turns it off.
    /// </summary>
    public static bool CzyZawartosciNaKlawiszach
    {
      get { return m_bCzyZawartosciNaKlawiszach; }
      set { m_bCzyZawartosciNaKlawiszach = value; }
    }

    public static bool CzyKontrolaSchodkaPodatkowego
    {
      get { return m_CzyKontrolaSchodkaPodatkowego; }
      set { m_CzyKontrolaSchodkaPodatkowego = value; }
    }

    public static bool PAR_CzyKoniecznaGrupaDokumentow
    {
      get { return m_bPAR_CzyKoniecznaGrupaDokumentow; }
      set { m_bPAR_CzyKoniecznaGrupaDokumentow = value; }
    }

    /// <summary>
    /// Byte id used for the hotel, starting at 0. It is independent of TORIDSzybkiejSprzedazy,
    /// which has its own field.
    /// </summary>
    public static byte TORIDDomyslnyDlaHotelu
    {
      get { return m_TORIDDomyslnyDlaHotelu; }
      set { m_TORIDDomyslnyDlaHotelu = value; }
    }

    public static bool PAR_CzyZamowieniaOpoznioneGenerowacNatychmiast
    {
      get { return m_bPAR_CzyZamowieniaOpoznioneGenerowacNatychmiast; }
      set { m_bPAR_CzyZamowieniaOpoznioneGenerowacNatychmiast = value; }
    }

    /// <summary>
    /// The postal, commune, county and province parts start as empty strings, not null. Readers can
    /// test Length without a null check unless a caller assigns null.
    /// </summary>
    public static string PAR_FirmaPoczta
    {
      get { return m_PAR_FirmaPoczta; }
      set { m_PAR_FirmaPoczta = value; }
    }

    public static string PAR_FirmaGmina
    {
      get { return m_PAR_FirmaGmina; }
      set { m_PAR_FirmaGmina = value; }
    }

    public static string PAR_FirmaPowiat
    {
      get { return m_PAR_FirmaPowiat; }
      set { m_PAR_FirmaPowiat = value; }
    }

    public static string PAR_FirmaWojewodztwo
    {
      get { return m_PAR_FirmaWojewodztwo; }
      set { m_PAR_FirmaWojewodztwo = value; }
    }

    /// <summary>
    /// The twelve month switches all start false and are set one by one. CzyObiektCaloroczny below
    /// reads their fields directly, not these properties.
    /// </summary>
    public static bool CzyPracujeWStyczniu
    {
      get { return m_CzyPracujeWStyczniu; }
      set { m_CzyPracujeWStyczniu = value; }
    }

    public static bool CzyPracujeWLutym
    {
      get { return m_CzyPracujeWLutym; }
      set { m_CzyPracujeWLutym = value; }
    }

    public static bool CzyPracujeWMarcu
    {
      get { return m_CzyPracujeWMarcu; }
      set { m_CzyPracujeWMarcu = value; }
    }

    public static bool CzyPracujeWKwietniu
    {
      get { return m_CzyPracujeWKwietniu; }
      set { m_CzyPracujeWKwietniu = value; }
    }

    public static bool CzyPracujeWMaju
    {
      get { return m_CzyPracujeWMaju; }
      set { m_CzyPracujeWMaju = value; }
    }

    public static bool CzyPracujeWCzerwcu
    {
      get { return m_CzyPracujeWCzerwcu; }
      set { m_CzyPracujeWCzerwcu = value; }
    }

    public static bool CzyPracujeWLipcu
    {
      get { return m_CzyPracujeWLipcu; }
      set { m_CzyPracujeWLipcu = value; }
    }

    public static bool CzyPracujeWSierpniu
    {
      get { return m_CzyPracujeWSierpniu; }
      set { m_CzyPracujeWSierpniu = value; }
    }

    public static bool CzyPracujeWeWrzesniu
    {
      get { return m_CzyPracujeWeWrzesniu; }
      set { m_CzyPracujeWeWrzesniu = value; }
    }

    public static bool CzyPracujeWPazdzierniku
    {
      get { return m_CzyPracujeWPazdzierniku; }
      set { m_CzyPracujeWPazdzierniku = value; }
    }

    public static bool CzyPracujeWListopadzie
    {
      get { return m_CzyPracujeWListopadzie; }
      set { m_CzyPracujeWListopadzie = value; }
    }

    public static bool CzyPracujeWGrudniu
    {
      get { return m_CzyPracujeWGrudniu; }
      set { m_CzyPracujeWGrudniu = value; }
    }

    /// <summary>
    /// Czy obiekt pracuje we wszystkich miesiacach
    /// </summary>
    public static bool CzyObiektCaloroczny
    {
      get
      {
        // True only when all twelve month fields are true. With the initial all-false state, or
        // with any single month false (for example every month except February), the result is
        // false. There is no setter, so the only way to change the result is to set the months.
        return m_CzyPracujeWGrudniu && m_CzyPracujeWListopadzie && m_CzyPracujeWPazdzierniku &&
          m_CzyPracujeWeWrzesniu && m_CzyPracujeWSierpniu && m_CzyPracujeWLipcu &&
          m_CzyPracujeWCzerwcu && m_CzyPracujeWMaju && m_CzyPracujeWKwietniu &&
          m_CzyPracujeWMarcu && m_CzyPracujeWLutym && m_CzyPracujeWStyczniu;
      }
    }

    /// <summary>
    /// The four outlet counts are bytes starting at 0, so the type limits each to 0 through 255.
    /// </summary>
    public static byte PAR_iloscRestauracji
    {
      get { return m_PAR_iloscRestauracji; }
      set { m_PAR_iloscRestauracji = value; }
    }

    public static byte PAR_IloscBarow
    {
      get { return m_PAR_IloscBarow; }
      set { m_PAR_IloscBarow = value; }
    }

    public static byte PAR_IloscStolowek
    {
      get { return m_PAR_IloscStolowek; }
      set { m_PAR_IloscStolowek = value; }
    }

    public static byte PAR_IloscPunktowGastronomicznych
    {
      get { return m_PAR_IloscPunktowGastronomicznych; }
      set { m_PAR_IloscPunktowGastronomicznych = value; }
    }

    /// <summary>
    /// Plain int ids starting at 0. Nothing here looks them up or checks that they exist.
    /// </summary>
    public static int PAR_ROBID
    {
      get { return m_PAR_ROBID; }
      set { m_PAR_ROBID = value; }
    }

    public static int PAR_KOHID
    {
      get { return m_PAR_KOHID; }
      set { m_PAR_KOHID = value; }
    }

    public static bool PAR_CzyObiektSwiadczyUslugiHotelowe
    {
      get { return m_PAR_CzyObiektSwiadczyUslugiHotelowe; }
      set { m_PAR_CzyObiektSwiadczyUslugiHotelowe = value; }
    }

    /// <summary>
    /// Category and kind start as empty strings and are stored as given.
    /// </summary>
    public static string KategoriaObiektu
    {
      get { return m_KategoriaObiektu; }
      set { m_KategoriaObiektu = value; }
    }

    public static string RodzajObiektu
    {
      get { return m_RodzajObiektu; }
      set { m_RodzajObiektu = value; }
    }

    /// <summary>
    /// The prefix range starts as 21 to 29 from the initializers. The two ends are separate
    /// properties, and nothing here keeps Od no greater than Do.
    /// </summary>
    public static short PAR_PrefiksWazonegoKoduKreskowegoOd
    {
      get { return m_shoPAR_PrefiksWazonegoKoduKreskowegoOd; }
      set { m_shoPAR_PrefiksWazonegoKoduKreskowegoOd = value; }
    }

    public static short PAR_PrefiksWazonegoKoduKreskowegoDo
    {
      get { return m_shoPAR_PrefiksWazonegoKoduKreskowegoDo; }
      set { m_shoPAR_PrefiksWazonegoKoduKreskowegoDo = value; }
    }

    /// <summary>
    /// The SPA-resources and hotel-resources switches are independent and both false until
    /// assigned.
    /// </summary>
    public static bool CzyZdefiniowanoZasobySPA
    {
      get { return m_czyZdefiniowanoZasobySPA; }
      set { m_czyZdefiniowanoZasobySPA = value; }
    }

    public static bool CzyZdefiniowanoZasobyHotelowe
    {
      get { return m_czyZdefiniowanoZasobyHotelowe; }
      set { m_czyZdefiniowanoZasobyHotelowe = value; }
    }

    public static byte PAR_SAUIDZewnetrznySystemHotelowyDlaSPA
    {
      get { return m_PAR_SAUIDZewnetrznySystemHotelowyDlaSPA; }
      set { m_PAR_SAUIDZewnetrznySystemHotelowyDlaSPA = value; }
    }

    public static int PAR_KONIDWzorKontrahentaZewnetrznegoHotelu
    {
      get { return m_PAR_KONIDWzorKontrahentaZewnetrznegoHotelu; }
      set { m_PAR_KONIDWzorKontrahentaZewnetrznegoHotelu = value; }
    }

    public static bool PAR_CzyBilansowacDokumentKOPrzyZapisie
    {
      get { return m_bPAR_CzyBilansowacDokumentKOPrzyZapisie; }
      set { m_bPAR_CzyBilansowacDokumentKOPrzyZapisie = value; }
    }

    /// <summary>
    /// Defaults to 1, like PAR_PorzadekSkladnikowZestawuPoBonowaniu below, so both modes are
    /// already chosen before any configuration runs.
    /// </summary>
    public static byte PAR_SposobDzialaniaPrzyBrakuSalda
    {
      get { return m_byPAR_SposobDzialaniaPrzyBrakuSalda; }
      set { m_byPAR_SposobDzialaniaPrzyBrakuSalda = value; }
    }

    public static bool PAR_CzyIgnorowacWymuszenieTZR
    {
      get { return m_bPAR_CzyIgnorowacWymuszenieTZR; }
      set { m_bPAR_CzyIgnorowacWymuszenieTZR = value; }
    }

    public static bool PAR_CzyOpisyDoKuchniDlaSkladnikowZestawow
    {
      get { return m_bPAR_CzyOpisyDoKuchniDlaSkladnikowZestawow; }
      set { m_bPAR_CzyOpisyDoKuchniDlaSkladnikowZestawow = value; }
    }

    public static byte PAR_PorzadekSkladnikowZestawuPoBonowaniu
    {
      get { return m_byPAR_PorzadekSkladnikowZestawuPoBonowaniu; }
      set { m_byPAR_PorzadekSkladnikowZestawuPoBonowaniu = value; }
    }

    /// <summary>
    /// The default payment-form id for zero bills and the switch that enables charging them are
    /// separate values. The id stays 0 until assigned, even when the switch is true.
    /// </summary>
    public static byte FPLIDDomyslnaDlaRachunkowZerowychWHotelu
    {
      get { return m_FPLIDDomyslnaDlaRachunkowZerowychWHotelu; }
      set { m_FPLIDDomyslnaDlaRachunkowZerowychWHotelu = value; }
    }

    public static bool CzyNaliczacRachunkiZeroweWHotelu
    {
      get { return m_CzyNaliczacRachunkiZeroweWHotelu; }
      set { m_CzyNaliczacRachunkiZeroweWHotelu = value; }
    }

    public static bool CzyUzywamyZdefiniowanychOpakowan
    {
      get { return m_bCzyUzywamyZdefiniowanychOpakowan; }
      set { m_bCzyUzywamyZdefiniowanychOpakowan = value; }
    }

    public static int PAR_ARTIDArtykulKorekty
    {
      get { return m_iPAR_ARTIDArtykulKorekty; }
      set { m_iPAR_ARTIDArtykulKorekty = value; }
    }

    public static bool PAR_CzyUkrywacCenyKatalogoweWPOS
    {
      get { return m_bPAR_CzyUkrywacCenyKatalogoweWPOS; }
      set { m_bPAR_CzyUkrywacCenyKatalogoweWPOS = value; }
    }

    public static bool PAR_CzyPOSPytaOStanCentrale
    {
      get { return m_bPAR_CzyPOSPytaOStanCentrale; }
      set { m_bPAR_CzyPOSPytaOStanCentrale = value; }
    }

    /// <summary>
    /// The four central-connection parts start as String.Empty and are stored exactly as given.
    /// This class does not assemble them into a connection string.
    /// </summary>
    public static string PAR_PolaczenieZCentralaSerwer
    {
      get { return m_strPAR_PolaczenieZCentralaSerwer; }
      set { m_strPAR_PolaczenieZCentralaSerwer = value; }
    }

    public static string PAR_PolaczenieZCentralaBaza
    {
      get { return m_strPAR_PolaczenieZCentralaBaza; }
      set { m_strPAR_PolaczenieZCentralaBaza = value; }
    }

    public static string PAR_PolaczenieZCentralaLogin
    {
      get { return m_strPAR_PolaczenieZCentralaLogin; }
      set { m_strPAR_PolaczenieZCentralaLogin = value; }
    }

    public static string PAR_PolaczenieZCentralaHaslo
    {
      get { return m_strPAR_PolaczenieZCentralaHaslo; }
      set { m_strPAR_PolaczenieZCentralaHaslo = value; }
    }

    /// <summary>
    /// Starts at 1, one of the few ints here that does not start at 0. The unit is not fixed by
    /// this class.
    /// </summary>
    public static int PAR_InterwalOdbieraniaParagonow
    {
      get { return m_iPAR_InterwalOdbieraniaParagonow; }
      set { m_iPAR_InterwalOdbieraniaParagonow = value; }
    }

    /// <summary>
    /// The three licence category ids start at 0 and are independent of each other.
    /// </summary>
    public static int PAR_KATIDKoncesjiAlkoholuNiskie
    {
      get { return m_iPAR_KATIDKoncesjiAlkoholuNiskie; }
      set { m_iPAR_KATIDKoncesjiAlkoholuNiskie = value; }
    }

    public static int PAR_KATIDKoncesjiAlkoholuSrednie
    {
      get { return m_iPAR_KATIDKoncesjiAlkoholuSrednie; }
      set { m_iPAR_KATIDKoncesjiAlkoholuSrednie = value; }
    }

    public static int PAR_KATIDKoncesjiAlkoholuWysokie
    {
      get { return m_iPAR_KATIDKoncesjiAlkoholuWysokie; }
      set { m_iPAR_KATIDKoncesjiAlkoholuWysokie = value; }
    }

    /// <summary>
    /// Rodzaj KDS, przy semaforze FastFood zawsze 2
    /// </summary>
    public static byte PAR_RodzajKDS
    {
      // The FastFood semaphore overrides the stored value on every read and returns 2, whatever
      // was assigned. Without that semaphore the field is returned, which is 1 by default.
      // Semafory is asked on each read, so the result can change while the program runs.
      get
      {
        if (Semafory._CzySemafor("FastFood"))
          return 2;
        return m_byPAR_RodzajKDS;
      }
      // Assigning stores the value even while FastFood is present. The value becomes visible only
      // once a read no longer finds that semaphore.
      set { m_byPAR_RodzajKDS = value; }
    }

    public static string PAR_DomyslnyAdresDlaSprzedazyBezAdresu
    {
      get { return m_strPAR_DomyslnyAdresDlaSprzedazyBezAdresu; }
      set { m_strPAR_DomyslnyAdresDlaSprzedazyBezAdresu = value; }
    }

    public static bool PAR_CzyPrzeniescKaseNaNowaZmiane
    {
      get { return m_bPAR_CzyPrzeniescKaseNaNowaZmiane; }
      set { m_bPAR_CzyPrzeniescKaseNaNowaZmiane = value; }
    }

    /// <summary>
    /// Byte count starting at 0, so no delay applies until assigned.
    /// </summary>
    public static byte DomyslnaIloscDniOpoznieniaECR
    {
      get { return m_DomyslnaIloscDniOpoznieniaECR; }
      set { m_DomyslnaIloscDniOpoznieniaECR = value; }
    }

    /// <summary>
    /// Returns one of the two fields declared at the top of the class, which reads 0 until
    /// assigned.
    /// </summary>
    public static int PAR_PoczatekDobyHotelowej
    {
      get { return m_iPoczatekDobyHotelowej; }
      set { m_iPoczatekDobyHotelowej = value; }
    }

    public static int PAR_KoniecDobyHotelowej
    {
      get { return m_iKoniecDobyHotelowej; }
      set { m_iKoniecDobyHotelowej = value; }
    }

    /// <summary>
    /// Starts as a fixed absolute Windows path rather than an empty string, so readers get a folder
    /// even when nothing is configured.
    /// </summary>
    public static string PAR_KatalogProgramuSerwisowegoZamkow
    {
      get { return m_KatalogProgramuSerwisowegoZamkow; }
      set { m_KatalogProgramuSerwisowegoZamkow = value; }
    }

    /// <summary>
    /// Starts at 3 and is stored as given.
    /// </summary>
    public static byte PAR_DomyslnyInterwalRezerwacjiStolikow
    {
      get { return m_byPAR_DomyslnyInterwalRezerwacjiStolikow; }
      set { m_byPAR_DomyslnyInterwalRezerwacjiStolikow = value; }
    }

    public static bool CzyKolorowacDostawy
    {
      get { return m_CzyKolorowacDostawy; }
      set { m_CzyKolorowacDostawy = value; }
    }

    /// <summary>
    /// The closing mode starts at 1, and so does PAR_RodzajListyBonowania below, so both have a
    /// non-zero choice before configuration.
    /// </summary>
    public static byte PAR_ZamkniecieZmianyBezRozliczenia
    {
      get { return m_byPAR_ZamkniecieZmianyBezRozliczenia; }
      set { m_byPAR_ZamkniecieZmianyBezRozliczenia = value; }
    }

    public static byte PAR_FPLIDResztyZBonow
    {
      get { return m_byPAR_FPLIDResztyZBonow; }
      set { m_byPAR_FPLIDResztyZBonow = value; }
    }

    public static int PAR_RodzajListyBonowania
    {
      get { return m_iPAR_RodzajListyBonowania; }
      set { m_iPAR_RodzajListyBonowania = value; }
    }

    public static bool PAR_CzyKolorowacKolejnoscPodawania
    {
      get { return m_bPAR_CzyKolorowacKolejnoscPodawania; }
      set { m_bPAR_CzyKolorowacKolejnoscPodawania = value; }
    }

    /// <summary>
    /// The four switches for what a bill button shows start as: service date on, opening date off,
    /// operator on, bill number on. Each is read separately.
    /// </summary>
    public static bool PAR_CzyDataObslugiNaPrzyciskuRachunku
    {
      get { return m_bPAR_CzyDataObslugiNaPrzyciskuRachunku; }
      set { m_bPAR_CzyDataObslugiNaPrzyciskuRachunku = value; }
    }

    public static bool PAR_CzyDataOtwarciaNaPrzyciskuRachunku
    {
      get { return m_bPAR_CzyDataOtwarciaNaPrzyciskuRachunku; }
      set { m_bPAR_CzyDataOtwarciaNaPrzyciskuRachunku = value; }
    }

    public static bool PAR_CzyOperatorNaPrzyciskuRachunku
    {
      get { return m_bPAR_CzyOperatorNaPrzyciskuRachunku; }
      set { m_bPAR_CzyOperatorNaPrzyciskuRachunku = value; }
    }

    public static bool PAR_CzyNrRachunkuNaPrzyciskuRachunku
    {
      get { return m_bPAR_CzyNrRachunkuNaPrzyciskuRachunku; }
      set { m_bPAR_CzyNrRachunkuNaPrzyciskuRachunku = value; }
    }

    public static bool PAR_CzyUkrywacSkladnikiZestawuPoBonowaniu
    {
      get { return m_bPAR_CzyUkrywacSkladnikiZestawuPoBonowaniu; }
      set { m_bPAR_CzyUkrywacSkladnikiZestawuPoBonowaniu = value; }
    }

    public static bool PAR_CzyUruchamiacPierwszyPrzyciskBonowania
    {
      get { return m_bPAR_CzyUruchamiacPierwszyPrzyciskBonowania; }
      set { m_bPAR_CzyUruchamiacPierwszyPrzyciskBonowania = value; }
    }

    public static bool PAR_CzyZerowacGarmazerkePrzyZamknieciuZmiany
    {
      get { return m_bPAR_CzyZerowacGarmazerkePrzyZamknieciuZmiany; }
      set { m_bPAR_CzyZerowacGarmazerkePrzyZamknieciuZmiany = value; }
    }

    /// <summary>
    /// Both values start at 0. Nothing here gives 0 any special meaning.
    /// </summary>
    public static int PAR_RodzajEksportuKart
    {
      get { return m_intPAR_RodzajEksportuKart; }
      set { m_intPAR_RodzajEksportuKart = value; }
    }

    public static int CzasWylogowaniaZeSprzedazy
    {
      get { return m_intPAR_CzasWylogowaniaZeSprzedazy; }
      set { m_intPAR_CzasWylogowaniaZeSprzedazy = value; }
    }

    /// <summary>
    /// Price filtering starts on and zero-price hiding starts off. The two switches are
    /// independent.
    /// </summary>
    public static bool CzyFiltrowacPrzyciskiWgCen
    {
      get { return m_bCzyFiltrowacPrzyciskiWgCen; }
      set { m_bCzyFiltrowacPrzyciskiWgCen = value; }
    }

    public static bool CzyUkrywacCenyZerowe
    {
      get { return m_bCzyUkrywacCenyZerowe; }
      set { m_bCzyUkrywacCenyZerowe = value; }
    }

    /// <summary>
    /// Despite the Czy prefix, this is a byte rather than a bool, so it can carry values other than
    /// 0 and 1. It starts at 0.
    /// </summary>
    public static byte CzyFiltrowacPrzyciskiWgGarmazerki
    {
      get { return m_byCzyFiltrowacPrzyciskiWgGarmazerki; }
      set { m_byCzyFiltrowacPrzyciskiWgGarmazerki = value; }
    }

    public static bool CzyPokazywacStanGarmazerki
    {
      get { return m_bCzyPokazywacStanGarmazerki; }
      set { m_bCzyPokazywacStanGarmazerki = value; }
    }

    /// <summary>
    /// The port name starts as an empty string and is not checked here.
    /// </summary>
    public static string PAR_PortProgramatoraZamkow
    {
      get { return m_strPAR_PortProgramatoraZamkow; }
      set { m_strPAR_PortProgramatoraZamkow = value; }
    }

    public static int PAR_BadanieUnikalnosciNIP
    {
      get { return m_iPAR_BadanieUnikalnosciNIP; }
      set { m_iPAR_BadanieUnikalnosciNIP = value; }
    }

    public static bool PAR_CzyDrukowacPotwierdzenieWydaniaZaLimitZKarty
    {
      get { return m_bPAR_CzyDrukowacPotwierdzenieWydaniaZaLimitZKarty; }
      set { m_bPAR_CzyDrukowacPotwierdzenieWydaniaZaLimitZKarty = value; }
    }

    /// <summary>
    /// The article id starts at 0, and the SMS recipient below starts as an empty string.
    /// </summary>
    public static int PAR_ARTIDRejestrujacyGratis
    {
      get { return m_iPAR_ARTIDRejestrujacyGratis; }
      set { m_iPAR_ARTIDRejestrujacyGratis = value; }
    }

    public static string PAR_AdresatSMS
    {
      get { return m_strPAR_AdresatSMS; }
      set { m_strPAR_AdresatSMS = value; }
    }

    public static int PAR_UKSIDPreferowany
    {
      get { return m_iPAR_UKSIDPreferowany; }
      set { m_iPAR_UKSIDPreferowany = value; }
    }

    /// <summary>
    /// Starts at 2, one of the few id defaults in this class that is not 0.
    /// </summary>
    public static int KATIDDlaWplatyZISAK
    {
      get { return m_iKATIDDlaWplatyZISAK; }
      set { m_iKATIDDlaWplatyZISAK = value; }
    }

    /// <summary>
    /// Punkty lojalnoœciowe. Ile pukntów kosztuje 1 grosz - wartoœc naliczona w programie jest mno¿ona przez t¹ wartooœæ
    /// </summary>
    public static int IlePunktowKosztujeGrosz
    {
      // Starts at 1. It is stored as given, with no check against 0 or negatives.
      get { return m_iIlePunktowKosztujeGrosz; }
      set { m_iIlePunktowKosztujeGrosz = value; }
    }

    /// <summary>
    /// Szerokosc tabeli na drugim ekranie
    /// </summary>
    public static int DrugiEkranSzerokoscTabeli
    {
      // Starts at 460. Unlike the row count and font size below, it has no fallback when 0 is
      // stored.
      get { return m_iDrugiEkranSzerokoscTabeli; }
      set { m_iDrugiEkranSzerokoscTabeli = value; }
    }

    public static int DrugiEkranIloscWierszy
    {
      get
      {
        // A stored 0 is treated as unset and read as 20, the same as the initializer. Negative
        // values are returned as stored. Example: assign 0 and a read gives 20; assign 12 and it
        // gives 12.
        if (m_iDrugiEkranIloscWierszy == 0)
          return 20;
        return m_iDrugiEkranIloscWierszy;
      }
      set { m_iDrugiEkranIloscWierszy = value; }
    }

    public static int DrugiEkranWielkoscCzcionki
    {
      get
      {
        // Same rule as the row count: a stored 0 reads as 17, the initializer's value, and any
        // other value is returned unchanged.
        if (m_iDrugiEkranWielkoscCzcionki == 0)
          return 17;
        return m_iDrugiEkranWielkoscCzcionki;
      }
      set { m_iDrugiEkranWielkoscCzcionki = value; }
    }

    /// <summary>
    /// Kontrahent wybierany w dolnej czêœci ekranu, gdy wejdzie siê do obs³ugi rachunku na poczet maj¹tków.
    /// W ten sposób szybko mo¿na otworzyæ poczet dla wyœwietlanego pokoju
    /// </summary>
    public static int GrupaKontrahentowDoOtwarciaRachunku
    {
      get { return m_iGrupaKontrahentowDoOtwarciaRachunku; }
      set { m_iGrupaKontrahentowDoOtwarciaRachunku = value; }
    }

    /// <summary>
    /// Rodzaj ekranu kontahentów obs³ugiwanych w klasach PodDane i KolejkiGenerowanychWiadomosciRestauracyjnych
    /// </summary>
    public static byte RodzajEkranuKontrahentowPOS
    {
      get { return m_byRodzajEkranuKontrahentowPOS; }
      set { m_byRodzajEkranuKontrahentowPOS = value; }
    }

    /// <summary>
    /// Grupa kontrahentów dla systemu iSAK
    /// </summary>
    public static int GrupaKontrahentowISAK
    {
      get { return m_iGrupaKontrahentowISAK; }
      set { m_iGrupaKontrahentowISAK = value; }
    }

    /// <summary>
    /// Raport do wydruku na drukarce fiskalnej - kopii rachunku
    /// </summary>
    public static int RADIDRaportRachunkuKopii
    {
      // A non-zero copy report id wins; 0 means no separate copy report, and the bill report field
      // is used instead. Example: bill report 7 with copy 0 reads 7; after assigning 9 it reads 9;
      // assigning 0 again brings back 7. The fallback is read each time, so it follows later
      // changes to RADIDRaportRachunku.
      get
      {
        if (m_iRADIDRaportRachunkuKopii != 0)
          return m_iRADIDRaportRachunkuKopii;
        else
          return m_iRADIDRaportRachunku;
      }
      // Stores only the copy id. While 0 is stored, reading the property back gives the bill
      // report id instead.
      set { m_iRADIDRaportRachunkuKopii = value; }
    }

    /// <summary>
    /// Raport do wydruku na drukarce fiskalnej rachunku WYNOS - kopii rachunku
    /// </summary>
    public static int RADIDRaportRachunkuWynosKopii
    {
      // Same fallback for take-away: the copy id if non-zero, else the field behind
      // RADIDRaportRachunkuWynos. It does not fall back to the plain bill report, so when both
      // take-away ids are 0 it reads 0.
      get
      {
        if (m_iRADIDRaportRachunkuWynosKopii != 0)
          return m_iRADIDRaportRachunkuWynosKopii;
        else
          return m_iRADIDRaportRachunkuWynos;
      }
      set { m_iRADIDRaportRachunkuWynosKopii = value; }
    }

    /// <summary>
    /// Szablon do wydruku na drukarce tekstowej - rachunku
    /// </summary>
    public static int PLKIDTxtWydrukRachunku
    {
      get { return m_iPLKIDTxtWydrukRachunku; }
      set { m_iPLKIDTxtWydrukRachunku = value; }
    }

    /// <summary>
    /// Szablon do wydruku na drukarce tekstowej - kopii rachunku
    /// </summary>
    public static int PLKIDTxtWydrukRachunkuKopii
    {
      // The text-printer copy template falls back to the field behind PLKIDTxtWydrukRachunku when
      // 0, the same way the report ids do. Example: template 4 with copy 0 reads 4.
      get
      {
        if (m_iPLKIDTxtWydrukRachunkuKopii != 0)
          return m_iPLKIDTxtWydrukRachunkuKopii;
        else
          return m_iPLKIDTxtWydrukRachunku;
      }
      set { m_iPLKIDTxtWydrukRachunkuKopii = value; }
    }

    /// <summary>
    /// Szablon do wydruku na drukarce tekstowej - rachunku WYNOS
    /// </summary>
    public static int PLKIDTxtWydrukRachunkuWynos
    {
      get { return m_iPLKIDTxtWydrukRachunkuWynos; }
      set { m_iPLKIDTxtWydrukRachunkuWynos = value; }
    }

    /// <summary>
    /// Szablon do wydruku na drukarce tekstowej - kopii rachunku WYNOS
    /// </summary>
    public static int PLKIDTxtWydrukRachunkuWynosKopii
    {
      // The take-away copy template falls back to the take-away template, not the plain bill
      // template. When both take-away values are 0, the result is 0.
      get
      {
        if (m_iPLKIDTxtWydrukRachunkuWynosKopii != 0)
          return m_iPLKIDTxtWydrukRachunkuWynosKopii;
        else
          return m_iPLKIDTxtWydrukRachunkuWynos;
      }
      set { m_iPLKIDTxtWydrukRachunkuWynosKopii = value; }
    }

    /// <summary>
    /// Szablon do wydruku na drukarce tekstowej - rachunku wstêpnego
    /// </summary>
    public static int PLKIDTxtWydrukRachunkuWstepnego
    {
      // This template has no fallback, so 0 stays 0.
      get { return m_iPLKIDTxtWydrukRachunkuWstepnego; }
      set { m_iPLKIDTxtWydrukRachunkuWstepnego = value; }
    }

    /// <summary>
    /// Czy jest wydruk rachunku na DF
    /// </summary>
    public static bool CzyWydrukiRachunkuNaDF
    {
      get { return m_bCzyWydrukiRachunkuNaDF; }
      set { m_bCzyWydrukiRachunkuNaDF = value; }
    }

    /// <summary>
    /// Czy wymusic zamkniecie zmiany w okreœlonej godzinie
    /// </summary>
    public static bool CzyWymuszajZamkniecieZmiany
    {
      get { return m_bCzyWymuszajZamkniecieZmiany; }
      set { m_bCzyWymuszajZamkniecieZmiany = value; }
    }

    /// <summary>
    /// Ile zamkniêtych rachunków ma byæ wyœwietlana gdy zewnêtrzny soft wykorzystuje listê otwartych rachunków
    /// </summary>
    public static int IloscWidocznychZamknietychRachunkow
    {
      // Starts at 5 and is stored without a range check.
      get { return m_iIloscWidocznychZamknietychRachunkow; }
      set { m_iIloscWidocznychZamknietychRachunkow = value; }
    }

    /// <summary>
    /// Czy ukrycæ dane osobowe w delivery
    /// </summary>
    public static bool CzyUkrycDaneOsoboweWDelivery
    {
      get { return m_bCzyUkrycDaneOsoboweWDelivery; }
      set { m_bCzyUkrycDaneOsoboweWDelivery = value; }
    }

    /// <summary>
    /// Godzina o której ma zostaæ zgenerowane zapytanie na ECR o zamkniêcie zmiany
    /// </summary>
    public static int GodzinaZadaniaZamknieciaZmiany
    {
      get { return m_iGodzinaZadaniaZamknieciaZmiany; }
      set { m_iGodzinaZadaniaZamknieciaZmiany = value; }
    }

    /// <summary>
    /// Czy wymuszaæ na WZach wyœwietlanie dodatkowego okna z wyborem rodzaju ceny
    /// </summary>
    public static bool CzyWyborRodzajuCenNaWZ
    {
      get { return m_bCzyWyborRodzajuCenNaWZ; }
      set { m_bCzyWyborRodzajuCenNaWZ = value; }
    }

    /// <summary>
    /// Czy zamiana OBS na MIA - wlaczona gdy w katalogu programu jest plik OBS2MIA.sem
    /// </summary>
    public static bool CzyZamianaOBSzMIA
    {
      get
      {
        // The file test runs on every read and overwrites the field. The result reflects whether
        // OBS2MIA.sem exists in Application.StartupPath at that moment, so creating or deleting
        // the file changes the answer without a restart.
        if (File.Exists(Path.Combine(Application.StartupPath, "OBS2MIA.sem")))
          m_bCzyZamianaOBSzMIA = true;
        else
          m_bCzyZamianaOBSzMIA = false;
        return m_bCzyZamianaOBSzMIA;
      }
      // An assigned value lasts only until the next read, which replaces it with the file test
      // result.
      set { m_bCzyZamianaOBSzMIA = value; }
    }

    /// <summary>
    /// Cennik dla planowanie
    /// </summary>
    public static int CENIDPlanowanie
    {
      get { return m_CENIDPlanowanie; }
      set { m_CENIDPlanowanie = value; }
    }

    public static byte ZATID
    {
      get { return m_byPAR_ZATID; }
      set { m_byPAR_ZATID = value; }
    }

    public static string KodAutoryzacjiZamkow
    {
      get { return m_strPAR_KodAutoryzacjiZamkow; }
      set { m_strPAR_KodAutoryzacjiZamkow = value; }
    }

    /// <summary>
    /// Czy wysuwac szuflade przy otwarciu zmiany
    /// </summary>
    public static bool PAR_CzyOtwarcieSzufladyPrzyOtwarciuZmiany
    {
      get { return m_CzyOtwarcieSzufladyPrzyOtwarciuZmiany; }
      set { m_CzyOtwarcieSzufladyPrzyOtwarciuZmiany = value; }
    }

    /// <summary>
    /// Definiuje grupê kontrahentów do obs³ugi delivery
    /// </summary>
    public static int PAR_KOGIDDlaDelivery
    {
      get { return m_iPAR_KOGIDDlaDelivery; }
      set { m_iPAR_KOGIDDlaDelivery = value; }
    }

    /// <summary>
    /// Czy opcja planowania w POS zakresie ile dni wstecz
    /// </summary>
    public static byte IloscDniPlanowaniaWPOSOd
    {
      get { return m_byPAR_IloscDniPlanowaniaWPOSOd; }
      set { m_byPAR_IloscDniPlanowaniaWPOSOd = value; }
    }

    /// <summary>
    /// Czy opcja planowania w POS zakresie ile dni do przodu
    /// </summary>
    public static byte IloscDniPlanowaniaWPOSDo
    {
      get { return m_byPAR_IloscDniPlanowaniaWPOSDo; }
      set { m_byPAR_IloscDniPlanowaniaWPOSDo = value; }
    }

    /// <summary>
    /// Czy wybrana FP na ekranie Rachunku
    /// </summary>
    public static bool CzyWybranaFPNaEkranieZamknieciaRachunku
    {
      // Starts true, so this switch is on unless configuration turns it off.
      get { return m_bPAR_CzyWybranaFPNaEkranieZamknieciaRachunku; }
      set { m_bPAR_CzyWybranaFPNaEkranieZamknieciaRachunku = value; }
    }

    public static byte FDEID
    {
      get { return m_FDEID; }
      set { m_FDEID = value; }
    }

    /// <summary>
    /// Drukarka etykiet
    /// </summary>
    public static string DrukarkaEtykiet
    {
      get { return m_strPAR_DrukarkaEtykiet; }
      set { m_strPAR_DrukarkaEtykiet = value; }
    }

    /// <summary>
    /// Czy jezyk klawiatury ekranowej jest szwedzki
    /// </summary>
    public static bool CzySzwecja
    {
      // Read-only and derived: true exactly when JezykKlawiaturyEkranowej is 1. Setting the
      // language to 1 turns it on, and the default 0 gives false.
      get { return JezykKlawiaturyEkranowej == 1; }

    }

    /// <summary>
    /// StartSrzeda¿y ECR
    /// </summary>
    public static bool CzyStartSprzedazyNaGrafiku
    {
      get { return m_bCzyStartSprzedazyNaGrafiku; }
      set { m_bCzyStartSprzedazyNaGrafiku = value; }
    }



    /// <summary>
    /// Czy sumowaæ rabaty
    /// </summary>
    public static bool CzySumowacRabaty
    {
      get { return m_bCzySumowacRabaty; }
      set { m_bCzySumowacRabaty = value; }
    }

    /// <summary>
    /// Czy jest SerwisCentral, ze zdefiniowanym serwerem w Atiserwerze!
    /// </summary>
    public static bool CzySerwisCentral
    {
      // Independent of CzyMamySerwisCentral above; each has its own field, and neither property
      // reads the other.
      get { return m_CzySerwisCentral; }
      set { m_CzySerwisCentral = value; }
    }


    /// <summary>
    /// Czy w tej wersji saq wagi pagowalne
    /// </summary>
    public static bool CzySaWagiProgramowalne
    {
      get { return m_CzySaWagiProgramowalne; }
      set { m_CzySaWagiProgramowalne = value; }
    }

    /// <summary>
    /// Czy automatyczny rozchód dokumentów sprzeda¿y z Kuchni
    /// </summary>
    public static bool CzyAutomatycznyRozchodDokumentowSprzedazy
    {
      get { return m_CzyAutomatycznyRozchodDokumentowSprzedazy; }
      set { m_CzyAutomatycznyRozchodDokumentowSprzedazy = value; }
    }

    /// <summary>
    /// Czy blokowac DF w momentach gdzie mo¿na udzielic rabatu
    /// </summary>
    public static bool CzyZablokowacWydrukRabatowNaDF
    {
      get { return m_CzyZablokowacWydrukRabatowNaDF; }
      set { m_CzyZablokowacWydrukRabatowNaDF = value; }
    }

    /// <summary>
    /// Czy s¹ dane dmakro raportów
    /// </summary>
    public static bool CzySaDaneMakrRaportow
    {
      get { return m_CzySaDaneMakrRaportow; }
      set { m_CzySaDaneMakrRaportow = value; }
    }

    /// <summary>
    /// Czy sa dane do raportu managera
    /// </summary>
    public static bool CzySaDaneDoRaportuManagera
    {
      get { return m_CzySaDaneDoRaportuManagera; }
      set { m_CzySaDaneDoRaportuManagera = value; }
    }

    /// <summary>
    /// Czy automatyczne pytanie o numer goœcia
    /// </summary>
    public static bool CzyAutomatycznePytanieONumerGoscia
    {
      get { return m_CzyAutomatycznePytanieONumerGoscia; }
      set { m_CzyAutomatycznePytanieONumerGoscia = value; }
    }

    /// <summary>
    /// Czy osobne rachunki zwrotow
    /// </summary>
    public static bool CzyOsobneRachunkiZwrotow
    {
      get { return m_CzyOsobneRachunkiZwrotow; }
      set { m_CzyOsobneRachunkiZwrotow = value; }
    }

    public static bool CzyDekady
    {
      // Starts true, unlike most switches here.
      get { return m_CzyDekady; }
      set { m_CzyDekady = value; }
    }

    /// <summary>
    /// Katalog transferu dokumentów
    /// </summary>
    public static string KatalogTransferuDokumentow
    {
      get { return m_KatalogTransferuDokumentow; }
      set { m_KatalogTransferuDokumentow = value; }
    }

    /// <summary>
    /// Od której godziny s¹ wydawane posi³ki
    /// </summary>
    public static byte GodzinaStartowa
    {
      // The start and end hours are bytes starting at 0. Nothing here checks that start comes
      // before end or that either is below 24.
      get { return m_GodzinaStartowa; }
      set { m_GodzinaStartowa = value; }
    }

    /// <summary>
    /// Do której godziny s¹ wydawane posi³ki
    /// </summary>
    public static byte GodzinaKoncowa
    {
      get { return m_GodzinaKoncowa; }
      set { m_GodzinaKoncowa = value; }
    }

    /// <summary>
    /// Komunikacja INT
    /// </summary>
    public static string INTKomunikacja
    {
      // The communication string and INTID are stored independently, as an empty string and 0 by
      // default.
      get { return m_INTKomunikacja; }
      set { m_INTKomunikacja = value; }
    }

    /// <summary>
    /// INTID
    /// </summary>
    public static int INTID
    {
      get { return m_INTID; }
      set { m_INTID = value; }
    }

    /// <summary>
    /// RCEID
    /// </summary>
    public static int RCEID
    {
      get { return m_RCEID; }
      set { m_RCEID = value; }
    }

    /// <summary>
    /// RodzajCennika dla produkcji
    /// </summary>
    public static int ROCIDPrzyjeciaZProdukcji
    {
      get { return m_ROCIDPrzyjeciaZProdukcji; }
      set { m_ROCIDPrzyjeciaZProdukcji = value; }
    }
    /// <summary>
    /// Najmniejsza jednostka czasu na grafiku
    /// </summary>
    public static short NajmniejszaJednostkaGrafikaCzasu
    {
      get
      {
        // Zero or negative stored values read as 1, so callers never get a unit below one. The
        // initializer makes it 30 until assigned. Example: assign -5 and a read gives 1; assign 15
        // and it gives 15.
        if (m_NajmniejszaJednostkaGrafikaCzasu <= 0)
          return 1;
        else
          return m_NajmniejszaJednostkaGrafikaCzasu;
      }
      // The setter accepts 0 and negatives; only the getter clamps them, so the field can hold
      // values the getter never returns.
      set { m_NajmniejszaJednostkaGrafikaCzasu = value; }
    }

    /// <summary>
    /// Czy obs³uga bramek?
    /// </summary>
    public static bool CzyObslugaBramek
    {
      get { return m_CzyObslugaBramek; }
      set { m_CzyObslugaBramek = value; }
    }

    /// <summary>
    /// Czy obs³uga SPA?
    /// </summary>
    public static bool CzyObslugaSPA
    {
      get { return m_CzyObslugaSPA; }
      set { m_CzyObslugaSPA = value; }
    }

    /// <summary>
    /// Czy raport ko?£nca zmiany na DF
    /// </summary>
    public static bool CzyRaportKoncaZmianyNaDF
    {
      get { return m_CzyRaportKoncaZmianyNaDF; }
      set { m_CzyRaportKoncaZmianyNaDF = value; }
    }

    /// <summary>
    /// Dodatkowy parametr do komunikacji z systemami FK
    /// Ró¿nych w ra¿nych wersjach jest tutaj np. nazwa bazy z któr¹ mamy siê po³¹czyæ
    /// </summary>
    public static string DodatkowyParametrFK
    {
      get { return m_DodatkowyParametrFK; }
      set { m_DodatkowyParametrFK = value; }
    }

    /// <summary>
    /// Numer RCK
    /// </summary>
    public static int RCKNumer
    {
      get { return m_RCKNumer; }
      set { m_RCKNumer = value; }
    }

    /// <summary>
    /// Czy szybki wydruk paragonów w IKasie
    /// </summary>
    public static bool CzySzybkiWydrukParagonow
    {
      get { return m_CzySzybkiWydrukParagonow; }
      set { m_CzySzybkiWydrukParagonow = value; }
    }

    /// <summary>
    /// TSFID
    /// </summary>
    public static int TSFID
    {
      get { return m_TSFID; }
      set { m_TSFID = value; }
    }

    /// <summary>
    /// Komunikacja z FK
    /// </summary>
    public static string KomunikacjaZFK
    {
      get { return m_KomunikacjaZFK; }
      set { m_KomunikacjaZFK = value; }
    }

    /// <summary>
    /// Ile segmentów posiada FK
    /// </summary>
    public static byte IloscSegmentowFK
    {
      // Starts at 3 and is stored as a byte without a check.
      get { return m_IloscSegmentowFK; }
      set { m_IloscSegmentowFK = value; }
    }

    /// <summary>
    /// Czy faktury na drukarce fiskalnej. Czyli na drukarkach typu Elzab Mera gdzie jak uruchomiesz metodê do wydruku raportu nieFiskalnego to odrazu blokuje drukarkê i wchodzi w tryb fiskalny.
    /// </summary>
    public static bool CzyFakturyNaDrukarceFiskalnej
    {
      get { return m_CzyFakturyNaDrukarceFiskalnej; }
      set { m_CzyFakturyNaDrukarceFiskalnej = value; }
    }

    /// <summary>
    /// DFT ID 1
    /// </summary>
    public static short DFTID1
    {
      // Both type ids start at 0. CzyPodlaczoneDrukarkiFiskalne treats any value above 0 in either
      // of them as a connected printer.
      get { return m_sDFTID1; }
      set { m_sDFTID1 = value; }
    }

    /// <summary>
    /// DFT ID 2
    /// </summary>
    public static short DFTID2
    {
      get { return m_sDFTID2; }
      set { m_sDFTID2 = value; }
    }

    /// <summary>
    /// Polaczenie DF 1
    /// </summary>
    public static string DF1Polaczenie
    {
      get { return m_sDF1Polaczenie; }
      set { m_sDF1Polaczenie = value; }
    }

    /// <summary>
    /// Polaczenie DF 2
    /// </summary>
    public static string DF2Polaczenie
    {
      get { return m_sDF2Polaczenie; }
      set { m_sDF2Polaczenie = value; }
    }

    /// <summary>
    /// STA ID
    /// </summary>
    public static int STAID
    {
      // The workstation, sales, zone, location and location-group ids start at 0. The numbers
      // below also start at 0, and the short names and names start as empty strings.
      get { return m_iSTAID; }
      set { m_iSTAID = value; }
    }

    /// <summary>
    /// SSP ID
    /// </summary>
    public static int SSPID
    {
      get { return m_iSSPID; }
      set { m_iSSPID = value; }
    }

    /// <summary>
    /// SSG ID
    /// </summary>
    public static short SSGID
    {
      get { return m_sSSGID; }
      set { m_sSSGID = value; }
    }

    /// <summary>
    /// LOK ID
    /// </summary>
    public static int LOKID
    {
      get { return m_iLOKID; }
      set { m_iLOKID = value; }
    }

    /// <summary>
    /// LGR ID
    /// </summary>
    public static short LGRID
    {
      get { return m_sLGRID; }
      set { m_sLGRID = value; }
    }

    /// <summary>
    /// Numer lokalizacji
    /// </summary>
    public static int LOK_Nr
    {
      get { return m_iLOK_Nr; }
      set { m_iLOK_Nr = value; }
    }

    /// <summary>
    /// Skrot Lokalizacji
    /// </summary>
    public static string LOK_Skrot
    {
      get { return m_strLOK_Skrot; }
      set { m_strLOK_Skrot = value; }
    }

    /// <summary>
    /// Nazwa Lokalizacji
    /// </summary>
    public static string LOK_Nazwa
    {
      get { return m_strLOK_Nazwa; }
      set { m_strLOK_Nazwa = value; }
    }

    /// <summary>
    /// Numer strefy
    /// </summary>
    public static int SSG_Nr
    {
      get { return m_iSSG_Nr; }
      set { m_iSSG_Nr = value; }
    }

    /// <summary>
    /// Skrot Strefy
    /// </summary>
    public static string SSG_Skrot
    {
      get { return m_strSSG_Skrot; }
      set { m_strSSG_Skrot = value; }
    }

    /// <summary>
    /// Nazwa Strefy
    /// </summary>
    public static string SSG_Nazwa
    {
      get { return m_strSSG_Nazwa; }
      set { m_strSSG_Nazwa = value; }
    }

    /// <summary>
    /// Numer Sprzeda¿y
    /// </summary>
    public static int SSP_Nr
    {
      get { return m_iSSP_Nr; }
      set { m_iSSP_Nr = value; }
    }

    /// <summary>
    /// Skrot Sprzeda¿y
    /// </summary>
    public static string SSP_Skrot
    {
      get { return m_strSSP_Skrot; }
      set { m_strSSP_Skrot = value; }
    }

    /// <summary>
    /// Nazwa Sprzeda¿y
    /// </summary>
    public static string SSP_Nazwa
    {
      get { return m_strSSP_Nazwa; }
      set { m_strSSP_Nazwa = value; }
    }

    /// <summary>
    /// Numer stanowiska
    /// </summary>
    public static int STA_Nr
    {
      get { return m_iSTA_Nr; }
      set { m_iSTA_Nr = value; }
    }

    /// <summary>
    /// Skrot stanowiska
    /// </summary>
    public static string STA_Skrot
    {
      get { return m_strSTA_Skrot; }
      set { m_strSTA_Skrot = value; }
    }

    /// <summary>
    /// Nazwa stanowiska
    /// </summary>
    public static string STA_Nazwa
    {
      get { return m_strSTA_Nazwa; }
      set { m_strSTA_Nazwa = value; }
    }

    /// <summary>
    /// PAR_FPL_IDDlaWyplatZKartKlientow
    /// </summary>
    public static byte FPL_IDDlaWyplatZKartKlientow
    {
      get { return m_byFPL_IDDlaWyplatZKartKlientow; }
      set { m_byFPL_IDDlaWyplatZKartKlientow = value; }
    }

    /// <summary>
    /// Domyœlna nazwa us³ugi dla faktury wystawianej na kartê cyfrow¹
    /// </summary>
    public static string DomyslnaNazwaUslugiNaFV
    {
      get { return m_strDomyslnaNazwaUslugiNaFV; }
      set { m_strDomyslnaNazwaUslugiNaFV = value; }
    }

    /// <summary>
    /// Domyœlna nazwa us³ugi (cz. 2) dla faktury wystawianej na kartê cyfrow¹
    /// </summary>
    public static string DomyslnaNazwa2UslugiNaFV
    {
      get { return m_strDomyslnaNazwa2UslugiNaFV; }
      set { m_strDomyslnaNazwa2UslugiNaFV = value; }
    }

    /// <summary>
    /// Nazwa firmy - do faktur
    /// </summary>
    public static string FirmaNazwa1
    {
      get { return m_strFirmaNazwa1; }
      set { m_strFirmaNazwa1 = value; }
    }

    /// <summary>
    /// Nazwa firmy 2 - do faktur
    /// </summary>
    public static string FirmaNazwa2
    {
      get { return m_strFirmaNazwa2; }
      set { m_strFirmaNazwa2 = value; }
    }

    /// <summary>
    /// Numer NIP - do faktur
    /// </summary>
    public static string FirmaNIP
    {
      get { return m_strFirmaNIP; }
      set { m_strFirmaNIP = value; }
    }

    /// <summary>
    /// Numer EuroNIP - do faktur
    /// </summary>
    public static string FirmaEuroNIP
    {
      get { return m_strFirmaEuroNIP; }
      set { m_strFirmaEuroNIP = value; }
    }


    /// <summary>
    /// Numer Regon - do faktur
    /// </summary>
    public static string FirmaREGON
    {
      get { return m_strFirmaREGON; }
      set { m_strFirmaREGON = value; }
    }

    /// <summary>
    /// Kod pocztowo - do faktur
    /// </summary>
    public static string FirmaKodPocztowy
    {
      get { return m_strFirmaKodPocztowy; }
      set { m_strFirmaKodPocztowy = value; }
    }

    /// <summary>
    /// Miejscowosc - do faktur
    /// </summary>
    public static string FirmaMiejscowosc
    {
      get { return m_strFirmaMiejscowosc; }
      set { m_strFirmaMiejscowosc = value; }
    }

    /// <summary>
    /// Adres - do faktur
    /// </summary>
    public static string FirmaAdres
    {
      get { return m_strFirmaAdres; }
      set { m_strFirmaAdres = value; }
    }

    /// <summary>
    /// Tekst z nazw¹ banku
    /// </summary>
    public static string FirmaBank
    {
      get { return m_strFirmaBank; }
      set { m_strFirmaBank = value; }
    }

    /// <summary>
    /// Nr konta bankowego
    /// </summary>
    public static string FirmaKontoBankowe
    {
      get { return m_strFirmaKontoBankowe; }
      set { m_strFirmaKontoBankowe = value; }
    }

    /// <summary>
    /// Czêœci opisu prze³adowywany w klasie opisu faktury
    /// </summary>
    public static string FirmaOpisDoFaktury
    {
      get { return m_strFirmaOpisDoFaktury; }
      set { m_strFirmaOpisDoFaktury = value; }
    }

    /// <summary>
    /// Czas czytania karty w milisekundach
    /// </summary>
    public static int CzasCzytaniaKarty
    {
      // Starts at 1000, which is one second when read as milliseconds, as the summary states.
      get { return m_iCzasCzytaniaKarty; }
      set { m_iCzasCzytaniaKarty = value; }
    }

    /// <summary>
    /// Maksymalna wartoœc obs³ugi stolika
    /// </summary>
    public static int ObslugaStolikaMaksymalnaIloscMinut
    {
      // Starts at 1440, which is 24 × 60, the number of minutes in one day.
      get { return m_iObslugaStolikaMaksymalnaIloscMinut; }
      set { m_iObslugaStolikaMaksymalnaIloscMinut = value; }
    }

    /// <summary>
    /// Zamkniêcie zmiany z otwartymi rachunkami
    /// dostêpne rodzaje zamkniêcia
    /// 1 - tylko na rozkaz
    /// 2 - przelicz zawsze
    /// 3 - pytaj 
    /// 4 - tylko na rozkaz lub na wyraŸne ¿¹danie zamkniecia
    /// </summary>
    public static byte ZamkniecieZmianyZOtwartymiRachunkami
    {
      // Starts at 3. It is a byte with no check that the stored value is one of the listed modes.
      get { return m_byZamkniecieZmianyZOtwartymiRachunkami; }
      set { m_byZamkniecieZmianyZOtwartymiRachunkami = value; }
    }

    /// <summary>
    /// NAP ID - napiwkowy rachunek do p³acenia
    /// </summary>
    public static byte NapiwkuNAPID
    {
      get { return m_byNapiwkuNAPID; }
      set { m_byNapiwkuNAPID = value; }
    }

    /// <summary>
    /// ART ID napiwków
    /// </summary>
    public static int NapiwkuARTID
    {
      get { return m_iNapiwkuARTID; }
      set { m_iNapiwkuARTID = value; }
    }

    /// <summary>
    /// FRB ID napiwków
    /// </summary>
    public static int NapiwkuFRBID
    {
      get { return m_iNapiwkuFRBID; }
      set { m_iNapiwkuFRBID = value; }
    }

    /// <summary>
    /// Ile egzemplarzy na papierze bez kalki
    /// </summary>
    public static byte IloscEgzemplarzyWydrukowRachunku
    {
      // Both copy counts start at 1, so one copy is printed before configuration.
      get { return m_byIloscEgzemplarzyWydrukowRachunku; }
      set { m_byIloscEgzemplarzyWydrukowRachunku = value; }
    }

    /// <summary>
    /// Ile egzemplarzy na papierze bez kalki FV
    /// </summary>
    public static byte IloscEgzemplarzyWydrukowFaktury
    {
      get { return m_byIloscEgzemplarzyWydrukowFaktury; }
      set { m_byIloscEgzemplarzyWydrukowFaktury = value; }
    }

    /// <summary>
    /// Nazwa Drukarki
    /// </summary>
    public static string DrukarkaRachunkow
    {
      // Printer names start empty. CzyPodlaczoneDrukarkiNiefiskalne reads this field and the field
      // behind DrukarkaRachunkowTXT to decide whether a non-fiscal printer is available.
      get { return m_strDrukarkaRachunkow; }
      set { m_strDrukarkaRachunkow = value; }
    }

    /// <summary>
    /// Nazwa Drukarki
    /// </summary>
    public static string DrukarkaRachunkowTXT
    {
      get { return m_strDrukarkaRachunkowTXT; }
      set { m_strDrukarkaRachunkowTXT = value; }
    }

    /// <summary>
    /// Nazwa Drukarki Faktur
    /// </summary>
    public static string DrukarkaFaktur
    {
      get { return m_strDrukarkaFaktur; }
      set { m_strDrukarkaFaktur = value; }
    }

    /// <summary>
    /// Czas Oczekawania na odpowiedŸ DF
    /// </summary>
    public static short CzasOczekiwaniaNaOdpowiedzDF
    {
      // Starts at 60. The unit is not fixed by this class.
      get { return m_sCzasOczekiwaniaNaOdpowiedzDF; }
      set { m_sCzasOczekiwaniaNaOdpowiedzDF = value; }
    }

    /// <summary>
    /// Nazwa miejsca wystawiania faktur
    /// </summary>
    public static string MiejsceWystawianiaFaktur
    {
      get { return m_strMiejsceWystawianiaFaktur; }
      set { m_strMiejsceWystawianiaFaktur = value; }
    }

    /// <summary>
    /// Funkcja startowa rachunku
    /// </summary>
    public static int FukcjaStartowaRachunkuFERID
    {
      get { return m_iFukcjaStartowaRachunkuFERID; }
      set { m_iFukcjaStartowaRachunkuFERID = value; }
    }

    /// <summary>
    /// Funkcja bonowania w prawym dolnym rogu
    /// </summary>
    public static int FukcjaBonowaniaWPrawymDolnymRoguFERID
    {
      // Starts at 8, while the start function id above starts at 0.
      get { return m_iFukcjaBonowaniaWPrawymDolnymRoguFERID; }
      set { m_iFukcjaBonowaniaWPrawymDolnymRoguFERID = value; }
    }

    /// <summary>
    /// Nazwa skorki
    /// </summary>
    public static string NazwaSkorkiProgramu
    {
      get { return m_strNazwaSkorkiProgramu; }
      set { m_strNazwaSkorkiProgramu = value; }
    }

    /// <summary>
    /// Czy rachunek graficzny
    /// </summary>
    public static bool CzyRachunekGraficzny
    {
      get { return m_bCzyRachunekGraficzny; }
      set { m_bCzyRachunekGraficzny = value; }
    }

    /// <summary>
    /// KGRIDWplatNaKarty
    /// </summary>
    public static int KGRIDWplatNaKarty
    {
      get { return m_iKGRIDWplatNaKarty; }
      set { m_iKGRIDWplatNaKarty = value; }
    }

    /// <summary>
    /// RADIDRaportRachunku
    /// </summary>
    public static int RADIDRaportRachunku
    {
      // Also read as the fallback for RADIDRaportRachunkuKopii and as half of the graphic-printer
      // test in CzyPodlaczoneDrukarkiNiefiskalne, so changing it can change both results.
      get { return m_iRADIDRaportRachunku; }
      set { m_iRADIDRaportRachunku = value; }
    }

    /// <summary>
    /// RADIDRaportRachunkuWynos
    /// </summary>
    public static int RADIDRaportRachunkuWynos
    {
      // This is the fallback source for RADIDRaportRachunkuWynosKopii.
      get { return m_iRADIDRaportRachunkuWynos; }
      set { m_iRADIDRaportRachunkuWynos = value; }
    }

    /// <summary>
    /// RADIDRaportRachunkuWstepnego
    /// </summary>
    public static int RADIDRaportRachunkuWstepnego
    {
      // This report id and the invoice report id below have no fallback and start at 0.
      get { return m_iRADIDRaportRachunkuWstepnego; }
      set { m_iRADIDRaportRachunkuWstepnego = value; }
    }

    /// <summary>
    /// Raport do wydruku faktury na ekranie rachunku
    /// </summary>
    public static int RADIDRaportFaktury
    {
      get { return m_iRADIDRaportFaktury; }
      set { m_iRADIDRaportFaktury = value; }
    }

    /// <summary>
    /// Rodzaj nazwy na fakturze
    /// </summary>
    public static int RodzajNazwyNaFakturze
    {
      get { return m_iRodzajNazwyNaFakturze; }
      set { m_iRodzajNazwyNaFakturze = value; }
    }

    /// <summary>
    /// Czy zwrot jedynie do dostarczyciela?
    /// </summary>
    public static bool CzyZwrotJedynieDoDostarczyciela
    {
      get { return m_czyZwrotJedynieDoDostarczyciela; }
      set { m_czyZwrotJedynieDoDostarczyciela = value; }
    }

    /// <summary>
    /// Czy podgl¹d faktur POS
    /// </summary>
    public static bool CzyPodgladFakturPOS
    {
      get { return m_bCzyPodgladFakturPOS; }
      set { m_bCzyPodgladFakturPOS = value; }
    }

    /// <summary>
    /// SMT ID
    /// </summary>
    public static byte SMTID
    {
      get { return m_bySMTID; }
      set { m_bySMTID = value; }
    }

    /// <summary>
    /// Adres URL dla iSMT
    /// </summary>
    public static string URLDlaSMT
    {
      get { return m_strURLDlaSMT; }
      set { m_strURLDlaSMT = value; }
    }

    /// <summary>
    /// Id ToreId za szybkiej sprzeda¿y
    /// </summary>
    public static byte TORIDSzybkiejSprzedazy
    {
      get { return m_byTORIDSzybkiejSprzedazy; }
      set { m_byTORIDSzybkiejSprzedazy = value; }
    }

    /// <summary>
    /// Czy tylko jedna receptura?
    /// </summary>
    public static bool CzyJednaReceptura
    {
      get { return m_bCzyJednaReceptura; }
      set { m_bCzyJednaReceptura = value; }
    }

    /// <summary>
    /// Jeden zestaw
    /// </summary>
    public static bool CzyJedenZestaw
    {
      get { return m_bCzyJedenZestaw; }
      set { m_bCzyJedenZestaw = value; }
    }

    /// <summary>
    /// Adres instnacji iSAK - SAKIDSFakturowanieNaSkroty2
    /// </summary>
    public static string ISAKInstancja
    {
      // The iSAK connection values start as empty strings or 0, and each has its own field. The AW
      // variants further down form a second, independent set.
      get { return m_strISAKInstancja; }
      set { m_strISAKInstancja = value; }
    }

    /// <summary>
    /// STTID
    /// </summary>
    public static int ISAKIDStanowiska
    {
      get { return m_iISAKIDStanowiska; }
      set { m_iISAKIDStanowiska = value; }
    }

    /// <summary>
    /// Login iSAK - SAKIDSFakturowanieNaSkroty2
    /// </summary>
    public static string ISAKLogin
    {
      get { return m_strISAKLogin; }
      set { m_strISAKLogin = value; }
    }

    /// <summary>
    /// Has³o iSAK - SAKIDSFakturowanieNaSkroty2
    /// </summary>
    public static string ISAKHaslo
    {
      get { return m_strISAKHaslo; }
      set { m_strISAKHaslo = value; }
    }

    /// <summary>
    /// ISAKADRESSerwera - SAKIDSFakturowanieNaSkroty2
    /// </summary>
    public static string ISAKADRESSerwera
    {
      get { return m_strISAKADRESSerwera; }
      set { m_strISAKADRESSerwera = value; }
    }

    /// <summary>
    /// Port iSAK
    /// </summary>
    public static int ISAKPort
    {
      get { return m_iISAKPort; }
      set { m_iISAKPort = value; }
    }

    /// <summary>
    /// Adres instnacji AllWin
    /// </summary>
    public static string ISAKInstancjaAW
    {
      // The AW instance, server and port are stored separately from the plain iSAK values, and
      // neither set reads the other.
      get { return m_strISAKInstancjaAW; }
      set { m_strISAKInstancjaAW = value; }
    }

    /// <summary>
    /// ISAKADRESSerwera - SAKIDSFakturowanieNaSkroty2
    /// </summary>
    public static string ISAKADRESSerweraAW
    {
      get { return m_strISAKADRESSerweraAW; }
      set { m_strISAKADRESSerweraAW = value; }
    }

    /// <summary>
    /// Port AllWin
    /// </summary>
    public static int ISAKPortAW
    {
      get { return m_iISAKPortAW; }
      set { m_iISAKPortAW = value; }
    }

    /// <summary>
    /// ID systemu zewnêtrznego
    /// </summary>
    public static int SystemZewnetrznyID
    {
      get { return m_iSystemZewnetrznyID; }
      set { m_iSystemZewnetrznyID = value; }
    }

    /// <summary>
    /// Komunikacja systemu zewnêtrznego 
    /// </summary>
    public static string SystemZewnetrznyKomunikacja
    {
      get { return m_strSystemZewnetrznyKomunikacja; }
      set { m_strSystemZewnetrznyKomunikacja = value; }
    }

    /// <summary>
    /// SWPID
    /// </summary>
    public static int SWP_ID
    {
      get { return m_iSWP_ID; }
      set { m_iSWP_ID = value; }
    }

    /// <summary>
    /// Rodzaj czytnika kart
    /// </summary>
    public static int RodzajCzytnikaKart
    {
      get { return m_RodzajCzytnikaKart; }
      set { m_RodzajCzytnikaKart = value; }
    }

    /// <summary>
    /// Po³¹czenie czytnika kart
    /// </summary>
    public static string PolaczenieCzytnikaKart
    {
      get { return m_PolaczenieCzytnikaKart; }
      set { m_PolaczenieCzytnikaKart = value; }
    }

    /// <summary>
    /// Po³¹czenie czytnika kodów
    /// </summary>
    public static string PolaczenieCzytnikaKodowKreskowych
    {
      get { return m_PolaczenieCzytnikaKodowKreskowych; }
      set { m_PolaczenieCzytnikaKodowKreskowych = value; }
    }

    /// <summary>
    /// Adres e-mail serwisu, gdy nie podany to adres domyslny
    /// </summary>
    public static string PAR_MailDoSerwisu
    {
      get
      {
        if (m_PAR_MailDoSerwisu.Length < 5)
          return "serwis@pos-serwis.example";
        else
          return m_PAR_MailDoSerwisu;
      }
      // The setter stores whatever it is given, so a short value is kept in the field but never
      // returned.
      set { m_PAR_MailDoSerwisu = value; }
    }

    /// <summary>
    /// Katalog dla transferu danych informacji o rachunkach
    /// </summary>
    public static string DomyslnyKatalogArchiwizacjiDanych
    {
      get { return m_DomyslnyKatalogArchiwizacjiDanych; }
      set { m_DomyslnyKatalogArchiwizacjiDanych = value; }
    }

    /// <summary>
    /// CENIDHappyHours
    /// </summary>
    public static int CENIDHappyHours
    {
      get { return m_iCENIDHappyHours; }
      set { m_iCENIDHappyHours = value; }
    }

    /// <summary>
    /// Od której godziny
    /// </summary>
    public static short HappyHoursOdGodziny
    {
      // The start and end hours are shorts starting at 0, and the price-list id above also starts
      // at 0. Nothing here checks their order.
      get { return m_shoHappyHoursOdGodziny; }
      set { m_shoHappyHoursOdGodziny = value; }
    }

    /// <summary>
    /// Do ktorej godziny
    /// </summary>
    public static short HappyHoursDoGodziny
    {
      get { return m_shoHappyHoursDoGodziny; }
      set { m_shoHappyHoursDoGodziny = value; }
    }

    /// <summary>
    /// Czy ceny na przyciskach
    /// </summary>
    public static bool CzyCenyNaKlawiszach
    {
      get { return m_bCzyCenyNaKlawiszach; }
      set { m_bCzyCenyNaKlawiszach = value; }
    }

    /// <summary>
    /// Czy zdejmowac ze stanu partiami w POS
    /// </summary>
    public static bool CzyZdejmowanieZeStanuPartiami
    {
      get { return m_bCzyZdejmowanieZeStanuPartiami; }
      set { m_bCzyZdejmowanieZeStanuPartiami = value; }
    }

    /// <summary>
    /// Czy podlaczone jest przyjmowanie paragònów
    /// </summary>
    public static bool CzyPrzyjmowanieParagonow
    {
      get { return m_bCzyPrzyjmowanieParagonow; }
      set { m_bCzyPrzyjmowanieParagonow = value; }
    }

    /// <summary>
    /// Drukarka biletów
    /// </summary>
    public static string DrukarkaBiletow
    {
      get { return m_strDrukarkaBiletow; }
      set { m_strDrukarkaBiletow = value; }
    }

    /// <summary>
    /// RADIDBilety
    /// </summary>
    public static int RADIDBilety
    {
      get { return m_iRADIDBilety; }
      set { m_iRADIDBilety = value; }
    }

    /// <summary>
    /// Ile dozwolonych wstêpnych rachunków przy podzia³cie
    /// </summary>
    public static int IloscDozwolonychRachunkowWstepnych
    {
      // Starts at 1 and is stored without a range check.
      get { return m_iIloscDozwolonychRachunkowWstepnych; }
      set { m_iIloscDozwolonychRachunkowWstepnych = value; }
    }

    /// <summary>
    /// Czy jest przyzaczona drukarka tekstowa KPKW?
    /// </summary>
    public static string DrukarkaKPKW
    {
      get { return m_strPAR_DrukarkaKPKW; }
      set { m_strPAR_DrukarkaKPKW = value; }
    }

    /// <summary>
    /// Czy jest przyzaczona drukarka tekstowa dla raportów
    /// </summary>
    public static string DrukarkaRaportow
    {
      get { return m_strPAR_DrukarkaRaportow; }
      set { m_strPAR_DrukarkaRaportow = value; }
    }

    /// <summary>
    /// Czy jest przyzaczona drukarka tekstowa dla raportów
    /// </summary>
    public static string DrukarkaRaportowPOS
    {
      get { return m_strPAR_DrukarkaRaportowPOS; }
      set { m_strPAR_DrukarkaRaportowPOS = value; }
    }

    /// <summary>
    /// Czy drukarka raportu finansowego
    /// </summary>
    public static string DrukarkaRaportuFinansowego
    {
      get { return m_strPAR_DrukarkaRaportuFinansowego; }
      set { m_strPAR_DrukarkaRaportuFinansowego = value; }
    }

    /// <summary>
    /// Czy automatycznie wylogowywaæ po wybraniu opcji w menu
    /// </summary>
    public static bool CzyAutomatycznieWylogowywac
    {
      get { return m_bPAR_CzyAutomatycznieWylogowywac; }
      set { m_bPAR_CzyAutomatycznieWylogowywac = value; }
    }

    /// <summary>
    /// Czy podpowiadac pola
    /// </summary>
    public static bool CzyPodpowiedziPol
    {
      get { return m_bPAR_CzyPodpowiedziPol; }
      set { m_bPAR_CzyPodpowiedziPol = value; }
    }

    /// <summary>
    /// IloscDniWsteczPrzyAnalizieZamowien
    /// </summary>
    public static int IloscDniWsteczPrzyAnalizieZamowien
    {
      // Starts at 30.
      get { return m_intPAR_IloscDniWsteczPrzyAnalizieZamowien; }
      set { m_intPAR_IloscDniWsteczPrzyAnalizieZamowien = value; }
    }

    /// <summary>
    /// Czy pytaæ o iloœæ goœci otwieraj¹c rachunek na stoliku
    /// </summary>
    public static bool CzyPytanieOIloscGosci
    {
      get { return m_bPAR_CzyPytanieOIloscGosci; }
      set { m_bPAR_CzyPytanieOIloscGosci = value; }
    }

    /// <summary>
    /// PAR_CTTID
    /// </summary>
    public static byte CTTID
    {
      get { return m_byPAR_CTTID; }
      set { m_byPAR_CTTID = value; }
    }

    /// <summary>
    /// PAR_AdresCentraliTelefonicznej
    /// </summary>
    public static string AdresCentraliTelefonicznej
    {
      get { return m_strPAR_AdresCentraliTelefonicznej; }
      set { m_strPAR_AdresCentraliTelefonicznej = value; }
    }

    /// <summary>
    /// PAR_NrTelefonuOdbierajacego
    /// </summary>
    public static string NrTelefonuOdbierajacego
    {
      get { return m_strPAR_NrTelefonuOdbierajacego; }
      set { m_strPAR_NrTelefonuOdbierajacego = value; }
    }

    /// <summary>
    /// PAR_HasloDoCentraliTelefonicznej
    /// </summary>
    public static string HasloDoCentraliTelefonicznej
    {
      get { return m_strPAR_HasloDoCentraliTelefonicznej; }
      set { m_strPAR_HasloDoCentraliTelefonicznej = value; }
    }

    /// <summary>
    /// Czy bonowanie dania poziomo
    /// </summary>
    public static bool CzyFunkcjeBonowaniaPoziomo
    {
      // Independent of SposobBonowaniaArtykulow; neither property reads the other.
      get { return m_bPAR_CzyFunkcjeBonowaniaPoziomo; }
      set { m_bPAR_CzyFunkcjeBonowaniaPoziomo = value; }
    }

    /// <summary>
    /// Interwa³ odbiory wiadomoœci
    /// </summary>
    public static int InterwalOdbioruWiadomosci
    {
      get { return m_iPAR_InterwalOdbioruWiadomosci; }
      set { m_iPAR_InterwalOdbioruWiadomosci = value; }
    }

    /// <summary>
    /// Czy klawisze wp³at na KPKW
    /// </summary>
    public static bool CzyKlawiszeWplatNaKPKW
    {
      get { return m_bPAR_CzyKlawiszeWplatNaKPKW; }
      set { m_bPAR_CzyKlawiszeWplatNaKPKW = value; }
    }

    /// <summary>
    /// DodatkowyEkranKwotyRachunku
    /// </summary>
    public static byte DodatkowyEkranKwotyRachunku
    {
      get { return m_byPAR_DodatkowyEkranKwotyRachunku; }
      set { m_byPAR_DodatkowyEkranKwotyRachunku = value; }
    }

    /// <summary>
    /// Czy rozchod natychmiast
    /// </summary>
    public static bool CzyRozchodNatychmiast
    {
      get { return m_bPAR_CzyRozchodNatychmiast; }
      set { m_bPAR_CzyRozchodNatychmiast = value; }
    }

    /// <summary>
    /// PAR_JezykKlawiaturyEkranowej
    /// </summary>
    public static int JezykKlawiaturyEkranowej
    {
      // Stored int starting at 0. CzySzwecja reads this property and reports true only for 1.
      get { return m_iPAR_JezykKlawiaturyEkranowej; }
      set { m_iPAR_JezykKlawiaturyEkranowej = value; }
    }

    /// <summary>
    /// PAR_WKTIDZewnetrznyMagazynSPA
    /// </summary>
    public static int WKTID
    {
      // The backing field is m_iPAR_WKTID, and the connection string below starts empty.
      get { return m_iPAR_WKTID; }
      set { m_iPAR_WKTID = value; }
    }

    /// <summary>
    /// Si¹ai ze zewnêtrznego magazynu SPA
    /// </summary>
    public static string WKTPolaczenie
    {
      get { return m_strPAR_WKTPolaczenie; }
      set { m_strPAR_WKTPolaczenie = value; }
    }

    /// <summary>
    /// Sortowanie Artyku³ów
    /// </summary>
    public static int SortowanieArtykulow
    {
      // The public name differs from its backing field, m_iPAR_SRTID, which starts at 0.
      get { return m_iPAR_SRTID; }
      set { m_iPAR_SRTID = value; }
    }

    /// <summary>
    /// Czy jeden rachunek na stolik
    /// </summary>
    public static bool CzyJedenRachunekNaStolik
    {
      get { return m_bPAR_CzyJedenRachunekNaStolik; }
      set { m_bPAR_CzyJedenRachunekNaStolik = value; }
    }

    /// <summary>
    /// Rodzaj wymuszenia stawki VAT TakaJak, MiedzyRestauracjami, Kod stanowiska
    /// </summary>
    public static byte RodzajWymuszeniaStawkiVAT
    {
      get { return m_byPAR_RodzajWymuszeniaStawkiVAT; }
      set { m_byPAR_RodzajWymuszeniaStawkiVAT = value; }
    }

    /// <summary>
    /// RodzajWydatkuGarmazerki
    /// </summary>
    public static int KATIDGarmazerki
    {
      get { return m_iPAR_KATIDGarmazerki; }
      set { m_iPAR_KATIDGarmazerki = value; }
    }

    /// <summary>
    /// Tekst reklamowy nr 1
    /// </summary>
    public static string TekstReklamowy1
    {
      get { return m_strPAR_TekstReklamowy1; }
      set { m_strPAR_TekstReklamowy1 = value; }
    }

    /// <summary>
    /// Tekst reklamowy nr 2
    /// </summary>
    public static string TekstReklamowy2
    {
      get { return m_strPAR_TekstReklamowy2; }
      set { m_strPAR_TekstReklamowy2 = value; }
    }

    /// <summary>
    /// Czy zamkniêcie zmiany wylogowuje
    /// </summary>
    public static bool CzyZamkniecieZmianyWylogowuje
    {
      get { return m_bPAR_CzyZamkniecieZmianyWylogowuje; }
      set { m_bPAR_CzyZamkniecieZmianyWylogowuje = value; }
    }

    /// <summary>
    /// Czy KP na koniec zmiany
    /// 0 - Nie
    /// 1 - KP z RCH
    /// 2 - KP ze SPR
    /// 4 - Wszystkie KP
    /// </summary>
    public static byte CzyKPNaKoniecZmiany
    {
      // Stored as a byte with no check against the values listed above, so any value from 0 to 255
      // is accepted.
      get { return m_byPAR_CzyKPNaKoniecZmiany; }
      set { m_byPAR_CzyKPNaKoniecZmiany = value; }
    }

    /// <summary>
    /// Adres e-mail
    /// </summary>
    public static string MailAdres
    {
      get { return m_strPAR_MailAdres; }
      set { m_strPAR_MailAdres = value; }
    }

    /// <summary>
    /// U¿ytkownik
    /// </summary>
    public static string MailUzytkownik
    {
      get { return m_strPAR_MailUzytkownik; }
      set { m_strPAR_MailUzytkownik = value; }
    }

    /// <summary>
    /// Has³o
    /// </summary>
    public static string MailHaslo
    {
      get { return m_strPAR_MailHaslo; }
      set { m_strPAR_MailHaslo = value; }
    }

    /// <summary>
    /// Serwer SMTP
    /// </summary>
    public static string MailSerwerSMTP
    {
      get { return m_strPAR_MailSerwerSMTP; }
      set { m_strPAR_MailSerwerSMTP = value; }
    }

    /// <summary>
    /// Port Serwera
    /// </summary>
    public static short MailSerwerPortSMTP
    {
      get { return m_sPAR_MailSerwerPortSMTP; }
      set { m_sPAR_MailSerwerPortSMTP = value; }
    }

    /// <summary>
    /// Zamowienia po wejsciu w total
    /// </summary>
    public static bool ZamowieniaPoWejsciuWTotal
    {
      get { return m_bPAR_ZamowieniaPoWejsciuWTotal; }
      set { m_bPAR_ZamowieniaPoWejsciuWTotal = value; }
    }

    /// <summary>
    /// Czy monitoring opartu jest na RS czy modemie
    /// </summary>
    public static string PolaczenieModemu
    {
      get { return m_strPAR_PolaczenieModemu; }
      set { m_strPAR_PolaczenieModemu = value; }
    }

    /// <summary>
    /// MPKID
    /// </summary>
    public static byte MPKID
    {
      get { return m_byPAR_MPKID; }
      set { m_byPAR_MPKID = value; }
    }

    /// <summary>
    /// Interwa³ prób komunikacji z monitoringiem
    /// </summary>
    public static int InterwalProbKomunikacjiZMonitoringiem
    {
      // Starts at 600, while the attempt count below starts at 0.
      get { return m_iPAR_InterwalProbKomunikacjiZMonitoringiem; }
      set { m_iPAR_InterwalProbKomunikacjiZMonitoringiem = value; }
    }

    /// <summary>
    /// Ilosc prob komunikacji z monitoringiem
    /// </summary>
    public static int IloscProbKomunikacjiZMonitoringiem
    {
      get { return m_iPAR_IloscProbKomunikacjiZMonitoringiem; }
      set { m_iPAR_IloscProbKomunikacjiZMonitoringiem = value; }
    }

    /// <summary>
    /// ARTIDFiskalizacjiWplatySalda
    /// </summary>
    public static int ARTIDFiskalizacjiWplatySalda
    {
      get { return m_iPAR_ARTIDFiskalizacjiWplatySalda; }
      set { m_iPAR_ARTIDFiskalizacjiWplatySalda = value; }
    }

    /// <summary>
    /// Identyfikator symbiani
    /// </summary>
    public static string PonLIdentyfikator
    {
      get { return m_strPAR_PonLIdentyfikator; }
      set { m_strPAR_PonLIdentyfikator = value; }
    }

    /// <summary>
    /// Adres symbian
    /// </summary>
    public static string PonLAdres
    {
      get { return m_strPAR_PonLAdres; }
      set { m_strPAR_PonLAdres = value; }
    }

    /// <summary>
    /// Has³o 
    /// </summary>
    public static string PAR_PonLAuthPasswd
    {
      get { return m_strPAR_PonLAuthPasswd; }
      set { m_strPAR_PonLAuthPasswd = value; }
    }

    /// <summary>
    /// Plik logowania siê pocket .key
    /// </summary>
    public static string PAR_PonLAuthPrivKey
    {
      get { return m_strPAR_PonLAuthPrivKey; }
      set { m_strPAR_PonLAuthPrivKey = value; }
    }

    /// <summary>
    /// PAR_PonLCzasSnuWatkuSekund
    /// </summary>
    public static int PAR_PonLCzasSnuWatkuSekund
    {
      // Starts at 5.
      get { return m_iPAR_PonLCzasSnuWatkuSekund; }
      set { m_iPAR_PonLCzasSnuWatkuSekund = value; }
    }

    /// <summary>
    /// Domyœlny czas dostawy
    /// </summary>
    public static int PAR_PonLDomyslnyCzasDostawyMinut
    {
      // The default delivery time and the maximum order wait below both start at 30.
      get { return m_iPAR_PonLDomyslnyCzasDostawyMinut; }
      set { m_iPAR_PonLDomyslnyCzasDostawyMinut = value; }
    }

    /// <summary>
    /// Maksymalny czas oczekiwania zamówienia
    /// </summary>
    public static int PonLMaksymalnyCzasOczekiwaniaZamowieniaMinut
    {
      get { return m_intPAR_PonLMaksymalnyCzasOczekiwaniaZamowieniaMinut; }
      set { m_intPAR_PonLMaksymalnyCzasOczekiwaniaZamowieniaMinut = value; }
    }

    /// <summary>
    /// Czy uruchamiaæ automatycznie PONL w ECR
    /// </summary>
    public static bool PonLCzyUruchamiacAutomatycznie
    {
      get { return m_bPAR_PonLCzyUruchamiacAutomatycznie; }
      set { m_bPAR_PonLCzyUruchamiacAutomatycznie = value; }
    }

    /// <summary>
    /// PAR_OdblokowanieTelefonuPrzyMeldowaniu
    /// </summary>
    public static byte PAR_OdblokowanieTelefonuPrzyMeldowaniu
    {
      // Both phone modes start at 3 and are stored independently.
      get { return m_byPAR_OdblokowanieTelefonuPrzyMeldowaniu; }
      set { m_byPAR_OdblokowanieTelefonuPrzyMeldowaniu = value; }
    }

    /// <summary>
    /// PAR_ZablokowanieTelefonuPrzyWymeldowaniu
    /// </summary>
    public static byte PAR_ZablokowanieTelefonuPrzyWymeldowaniu
    {
      get { return m_byPAR_ZablokowanieTelefonuPrzyWymeldowaniu; }
      set { m_byPAR_ZablokowanieTelefonuPrzyWymeldowaniu = value; }
    }

    /// <summary>
    /// Czy bezpoœrednia obs³uga czytnika EAN
    /// </summary>
    public static bool CzyBezposredniaObslugaCzytnikaEAN
    {
      get { return m_bPAR_CzyBezposredniaObslugaCzytnikaEAN; }
      set { m_bPAR_CzyBezposredniaObslugaCzytnikaEAN = value; }
    }

    /// <summary>
    /// Czy dodawaæ kartê po odczycie nowej
    /// </summary>
    public static bool CzyDodawacKartePoOdczycieNowej
    {
      get { return m_bPAR_CzyDodawacKartePoOdczycieNowej; }
      set { m_bPAR_CzyDodawacKartePoOdczycieNowej = value; }
    }

    /// <summary>
    /// KONIDWzorzecDlaNowychKlientow
    /// </summary>
    public static int KONIDWzorzecDlaNowychKlientow
    {
      get { return m_iPAR_KONIDWzorzecDlaNowychKlientow; }
      set { m_iPAR_KONIDWzorzecDlaNowychKlientow = value; }
    }

    /// <summary>
    /// DzielnikWartosciDlaPunktow
    /// </summary>
    public static int DzielnikWartosciDlaPunktow
    {
      get { return m_iPAR_DzielnikWartosciDlaPunktow; }
      set { m_iPAR_DzielnikWartosciDlaPunktow = value; }
    }

    /// <summary>
    /// PAR_IloscEgzemplarzyWydrukowKB
    /// </summary>
    public static byte IloscEgzemplarzyWydrukowKB
    {
      get { return m_byPAR_IloscEgzemplarzyWydrukowKB; }
      set { m_byPAR_IloscEgzemplarzyWydrukowKB = value; }
    }

    /// <summary>
    /// Czy podl¹czone licznki alkoholi do stanowiska
    /// </summary>
    public static bool CzyPodlaczoneLicznikiAlkoholiDoStanowiska
    {
      // Two separate switches; the per-workstation one is not derived from the general one, and
      // both start false.
      get { return m_bCzyPodlaczoneLicznikiAlkoholiDoStanowiska; }
      set { m_bCzyPodlaczoneLicznikiAlkoholiDoStanowiska = value; }
    }

    /// <summary>
    /// Czy podl¹czone licznki alkoholi w ogóle, nie braæ pod uwagê stanowisk
    /// </summary>
    public static bool CzyPodlaczoneLicznikiAlkoholi
    {
      get { return m_bCzyPodlaczoneLicznikiAlkoholi; }
      set { m_bCzyPodlaczoneLicznikiAlkoholi = value; }
    }

    /// <summary>
    /// Czy s¹ podlaczone drukarki fiskalne
    /// </summary>
    public static bool CzyPodlaczoneDrukarkiFiskalne
    {
      // Derived and read-only: true when either type id is above 0. Example: DFTID1 0 and DFTID2 3
      // gives true; both 0, or both negative, gives false. It reads the fields directly, so it
      // follows DFTID1 and DFTID2 assignments at once.
      get { return m_sDFTID1 > 0 || m_sDFTID2 > 0; }
    }

    /// <summary>
    /// Czy s¹ podlaczone drukarki nieFiskalne
    /// </summary>
    public static bool CzyPodlaczoneDrukarkiNiefiskalne
    {
      get
      {
        // A non-fiscal printer counts as connected when at least one full pair is set: the graphic
        // printer name plus RADIDRaportRachunku, or the text printer name plus
        // PLKIDTxtWydrukRachunku. Example: name "P1" with report 0 and an empty text printer gives
        // false; name "P1" with report 5 gives true. The copy and take-away ids do not enter this
        // test.
        if (
          (m_strDrukarkaRachunkow.Length == 0 || m_iRADIDRaportRachunku == 0) &&
          (m_strDrukarkaRachunkowTXT.Length == 0 || m_iPLKIDTxtWydrukRachunku == 0))
          return false;
        else
          return true;
      }
    }

    /// <summary>
    /// Sposób bonowania artyku³ów
    /// 0x01 - Dania bonowane poziomo ze wszystkimi sk³¹dnikami
    /// 0x02 - Dania bonowane poziomo bez sk³¹dników featured
    /// 0x04 - Dania bonowane pioniowo ze wszystkimi sk³¹dnikami
    /// 0x08 - Dania bonowane pionowo bez sk³¹dników featured
    /// </summary>
    public static int SposobBonowaniaArtykulow
    {
      // Starts at 1, so only the lowest flag is set before configuration. The value is stored as
      // given.
      get { return m_iSposobBonowaniaArtykulow; }
      set { m_iSposobBonowaniaArtykulow = value; }
    }

    /// <summary>
    /// RodzajZaokraglania
    /// </summary>
    public static MidpointRounding RodzajZaokraglania
    {
      // Fixed to AwayFromZero with no setter, so midpoints round outward. Math.Round(2.345m, 2,
      // this) gives 2.35, and -2.345m gives -2.35, where the .NET default ToEven would give 2.34.
      get { return MidpointRounding.AwayFromZero; }
    }

    /// <summary>
    /// IloscMiejscPoPrzecinku_CenaWartosc
    /// </summary>
    public static int IloscMiejscPoPrzecinku_CenaWartosc
    {
      // Fixed at 2 decimal places for prices and values, and at 3 below for quantities and
      // contents. Neither can be changed at run time.
      get { return 2; }
    }

    /// <summary>
    /// IloscMiejscPoPrzecinku_IloscZawartosc
    /// </summary>
    public static int IloscMiejscPoPrzecinku_IloscZawartosc
    {
      get { return 3; }
    }

    /// <summary>
    /// CzyGrafikiNaPrzyciskach
    /// </summary>
    public static bool CzyGrafikiNaPrzyciskach
    {
      get { return m_bCzyGrafikiNaPrzyciskach; }
      set { m_bCzyGrafikiNaPrzyciskach = value; }
    }

    /// <summary>
    /// SposobObslugiISAK, zerowy bajt to nie skoriegowane ceny, pierwszy bajt to skorygowane ceny
    /// </summary>
    public static byte SposobObslugiISAK
    {
      get
      {
        // The ISAK semaphore is rechecked on every read. A non-empty value is parsed with
        // Convert.ToByte and written into the field, so it persists even if the semaphore later
        // disappears; an empty value keeps the current field. Non-numeric text throws
        // FormatException and a number above 255 throws OverflowException out of this getter.
        // Without the semaphore the field is returned, which is 2 by default.
        if (Semafory._CzySemafor("ISAK"))
        {
          string strParametr = Semafory._WartoscSemafora("ISAK");
          if (strParametr.Length > 0)
            m_bySposobObslugiISAK = Convert.ToByte(strParametr);
        }
        return m_bySposobObslugiISAK;
      }
      // An assigned value holds only until a read finds a non-empty ISAK semaphore, which
      // overwrites it.
      set { m_bySposobObslugiISAK = value; }
    }

    /// <summary>
    /// IDOperatora
    /// </summary>
    public static int IDOperatora
    {
      get { return m_IDOperatora; }
      set { m_IDOperatora = value; }
    }

    /// <summary>
    /// Czy Serwis
    /// </summary>
    public static bool CzySerwis
    {
      get
      {
        // Checked on each read with no caching: true while Serwis.sem exists in the startup
        // directory, false otherwise. There is no setter.
        if (File.Exists(Path.Combine(Application.StartupPath, "Serwis.sem")))
          return true;
        return false;
      }
    }



    /// <summary>
    /// Static initializers in this block run once, before the class's static members are first
    /// used. They supply every value the getters return until a setter runs, so changing a number
    /// here changes the unconfigured behaviour everywhere. The 26 is the control height used when
    /// no semaphore overrides it.
    /// </summary>
    private static int m_iPAR_StandardowaWysokoscKontrolki = 26;
    /// <summary>
    /// 0 here is the "unresolved" marker that PAR_NazwyNaWyswietlaczu tests. A non-zero start would
    /// skip the semaphore lookup entirely.
    /// </summary>
    private static byte m_byPAR_NazwyNaWyswietlaczu = 0;
    private static int m_SSPIDSejfu = 0;
    private static bool m_CzyHotelWieloobiektowy = false;
    private static bool m_CzySaSystemyRezerwacjiInternetowej = false;
    private static bool m_CzyMamySerwisCentral = false;
    private static bool m_bPAR_CzyWydrukOlapBezKolorow = false;
    private static byte m_byPAR_TypSystemuPrzywolawczego = 0;
    private static string m_strPAR_PolaczenieSystemuPrzywolawczego = string.Empty;
    private static byte m_byPAR_TypNaglowkaEkranuRachunku = 1;
    private static byte m_byPAR_MaksymalnyPodzialPizzy = 4;
    private static int m_LOKIDSkladaniaZamowienProdukcji = 0;
    private static bool m_CzyZamowieniaProdukcjiNaBazieCentralnej = false;
    private static int m_ARTIDOplataKlimatyczna = 0;
    private static int m_OdJakiegoDniaNaliczamyOplateKlimatyczna = 0;
    private static bool m_CzyOplataKlimatycznaOdDobyHotelowej = false;
    private static byte m_SposobPobieraniaTransferow = 1;
    private static byte m_SposobWysylaniaTransferow = 1;
    private static bool m_bPAR_CzyKontrolowacPoprawnoscNIP = false;
    private static int m_iPAR_ZGZIDDomyslna = 0;
    private static bool m_bCzyZawartosciNaKlawiszach = true;
    private static bool m_CzyKontrolaSchodkaPodatkowego = false;
    private static bool m_bPAR_CzyKoniecznaGrupaDokumentow = false;
    private static byte m_TORIDDomyslnyDlaHotelu = 0;
    private static bool m_bPAR_CzyZamowieniaOpoznioneGenerowacNatychmiast = false;
    private static string m_PAR_FirmaPoczta = "";
    private static string m_PAR_FirmaGmina = "";
    private static string m_PAR_FirmaPowiat = "";
    private static string m_PAR_FirmaWojewodztwo = "";
    /// <summary>
    /// Every month starts false, so CzyObiektCaloroczny is false until all twelve are assigned
    /// true.
    /// </summary>
    private static bool m_CzyPracujeWStyczniu = false;
    private static bool m_CzyPracujeWLutym = false;
    private static bool m_CzyPracujeWMarcu = false;
    private static bool m_CzyPracujeWKwietniu = false;
    private static bool m_CzyPracujeWMaju = false;
    private static bool m_CzyPracujeWCzerwcu = false;
    private static bool m_CzyPracujeWLipcu = false;
    private static bool m_CzyPracujeWSierpniu = false;
    private static bool m_CzyPracujeWeWrzesniu = false;
    private static bool m_CzyPracujeWPazdzierniku = false;
    private static bool m_CzyPracujeWListopadzie = false;
    private static bool m_CzyPracujeWGrudniu = false;
    private static byte m_PAR_iloscRestauracji = 0;
    private static byte m_PAR_IloscBarow = 0;
    private static byte m_PAR_IloscStolowek = 0;
    private static byte m_PAR_IloscPunktowGastronomicznych = 0;
    private static int m_PAR_ROBID = 0;
    private static int m_PAR_KOHID = 0;
    private static bool m_PAR_CzyObiektSwiadczyUslugiHotelowe = false;
    private static string m_KategoriaObiektu = "";
    private static string m_RodzajObiektu = "";
    /// <summary>
    /// The prefix range starts at 21 through 29, the only short fields in this block with non-zero
    /// starting values besides the time unit and the response wait.
    /// </summary>
    private static short m_shoPAR_PrefiksWazonegoKoduKreskowegoOd = 21;
    private static short m_shoPAR_PrefiksWazonegoKoduKreskowegoDo = 29;
    private static bool m_czyZdefiniowanoZasobySPA = false;
    private static bool m_czyZdefiniowanoZasobyHotelowe = false;
    private static byte m_PAR_SAUIDZewnetrznySystemHotelowyDlaSPA = 0;
    private static int m_PAR_KONIDWzorKontrahentaZewnetrznegoHotelu = 0;
    private static bool m_bPAR_CzyBilansowacDokumentKOPrzyZapisie = false;
    private static byte m_byPAR_SposobDzialaniaPrzyBrakuSalda = 1;
    private static bool m_bPAR_CzyIgnorowacWymuszenieTZR = false;
    private static bool m_bPAR_CzyOpisyDoKuchniDlaSkladnikowZestawow = false;
    private static byte m_byPAR_PorzadekSkladnikowZestawuPoBonowaniu = 1;
    private static byte m_FPLIDDomyslnaDlaRachunkowZerowychWHotelu = 0;
    private static bool m_CzyNaliczacRachunkiZeroweWHotelu = false;
    private static bool m_bCzyUzywamyZdefiniowanychOpakowan = false;
    private static int m_iPAR_ARTIDArtykulKorekty = 0;
    private static bool m_bPAR_CzyUkrywacCenyKatalogoweWPOS = false;
    private static bool m_bPAR_CzyPOSPytaOStanCentrale = false;
    private static string m_strPAR_PolaczenieZCentralaSerwer = string.Empty;
    private static string m_strPAR_PolaczenieZCentralaBaza = string.Empty;
    private static string m_strPAR_PolaczenieZCentralaLogin = string.Empty;
    private static string m_strPAR_PolaczenieZCentralaHaslo = string.Empty;
    private static int m_iPAR_InterwalOdbieraniaParagonow = 1;
    private static int m_iPAR_KATIDKoncesjiAlkoholuNiskie = 0;
    private static int m_iPAR_KATIDKoncesjiAlkoholuSrednie = 0;
    private static int m_iPAR_KATIDKoncesjiAlkoholuWysokie = 0;
    private static byte m_byPAR_RodzajKDS = 1;
    private static string m_strPAR_DomyslnyAdresDlaSprzedazyBezAdresu = string.Empty;
    private static bool m_bPAR_CzyPrzeniescKaseNaNowaZmiane = false;
    private static byte m_DomyslnaIloscDniOpoznieniaECR = 0;
    /// <summary>
    /// This is the only string field in this block with a non-empty initializer; every other string
    /// starts as "" or String.Empty.
    /// </summary>
    private static string m_KatalogProgramuSerwisowegoZamkow = "C:\\Program Files\\MF system\\MF system";
    private static byte m_byPAR_DomyslnyInterwalRezerwacjiStolikow = 3;
    private static bool m_CzyKolorowacDostawy = false;
    private static byte m_byPAR_ZamkniecieZmianyBezRozliczenia = 1;
    private static byte m_byPAR_FPLIDResztyZBonow = 0;
    private static int m_iPAR_RodzajListyBonowania = 1;
    private static bool m_bPAR_CzyKolorowacKolejnoscPodawania = false;
    private static bool m_bPAR_CzyDataObslugiNaPrzyciskuRachunku = true;
    private static bool m_bPAR_CzyDataOtwarciaNaPrzyciskuRachunku = false;
    private static bool m_bPAR_CzyOperatorNaPrzyciskuRachunku = true;
    private static bool m_bPAR_CzyNrRachunkuNaPrzyciskuRachunku = true;
    private static bool m_bPAR_CzyUkrywacSkladnikiZestawuPoBonowaniu = false;
    private static bool m_bPAR_CzyUruchamiacPierwszyPrzyciskBonowania = false;
    private static bool m_bPAR_CzyZerowacGarmazerkePrzyZamknieciuZmiany = false;
    private static int m_intPAR_RodzajEksportuKart = 0;
    private static int m_intPAR_CzasWylogowaniaZeSprzedazy = 0;
    private static bool m_bCzyFiltrowacPrzyciskiWgCen = true;
    private static bool m_bCzyUkrywacCenyZerowe = false;
    private static byte m_byCzyFiltrowacPrzyciskiWgGarmazerki = 0;
    private static bool m_bCzyPokazywacStanGarmazerki = true;
    private static string m_strPAR_PortProgramatoraZamkow = string.Empty;
    private static int m_iPAR_BadanieUnikalnosciNIP = 0;
    private static bool m_bPAR_CzyDrukowacPotwierdzenieWydaniaZaLimitZKarty = false;
    private static int m_iPAR_ARTIDRejestrujacyGratis = 0;
    private static string m_strPAR_AdresatSMS = string.Empty;
    private static int m_iPAR_UKSIDPreferowany = 0;
    private static int m_iKATIDDlaWplatyZISAK = 2;
    private static int m_iIlePunktowKosztujeGrosz = 1;

    /// <summary>
    /// The 20 and 17 here match the getters' fallbacks for a stored 0, so 0 and the default read
    /// the same. The 460 width has no such fallback.
    /// </summary>
    private static int m_iDrugiEkranSzerokoscTabeli = 460;
    private static int m_iDrugiEkranIloscWierszy = 20;
    private static int m_iDrugiEkranWielkoscCzcionki = 17;
    private static int m_iGrupaKontrahentowDoOtwarciaRachunku = 0;
    private static byte m_byRodzajEkranuKontrahentowPOS = 1;
    private static int m_iGrupaKontrahentowISAK = 0;
    /// <summary>
    /// These copy and template ids start at 0, which the fallback getters treat as "use the base
    /// id".
    /// </summary>
    private static int m_iRADIDRaportRachunkuKopii = 0;
    private static int m_iRADIDRaportRachunkuWynosKopii = 0;
    private static int m_iPLKIDTxtWydrukRachunku = 0;
    private static int m_iPLKIDTxtWydrukRachunkuKopii = 0;
    private static int m_iPLKIDTxtWydrukRachunkuWynos = 0;
    private static int m_iPLKIDTxtWydrukRachunkuWynosKopii = 0;
    private static int m_iPLKIDTxtWydrukRachunkuWstepnego = 0;
    private static bool m_bCzyWydrukiRachunkuNaDF = false;
    private static bool m_bCzyWymuszajZamkniecieZmiany = false;
    private static int m_iIloscWidocznychZamknietychRachunkow = 5;
    private static bool m_bCzyUkrycDaneOsoboweWDelivery = false;
    private static int m_iGodzinaZadaniaZamknieciaZmiany = 0;
    private static bool m_bCzyWyborRodzajuCenNaWZ = false;
    private static bool m_bCzyZamianaOBSzMIA = false;
    private static int m_CENIDPlanowanie = 0;
    private static byte m_byPAR_ZATID = 0;
    private static string m_strPAR_KodAutoryzacjiZamkow = string.Empty;
    private static byte m_byPAR_IloscDniPlanowaniaWPOSOd = 0;
    private static byte m_byPAR_IloscDniPlanowaniaWPOSDo = 0;
    private static bool m_bPAR_CzyWybranaFPNaEkranieZamknieciaRachunku = true;
    private static string m_strPAR_DrukarkaEtykiet = string.Empty;
    private static bool m_CzyOtwarcieSzufladyPrzyOtwarciuZmiany = false;
    private static int m_iPAR_KOGIDDlaDelivery = 0;
    private static byte m_FDEID = 0;
    private static bool m_CzySerwisCentral = false;
    private static bool m_CzySaWagiProgramowalne = false;
    private static bool m_CzyAutomatycznyRozchodDokumentowSprzedazy = false;
    private static bool m_CzyZablokowacWydrukRabatowNaDF = false;
    private static bool m_CzySaDaneMakrRaportow = false;
    private static bool m_CzySaDaneDoRaportuManagera = false;
    private static bool m_CzyAutomatycznePytanieONumerGoscia = false;
    private static bool m_CzyOsobneRachunkiZwrotow = false;
    private static bool m_CzyDekady = true;
    private static string m_KatalogTransferuDokumentow = string.Empty;
    private static byte m_GodzinaStartowa = 0;
    private static byte m_GodzinaKoncowa = 0;
    private static string m_INTKomunikacja = string.Empty;
    private static int m_INTID = 0;
    private static int m_RCEID = 0;
    private static int m_ROCIDPrzyjeciaZProdukcji = 0;
    /// <summary>
    /// 30 is returned as is; only 0 or below reads as 1.
    /// </summary>
    private static short m_NajmniejszaJednostkaGrafikaCzasu = 30;
    private static bool m_CzyObslugaBramek = false;
    private static bool m_CzyObslugaSPA = false;
    private static bool m_CzyRaportKoncaZmianyNaDF = false;
    private static string m_DodatkowyParametrFK = "";
    private static int m_RCKNumer = 0;
    private static bool m_CzySzybkiWydrukParagonow = false;
    private static int m_TSFID = 0;
    private static string m_KomunikacjaZFK = string.Empty;
    private static byte m_IloscSegmentowFK = 3;
    private static bool m_CzyFakturyNaDrukarceFiskalnej = false;
    /// <summary>
    /// Both type ids start at 0, so CzyPodlaczoneDrukarkiFiskalne is false until one of them is set
    /// above 0.
    /// </summary>
    private static short m_sDFTID1 = 0;
    private static short m_sDFTID2 = 0;
    private static string m_sDF1Polaczenie = string.Empty;
    private static string m_sDF2Polaczenie = string.Empty;
    private static int m_iSTAID = 0;
    private static int m_iSSPID = 0;
    private static short m_sSSGID = 0;
    private static int m_iLOKID = 0;
    private static short m_sLGRID = 0;
    private static int m_iLOK_Nr = 0;
    private static string m_strLOK_Skrot = "";
    private static string m_strLOK_Nazwa = "";
    private static int m_iSSG_Nr = 0;
    private static string m_strSSG_Skrot = "";
    private static string m_strSSG_Nazwa = "";
    private static int m_iSSP_Nr = 0;
    private static string m_strSSP_Skrot = "";
    private static string m_strSSP_Nazwa = "";
    private static int m_iSTA_Nr = 0;
    private static string m_strSTA_Skrot = "";
    private static string m_strSTA_Nazwa = "";
    private static byte m_byFPL_IDDlaWyplatZKartKlientow = 0;
    private static string m_strDomyslnaNazwaUslugiNaFV = string.Empty;
    private static string m_strDomyslnaNazwa2UslugiNaFV = string.Empty;
    private static string m_strFirmaNazwa1 = string.Empty;
    private static string m_strFirmaNazwa2 = string.Empty;
    private static string m_strFirmaNIP = string.Empty;
    private static string m_strFirmaEuroNIP = string.Empty;
    private static string m_strFirmaREGON = string.Empty;
    private static string m_strFirmaKodPocztowy = string.Empty;
    private static string m_strFirmaMiejscowosc = string.Empty;
    private static string m_strFirmaAdres = string.Empty;
    private static string m_strFirmaBank = string.Empty;
    private static string m_strFirmaKontoBankowe = string.Empty;
    private static string m_strFirmaOpisDoFaktury = string.Empty;
    private static int m_iCzasCzytaniaKarty = 1000;
    private static int m_iObslugaStolikaMaksymalnaIloscMinut = 1440;
    private static byte m_byZamkniecieZmianyZOtwartymiRachunkami = 3;
    private static byte m_byNapiwkuNAPID = 0;
    private static int m_iNapiwkuARTID = 0;
    private static int m_iNapiwkuFRBID = 0;
    private static bool m_bCzyStartSprzedazyNaGrafiku = false;
    private static bool m_bCzySumowacRabaty = false;
    private static byte m_byIloscEgzemplarzyWydrukowRachunku = 1;
    private static byte m_byIloscEgzemplarzyWydrukowFaktury = 1;
    private static string m_strDrukarkaRachunkow = string.Empty;
    private static string m_strDrukarkaRachunkowTXT = string.Empty;
    private static string m_strDrukarkaFaktur = string.Empty;
    private static short m_sCzasOczekiwaniaNaOdpowiedzDF = 60;
    private static string m_strMiejsceWystawianiaFaktur = string.Empty;
    private static int m_iFukcjaStartowaRachunkuFERID = 0;
    private static int m_iFukcjaBonowaniaWPrawymDolnymRoguFERID = 8;
    private static string m_strNazwaSkorkiProgramu = string.Empty;
    private static bool m_bCzyRachunekGraficzny = false;
    private static int m_iKGRIDWplatNaKarty = 1;
    /// <summary>
    /// The bill report ids start at 0. With nothing configured, both report copy getters read 0 and
    /// CzyPodlaczoneDrukarkiNiefiskalne reports false, because the printer names also start empty.
    /// </summary>
    private static int m_iRADIDRaportRachunku = 0;
    private static int m_iRADIDRaportRachunkuWynos = 0;
    private static int m_iRADIDRaportRachunkuWstepnego = 0;
    private static int m_iRADIDRaportFaktury = 0;
    private static int m_iRodzajNazwyNaFakturze = 0;
    private static bool m_czyZwrotJedynieDoDostarczyciela = false;
    private static bool m_bCzyPodgladFakturPOS = false;
    private static byte m_bySMTID = 0;
    private static string m_strURLDlaSMT = string.Empty;
    private static byte m_byTORIDSzybkiejSprzedazy = 0;
    private static bool m_bCzyJednaReceptura = false;
    private static bool m_bCzyJedenZestaw = false;
    private static string m_strISAKInstancja = string.Empty;
    private static int m_iISAKIDStanowiska = 0;
    private static string m_strISAKLogin = string.Empty;
    private static string m_strISAKHaslo = string.Empty;
    private static string m_strISAKADRESSerwera = string.Empty;
    private static int m_iISAKPort = 0;
    private static string m_strISAKInstancjaAW = string.Empty;
    private static string m_strISAKADRESSerweraAW = string.Empty;
    private static int m_iISAKPortAW = 0;
    private static int m_iSystemZewnetrznyID = 0;
    private static string m_strSystemZewnetrznyKomunikacja = string.Empty;

    private static int m_iSWP_ID = 0;
    private static int m_RodzajCzytnikaKart = 0;
    private static string m_PolaczenieCzytnikaKart = string.Empty;
    private static string m_PolaczenieCzytnikaKodowKreskowych = string.Empty;
    /// <summary>
    /// Starts empty, so PAR_MailDoSerwisu returns its built-in default until a value of at least
    /// five characters is set.
    /// </summary>
    private static string m_PAR_MailDoSerwisu = string.Empty;
    private static string m_DomyslnyKatalogArchiwizacjiDanych = string.Empty;
    private static int m_iCENIDHappyHours = 0;
    private static short m_shoHappyHoursOdGodziny = 0;
    private static short m_shoHappyHoursDoGodziny = 0;
    private static bool m_bCzyCenyNaKlawiszach = false;
    private static bool m_bCzyZdejmowanieZeStanuPartiami = false;
    private static bool m_bCzyPrzyjmowanieParagonow = false;
    private static string m_strDrukarkaBiletow = string.Empty;
    private static int m_iRADIDBilety = 0;
    private static int m_iIloscDozwolonychRachunkowWstepnych = 1;
    private static string m_strPAR_DrukarkaKPKW = string.Empty;
    private static string m_strPAR_DrukarkaRaportow = string.Empty;
    private static string m_strPAR_DrukarkaRaportowPOS = string.Empty;
    private static string m_strPAR_DrukarkaRaportuFinansowego = string.Empty;
    private static bool m_bPAR_CzyAutomatycznieWylogowywac = false;
    private static bool m_bPAR_CzyPodpowiedziPol = false;
    private static int m_intPAR_IloscDniWsteczPrzyAnalizieZamowien = 30;
    private static bool m_bPAR_CzyPytanieOIloscGosci = false;
    private static byte m_byPAR_CTTID = 0;
    private static string m_strPAR_AdresCentraliTelefonicznej = "";
    private static string m_strPAR_NrTelefonuOdbierajacego = "";
    private static string m_strPAR_HasloDoCentraliTelefonicznej = "";
    private static bool m_bPAR_CzyFunkcjeBonowaniaPoziomo = false;
    private static int m_iPAR_InterwalOdbioruWiadomosci = 0;
    private static bool m_bPAR_CzyKlawiszeWplatNaKPKW = false;
    private static byte m_byPAR_DodatkowyEkranKwotyRachunku = 1;
    private static bool m_bPAR_CzyRozchodNatychmiast = false;

    private static int m_iPAR_JezykKlawiaturyEkranowej = 0;
    private static int m_iPAR_WKTID = 0;
    private static string m_strPAR_WKTPolaczenie = string.Empty;
    private static int m_iPAR_SRTID = 0;
    private static bool m_bPAR_CzyJedenRachunekNaStolik = false;
    private static byte m_byPAR_RodzajWymuszeniaStawkiVAT = 0;
    private static int m_iPAR_KATIDGarmazerki = 0;
    private static string m_strPAR_TekstReklamowy1 = string.Empty;
    private static string m_strPAR_TekstReklamowy2 = string.Empty;
    private static bool m_bPAR_CzyZamkniecieZmianyWylogowuje = false;
    private static byte m_byPAR_CzyKPNaKoniecZmiany = 0;
    private static string m_strPAR_MailAdres = string.Empty;
    private static string m_strPAR_MailUzytkownik = string.Empty;
    private static string m_strPAR_MailHaslo = string.Empty;
    private static string m_strPAR_MailSerwerSMTP = string.Empty;
    private static short m_sPAR_MailSerwerPortSMTP = 0;
    private static bool m_bPAR_ZamowieniaPoWejsciuWTotal = false;
    private static string m_strPAR_PolaczenieModemu = "";
    private static byte m_byPAR_MPKID = 0;
    private static int m_iPAR_InterwalProbKomunikacjiZMonitoringiem = 600;
    private static int m_iPAR_IloscProbKomunikacjiZMonitoringiem = 0;
    private static int m_iPAR_ARTIDFiskalizacjiWplatySalda = 0;
    private static string m_strPAR_PonLIdentyfikator = "";
    private static string m_strPAR_PonLAdres = "";
    private static string m_strPAR_PonLAuthPasswd = string.Empty;
    private static string m_strPAR_PonLAuthPrivKey = string.Empty;
    private static int m_iPAR_PonLCzasSnuWatkuSekund = 5;
    private static int m_iPAR_PonLDomyslnyCzasDostawyMinut = 30;
    private static int m_intPAR_PonLMaksymalnyCzasOczekiwaniaZamowieniaMinut = 30;
    private static bool m_bPAR_PonLCzyUruchamiacAutomatycznie = false;
    private static byte m_byPAR_OdblokowanieTelefonuPrzyMeldowaniu = 3;
    private static byte m_byPAR_ZablokowanieTelefonuPrzyWymeldowaniu = 3;
    private static bool m_bPAR_CzyBezposredniaObslugaCzytnikaEAN = false;
    private static bool m_bPAR_CzyDodawacKartePoOdczycieNowej = false;
    private static int m_iPAR_KONIDWzorzecDlaNowychKlientow = 0;
    private static int m_iPAR_DzielnikWartosciDlaPunktow = 0;
    private static byte m_byPAR_IloscEgzemplarzyWydrukowKB = 1;
    private static bool m_bCzyPodlaczoneLicznikiAlkoholiDoStanowiska = false;
    private static bool m_bCzyPodlaczoneLicznikiAlkoholi = false;
    private static int m_iSposobBonowaniaArtykulow = 1;
    private static bool m_bCzyGrafikiNaPrzyciskach = true;
    /// <summary>
    /// 2 is the value SposobObslugiISAK returns when no ISAK semaphore exists or when its value is
    /// empty.
    /// </summary>
    private static byte m_bySposobObslugiISAK = 2;
    private static int m_IDOperatora = 0;
    private static bool m_bCzyDuzaBazaKlientow = false;
    /// <summary>
    /// The only public field: a shared, mutable list created empty when the class initializes.
    /// Callers add to and read the same instance, and no property wraps it, so every change is
    /// visible program-wide; the field itself can also be replaced by assignment.
    /// </summary>
    public static List<int> StanowiskaBonownikowPowiazane = new List<int>();
  }
}
