using System;
using System.Linq;
using System.Windows.Forms;

namespace KontrolkiPrzyklad
{
    /// <summary>A window of the example; Auto() works it through its own buttons for --auto.</summary>
    interface IOknoPrzykladu
    {
        void Auto();
    }

    /// <summary>
    /// KontrolkiPrzyklad [--auto] [--chartgrid]
    /// Shows the windows listed in Okna. --auto opens each window, fills every dialog it opens
    /// through the dialog's own controls, prints what came back and exits (1 on an error).
    /// --chartgrid shows the ChartGrid window instead (with --auto it books by itself).
    /// </summary>
    static class Program
    {
        /// <summary>The windows of the example: one line each.</summary>
        static readonly Func<Form>[] Okna =
        {
            () => new OknoEdytorow(),
            () => new OknoGridow(),
        };

        [STAThread]
        static int Main(string[] args)
        {
            Kontrolki.NapisyKontrolek.Ustaw(new Narzedzia.Tlumacz());
            Kontrolki.ParametryKontrolek.Ustaw(new Narzedzia.PobieraczParametrow());
            Application.EnableVisualStyles();
            if (args.Contains("--chartgrid"))
                return OknoChartGrid.Uruchom(args.Contains("--auto"));

            if (!args.Contains("--auto"))
            {
                Form[] okna = Okna.Select(o => o()).ToArray();
                foreach (Form okno in okna.Skip(1))
                    okno.Show();
                Application.Run(okna[0]);
                return 0;
            }

            foreach (Func<Form> utworz in Okna)
                using (Form okno = utworz())
                {
                    okno.Show();
                    Application.DoEvents();
                    try
                    {
                        ((IOknoPrzykladu)okno).Auto();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(okno.Text + ": BŁĄD " + ex);
                        return 1;
                    }
                    finally
                    {
                        okno.Close();
                    }
                }
            return 0;
        }
    }

    /// <summary>Drives a modal dialog for --auto, as a user would.</summary>
    static class Automat
    {
        /// <summary>
        /// Runs otworz, which shows a dialog modally, and fills the dialog with wypelnij once it is
        /// up. A fill that fails, or a dialog still open 10 s later, closes the dialog; the error
        /// is thrown after otworz returns.
        /// </summary>
        public static void Dialog(Action otworz, Action<Form> wypelnij)
        {
            Exception blad = null;
            Form dialog = null;
            int tiki = 0;
            using (Timer t = new Timer { Interval = 200 })
            {
                t.Tick += (s, e) =>
                {
                    if (dialog != null)
                    {
                        t.Stop();
                        if (dialog.Visible) { blad = new TimeoutException(dialog.Text + ": okno nie zostało zamknięte"); dialog.Close(); }
                        return;
                    }
                    dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (dialog == null)
                    {
                        if (++tiki > 50) { t.Stop(); blad = new TimeoutException("brak okna dialogowego"); }
                        return;
                    }
                    t.Interval = 10000;
                    try { wypelnij(dialog); }
                    catch (Exception ex) { t.Stop(); blad = ex; dialog.Close(); }
                };
                t.Start();
                otworz();
            }
            if (blad == null && dialog == null)
                blad = new InvalidOperationException("okno dialogowe nie zostało pokazane");
            if (blad != null)
                throw new InvalidOperationException("Automat: " + blad.Message, blad);
        }

        /// <summary>The first control of type T inside c (depth first) that meets warunek.</summary>
        public static T Znajdz<T>(Control c, Func<T, bool> warunek = null) where T : Control
        {
            foreach (Control d in c.Controls)
            {
                if (d is T && (warunek == null || warunek((T)d))) return (T)d;
                T x = Znajdz(d, warunek);
                if (x != null) return x;
            }
            return null;
        }

        /// <summary>Clicks the button with the given caption (or name); what the click sent (keys) is
        /// handled before the next click, as between a user's clicks.</summary>
        public static void Nacisnij(Control c, string tekst)
        {
            Button b = Znajdz<Button>(c, x => x.Text == tekst || x.Name == tekst);
            if (b == null) throw new InvalidOperationException("brak przycisku " + tekst);
            ((IButtonControl)b).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Types text into an editor as the keyboard would (at the caret, replacing the selection).</summary>
        public static void Wpisz(DevExpress.XtraEditors.TextEdit edytor, string tekst)
        {
            edytor.Focus();
            edytor.SelectAll();
            edytor.MaskBox.SelectedText = tekst;
        }
    }
}
