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
        private Control m_kontrolka;
        private readonly TableLayoutPanel tlpKlawisze;
        private readonly BtnButton btn00, btnMinus, btnPrzecinek, btnEnter;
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
            string strSeparator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            string[] klawisze = { "7", "8", "9", "\u2190", "4", "5", "6", "-", "1", "2", "3", strSeparator, "0", "00", NapisyKontrolek.Napis("Zatwierdź") };
            BtnButton[] przyciski = new BtnButton[klawisze.Length];
            for (int i = 0; i < klawisze.Length; i++)
            {
                BtnButton btn = new BtnButton();
                btn.Text = klawisze[i];
                btn.AllowFocus = false;
                btn.Dock = DockStyle.Fill;
                btn.Font = new Font("Tahoma", 15F);
                btn.Click += btnKlawisz_Click;
                tlpKlawisze.Controls.Add(btn, i % 4, i / 4);
                przyciski[i] = btn;
            }
            przyciski[3].Tag = "{BKSP}";
            btnMinus = przyciski[7];
            btnPrzecinek = przyciski[11];
            btn00 = przyciski[13];
            btnEnter = przyciski[14];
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
            set { if (value) m_ukryte.Remove(btn00); else m_ukryte.Add(btn00); btn00.Visible = value; }
        }

        [DefaultValue(true)]
        public bool PokazywacMinus
        {
            get { return !m_ukryte.Contains(btnMinus); }
            set { if (value) m_ukryte.Remove(btnMinus); else m_ukryte.Add(btnMinus); btnMinus.Visible = value; }
        }

        [DefaultValue(true)]
        public bool PokazywacPrzecinek
        {
            get { return !m_ukryte.Contains(btnPrzecinek); }
            set { if (value) m_ukryte.Remove(btnPrzecinek); else m_ukryte.Add(btnPrzecinek); btnPrzecinek.Visible = value; }
        }

        [DefaultValue(true)]
        public bool PokazywacEnter
        {
            get { return !m_ukryte.Contains(btnEnter); }
            set { if (value) m_ukryte.Remove(btnEnter); else m_ukryte.Add(btnEnter); btnEnter.Visible = value; }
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
            Wpisz(btn.Tag as string ?? btn.Text);
        }

        /// <summary>Types into the active control: it gets focus and the keys through SendKeys.</summary>
        public void Wpisz(string p_strZnak)
        {
            if (m_kontrolka == null)
                return;
            m_kontrolka.Focus();
            SendKeys.Send(p_strZnak);
        }
    }
}
