using System;
using System.Drawing;
using System.Windows.Forms;


namespace Kontrolki
{
    /// <summary>
    /// Klasa obslugujaca formatke z klawiaturą numeryczną
    /// </summary>
    public partial class FrmKlawiaturaNumeryczna : FrmForm
    {

        #region Events

        /// <summary>
        /// Zdarzenie wywolywane po kazdej zmianie w text boxie
        /// </summary>
        public event EventHandler _eventZmianaTekstu
        {
            // Subscribers are kept in the private delegate m_zmianaTekstu, which is raised on every
            // text edit.
            add { m_zmianaTekstu += value; }
            remove { m_zmianaTekstu -= value; }
        }


        #endregion Events


        #region Zmienne i Obiekty
        EventHandler m_zmianaTekstu;//Event rozszerzający TextChanged Event... Napojenie sie na wydarzenie textChanged outboxa           

        /// <summary>
        /// Obiekt do zarzadzania wzorcami na wejściu z klawiatury
        /// </summary>
        System.Text.RegularExpressions.Regex rx;

        /// <summary>
        /// Wyrażenie regularne definiujące wyglad wpisywanej liczby
        /// </summary>
        string m_strRegex = "";

        /// <summary>
        /// Wynik ktory zostanie wyslany z klanwiatury po zatwierdzeniu
        /// </summary>
        decimal m_dWynikZKlawiatury = 0;

        /// <summary>
        /// Wynik ktory pokaze sie w klanwiaturze numerycznej
        /// </summary>
        decimal m_dWartoscPoczatkowa = 0;

        /// <summary>
        /// Okreslenie separatora dziesietnego
        /// </summary>
        string m_strSeparatorDziesietny = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

        /// <summary>
        /// Maksymalna wartosc ktora mozna wpisac
        /// </summary>
        decimal m_dWartoscMaksymalna = 0;

        /// <summary>
        /// Zmienna decydujaca czy zapisac dane
        /// </summary>
        bool bCzyZapisacDane = false;

        /// <summary>
        /// Obsluga opisu formatki
        /// </summary>
        string m_stropis = "";
        #endregion Zmienne i Obiekty

        #region Konstruktor

        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        public FrmKlawiaturaNumeryczna()
        {
            InitializeComponent();
            // This accepts an optional minus, optional digits and an optional current-culture
            // decimal separator, followed by at least one digit. With "," as the separator,
            // "-12,5" and ",5" match, while "12," and "" do not.
            m_strRegex = "^([-]?[0-9]*[" + m_strSeparatorDziesietny + "]?[0-9]+)$";//będą akceptowane tylko liczby
            rx = new System.Text.RegularExpressions.Regex(m_strRegex);//Tworzenie obiektu Regex            
        }
        #endregion Konstruktor

        #region Metody

        /// <summary>
        /// Funkcja zatwierdzajaca wpisana wartosc, ograniczona do wartosci maksymalnej
        /// </summary>
        /// <param name="sender">Kontrolka wywolujaca</param>
        /// <param name="e">Argument wywolania</param>
        private void kbKlawiaturaNumeryczna_Zatwierdz(object sender, EventArgs e)
        {
            try
            {
                // Parsing uses the current culture, the same one that supplies the separator for
                // the pattern.
                m_dWynikZKlawiatury = Convert.ToDecimal(tbTekst.Text);
            }
            catch
            {
                // Unparsable text is marked in coral and keeps focus, and the dialog stays open.
                this.tbTekst.BackColor = Color.Coral;
                this.tbTekst.Focus();
                return;
            }
            //Jezeli przekroczymy maksymalna wartosc to nie idziemy dalej 
            //a zmieniamy ja na maksymalna
            if (m_dWynikZKlawiatury > m_dWartoscMaksymalna && m_dWartoscMaksymalna > 0)
            {
                m_dWynikZKlawiatury = m_dWartoscMaksymalna;
            }
            //Zapisujemy dane
            bCzyZapisacDane = true;
            //Wychodzimy
            this.Hide();
            return;
        }

        /// <summary>
        /// Wynik zwrocony z klawiatury
        /// </summary>
        public decimal WynikZKlawiatury
        {
            get { return m_dWynikZKlawiatury; }
            set { m_dWynikZKlawiatury = value; }
        }

        /// <summary>
        /// Ustawienie czy ma byc pokazywany klawisz 00
        /// </summary>
        public bool CzyKlawisz00
        {
            set { kbnKlawiaturaNumeryczna1.Pokazywac00 = value; }
            get { return kbnKlawiaturaNumeryczna1.Pokazywac00; }
        }

        /// <summary>
        /// Ustawienie czy ma byc pokazywany klawisz Minus
        /// </summary>
        public bool CzyKlawiszMinus
        {
            set { kbnKlawiaturaNumeryczna1.PokazywacMinus = value; }
            get { return kbnKlawiaturaNumeryczna1.PokazywacMinus; }
        }

