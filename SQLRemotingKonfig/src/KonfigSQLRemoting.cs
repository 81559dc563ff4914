/*
 * Holds the settings of a SQLRemoting service and moves them between its properties and a settings
 * file in the application data folder, using the base class for the file work. The constructor
 * sets the file path and reads the file at once. Odczytaj and Zapisz wrap the base class's read
 * and write and report failure through OpisBledu and a false result instead of throwing.
 * mPodajKonfiguracje and mOdczytaj are the overrides that turn the fields into one labelled text
 * and parse it back.
 */
using System;
using System.Globalization;
using System.IO;
using Narzedzia;

namespace SQLRemotingKonfig
{
	/// <summary>
	/// Ustawienia serwisu SQLRemoting (SQLRemoting.dat w Katalogi.DaneAplikacji), zapisywane przez
	/// KonfiguracjaPolaczeniaBazowa. Konstruktor od razu odczytuje zapisane wartości.
	/// </summary>
	public class KonfigSQLRemoting : KonfiguracjaPolaczeniaBazowa
	{
		public enum JezykAplikacji { Polski, Angielski }

		private string m_strNazwaSerwera = "";
		private string m_strUzytkownik = "sa";
		private string m_strHaslo = "";
		private string m_strBazaDanych = "";
		/// <summary>
		/// These defaults stay in place when the file is missing or cannot be parsed, because
		/// mOdczytaj assigns nothing unless every value parses.
		/// </summary>
		private int m_iPort = 9001;
		private int m_iJezyk = (int)JezykAplikacji.Polski;

		public string OpisBledu = "";

		public KonfigSQLRemoting()
		{
			m_strPlik = Path.Combine(Katalogi.DaneAplikacji, "SQLRemoting.dat");
			Odczytaj();
		}

		/// <summary>
		/// The string setters store null as an empty string.
		/// </summary>
		public string NazwaSerwera { get { return m_strNazwaSerwera; } set { m_strNazwaSerwera = value ?? ""; } }
		public string Uzytkownik { get { return m_strUzytkownik; } set { m_strUzytkownik = value ?? ""; } }
		public string Haslo { get { return m_strHaslo; } set { m_strHaslo = value ?? ""; } }
		public string BazaDanych { get { return m_strBazaDanych; } set { m_strBazaDanych = value ?? ""; } }
		public string Klucz { get { return m_strKlucz; } set { m_strKlucz = value ?? ""; } }
		public int Port { get { return m_iPort; } set { m_iPort = value; } }
		public int Jezyk { get { return m_iJezyk; } set { m_iJezyk = value; } }

		/// <summary>
		/// Port jako tekst (pole formularza); tekst, który nie jest liczbą, zostawia poprzedni port.
		/// </summary>
		public string PortStr
		{
			get { return m_iPort.ToString(CultureInfo.InvariantCulture); }
			set
			{
				int iPort;
				// The text is trimmed and parsed with the invariant culture, e.g. " 8080 " sets
				// 8080, while "80a" or an empty box keeps the previous port.
				if (int.TryParse((value ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out iPort))
					m_iPort = iPort;
			}
		}

		public bool Odczytaj()
		{
			OpisBledu = "";
			try
			{
				// A missing file and an unreadable one give different messages, and both return
				// false.
				if (!File.Exists(m_strPlik))
					OpisBledu = "Brak pliku konfiguracji " + m_strPlik;
				else if (mOdczytajKonfiguracje())
					return true;
				else
					OpisBledu = "Nie udało się odczytać konfiguracji z pliku " + m_strPlik;
			}
			catch (Exception ex)
			{
				// Bez pulpitu (serwis) komunikat bazowej klasy kończy się wyjątkiem WinForms.
				OpisBledu = "Nie udało się odczytać konfiguracji z pliku " + m_strPlik + " (" + ex.Message + ")";
			}
			return false;
		}

		public bool Zapisz()
		{
			OpisBledu = "";
			if (ZapiszKonfiguracjeDoPliku())
				return true;
			OpisBledu = "Nie udało się zapisać konfiguracji do pliku " + m_strPlik;
			return false;
		}

		protected override string mPodajKonfiguracje()
		{
			// The text starts with m_strTest, and the fields follow as Port, Serwer, Uzytkownik,
			// Haslo, BazaDanych, Klucz, Jezyk. mOdczytaj reads these labels in the same order from
			// a ref string, so a new field belongs at matching positions in both.
			return m_strTest + "Port: " + PortStr + "; Serwer: " + mstrZapiszParametr(m_strNazwaSerwera) + "; Uzytkownik: " + mstrZapiszParametr(m_strUzytkownik) + "; Haslo: " + mstrZapiszParametr(m_strHaslo)
				+ "; BazaDanych: " + mstrZapiszParametr(m_strBazaDanych) + "; Klucz: " + mstrZapiszParametr(m_strKlucz) + "; Jezyk: " + m_iJezyk.ToString(CultureInfo.InvariantCulture) + "; ";
		}

		protected override bool mOdczytaj(string p_strKonfiguracja)
		{
			try
			{
				// Skips the m_strTest prefix by its length only; the prefix text itself is not
				// compared here.
				p_strKonfiguracja = p_strKonfiguracja.Substring(m_strTest.Length);
				// A port or language value that is not a number throws here, and the catch below
				// turns that into false.
				int iPort = Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "Port: "), CultureInfo.InvariantCulture);
				string strSerwer = mstrOdczytajParametr(ref p_strKonfiguracja, "Serwer: ");
				string strUzytkownik = mstrOdczytajParametr(ref p_strKonfiguracja, "Uzytkownik: ");
				string strHaslo = mstrOdczytajParametr(ref p_strKonfiguracja, "Haslo: ");
				string strBaza = mstrOdczytajParametr(ref p_strKonfiguracja, "BazaDanych: ");
				string strKlucz = mstrOdczytajParametr(ref p_strKonfiguracja, "Klucz: ");
				int iJezyk = Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "Jezyk: "), CultureInfo.InvariantCulture);
				// All fields are assigned together after parsing ends, so a text that fails
				// halfway leaves every setting unchanged.
				m_iPort = iPort;
				m_strNazwaSerwera = strSerwer;
				m_strUzytkownik = strUzytkownik;
				m_strHaslo = strHaslo;
				m_strBazaDanych = strBaza;
				m_strKlucz = strKlucz;
				m_iJezyk = iJezyk;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
