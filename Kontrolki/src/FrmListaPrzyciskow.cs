using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using DevExpress.Utils;

namespace Kontrolki
{
    public partial class FrmListaPrzyciskow : FrmForm
    {
        /// <summary>
        /// Button height in pixels used to decide when one column is too tall: above this many
        /// pixels per button, the buttons wrap into more columns.
        /// </summary>
        private int iOptymalnaWysokosc = 100;
        private string m_strOpisKlawiszaWyjscie = string.Empty;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="p_dtDane">Dane przycisków.</param>
        /// <param name="p_strOpisPrzycisku">Nazwa kolumny z danymi wyświetlanymi na przycisku.</param>
        /// <param name="p_strPoleWyniku">Nazwa kolumny z danymi wyniku do zwrócenia.</param>
        /// <param name="p_iWysokosc">Wysokość okna.</param>
        /// <param name="p_iSzerokosc">Szerokość okna.</param>
        /// <param name="p_strNaglowek">Nagłówek okna.</param>
        public FrmListaPrzyciskow(DataTable p_dtDane, string p_strOpisPrzycisku, string p_strPoleWyniku, int p_iWysokosc, int p_iSzerokosc, string p_strNaglowek)
        {
            InitializeComponent();
            // These sizes are the whole window, borders and caption included, so the docked panel
            // ends up smaller than requested.
            this.Height = p_iWysokosc;
            this.Width = p_iSzerokosc;
            this.Text = p_strNaglowek;

            // The table must be set before DodajKolumneOpisu, which adds its column to it.
            m_dtDane = p_dtDane;
            m_strPoleWyniku = p_strPoleWyniku;
            // The caller's DataTable gets a new column here, so the table passed in is changed.
            DodajKolumneOpisu(p_strOpisPrzycisku);
            TworzPrzyciski();
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="p_dtDane">Dane przycisków.</param>
        /// <param name="p_strOpisPrzycisku">Nazwa kolumny z danymi wyświetlanymi na przycisku.</param>
        /// <param name="p_strPoleWyniku">Nazwa kolumny z danymi wyniku do zwrócenia.</param>
        /// <param name="p_iWysokosc">Wysokość okna.</param>
        /// <param name="p_iSzerokosc">Szerokość okna.</param>
        /// <param name="p_strNaglowek">Nagłówek okna.</param>
        /// <param name="p_strOpisKlawiszaWyjscie">Opis klawisza wyjściowego.</param>
        public FrmListaPrzyciskow(DataTable p_dtDane, string p_strOpisPrzycisku, string p_strPoleWyniku, int p_iWysokosc, int p_iSzerokosc, string p_strNaglowek, string p_strOpisKlawiszaWyjscie)
        {
            InitializeComponent();
            this.Height = p_iWysokosc;
            this.Width = p_iSzerokosc;
            this.Text = p_strNaglowek;

            m_dtDane = p_dtDane;
            m_strPoleWyniku = p_strPoleWyniku;
            // Must be set before TworzPrzyciski, which only adds the exit button when this text is
            // not empty. The first constructor leaves it empty, so its dialog has no exit button.
            m_strOpisKlawiszaWyjscie = p_strOpisKlawiszaWyjscie;

            DodajKolumneOpisu(p_strOpisPrzycisku);
            TworzPrzyciski();
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="p_dtDane">Dane przycisków.</param>
        /// <param name="p_strOpisPrzycisku">Nazwa kolumny z danymi wyświetlanymi na przycisku.</param>
        /// <param name="p_strPoleWyniku">Nazwa kolumny z danymi wyniku do zwrócenia.</param>
        /// <param name="p_iWysokosc">Wysokość okna.</param>
        /// <param name="p_iSzerokosc">Szerokość okna.</param>
        /// <param name="p_iWysokoscPrzycisku">Wysokość przycisku.</param>
        /// <param name="p_iSzerokoscPrzycisku">Szerokość przycisku.</param>
        /// <param name="p_strNaglowek">Nagłówek okna.</param>
        /// <param name="p_strOpisKlawiszaWyjscie">Opis klawisza wyjściowego.</param>
        public FrmListaPrzyciskow(DataTable p_dtDane, string p_strOpisPrzycisku, string p_strPoleWyniku, int p_iWysokosc, int p_iSzerokosc, int p_iWysokoscPrzycisku, int p_iSzerokoscPrzycisku, string p_strNaglowek, string p_strOpisKlawiszaWyjscie)
        {
            InitializeComponent();
            this.Height = p_iWysokosc;

            // Powiększanie okna, aż panel osiągnie zadaną wysokość.
            while (blpPanel.Height < p_iWysokosc)
            {
                int iPoprzedniaWysokosc = this.Height;
                this.Height += 4;
                if (this.Height == iPoprzedniaWysokosc)
                    break;
            }

            this.Width = p_iSzerokosc;

            // Powiększanie okna, aż panel osiągnie zadaną szerokość.
            while (blpPanel.Width < p_iSzerokosc)
            {
                int iPoprzedniaSzerokosc = this.Width;
                this.Width += 4;
                if (this.Width == iPoprzedniaSzerokosc)
                    break;
            }

            // The loops can overshoot by up to 3 pixels. This step adds 4 minus the overshoot, so
            // the panel ends 4 pixels larger than requested. For example, an overshoot of 2 adds
            // 2.
            this.Height += (4 - (blpPanel.Height - p_iWysokosc));
            this.Width += (4 - (blpPanel.Width - p_iSzerokosc));

            this.Text = p_strNaglowek;

            m_dtDane = p_dtDane;
            m_strPoleWyniku = p_strPoleWyniku;
            DodajKolumneOpisu(p_strOpisPrzycisku);
            m_strOpisKlawiszaWyjscie = p_strOpisKlawiszaWyjscie;
            // This constructor skips the automatic layout. Each button is 2 pixels smaller than
            // the size passed in.
            TworzPrzyciski(p_iWysokoscPrzycisku - 2, p_iSzerokoscPrzycisku - 2);
        }

        /// <summary>
        /// Dodaje do tabeli kolumnę opisu.
        /// </summary>
        /// <param name="p_strOpisuPrzycisku">Nazwa kolumny.</param>
        private void DodajKolumneOpisu(string p_strOpisuPrzycisku)
        {
            // The column name is fixed. If the table already has the column, its first expression
            // stays and the new description is ignored. The description is used as a DataColumn
            // expression, so a plain column name works.
            if (!m_dtDane.Columns.Contains("FrmListaPrzyciskowOpis"))
                m_dtDane.Columns.Add("FrmListaPrzyciskowOpis", typeof(String), p_strOpisuPrzycisku);
        }

        /// <summary>
        /// Tworzy przyciski.
        /// </summary>
        private void TworzPrzyciski()
        {
            // Lower limits for the computed sizes. The value used as button width is at least 100,
            // and the value used as button height is at least 60.
            int minWysokoscPrzycisku = 100;
            int minSzerokoscpPrzycisku = 60;
            int ilosc;

            // The exit button takes a slot in the layout like any data row.
            if (m_strOpisKlawiszaWyjscie.Length > 0)
                ilosc = m_dtDane.Rows.Count + 1;
            else
                ilosc = m_dtDane.Rows.Count;

            // Liczba przycisków w pionie, domyślnie 1 kolumna.
            int iPrzyciskowWPionie = 1;
            // Liczba przycisków w poziomie.
            int iPrzyciskowWPoziomie = ilosc;

            // Sprawdzenie czy wysokość przycisków nie jest zbyt mała.
            if (ilosc * iOptymalnaWysokosc > this.Height)
            {
                // Wyliczenie optymalnej liczby przycisków w poziomie.
                iPrzyciskowWPoziomie = Math.Max(1, (int)(this.Height / iOptymalnaWysokosc));

                // Policzenie liczby przycisków w pionie.
                iPrzyciskowWPionie = (int)Math.Ceiling((decimal)ilosc / (decimal)iPrzyciskowWPoziomie);
            }

            // Wyliczenie szerokości przycisku.
            int przyciskWysokosc = (int)Math.Round((blpPanel.Width / (double)iPrzyciskowWPionie), 0) - 3;
            // Wyliczenie wysokości przycisku.
            int przyciskSzerokosc = (int)Math.Round((blpPanel.Height / (double)iPrzyciskowWPoziomie), 0) - 3;

            // Jeśli przycisk jest za mały to.
            if (przyciskWysokosc < minWysokoscPrzycisku || przyciskSzerokosc < minSzerokoscpPrzycisku)
            {
                przyciskWysokosc = Math.Max(minWysokoscPrzycisku, przyciskWysokosc);
                przyciskSzerokosc = Math.Max(minSzerokoscpPrzycisku, przyciskSzerokosc);
            }

            // The first argument comes from the panel height divided by the row count, and it ends
            // up as each button's height. The second comes from the panel width divided by the
            // column count.
            TworzPrzyciski(przyciskSzerokosc, przyciskWysokosc);
        }

        /// <summary>
        /// Tworzy przyciski.
        /// </summary>
        /// <param name="p_iWysokoscPrzycisku">Wysokość przycisku.</param>
        /// <param name="p_iSzerokoscPrzycisku">Szerokość przycisku.</param>
        private void TworzPrzyciski(int p_iWysokoscPrzycisku, int p_iSzerokoscPrzycisku)
        {
            // No button may be larger than the panel.
            if (p_iWysokoscPrzycisku > blpPanel.Height)
                p_iWysokoscPrzycisku = blpPanel.Height;

            if (p_iSzerokoscPrzycisku > blpPanel.Width)
                p_iSzerokoscPrzycisku = blpPanel.Width;

            #region Przyciski

            // Earlier buttons are removed first, so rebuilding does not stack a second set.
            blpPanel.WyczyscListePaneli();

            blpPanel.DodajPanel();

            List<Control> lista = new List<Control>();

            // Button i belongs to row i. Its name "Element" + i and Dane["Numer"] both hold the
            // row index.
            for (int i = 0; i < m_dtDane.Rows.Count; i++)
            {
                DataRow row = m_dtDane.Rows[i];

                ///dodanie przycisku do listy komponentow umieszczanych na panelu
                lista.Add(new BtnDataButton());

                ((BtnDataButton)lista[i]).Name = "Element" + i.ToString();
                ((BtnDataButton)lista[i]).Text = row["FrmListaPrzyciskowOpis"].ToString();
                float param = (float)12.0;
                ((BtnDataButton)lista[i]).Font = new System.Drawing.Font(((BtnDataButton)lista[i]).Font.FontFamily, param);
                ((BtnDataButton)lista[i]).Enabled = true;
                ((BtnDataButton)lista[i]).Appearance.TextOptions.WordWrap = WordWrap.Wrap;
                ((BtnDataButton)lista[i]).Visible = true;

                //ustawianie rozmiaru przycisku
                ((BtnDataButton)lista[i]).Size = new System.Drawing.Size(p_iSzerokoscPrzycisku, p_iWysokoscPrzycisku);

                // Dodanie wyniku.
                ((BtnDataButton)lista[i]).Dane["Wynik"] = row[m_strPoleWyniku];

                // Dodanie numeru wiersza z tabeli źródłowej.
                ((BtnDataButton)lista[i]).Dane["Numer"] = i;

                ///podpiecie zdarzenia do przycisku.
                lista[i].Click += new System.EventHandler(btnPrzycisk_Click);
            }

            // Przycisk wyjściowy, pokazywany całkiem na końcu.
            if (m_strOpisKlawiszaWyjscie.Length > 0)
            {
                // The exit button takes the index after the last row.
                int last = m_dtDane.Rows.Count;
                lista.Add(new BtnDataButton());

                ((BtnDataButton)lista[last]).Name = "Element" + last.ToString();
                ((BtnDataButton)lista[last]).Text = m_strOpisKlawiszaWyjscie;

                // The font size is the button width divided by the text length, capped at 16. For
                // example, width 137 with a 7-character label gives 19.6, capped to 16. Buttons
                // lower than 60 pixels use size 12 and no image.
                float param = Math.Min((float)16.0, (float)p_iSzerokoscPrzycisku / (float)m_strOpisKlawiszaWyjscie.Length);
                if (p_iWysokoscPrzycisku < 60)
                {
                    param = (float)12.0;
                    ((BtnDataButton)lista[last]).Image = null;
                }
                else
                    ((BtnDataButton)lista[last]).Image = Kontrolki.Properties.Resources.door_48;

                ((BtnDataButton)lista[last]).Font = new System.Drawing.Font(((BtnDataButton)lista[last]).Font.FontFamily, param);
                ((BtnDataButton)lista[last]).Enabled = true;
                ((BtnDataButton)lista[last]).Visible = true;

                ((BtnDataButton)lista[last]).Size = new System.Drawing.Size(p_iSzerokoscPrzycisku, p_iWysokoscPrzycisku);

                ((BtnDataButton)lista[last]).Dane["Wynik"] = "Anuluj";
                ((BtnDataButton)lista[last]).Dane["Numer"] = 0;

                ((BtnDataButton)lista[last]).ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;

                lista[last].Click += new System.EventHandler(btnPrzycisk_Click);
            }

            //umieszczenie przycisków na panelu
            blpPanel.Visible = false;
            blpPanel.WypelnijPanelZKlawiszamiNastepnyPoprzedni(2, 2, lista);
            blpPanel.Visible = true;

            lista.Clear();

            #endregion
        }

        /// <summary>
        /// Obsługuje zdarzenie wciśnięcia przycisku.
        /// </summary>
        /// <param name="sender">Nadawca comandu.</param>
        /// <param name="e">Argumenty zdarzenia.</param>
        private void btnPrzycisk_Click(object sender, EventArgs e)
        {
            // Any button whose result converts to the string "Anuluj" gives Cancel, and that
            // includes a data row with that value.
            m_oWynik = ((BtnDataButton)sender).Dane["Wynik"];
            m_NumerWiersza = Convert.ToInt32(((BtnDataButton)sender).Dane["Numer"]);

            if (Convert.ToString(m_oWynik) == "Anuluj")
                this.DialogResult = DialogResult.Cancel;
            else
                this.DialogResult = DialogResult.OK;

            this.Close();
        }

        private DataTable m_dtDane;

        private string m_strPoleWyniku;
        /// <summary>
        /// Numer wybranego wiersza.
        /// </summary>
        public int NumerWiersza
        {
            // Index of the chosen row in the source table, as it stood when the buttons were
            // built.
            get { return m_NumerWiersza; }
        }
        private object m_oWynik;
        /// <summary>
        /// Wybrany wynik.
        /// </summary>
        public object Wynik
        {
            // Value from the m_strPoleWyniku column, or "Anuluj" for the exit button. It stays
            // null until a button is clicked.
            get { return m_oWynik; }
        }

        private int m_NumerWiersza;
    }
}
