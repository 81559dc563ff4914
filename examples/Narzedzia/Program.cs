/*
 * Prints results from the Narzedzia helpers (an amount in words, an EAN13 check digit, a CRC32,
 * the attributes of HTML tags), sends a raw print job to a spool folder and reads the queue status
 * back, then sets up a SQL Server connection. Without --serwer, Polaczenie starts the in-process
 * server from SqlServer.Serwer and fills it with UtworzBaze. It lists the databases, presets
 * KonfiguracjaPolaczenia with station 7 and lets ZmienKonfiguracje ask for the settings. With
 * --auto, a timer calls WypelnijOkno to answer that dialog and its messages. Once the settings are
 * saved, a SqlPolaczenie is opened to prove them.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Kontrolki;
using Narzedzia;

namespace NarzedziaPrzyklad
{
    /// <summary>
    /// NarzedziaPrzyklad [--auto] [--serwer host,port] [--strona plik.html]
    /// Without --serwer the SQL Server stand-in is started here, with a database Przyklad whose
    /// stations are 1 and 3. --auto fills the dialog by itself: first station 7 (refused), then 3.
    /// </summary>
    public static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            // Kontrolki's controls take their captions and settings from Narzedzia.
            NapisyKontrolek.Ustaw(new Tlumacz());
            ParametryKontrolek.Ustaw(new PobieraczParametrow());

            Console.WriteLine("Kwota słownie: " + Kwota2String.KwotaSlownie(1234.56m, "zł"));
            Console.WriteLine("EAN13 z 590123412345: " + new EAN13().DodajLiczbeKontrolna("590123412345"));
            Console.WriteLine("CRC32 z \"123456789\": " + Crc32.ObliczString(Encoding.ASCII.GetBytes("123456789")));

            string strStrona = Argument(args, "--strona");
            string strHtml = strStrona != null ? File.ReadAllText(strStrona)
                : "<html><body class=\"glowna\"><a href=\"/menu.html\" target=_blank>Menu</a><img src='logo.png' alt=\"Logo\"><br></body></html>";
            foreach (AttributeList znacznik in new HTMLParser().ListaAtrybutow(strHtml))
                Console.WriteLine("Znacznik <" + znacznik.Name + ">" + string.Concat(znacznik.List.Select(a => " " + a.Name + "=" + a.Value)));

            // When WINSPOOL_DIR is unset, it is set to a temp folder, and that value is read again
            // below. The Przyklad subfolder takes the printer name that PrintDirect and
            // PrintDirect.Status are given.
            string strKolejka = Environment.GetEnvironmentVariable("WINSPOOL_DIR");
            if (string.IsNullOrEmpty(strKolejka))
                Environment.SetEnvironmentVariable("WINSPOOL_DIR", strKolejka = Path.Combine(Path.GetTempPath(), "winspool"));
            Directory.CreateDirectory(Path.Combine(strKolejka, "Przyklad"));
            new PrintDirect("Przyklad", "Paragon", "\x1b@Paragon nr 1\nRazem: 12,50 zł\n").Print();
            PRINTER_INFO_2 info = PrintDirect.Status("Przyklad");
            Console.WriteLine("Wydruk RAW w " + info.pPortName + ", zadań w kolejce: " + info.cJobs);

            return Polaczenie(Argument(args, "--serwer"), args.Contains("--auto"));
        }

        static int Polaczenie(string p_strSerwer, bool p_bAuto)
        {
            if (p_strSerwer == null)
            {
                string strDane = Path.Combine(Path.GetTempPath(), "NarzedziaPrzyklad-" + Guid.NewGuid().ToString("N"));
                p_strSerwer = "127.0.0.1," + SqlServer.Serwer.Start(strDane);
                UtworzBaze(p_strSerwer);
            }
            SQLServer sqlSerwer = new SQLServer();
            sqlSerwer.UstawParametrySerwera(p_strSerwer, "sa", "");
            sqlSerwer.ZaladujListeBaz();
            Console.WriteLine("Bazy na " + p_strSerwer + ": " + string.Join(", ", sqlSerwer._BazySQL));

            KonfiguracjaPolaczenia.Serwer = p_strSerwer;
            KonfiguracjaPolaczenia.Uzytkownik = "sa";
            // Takes the first database listed, or "" when the server reports none.
            KonfiguracjaPolaczenia.BazaDanych = sqlSerwer._BazySQL.FirstOrDefault() ?? "";
            // The database made by UtworzBaze only has stations with STA_Nr 1 and 3, so station 7
            // is there to be refused first.
            KonfiguracjaPolaczenia.NrStanowiska = 7;
            Timer timer = null;
            if (p_bAuto)
            {
                timer = new Timer { Interval = 500 };
                // A Windows Forms timer ticks on this thread, so WypelnijOkno can only run while
                // ZmienKonfiguracje is pumping messages for its dialog.
                timer.Tick += (s, e) => WypelnijOkno();
                timer.Start();
            }
            bool bZapisano = KonfiguracjaPolaczenia.ZmienKonfiguracje(false);
            if (timer != null)
                timer.Stop();
            Console.WriteLine(bZapisano ? "Zapisano w " + Path.Combine(Katalogi.DaneAplikacji, "configZALTAREN.dat") + ": stanowisko "
                + KonfiguracjaPolaczenia.NrStanowiska + ", baza " + KonfiguracjaPolaczenia.BazaDanych : "Anulowano");
            // A cancelled dialog ends the program with exit code 1.
            if (!bZapisano)
                return 1;

            KonfiguracjaPolaczenia.Serwer = "";
            using (SqlPolaczenie polaczenie = new SqlPolaczenie())
            {
                polaczenie.Open(false);
                Console.WriteLine("Połączenie " + polaczenie.ID + " z " + polaczenie.mSerwer + "/" + polaczenie.mBazaDanych + ": " + polaczenie.Connection.State);
            }
            return 0;
        }

        /// <summary>
        /// --auto: answers the dialogs, station 7 first (the database refuses it), then station 3.
        /// </summary>
        static void WypelnijOkno()
        {
            // Any visible form that is not the options dialog is taken as a message and closed.
            // Only one is handled per tick, and the return leaves the dialog to a later tick.
            foreach (Form okno in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is FrmOpcjeSerwera)).ToList())
            {
                // Mono's message box keeps its text in a field of its own.
                System.Reflection.FieldInfo tekst = okno.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                Console.WriteLine("Komunikat: " + okno.Text + " " + (tekst != null ? tekst.GetValue(okno) : ""));
                okno.Close();
                return;
            }
            // Tag marks a dialog whose click is still pending, so a tick that comes before the
            // posted action runs does not queue a second click.
            foreach (FrmOpcjeSerwera frm in Application.OpenForms.OfType<FrmOpcjeSerwera>().Where(f => f.Visible && f.Tag == null).ToList())
            {
                Console.WriteLine("Okno \"" + frm.Text + "\": stanowisko " + frm.NrStanowiska);
                frm.Tag = "zatwierdzanie";
                // The click is posted, not run inside the tick. Any modal window it opens
                // therefore runs its own loop outside this handler.
                frm.BeginInvoke(new Action(() =>
                {
                    // The station number is read before the click, which may change it. In the
                    // first round, 7 is refused, the form stays open and gets 3. In the next
                    // round, 3 is accepted, or the form is closed if it is still visible.
                    bool bOstatnia = frm.NrStanowiska == 3;
                    ((IButtonControl)frm.AcceptButton).PerformClick();
                    if (frm.Visible && bOstatnia)
                        frm.Close();
                    else if (frm.Visible)
                        frm.NrStanowiska = 3;
                    frm.Tag = null;
                }));
            }
        }

        /// <summary>The database Przyklad with the stations 1 and 3 (the tests use it too).</summary>
        public static void UtworzBaze(string p_strSerwer)
        {
            // The database is created from master as sa with an empty password, the same login
            // Polaczenie uses.
            using (SqlConnection pol = new SqlConnection("Server=" + p_strSerwer + ";UID=sa;PWD=;Database=master"))
            {
                pol.Open();
                new SqlCommand("CREATE DATABASE Przyklad", pol).ExecuteNonQuery();
                pol.ChangeDatabase("Przyklad");
                // One location, group and sales point hold two stations, STA_Nr 1 and 3, and no
                // row exists for station 7.
                new SqlCommand(@"CREATE TABLE LOK_Lokale (LOK_ID int PRIMARY KEY, LOK_Nazwa nvarchar(50));
CREATE TABLE SSG_StanowiskaSprzedazyGrupy (SSG_ID int PRIMARY KEY, SSG_LOKID int, SSG_Nazwa nvarchar(50));
CREATE TABLE SSP_StanowiskaSprzedazy (SSP_ID int PRIMARY KEY, SSP_SSGID int, SSP_Nazwa nvarchar(50));
CREATE TABLE STA_Stanowiska (STA_ID int PRIMARY KEY, STA_SSPID int, STA_Nr int, STA_Nazwa nvarchar(50));
CREATE TABLE LOG_LOG (LOG_ID int PRIMARY KEY, LOG_LOTID int, LOG_STAID int, LOG_OPRID int, LOG_Czas datetime);
INSERT INTO LOK_Lokale VALUES (1, N'Restauracja');
INSERT INTO SSG_StanowiskaSprzedazyGrupy VALUES (1, 1, N'Sala');
INSERT INTO SSP_StanowiskaSprzedazy VALUES (1, 1, N'Bar');
INSERT INTO STA_Stanowiska VALUES (1, 1, 1, N'Serwer'), (2, 1, 3, N'Kasa 3');", pol).ExecuteNonQuery();
            }
        }

        static string Argument(string[] args, string p_strNazwa)
        {
            // Returns the word after the flag: for {"--serwer", "h,1433"} that is "h,1433". If the
            // flag is missing or is the last word, it returns null.
            int i = Array.IndexOf(args, p_strNazwa);
            return i >= 0 && i + 1 < args.Length ? args[i + 1] : null;
        }
    }
}
