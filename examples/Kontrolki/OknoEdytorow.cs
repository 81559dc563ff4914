/*
 * Lays out Kontrolki editors in a group box, a numeric keypad wired to the number editor, and a
 * panel of buttons that open Kontrolki dialogs. Each button handler shows its dialog modally,
 * copies the result into an editor and passes the result to Pokaz. Pokaz writes it to the label at
 * the bottom and to the console. Auto repeats the same path without a user: it opens each dialog
 * through the button's PerformClick, presses its controls through Automat, then prints every
 * editor's value.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Kontrolki;
using Kontrolki.Dialogi;

namespace KontrolkiPrzyklad
{
    /// <summary>
    /// Kontrolki's editors and buttons; the buttons open FrmGetText, FrmGetValue,
    /// FrmListaPrzyciskow, FrmKlawiatura and FrmKlawiaturaNumeryczna, and what each returned
    /// goes into the editors and the line at the bottom.
    /// </summary>
    class OknoEdytorow : FrmForm, IOknoPrzykladu
    {
        /// <summary>
        /// Colour list with Id and Nazwa columns. It feeds cbKolor, and FrmListaPrzyciskow gets a
        /// copy of it.
        /// </summary>
        readonly DataTable m_dtKolory = new DataTable();
        readonly TbTextBox tbTekst = new TbTextBox();
        readonly NumNumeric numLiczba = new NumNumeric();
        readonly CbComboBox cbKolor = new CbComboBox();
        readonly ChCheckBox chZaznacz = new ChCheckBox { Text = "Zaznaczenie" };
        readonly DtDateBox dtData = new DtDateBox();
        readonly CeColorEdit ceKolor = new CeColorEdit();
        readonly RgRadioGroup rgOpcja = new RgRadioGroup();
        readonly KbnKlawiaturaNumeryczna kbnKlawiatura = new KbnKlawiaturaNumeryczna();
        readonly BtnButton btnGetText = new BtnButton { Text = "FrmGetText" };
        readonly BtnButton btnGetValue = new BtnButton { Text = "FrmGetValue" };
        readonly BtnButton btnLista = new BtnButton { Text = "FrmListaPrzyciskow" };
        readonly BtnButton btnKlawiatura = new BtnButton { Text = "FrmKlawiatura" };
        readonly BtnButton btnKlawiaturaNumeryczna = new BtnButton { Text = "FrmKlawiaturaNumeryczna" };
        readonly DdDropDownButton ddWyczysc = new DdDropDownButton { Text = "Wyczyść..." };
        readonly LLabel lWynik = new LLabel { Text = "Wynik: -", AutoSize = true };

        public OknoEdytorow()
        {
            Text = "Kontrolki: edytory, przyciski i okna dialogowe";
            ClientSize = new Size(760, 420);
            StartPosition = FormStartPosition.CenterScreen;

            m_dtKolory.Columns.Add("Id", typeof(int));
            m_dtKolory.Columns.Add("Nazwa", typeof(string));
            m_dtKolory.Rows.Add(1, "Czerwony");
            m_dtKolory.Rows.Add(2, "Zielony");
            m_dtKolory.Rows.Add(3, "Niebieski");

            GbGroupBox gbEdytory = new GbGroupBox { Text = "Edytory", Location = new Point(10, 10), Size = new Size(360, 300) };
            Control[] edytory = { tbTekst, numLiczba, cbKolor, chZaznacz, dtData, ceKolor, rgOpcja };
            string[] etykiety = { "TbTextBox", "NumNumeric", "CbComboBox", "ChCheckBox", "DtDateBox", "CeColorEdit", "RgRadioGroup" };
            // Row i has its label at y 30 + 32·i and its editor 3 px higher. The seventh editor,
            // rgOpcja, starts at 219 and with height 60 ends at 279, inside the 300-pixel group.
            for (int i = 0; i < edytory.Length; i++)
            {
                gbEdytory.Controls.Add(new LLabel { Text = etykiety[i], Location = new Point(10, 30 + i * 32), AutoSize = true });
                edytory[i].Location = new Point(120, 27 + i * 32);
                edytory[i].Width = 220;
                gbEdytory.Controls.Add(edytory[i]);
            }
            // Taller than one row so both radio items fit; it is the last row, so nothing sits
            // below it.
            rgOpcja.Height = 60;
            rgOpcja.Properties.Items.AddRange(new[] { new RadioGroupItem(1, "Gotówka"), new RadioGroupItem(2, "Karta") });
            tbTekst.Text = "tekst";
            numLiczba.Value = 7;
            dtData.DateTime = DateTime.Today;
            ceKolor.Color = Color.SteelBlue;
            // Binds cbKolor to m_dtKolory by its Nazwa and Id columns.
            cbKolor.PowiazZKolumnaDataSeta(m_dtKolory, "Nazwa", "Id", 100, "Nazwa");

            GbGroupBox gbKlawiatura = new GbGroupBox { Text = "KbnKlawiaturaNumeryczna (pisze do NumNumeric)", Location = new Point(380, 10), Size = new Size(370, 230) };
            kbnKlawiatura.Location = new Point(10, 25);
            kbnKlawiatura.Size = new Size(350, 195);
            // The keypad writes into numLiczba.
            kbnKlawiatura.KontrolkaAktywna = numLiczba;
            // Confirming on the keypad reports numLiczba's current value with OK.
            kbnKlawiatura.Zatwierdz += (s, e) => Pokaz("KbnKlawiaturaNumeryczna", DialogResult.OK, numLiczba.Value);
            gbKlawiatura.Controls.Add(kbnKlawiatura);

            PanPanel panPrzyciski = new PanPanel { Location = new Point(380, 250), Size = new Size(370, 110) };
            Control[] przyciski = { btnGetText, btnGetValue, btnLista, btnKlawiatura, btnKlawiaturaNumeryczna, ddWyczysc };
            for (int i = 0; i < przyciski.Length; i++)
            {
                // Two columns 182 px apart and rows 34 px apart. Button 5 (ddWyczysc) lands at
                // (187, 73) and ends at 103, inside the 110-pixel panel.
                przyciski[i].Location = new Point(5 + (i % 2) * 182, 5 + (i / 2) * 34);
                przyciski[i].Size = new Size(178, 30);
                panPrzyciski.Controls.Add(przyciski[i]);
            }
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Tekst", null, (s, e) => tbTekst.Text = "");
            menu.Items.Add("Liczbę", null, (s, e) => numLiczba.Value = 0);
            // The drop-down lists two items: one clears the text box, the other sets the number to
            // 0.
            ddWyczysc.DropDownControl = menu;

            btnGetText.Click += btnGetText_Click;
            btnGetValue.Click += btnGetValue_Click;
            btnLista.Click += btnLista_Click;
            btnKlawiatura.Click += btnKlawiatura_Click;
            btnKlawiaturaNumeryczna.Click += btnKlawiaturaNumeryczna_Click;

            lWynik.Location = new Point(10, 380);
            Controls.AddRange(new Control[] { gbEdytory, gbKlawiatura, panPrzyciski, lWynik });
        }

        /// <summary>Shows (and prints) what a dialog returned.</summary>
        void Pokaz(string dialog, DialogResult wynik, object wartosc)
        {
            lWynik.Text = "Wynik: " + dialog + " " + wynik + " \"" + wartosc + "\"";
            Console.WriteLine(dialog + ": " + wynik + " \"" + wartosc + "\"");
        }

        void btnGetText_Click(object sender, EventArgs e)
        {
            using (FrmGetText f = new FrmGetText { _Opis = "Wpisz tekst" })
            {
                DialogResult wynik = f.ShowDialog(this);
                // Only OK copies the text back; Pokaz reports either result.
                if (wynik == DialogResult.OK) tbTekst.Text = f._Text;
                Pokaz("FrmGetText", wynik, f._Text);
            }
        }

        void btnGetValue_Click(object sender, EventArgs e)
        {
            using (FrmGetValue f = new FrmGetValue { _Opis = "Podaj liczbę (0..1000)", _MinValue = 0, _MaxValue = 1000 })
            {
                DialogResult wynik = f.ShowDialog(this);
                if (wynik == DialogResult.OK) numLiczba.Value = f._Value;
                Pokaz("FrmGetValue", wynik, f._Value);
            }
        }

        void btnLista_Click(object sender, EventArgs e)
        {
            // Gets a copy of the table, so the dialog cannot change m_dtKolory.
            using (FrmListaPrzyciskow f = new FrmListaPrzyciskow(m_dtKolory.Copy(), "Nazwa", "Id", 300, 420, "Wybierz kolor", "Wyjście"))
            {
                DialogResult wynik = f.ShowDialog(this);
                // The dialog's Wynik becomes cbKolor's EditValue.
                if (wynik == DialogResult.OK) cbKolor.EditValue = f.Wynik;
                Pokaz("FrmListaPrzyciskow", wynik, f.Wynik);
            }
        }

        void btnKlawiatura_Click(object sender, EventArgs e)
        {
            using (FrmKlawiatura f = new FrmKlawiatura())
            {
                f._StartFormatki(tbTekst.Text);
                DialogResult wynik = f.ShowDialog(this);
                if (wynik == DialogResult.OK) tbTekst.Text = f._WynikZKlawiatury;
                Pokaz("FrmKlawiatura", wynik, f._WynikZKlawiatury);
            }
        }

        void btnKlawiaturaNumeryczna_Click(object sender, EventArgs e)
        {
            using (FrmKlawiaturaNumeryczna f = new FrmKlawiaturaNumeryczna())
            {
                f.StartFormatki(numLiczba.Value, "Podaj liczbę");
                DialogResult wynik = f.ShowDialog(this);
                // This handler copies the keypad value back whatever the dialog returns.
                numLiczba.Value = f.WynikZKlawiatury;
                Pokaz("FrmKlawiaturaNumeryczna", wynik, f.WynikZKlawiatury);
            }
        }

        public void Auto()
        {
            // The decimal key's label follows the current culture, so the separator pressed below
            // is looked up the same way.
            string sep = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            // Each Automat.Dialog call gets the button's PerformClick and a step that fills the
            // dialog d and confirms it.
            Automat.Dialog(btnGetText.PerformClick, d =>
            {
                Automat.Wpisz(Automat.Znajdz<TbTextBox>(d), "Ala ma kota");
                Automat.Nacisnij(d, "Zatwierdź");
            });
            Automat.Dialog(btnGetValue.PerformClick, d =>
            {
                Automat.Wpisz(Automat.Znajdz<NumNumeric>(d), "42");
                Automat.Nacisnij(d, "Zatwierdź");
            });
            Automat.Dialog(btnLista.PerformClick, d => Automat.Nacisnij(d, "Zielony"));
            Automat.Dialog(btnKlawiatura.PerformClick, d =>
            {
                // Presses FrmKlawiatura's buttons by their control names, ending with btnEnter.
                foreach (string n in new[] { "btnSpacja", "btnI", "btnSpacja", "btnP", "btnS", "btnA", "btnEnter" }) Automat.Nacisnij(d, n);
            });
            Automat.Dialog(btnKlawiaturaNumeryczna.PerformClick, d =>
            {
                foreach (string k in new[] { "\u2190", "\u2190", "1", "2", sep, "5", "Zatwierdź" }) Automat.Nacisnij(d, k);
            });
            // Presses the keys on the embedded keypad. Zatwierdź raises its Zatwierdz event, which
            // reports through Pokaz.
            foreach (string k in new[] { "\u2190", "\u2190", "\u2190", "\u2190", "3", "Zatwierdź" }) Automat.Nacisnij(kbnKlawiatura, k);
            // Prints each editor's final value in one line, with cbKolor's EditValue and its shown
            // text.
            Console.WriteLine("Edytory: TbTextBox \"" + tbTekst.Text + "\", NumNumeric " + numLiczba.Value + ", CbComboBox " + cbKolor.EditValue + " (" + cbKolor.Text
                + "), ChCheckBox " + chZaznacz.Checked + ", DtDateBox " + dtData.DateTime.ToString("yyyy-MM-dd") + ", CeColorEdit " + ceKolor.Color.Name);
        }
    }
}
