/*
 * Drives the TorroVex configuration dialog from a timer and checks what reaches the file. Pressing
 * OK must save every dialog value so that a fresh TorroVex reads them back. Pressing Cancel must
 * leave the file byte for byte as it was. Each test uses its own temporary file through
 * TorroVexPlik.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using global::TorroVex;
using Xunit;

namespace Tests.TorroVex
{
    public class FrmKonfiguracjaTests
    {
        /// <summary>
        /// TorroVex on a file of the test's own.
        /// </summary>
        public class TorroVexPlik : global::TorroVex.TorroVex
        {
            /// <summary>
            /// Setting m_strPlik points both saving and reading at the given path.
            /// </summary>
            public TorroVexPlik(string plik) { m_strPlik = plik; }
        }

        /// <summary>
        /// Runs ZmienKonfiguracje; while its dialog is open, zmien gets it and returns the button
        /// to press.
        /// </summary>
        private static void ZmienWDialogu(global::TorroVex.TorroVex konfiguracja, Func<FrmKonfiguracja, IButtonControl> zmien)
        {
            // A Windows Forms timer ticks through the thread's message loop, so it fires while the
            // dialog opened inside ZmienKonfiguracje is pumping messages.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                FrmKonfiguracja frm = Application.OpenForms.OfType<FrmKonfiguracja>().FirstOrDefault();
                if (frm != null && frm.Visible)
                {
                    // The timer is stopped before the click so that a later tick cannot press a
                    // button again while the form closes.
                    timer.Stop();
                    zmien(frm).PerformClick();
                }
            };
            timer.Start();
            konfiguracja.ZmienKonfiguracje();
            timer.Dispose();
        }

        [Fact]
        public void ZmienKonfiguracje_OKZapisujeWartosciDialogu()
        {
            string plik = Path.GetTempFileName();
            // Only the name is kept; the file is removed so the test starts with no configuration
            // on disk.
            File.Delete(plik);
            ZmienWDialogu(new TorroVexPlik(plik), frm =>
            {
                frm.Serwer = "127.0.0.1,1433"; frm.BazaDanych = "LOK"; frm.Uzytkownik = "sa"; frm.Haslo = "x;y";
                frm.TypStanowiska = EnumTypStanowiska.Lokal; frm.NrStanowiska = 3; frm.LogPoziomSzczegolow = EnumLogPoziomSzczegolow.Wszystko;
                frm.WysylajDaneTransakcyjne = true; frm.WDTRodzajInterfejsu = EnumRodzajInterfejsu.Remoting; frm.WDTAdres = "10.0.0.1"; frm.WDTPort = 9001;
                frm.WDTKlucz = "k"; frm.WDTSprawdzajZgodnoscBaz = true; frm.WDTGodzinaKomunikacji = DateTime.Today.AddHours(7.5); frm.WDTCzestotliwoscKomunikacji = 15;
                frm.WysylajDaneSlownikowe = true;
                frm.WDSSerwery = new List<KonfiguracjaSerwera> { new KonfiguracjaSerwera { Nazwa = "S1", Serwer = "srv", BazaDanych = "SL1", TypStanowiska = EnumTypStanowiska.StanowiskoSprzedazy, NrStanowiska = 5, CzyZablokowany = true } };
                return frm.AcceptButton;
            });

            global::TorroVex.TorroVex odczyt = new TorroVexPlik(plik);
            Assert.True(odczyt.CzytajKonfiguracje());
            Assert.Equal("127.0.0.1,1433/LOK/x;y", odczyt.SerwerLokalny.Serwer + "/" + odczyt.SerwerLokalny.BazaDanych + "/" + odczyt.SerwerLokalny.Haslo);
            Assert.Equal(EnumTypStanowiska.Lokal, odczyt.SerwerLokalny.TypStanowiska);
            Assert.Equal(3, odczyt.SerwerLokalny.NrStanowiska);
            Assert.Equal(EnumLogPoziomSzczegolow.Wszystko, odczyt.SerwerLokalny.LogPoziomSzczegolow);
            KonfiguracjaSerwera wdt = odczyt.SerwerWysylajDaneTransakcyjne;
            Assert.True(odczyt.WysylajDaneTransakcyjne);
            Assert.Equal("10.0.0.1:9001 @ 15 min.", wdt.Opis);
            Assert.True(wdt.SprawdzajZgodnoscBaz);
            // 7.5 hours after midnight is 7:30.
            Assert.Equal(new TimeSpan(7, 30, 0), wdt.GodzinaKomunikacji.TimeOfDay);
            KonfiguracjaSerwera wds = Assert.Single(odczyt.SerweryWysylajDaneSlownikowe);
            // S1 sets no frequency, yet the test expects 60 min. for it.
            Assert.Equal("S1 srv/SL1 @ 60 min.", wds.Nazwa + " " + wds.Opis);
            Assert.Equal(EnumTypStanowiska.StanowiskoSprzedazy, wds.TypStanowiska);
            Assert.Equal(5, wds.NrStanowiska);
            Assert.True(wds.CzyZablokowany);
            File.Delete(plik);
        }

        [Fact]
        public void ZmienKonfiguracje_AnulujNieZmieniaPliku()
        {
            string plik = Path.GetTempFileName();
            global::TorroVex.TorroVex konfiguracja = new TorroVexPlik(plik);
            konfiguracja.SerwerLokalny.Serwer = "stary";
            // The file is written first so that its bytes can be compared after Cancel.
            Assert.True(konfiguracja.ZapiszKonfiguracjeDoPliku());
            byte[] przed = File.ReadAllBytes(plik);

            ZmienWDialogu(konfiguracja, frm =>
            {
                // The dialog must open showing the value saved above.
                Assert.Equal("stary", frm.Serwer);
                frm.Serwer = "nowy";
                return frm.CancelButton;
            });

            Assert.Equal(przed, File.ReadAllBytes(plik));
            File.Delete(plik);
        }
    }
}
