using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Kontrolki
{
    /// <summary>
    /// Pole, które przyjmuje tylko numery. Uzyskany z tego pola string jest zgodny z formatem decimal.
    /// </summary>
    public partial class NtbNumericTextBoxPOS : UserControl
    {
        /// <summary>
        ///  Konstruktor.
        /// </summary>
        public NtbNumericTextBoxPOS()
        {
            InitializeComponent();
            // Pole musi być zgodne z formatem decimal
            m_strRegex = @"^([-]?[0-9]*[" + m_strSeparatorDziesietny + "]?[0-9]+)$";

            // Uses the separator from the current culture at construction time. With "," it
            // accepts "-12,5", "5" and ",5", and rejects "12,", an empty string and "1.5". Later
            // culture changes are not picked up.
            rx = new Regex(m_strRegex);

            /// Uwaga, nie zapisywana jest właściwość Zatwierdz, bo ona jest dostępna tylko
            /// w runtimie (dodawana do kodu tworzącego formatkę w metodzie InitializeComponent.
        }

        /// <summary>
        /// Właściwość. Określa czy dostępny jest klawisz zwiększający cenę o 00.
        /// </summary>
        public bool CzyKlawisz00
        {
            get
            {
                return m_bCzyKlawisz00;
            }
            set
            {
                m_bCzyKlawisz00 = value;
            }
        }

        /// <summary>
        /// Właściwość. Określa czy dostępny jest klawisz minus.
        /// </summary>
        public bool CzyKlawiszMinus
        {
            get
            {
                return m_bCzyKlawiszMinus;
            }
            set
            {
                m_bCzyKlawiszMinus = value;
            }
        }

        /// <summary>
        /// Właściwość. Określa czy dostępny jest klawisz przecinka.
        /// </summary>
        public bool CzyKlawiszPrzecinek
        {
            get
            {
                return m_bCzyKlawiszPrzecinek;
            }
            set
            {
                m_bCzyKlawiszPrzecinek = value;
            }
        }

        /// <summary>
        /// Zdarzenie zatwiedzania - kliknięcie Enter.
        /// </summary>
        public event System.EventHandler Zatwierdz;

        private void btnKlawiatura_Click(object sender, System.EventArgs e)
        {
            decimal Tekst = 0;
            // Empty text opens the keypad at 0. Text that does not parse turns the field coral,
            // and the keypad is not opened.
            if (tbTekst.Text.Length > 0)
            {
                try
                {
                    Tekst = Convert.ToDecimal(tbTekst.Text);
                    tbTekst.BackColor = Color.White;
                }
                catch
                {
                    tbTekst.BackColor = Color.Coral;
                    return;
                }
            }
            tbTekst.BackColor = Color.White;
            FrmKlawiaturaNumeryczna kKlawiatura = new FrmKlawiaturaNumeryczna();
            kKlawiatura.CzyKlawiszEnter = true;
            kKlawiatura.CzyKlawisz00 = m_bCzyKlawisz00;
            kKlawiatura.CzyKlawiszMinus = m_bCzyKlawiszMinus;
            kKlawiatura.CzyKlawiszPrzecinek = m_bCzyKlawiszPrzecinek;
            kKlawiatura.StartFormatki(Tekst);
            kKlawiatura.BringToFront();
            kKlawiatura.ShowDialog();
            // Zatwierdz is raised after every keypad session, without the regex check used for
            // Enter.
            tbTekst.Text = kKlawiatura.WynikZKlawiatury.ToString();
            if (Zatwierdz != null)
                Zatwierdz(this, e);

        }

        protected override void OnResize(EventArgs e)
        {
            // Keeps the button square to the control height, and the text box takes the rest of
            // the width.
            this.btnKlawiatura.Width = this.btnKlawiatura.Height;
            this.tbTekst.Width = this.Width - this.btnKlawiatura.Width;
            base.OnResize(e);
        }
        /// <summary>
        ///  Uwaga, właściwość "zwykłego" Text musi zwracać pusty ciąg znaków, bo jest zapisywany w kodzie tworzącym formatkę w metodzie InitializeComponent.
        ///  W celu ustalania tekstu, skorzystać z właściwości Text_Control.
        /// </summary>
        public string Text_Control
        {
            get
            {
                return this.tbTekst.Text;
            }
            set
            {
                this.tbTekst.Text = value;
            }
        }

        /// <summary>
        /// Kontroluje, czy podany ciąg znaków jest zgodny z formatem decimal i podbarwia pole na czerwono, gdy nie jest spełniony warunek.
        /// </summary>
        private void tbTekst_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The pattern needs at least one digit, so Enter on an empty field colours it and
                // does not raise Zatwierdz.
                if (!rx.IsMatch(tbTekst.Text))
                {
                    this.tbTekst.BackColor = Color.Coral;
                }
                else
                {
                    this.tbTekst.BackColor = Color.White;
                    if (this.Zatwierdz != null)
                        this.Zatwierdz(this, e);
                }
            }
            // Raises this control's own KeyDown with the text box's key, so handlers on the
            // control see keys typed in the box.
            base.OnKeyDown(e);
        }
        /// <summary>
        /// Zamienia separator dziesięny na separator zgodny w aktualną konfiguracją systemu.
        /// </summary>
        private void tbTekst_KeyPress(object sender, KeyPressEventArgs e)
        {
            
            if ((e.KeyChar == ',' || e.KeyChar == '.') && e.KeyChar.ToString() != m_strSeparatorDziesietny)
            {
                SendKeys.Send(m_strSeparatorDziesietny);
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        private System.Text.RegularExpressions.Regex rx;
        /// <summary>
        /// These flags are copied to a new keypad on every opening, so changes take effect the next
        /// time it opens.
        /// </summary>
        private bool m_bCzyKlawisz00 = false;
        private bool m_bCzyKlawiszMinus = false;
        private bool m_bCzyKlawiszPrzecinek = false;
        private string m_strRegex = String.Empty;
        private string m_strSeparatorDziesietny = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

    }
}