        /// <summary>
        /// Ustawienie czy ma byc pokazywany klawisz Przecinek
        /// </summary>
        public bool CzyKlawiszPrzecinek
        {
            set { kbnKlawiaturaNumeryczna1.PokazywacPrzecinek = value; }
            get { return kbnKlawiaturaNumeryczna1.PokazywacPrzecinek; }
        }

        /// <summary>
        /// Ustawienie czy ma byc pokazywany klawisz Enter
        /// </summary>
        public bool CzyKlawiszEnter
        {
            set { kbnKlawiaturaNumeryczna1.PokazywacEnter = value; }
            get { return kbnKlawiaturaNumeryczna1.PokazywacEnter; }
        }

        /// <summary>
        /// procedura ustawiajaca poczatkowa wartosc w formatce
        /// </summary>
        /// <param name="p_dWartoscPoczatkowa"></param>
        public void StartFormatki(decimal p_dWartoscPoczatkowa)
        {
            bCzyZapisacDane = false;
            m_dWartoscPoczatkowa = p_dWartoscPoczatkowa;
            tbTekst.Text = m_dWartoscPoczatkowa.ToString();
        }

        /// <summary>
        /// procedura ustawiajaca poczatkowa wartosc w formatce
        /// </summary>
        /// <param name="p_dWartoscPoczatkowa"></param>
        public void StartFormatki(decimal p_dWartoscPoczatkowa, string p_strOpis)
        {
            bCzyZapisacDane = false;
            m_dWartoscPoczatkowa = p_dWartoscPoczatkowa;
            tbTekst.Text = m_dWartoscPoczatkowa.ToString();
            //Ustawiamy opis formatki
            m_stropis = p_strOpis;
            lNaglowek.Text = m_stropis;
        }

        /// <summary>
        /// procedura ustawiajaca poczatkowa wartosc w formatce
        /// </summary>
        /// <param name="p_dWartoscPoczatkowa"></param>
        public void StartFormatki(decimal p_dWartoscPoczatkowa, string p_strOpis, decimal p_dMaksymalnaWartosc)
        {
            // Here the clamp has no zero check. With a maximum of 0, a starting value of 5 becomes
            // 0.
            if (p_dWartoscPoczatkowa > p_dMaksymalnaWartosc)
            {
                p_dWartoscPoczatkowa = p_dMaksymalnaWartosc;
            }
            m_dWartoscPoczatkowa = p_dWartoscPoczatkowa;
            m_dWartoscMaksymalna = p_dMaksymalnaWartosc;
            bCzyZapisacDane = false;
            //Ustawiamy opis formatki
            m_stropis = p_strOpis;
            tbTekst.Text = m_dWartoscPoczatkowa.ToString();
            lNaglowek.Text = m_stropis;
        }

        /// <summary>
        /// Funkcja sprawdzajaca bardziej skomplikowane dane z klawiatury. Procedura jest formatowana za pomoca Wyrażeń Regularnych
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void kbnKlawiaturaNumeryczna1_Zatwierdz(object sender, EventArgs e)
        {
            // Text failing the pattern is marked in coral and the dialog stays open, so
            // bCzyZapisacDane stays false.
            if (!rx.IsMatch(tbTekst.Text))
            {
                this.tbTekst.BackColor = Color.Coral;
                return;
            }
            //Zapisujemy dane
            bCzyZapisacDane = true;
            //Wychodzimy
            this.Hide();
            return;
        }

        /// <summary>
        /// Funkcja pozwalajaca zapamietac dane lub przywrocic poczatkowe dane
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmKlawiaturaNumeryczna_Deactivate(object sender, EventArgs e)
        {
            if (bCzyZapisacDane)
            {
                // The result is parsed again from the text, so it replaces any value set earlier.
                // Empty text gives 0.
                m_dWynikZKlawiatury = tbTekst.Text.Length > 0 ? Convert.ToDecimal(tbTekst.Text) : 0;
                if (m_dWynikZKlawiatury > m_dWartoscMaksymalna && m_dWartoscMaksymalna > 0)
                {
                    m_dWynikZKlawiatury = m_dWartoscMaksymalna;
                }
            }
            else
            {
                // If the value was not confirmed, the starting value is restored as the result.
                m_dWynikZKlawiatury = m_dWartoscPoczatkowa;
            }
        }

        /// <summary>
        /// Funkcja wywolujaca zdarzenie zmiany tekstu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbTekst_Properties_EditValueChanged(object sender, EventArgs e)
        {
            if (m_zmianaTekstu != null)//Jak ktos na event napiął to rzuci się "sygnał"
            {
                // The form, not the text box, is passed as the sender.
                m_zmianaTekstu(this, e);
            }
        }
        #endregion Metody

        #region Properties

        /// <summary>
        /// Pobiera aktualnie wpisany tekst
        /// </summary>
        public string _AktualnieWpisanyTekst
        {
            get { return tbTekst.Text; }
        }

        #endregion Properties

    }

}
