/*
 * Builds the settings form entirely in code. PolaSerwera stacks labelled fields down a group box,
 * one 26-pixel row each, and maps them to and from a KonfiguracjaSerwera. Three PolaSerwera cover
 * the local server, the transactional target and the editor for one dictionary target. Dictionary
 * targets are kept in m_lSerwery, picked in cbeSerwery and changed with the Dodaj, Zmień and Usuń
 * buttons. The public properties read and write the controls directly, so values live only in the
 * controls until a property is read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Kontrolki;

namespace TorroVex
{
    /// <summary>
    /// The settings dialog of TorroVex (mZmienKonfiguracje): the local server, the target of the
    /// transactional data and the list of targets of the dictionary data.
    /// </summary>
    public class FrmKonfiguracja : FrmForm
    {
        /// <summary>
        /// Index 0 is "Nie" and index 1 is "Tak". A bool is written as the item at value ? 1 : 0
        /// and read back as index == 1.
        /// </summary>
        private static readonly string[] TAK_NIE = { "Nie", "Tak" };
        /// <summary>
        /// An item's position is the EnumRodzajInterfejsu value minus one, so value 1 shows "SQL"
        /// and "Katalog wymiany" reads back as 3.
        /// </summary>
        private static readonly string[] RODZAJE = { "SQL", "Remoting", "Katalog wymiany" };
        /// <summary>
        /// Positions equal EnumTypStanowiska values, with value 0 as the first item.
        /// </summary>
        private static readonly string[] TYPY = { "Centrala", "Lokal", "Stanowisko sprzedaży" };
        /// <summary>
        /// Positions equal EnumLogPoziomSzczegolow values, with value 0 as the first item.
        /// </summary>
        private static readonly string[] POZIOMY = { "Brak zapisu", "Tylko błędy", "Wszystko" };

        /// <summary>
        /// The fields of one server, laid out down a group box.
        /// </summary>
        private class PolaSerwera
        {
            /// <summary>
            /// The group box that receives every label and control this instance creates.
            /// </summary>
            private GbGroupBox m_gb;
            /// <summary>
            /// Next free row. mDodaj uses it and then increments it, so the order of the mDodaj
            /// calls fixes the layout.
            /// </summary>
            private int m_iWiersz;
            /// <summary>
            /// Only the fields of the chosen kind are created; the rest stay null.
            /// </summary>
            public TbTextBox tbNazwa, tbSerwer, tbUzytkownik, tbHaslo, tbBazaDanych, tbAdres, tbKlucz, tbKatalog, tbGodzina;
            public CbeComboBoxEdit cbeTypStanowiska, cbeRodzaj, cbeSprawdzaj, cbeZablokowany, cbeLog;
            public NumNumeric numNrStanowiska, numPort, numCzestotliwosc;

            /// <summary>
            /// iWiersz is the first free row, which leaves room for controls the form places
            /// itself. The local server is built with (true, true, 0) and gets Typ, Nr, Serwer,
            /// Użytkownik, Hasło, Baza and Log. The transactional target, (false, false, 1), starts
            /// below the send switch. The dictionary target, (false, true, 2), starts below the
            /// switch and the server list.
            /// </summary>
            public PolaSerwera(GbGroupBox gb, bool bLokalny, bool bStanowisko, int iWiersz)
            {
                m_gb = gb;
                m_iWiersz = iWiersz;
                if (bStanowisko)
                {
                    if (!bLokalny)
                    {
                        tbNazwa = mDodaj("Nazwa:", new TbTextBox());
                    }
                    cbeTypStanowiska = mDodaj("Typ stanowiska:", mCombo(TYPY));
                    numNrStanowiska = mDodaj("Nr stanowiska:", mNum(0, 9999));
                }
                if (!bLokalny)
                {
                    cbeRodzaj = mDodaj("Interfejs:", mCombo(RODZAJE));
                }
                tbSerwer = mDodaj("Serwer:", new TbTextBox());
                tbUzytkownik = mDodaj("Użytkownik:", new TbTextBox());
                tbHaslo = mDodaj("Hasło:", new TbTextBox());
                tbHaslo.Properties.PasswordChar = '*';
                tbBazaDanych = mDodaj("Baza danych:", new TbTextBox());
                // The local server stops after the log level and gets no address, port or schedule
                // fields.
                if (bLokalny)
                {
                    cbeLog = mDodaj("Log w bazie:", mCombo(POZIOMY));
                    return;
                }
                tbAdres = mDodaj("Adres:", new TbTextBox());
                // The upper bound keeps the value within short, so the (short) casts in Utworz and
                // WDTPort cannot overflow.
                numPort = mDodaj("Port:", mNum(1, short.MaxValue));
                tbKlucz = mDodaj("Klucz:", new TbTextBox());
                tbKatalog = mDodaj("Katalog wymiany:", new TbTextBox());
                cbeSprawdzaj = mDodaj("Sprawdzaj schemat:", mCombo(TAK_NIE));
                cbeZablokowany = mDodaj("Zablokowany:", mCombo(TAK_NIE));
                tbGodzina = mDodaj("Godzina (GG:MM):", new TbTextBox());
                numCzestotliwosc = mDodaj("Co ile minut:", mNum(1, 100000));
            }

            private T mDodaj<T>(string etykieta, T kontrolka) where T : Control
            {
                // Row 0 gives y = 28, with the label at 31, the same spot mWlacznik uses. The
                // dictionary group's last row is 17, giving y = 470; that control ends at 490,
                // just above the buttons at 500.
                int y = 28 + 26 * m_iWiersz++;
                m_gb.Controls.Add(new LLabel { Text = etykieta, Location = new Point(8, y + 3) });
                kontrolka.Location = new Point(125, y);
                kontrolka.Size = new Size(160, 20);
                m_gb.Controls.Add(kontrolka);
                return kontrolka;
            }

            /// <summary>
            /// Writes every field, so only an instance built with bStanowisko true and bLokalny
            /// false has them all; m_wds is that instance. Enum and bool values become the combo
            /// item at the matching index.
            /// </summary>
            public void Wczytaj(KonfiguracjaSerwera ks)
            {
                tbNazwa.Text = ks.Nazwa;
                cbeTypStanowiska.EditValue = TYPY[(int)ks.TypStanowiska];
                numNrStanowiska.Value = ks.NrStanowiska;
                // Uses the enum value minus one; for example, 2 selects "Remoting".
                cbeRodzaj.EditValue = RODZAJE[(int)ks.RodzajInterfejsu - 1];
                tbSerwer.Text = ks.Serwer;
                tbUzytkownik.Text = ks.Uzytkownik;
                tbHaslo.Text = ks.Haslo;
                tbBazaDanych.Text = ks.BazaDanych;
                tbAdres.Text = ks.Adres;
                numPort.Value = ks.Port;
                tbKlucz.Text = ks.Klucz;
                tbKatalog.Text = ks.KatalogWymiany;
                cbeSprawdzaj.EditValue = TAK_NIE[ks.SprawdzajZgodnoscBaz ? 1 : 0];
                cbeZablokowany.EditValue = TAK_NIE[ks.CzyZablokowany ? 1 : 0];
                Godzina = ks.GodzinaKomunikacji;
                numCzestotliwosc.Value = ks.CzestotliwoscKomunikacji;
            }

            /// <summary>
            /// Always returns a new object. Zmień relies on this to put a fresh object in the list
            /// instead of editing the one already there.
            /// </summary>
            public KonfiguracjaSerwera Utworz()
            {
                KonfiguracjaSerwera ks = new KonfiguracjaSerwera();
                ks.Nazwa = tbNazwa.Text;
                // mIndeks maps text that is not in TYPY to 0, so an unset combo gives the first
                // type.
                ks.TypStanowiska = (EnumTypStanowiska)mIndeks(cbeTypStanowiska, TYPY);
                ks.NrStanowiska = (int)numNrStanowiska.Value;
                ks.RodzajInterfejsu = (EnumRodzajInterfejsu)(mIndeks(cbeRodzaj, RODZAJE) + 1);
                ks.Serwer = tbSerwer.Text;
                ks.Uzytkownik = tbUzytkownik.Text;
                ks.Haslo = tbHaslo.Text;
                ks.BazaDanych = tbBazaDanych.Text;
                ks.Adres = tbAdres.Text;
                ks.Port = (short)numPort.Value;
                ks.Klucz = tbKlucz.Text;
                ks.KatalogWymiany = tbKatalog.Text;
                ks.SprawdzajZgodnoscBaz = mIndeks(cbeSprawdzaj, TAK_NIE) == 1;
                ks.CzyZablokowany = mIndeks(cbeZablokowany, TAK_NIE) == 1;
                ks.GodzinaKomunikacji = Godzina;
                ks.CzestotliwoscKomunikacji = (int)numCzestotliwosc.Value;
                return ks;
            }

            /// <summary>
            /// A text that is not a time of day gives midnight today.
            /// </summary>
            public DateTime Godzina
            {
                get
                {
                    DateTime dt;
                    // "H:mm" takes one- or two-digit hours: "7:05" gives today at 07:05, while
                    // "7.05" or "25:00" gives today at 00:00. Any date stored with the value is
                    // replaced by today.
                    return DateTime.TryParseExact(tbGodzina.Text.Trim(), "H:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt) ? DateTime.Today.Add(dt.TimeOfDay) : DateTime.Today;
                }
                // Writes a two-digit hour, so 7:05 shows as "07:05". Only the time of day
                // survives.
                set { tbGodzina.Text = value.ToString("HH:mm", CultureInfo.InvariantCulture); }
            }
        }

        /// <summary>
        /// A dictionary target in the list, shown by its Opis.
        /// </summary>
        private class PozycjaSerwera
        {
            /// <summary>
            /// The same object that sits in m_lSerwery, which lets mWybrany find its index.
            /// </summary>
            public KonfiguracjaSerwera Serwer;
            public override string ToString()
            {
                return Serwer.Opis;
            }
        }

        /// <summary>
        /// One field set per group: local server, transactional target, and editor for the selected
        /// dictionary target.
        /// </summary>
        private PolaSerwera m_lokalny, m_wdt, m_wds;
        private CbeComboBoxEdit cbeWysylajDaneTransakcyjne, cbeWysylajDaneSlownikowe, cbeSerwery;
        private BtnButton btnDodaj, btnZmien, btnUsun, btnOK, btnAnuluj;
        /// <summary>
        /// Dictionary targets shown in cbeSerwery, in list order.
        /// </summary>
        private List<KonfiguracjaSerwera> m_lSerwery = new List<KonfiguracjaSerwera>();

        public FrmKonfiguracja()
        {
            Text = "Konfiguracja ZALTARENSerwis";
            ClientSize = new Size(920, 592);
            StartPosition = FormStartPosition.CenterScreen;
            // The groups sit at x 8, 312 and 616, each 296 wide, so they end at 912 inside the 920
            // client width. The local group's last row ends at y 204, within its height of 220.
            GbGroupBox gbLokalny = mGrupa("Serwer lokalny", 8, 220);
            GbGroupBox gbWdt = mGrupa("Wysyłka danych transakcyjnych", 312, 400);
            GbGroupBox gbWds = mGrupa("Wysyłka danych słownikowych", 616, 540);
            m_lokalny = new PolaSerwera(gbLokalny, true, true, 0);
            cbeWysylajDaneTransakcyjne = mWlacznik(gbWdt);
            // Row 0 holds the send switch, so fields start at row 1; the last one ends at y 386,
            // within the height of 400.
            m_wdt = new PolaSerwera(gbWdt, false, false, 1);
            cbeWysylajDaneSlownikowe = mWlacznik(gbWds);
            // Row 0 is the send switch and row 1 (y 54) is cbeSerwery, so fields start at row 2.
            m_wds = new PolaSerwera(gbWds, false, true, 2);
            cbeSerwery = mCombo();
            cbeSerwery.Location = new Point(8, 54);
            cbeSerwery.Size = new Size(277, 20);
            // Choosing a server copies it into the fields. A null selection leaves the fields as
            // they were.
            cbeSerwery.EditValueChanged += (s, e) => { PozycjaSerwera p = cbeSerwery.EditValue as PozycjaSerwera; if (p != null) m_wds.Wczytaj(p.Serwer); };
            gbWds.Controls.Add(cbeSerwery);
            // Fills the fields from a new KonfiguracjaSerwera so Dodaj has values before anything
            // is selected.
            m_wds.Wczytaj(new KonfiguracjaSerwera());

            btnDodaj = mPrzycisk(gbWds, "Dodaj", 8, 500);
            btnZmien = mPrzycisk(gbWds, "Zmień", 103, 500);
            btnUsun = mPrzycisk(gbWds, "Usuń", 198, 500);
            // Appends what the fields show and selects it. The selection handler then reloads
            // those same values.
            btnDodaj.Click += (s, e) => { m_lSerwery.Add(m_wds.Utworz()); mOdswiezListe(m_lSerwery.Count - 1); };
            // Does nothing while no server is selected.
            btnZmien.Click += (s, e) => { int i = mWybrany(); if (i >= 0) { m_lSerwery[i] = m_wds.Utworz(); mOdswiezListe(i); } };
            // Selects the item that moved into the removed slot, or the new last one. Removing
            // index 2 of 3 selects 1; removing the only item gives -1, and nothing is selected.
            btnUsun.Click += (s, e) => { int i = mWybrany(); if (i >= 0) { m_lSerwery.RemoveAt(i); mOdswiezListe(Math.Min(i, m_lSerwery.Count - 1)); } };

            btnOK = mPrzycisk(this, "Zatwierdź", 720, 556);
            // A button with a DialogResult closes a modal form with that result, so the OK and
            // Cancel paths need no handler.
            btnOK.DialogResult = DialogResult.OK;
            btnAnuluj = mPrzycisk(this, "Anuluj", 815, 556);
            btnAnuluj.DialogResult = DialogResult.Cancel;
            // Enter and Escape press these buttons.
            AcceptButton = btnOK;
            CancelButton = btnAnuluj;
        }

        #region Budowa formatki
        private GbGroupBox mGrupa(string tytul, int x, int wysokosc)
        {
            GbGroupBox gb = new GbGroupBox { Text = tytul, Location = new Point(x, 8), Size = new Size(296, wysokosc) };
            Controls.Add(gb);
            return gb;
        }

        /// <summary>
        /// The send switch on the first line of a target's group.
        /// </summary>
        private static CbeComboBoxEdit mWlacznik(GbGroupBox gb)
        {
            // Takes the place of row 0 in mDodaj: label at y 31, combo at 28, same size.
            gb.Controls.Add(new LLabel { Text = "Wysyłaj:", Location = new Point(8, 31) });
            CbeComboBoxEdit cbe = mCombo(TAK_NIE);
            cbe.Location = new Point(125, 28);
            cbe.Size = new Size(160, 20);
            gb.Controls.Add(cbe);
            return cbe;
        }

        private static BtnButton mPrzycisk(Control rodzic, string tekst, int x, int y)
        {
            BtnButton btn = new BtnButton { Text = tekst, Location = new Point(x, y), Size = new Size(90, 26) };
            rodzic.Controls.Add(btn);
            return btn;
        }

        private static CbeComboBoxEdit mCombo(params string[] pozycje)
        {
            CbeComboBoxEdit cbe = new CbeComboBoxEdit();
            // Text cannot be typed, so the value is one of the items or unset.
            cbe.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            foreach (string pozycja in pozycje)
            {
                cbe.Properties.Items.Add(pozycja);
            }
            // cbeSerwery is created with no items; it stays empty and unset until mOdswiezListe
            // fills it.
            if (pozycje.Length > 0)
            {
                cbe.EditValue = pozycje[0];
            }
            return cbe;
        }

        private static NumNumeric mNum(int min, int max)
        {
            NumNumeric num = new NumNumeric();
            // Whole numbers only; the editor starts at min.
            num.Properties.IsFloatValue = false;
            num.Properties.MinValue = min;
            num.Properties.MaxValue = max;
            num.Value = min;
            return num;
        }

        private static int mIndeks(CbeComboBoxEdit cbe, string[] pozycje)
        {
            // IndexOf returns -1 for a null or unknown value; Math.Max turns that into 0, the
            // first item.
            return Math.Max(0, Array.IndexOf(pozycje, Convert.ToString(cbe.EditValue)));
        }

        private int mWybrany()
        {
            PozycjaSerwera p = cbeSerwery.EditValue as PozycjaSerwera;
            // Returns -1 when nothing is selected.
            return p == null ? -1 : m_lSerwery.IndexOf(p.Serwer);
        }

        private void mOdswiezListe(int iWybrany)
        {
            // New wrappers are made on each call, so any earlier PozycjaSerwera no longer belongs
            // to the list.
            cbeSerwery.Properties.Items.Clear();
            PozycjaSerwera wybrana = null;
            for (int i = 0; i < m_lSerwery.Count; i++)
            {
                PozycjaSerwera p = new PozycjaSerwera { Serwer = m_lSerwery[i] };
                cbeSerwery.Properties.Items.Add(p);
                if (i == iWybrany)
                {
                    wybrana = p;
                }
            }
            // When iWybrany is -1 or past the end, wybrana stays null and nothing is selected.
            cbeSerwery.EditValue = wybrana;
        }
        #endregion

        #region Właściwości
        public string Serwer { get { return m_lokalny.tbSerwer.Text; } set { m_lokalny.tbSerwer.Text = value; } }
        public string Uzytkownik { get { return m_lokalny.tbUzytkownik.Text; } set { m_lokalny.tbUzytkownik.Text = value; } }
        public string Haslo { get { return m_lokalny.tbHaslo.Text; } set { m_lokalny.tbHaslo.Text = value; } }
        public string BazaDanych { get { return m_lokalny.tbBazaDanych.Text; } set { m_lokalny.tbBazaDanych.Text = value; } }
        /// <summary>
        /// The value indexes TYPY directly, so it must be 0 to 2.
        /// </summary>
        public EnumTypStanowiska TypStanowiska { get { return (EnumTypStanowiska)mIndeks(m_lokalny.cbeTypStanowiska, TYPY); } set { m_lokalny.cbeTypStanowiska.EditValue = TYPY[(int)value]; } }
        public int NrStanowiska { get { return (int)m_lokalny.numNrStanowiska.Value; } set { m_lokalny.numNrStanowiska.Value = value; } }
        public EnumLogPoziomSzczegolow LogPoziomSzczegolow { get { return (EnumLogPoziomSzczegolow)mIndeks(m_lokalny.cbeLog, POZIOMY); } set { m_lokalny.cbeLog.EditValue = POZIOMY[(int)value]; } }

        public bool WysylajDaneTransakcyjne { get { return mIndeks(cbeWysylajDaneTransakcyjne, TAK_NIE) == 1; } set { cbeWysylajDaneTransakcyjne.EditValue = TAK_NIE[value ? 1 : 0]; } }
        /// <summary>
        /// The setter subtracts one to get the item, and the getter adds it back.
        /// </summary>
        public EnumRodzajInterfejsu WDTRodzajInterfejsu { get { return (EnumRodzajInterfejsu)(mIndeks(m_wdt.cbeRodzaj, RODZAJE) + 1); } set { m_wdt.cbeRodzaj.EditValue = RODZAJE[(int)value - 1]; } }
        public string WDTSerwer { get { return m_wdt.tbSerwer.Text; } set { m_wdt.tbSerwer.Text = value; } }
        public string WDTUzytkownik { get { return m_wdt.tbUzytkownik.Text; } set { m_wdt.tbUzytkownik.Text = value; } }
        public string WDTHaslo { get { return m_wdt.tbHaslo.Text; } set { m_wdt.tbHaslo.Text = value; } }
        public string WDTBazaDanych { get { return m_wdt.tbBazaDanych.Text; } set { m_wdt.tbBazaDanych.Text = value; } }
        public string WDTAdres { get { return m_wdt.tbAdres.Text; } set { m_wdt.tbAdres.Text = value; } }
        /// <summary>
        /// numPort's range keeps this cast within short.
        /// </summary>
        public short WDTPort { get { return (short)m_wdt.numPort.Value; } set { m_wdt.numPort.Value = value; } }
        public string WDTKlucz { get { return m_wdt.tbKlucz.Text; } set { m_wdt.tbKlucz.Text = value; } }
        public string WDTKatalogWymiany { get { return m_wdt.tbKatalog.Text; } set { m_wdt.tbKatalog.Text = value; } }
        public bool WDTSprawdzajZgodnoscBaz { get { return mIndeks(m_wdt.cbeSprawdzaj, TAK_NIE) == 1; } set { m_wdt.cbeSprawdzaj.EditValue = TAK_NIE[value ? 1 : 0]; } }
        public bool WDTCzyZablokowany { get { return mIndeks(m_wdt.cbeZablokowany, TAK_NIE) == 1; } set { m_wdt.cbeZablokowany.EditValue = TAK_NIE[value ? 1 : 0]; } }
        /// <summary>
        /// The getter returns today plus the typed time, whatever date was set.
        /// </summary>
        public DateTime WDTGodzinaKomunikacji { get { return m_wdt.Godzina; } set { m_wdt.Godzina = value; } }
        public int WDTCzestotliwoscKomunikacji { get { return (int)m_wdt.numCzestotliwosc.Value; } set { m_wdt.numCzestotliwosc.Value = value; } }

        public bool WysylajDaneSlownikowe { get { return mIndeks(cbeWysylajDaneSlownikowe, TAK_NIE) == 1; } set { cbeWysylajDaneSlownikowe.EditValue = TAK_NIE[value ? 1 : 0]; } }
        /// <summary>
        /// The dialog works on its own list; the servers given are never changed ("Zmień" puts a
        /// new object in their place).
        /// </summary>
        public List<KonfiguracjaSerwera> WDSSerwery
        {
            get { return m_lSerwery; }
            set
            {
                m_lSerwery = new List<KonfiguracjaSerwera>(value);
                // An empty list selects nothing, so the fields keep what they showed.
                mOdswiezListe(m_lSerwery.Count > 0 ? 0 : -1);
            }
        }
        #endregion
    }
}
