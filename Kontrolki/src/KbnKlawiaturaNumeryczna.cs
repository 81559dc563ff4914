/*
 * A touch keypad that types into another control. Each key click focuses KontrolkaAktywna and
 * sends the key's text through SendKeys, except Enter, which raises Zatwierdz instead. The
 * constructor lays fifteen buttons on a 4×4 grid, with Enter spanning the last two cells. Four
 * properties show or hide the optional keys and keep their own record of which keys are hidden.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
    /// <summary>
    /// Numeric keypad: its keys type into KontrolkaAktywna (digits, 00, minus, the decimal
    /// separator, backspace); Enter raises Zatwierdz.
    /// </summary>
    [ToolboxBitmap(typeof(UserControl))]
    public class KbnKlawiaturaNumeryczna : UserControl
    {
        /// <summary>
        /// While null, the keys type nothing.
        /// </summary>
        private Control m_kontrolka;
        private readonly TableLayoutPanel tlpKlawisze;
        private readonly BtnButton btn00, btnMinus, btnPrzecinek, btnEnter;
        /// <summary>
        /// Needed because Visible reads false whenever the keypad itself is not shown, so the
        /// getters cannot rely on it.
        /// </summary>
        private readonly System.Collections.Generic.HashSet<Control> m_ukryte = new System.Collections.Generic.HashSet<Control>();

        public event EventHandler Zatwierdz;

        public KbnKlawiaturaNumeryczna()
        {
            tlpKlawisze = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, RowCount = 4 };
            for (int i = 0; i < 4; i++)
            {
                tlpKlawisze.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                tlpKlawisze.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            }
            // The separator key shows and sends the current culture's separator, such as "," or
            // ".".
            string strSeparator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            string[] klawisze = { "7", "8", "9", "\u2190", "4", "5", "6", "-", "1", "2", "3", strSeparator, "0", "00", NapisyKontrolek.Napis("Zatwierdź") };
            BtnButton[] przyciski = new BtnButton[klawisze.Length];
            for (int i = 0; i < klawisze.Length; i++)
            {
                BtnButton btn = new BtnButton();
                btn.Text = klawisze[i];
                // Clicking a key does not take focus away from the edited control.
                btn.AllowFocus = false;
                btn.Dock = DockStyle.Fill;
                btn.Font = new Font("Tahoma", 15F);
                btn.Click += btnKlawisz_Click;
                // Keys fill the grid row by row: index i goes to column i % 4 and row i / 4, so
                // "0" sits at column 0, row 3 and Enter at column 2, row 3.
                tlpKlawisze.Controls.Add(btn, i % 4, i / 4);
                przyciski[i] = btn;
            }
            // The arrow key sends the SendKeys backspace code held in its Tag instead of its
            // label.
            przyciski[3].Tag = "{BKSP}";
            btnMinus = przyciski[7];
            btnPrzecinek = przyciski[11];
            btn00 = przyciski[13];
            btnEnter = przyciski[14];
            // Enter fills columns 2 and 3 of the last row.
            tlpKlawisze.SetColumnSpan(btnEnter, 2);
            Controls.Add(tlpKlawisze);
            Size = new Size(280, 240);
        }

        #region Properties
        [Description("Kontrolka, do której klawiatura wpisuje znaki")]
        [Category("Misc")]
        public Control KontrolkaAktywna
        {
            get { return m_kontrolka; }
            set { m_kontrolka = value; }
        }

        [DefaultValue(true)]
        public bool Pokazywac00
        {
            get { return !m_ukryte.Contains(btn00); }
            set { Pokazuj(btn00, value); }
        }

        [DefaultValue(true)]
        public bool PokazywacMinus
        {
            get { return !m_ukryte.Contains(btnMinus); }
            set { Pokazuj(btnMinus, value); }
        }

        [DefaultValue(true)]
        public bool PokazywacPrzecinek
        {
            get { return !m_ukryte.Contains(btnPrzecinek); }
            set { Pokazuj(btnPrzecinek, value); }
        }

        [DefaultValue(true)]
        public bool PokazywacEnter
        {
            get { return !m_ukryte.Contains(btnEnter); }
            set { Pokazuj(btnEnter, value); }
        }

        /// <summary>Shows or hides a key; hidden keys are remembered, as Visible also reads the parents.</summary>
        private void Pokazuj(BtnButton p_btn, bool p_bPokazywac)
        {
            // Adding or removing a key twice has no further effect.
            if (p_bPokazywac) m_ukryte.Remove(p_btn); else m_ukryte.Add(p_btn);
            p_btn.Visible = p_bPokazywac;
        }
        #endregion


        private void btnKlawisz_Click(object sender, EventArgs e)
        {
            BtnButton btn = (BtnButton)sender;
            if (btn == btnEnter)
            {
                if (Zatwierdz != null)
                    Zatwierdz(this, EventArgs.Empty);
                return;
            }
            // A Tag takes priority over the label; only backspace has one, so "00" types two
            // zeros.
            Wpisz(btn.Tag as string ?? btn.Text);
        }

        /// <summary>Types into the active control: it gets focus and the keys through SendKeys.</summary>
        public void Wpisz(string p_strZnak)
        {
            if (m_kontrolka == null)
                return;
            // Focus comes first because SendKeys goes to the focused control.
            m_kontrolka.Focus();
            SendKeys.Send(p_strZnak);
        }
    }
}
