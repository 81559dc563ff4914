/*
 * Tests the Kontrolki dialogs and controls by running them for real. Pokaz shows a form modally
 * and, once it is up, uses a timer to run a scripted action inside the modal loop. Znajdz and
 * Nacisnij find buttons in the control tree and click them. Dialog tests press buttons by caption
 * or name, then read the form's result fields after ShowDialog returns. The binding and validation
 * tests use a plainly shown form with no timer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Kontrolki;
using Kontrolki.Dialogi;
using Xunit;

namespace Tests.Kontrolki
{
    public class KontrolkiTests
    {
        /// <summary>
        /// Depth first: each child is tested before its own children, the first match in Controls
        /// order wins, and null means nothing below c matched.
        /// </summary>
        static T Znajdz<T>(Control c, Func<T, bool> warunek = null) where T : Control
        {
            foreach (Control d in c.Controls)
            {
                if (d is T && (warunek == null || warunek((T)d))) return (T)d;
                var x = Znajdz(d, warunek);
                if (x != null) return x;
            }
            return null;
        }

        /// <summary>Shows the dialog modally, as the active window (the window manager makes it so), and
        /// acts on it once it is up. An action that fails, or a dialog still open
        /// after 10 s, closes the dialog and fails the test.</summary>
        static DialogResult Pokaz(Form f, Action akcja)
        {
            Exception blad = null;
            var t = new Timer { Interval = 100 };
            var limit = new Timer { Interval = 10000 };
            t.Tick += (s, e) =>
            {
                // Stopped before the action because Nacisnij pumps messages with DoEvents, which
                // could deliver another Tick and start the action again.
                t.Stop();
                try { akcja(); } catch (Exception ex) { blad = ex; f.Close(); }
            };
            limit.Tick += (s, e) => { limit.Stop(); blad = new TimeoutException("dialog still open"); f.Close(); };
            // Both timers start from Shown, so the action never runs before the dialog is on
            // screen.
            f.Shown += (s, e) => { t.Start(); limit.Start(); };
            try
            {
                DialogResult wynik = f.ShowDialog();
                // Rethrown only after ShowDialog returns, so the failure comes out of Pokaz itself
                // and the caller's asserts are not reached.
                if (blad != null) throw new InvalidOperationException("dialog action failed", blad);
                return wynik;
            }
            finally { t.Dispose(); limit.Dispose(); }
        }

        /// <summary>Clicks a button; the keys it sent are handled before the next click, as between a user's clicks.</summary>
        static void Nacisnij(Control c, Func<BtnButton, bool> warunek)
        {
            Znajdz(c, warunek).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Matches the button's caption exactly, including the Polish characters of labels such as
        /// Zatwierdź.
        /// </summary>
        static void Nacisnij(Control c, string tekst) => Nacisnij(c, b => b.Text == tekst);

        [Fact]
        public void FrmGetText_ZwracaWpisanyTekst()
        {
            using (var f = new FrmGetText())
            {
                var wynik = Pokaz(f, () =>
                {
                    // Text goes in through the inner MaskBox's selection instead of the
                    // TbTextBox's Text property.
                    Znajdz<TbTextBox>(f).MaskBox.SelectedText = "Ala ma kota";
                    Nacisnij(f, "Zatwierdź");
                });
                Assert.Equal(DialogResult.OK, wynik);
                Assert.Equal("Ala ma kota", f._Text);
            }
        }

        [Fact]
        public void KlawiaturaNumeryczna_SkladaLiczbe()
        {
            // The decimal key is found by the current culture's separator, so the test finds it
            // under any culture.
            string sep = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            using (var f = new FrmKlawiaturaNumeryczna())
            {
                f.StartFormatki(7m);
                Pokaz(f, () =>
                {
                    // The assertion expects the arrow key to remove the starting 7, after which 1,
                    // 2, separator and 5 make 12.5.
                    foreach (var k in new[] { "\u2190", "1", "2", sep, "5", "Zatwierdź" }) Nacisnij(f, k);
                });
                Assert.Equal(12.5m, f.WynikZKlawiatury);
            }
        }

        [Fact]
        public void KlawiaturaNumeryczna_OgraniczaDoMaksimumIPonownieOtwartaBezZatwierdzeniaZwracaPoczatkowa()
        {
            using (var f = new FrmKlawiaturaNumeryczna())
            {
                // The third argument caps the value: the typed 12 is expected to confirm as 10.
                f.StartFormatki(7m, "Ilość", 10m);
                Pokaz(f, () =>
                {
                    foreach (var k in new[] { "\u2190", "1", "2", "Zatwierdź" }) Nacisnij(f, k);
                });
                Assert.Equal(10m, f.WynikZKlawiatury);

                // The same form is reused; closing without Zatwierdź must leave the new start of 3
                // despite the pressed 5.
                f.StartFormatki(3m);
                Pokaz(f, () =>
                {
                    Nacisnij(f, "5");
                    f.Close();
                });
                Assert.Equal(3m, f.WynikZKlawiatury);
            }
        }

        [Fact]
        public void Klawiatura_PiszeDoAktywnejKontrolki()
        {
            using (var f = new FrmKlawiatura())
            {
                // The leading btnBkspc removes this x, then a, l, a are typed and btnEnter closes
                // with OK.
                f._StartFormatki("x");
                var wynik = Pokaz(f, () =>
                {
                    var kb = Znajdz<KbKlawiatura>(f);
                    // Keys are looked up by Name inside the KbKlawiatura, not by caption.
                    foreach (var n in new[] { "btnBkspc", "btnA", "btnL", "btnA", "btnEnter" }) Nacisnij(kb, b => b.Name == n);
                });
                Assert.Equal(DialogResult.OK, wynik);
                Assert.Equal("ala", f._WynikZKlawiatury);
            }
        }

        class Rekord { public int Pole { get; set; } }

        [Fact]
        public void CbComboBox_WiazeIZwracaWartosc()
        {
            var t = new DataTable();
            t.Columns.Add("Id", typeof(int));
            t.Columns.Add("Nazwa", typeof(string));
            t.Rows.Add(1, "Jeden");
            t.Rows.Add(2, "Dwa");
            var r = new Rekord { Pole = 2 };
            using (var f = new Form())
            {
                var cb = new CbComboBox();
                f.Controls.Add(cb);
                f.Show();
                cb.PowiazZKolumnaDataSeta(t, "Nazwa", "Id", 100, "Nazwa");
                cb.Podlacz(r, "Pole");
                // Pole = 2 shows as Dwa, so Id is the bound value and Nazwa the shown text.
                Assert.Equal("Dwa", cb.Text);
                cb.ItemIndex = 0;
                // Changing ItemIndex alone touches only the combo; DoValidate writes Id 1 back to
                // r.Pole and returns true.
                Assert.True(cb.DoValidate());
                Assert.Equal(1, r.Pole);
                Assert.Equal(1, cb.Wartosc);
            }
        }

        [Fact]
        public void VRNiepusty_OdrzucaPustaWartosc()
        {
            using (var f = new Form())
            {
                var tb = new TbTextBox();
                f.Controls.Add(tb);
                f.Show();
                var p = new ValValidationProvider();
                // The box starts empty, so the first Validate under the VRNiepusty rule fails
                // until text is set.
                tb.UstawWalidator(p, new VRNiepusty());
                Assert.False(p.Validate(tb));
                tb.Text = "x";
                Assert.True(p.Validate(tb));
            }
        }
    }
}
