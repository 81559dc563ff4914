/*
 * Checks that KonfiguracjaPolaczenia keeps its saved connection settings after later assignments,
 * and that ZapiszPlik does not leave the password readable as UTF-16 text in configZALTAREN.dat.
 */
using System.IO;
using System.Text;
using Narzedzia;
using Xunit;

namespace Tests.Narzedzia
{
    public class KonfiguracjaPolaczeniaTests
    {
        [Fact]
        public void ZapisanaKonfiguracja_OdczytanaZPliku()
        {
            KonfiguracjaPolaczenia.NrStanowiska = 3;
            KonfiguracjaPolaczenia.Serwer = "127.0.0.1,14330";
            KonfiguracjaPolaczenia.Uzytkownik = "kasjer";
            KonfiguracjaPolaczenia.Haslo = "tajne;";
            KonfiguracjaPolaczenia.BazaDanych = "Restauracja";
            KonfiguracjaPolaczenia.ZapiszPlik();

            string strPlik = Path.Combine(Katalogi.DaneAplikacji, "configZALTAREN.dat");
            // The whole file is decoded as UTF-16, so this only rules out the password stored in
            // that form.
            Assert.DoesNotContain("tajne", Encoding.Unicode.GetString(File.ReadAllBytes(strPlik)));

            // No ZapiszPlik follows these assignments, yet the asserts below expect the saved
            // values, such as 3 rather than the new 1.
            KonfiguracjaPolaczenia.NrStanowiska = 1;
            KonfiguracjaPolaczenia.Haslo = "";
            KonfiguracjaPolaczenia.Serwer = "";
            Assert.Equal("127.0.0.1,14330", KonfiguracjaPolaczenia.Serwer);
            Assert.Equal(3, KonfiguracjaPolaczenia.NrStanowiska);
            Assert.Equal("tajne;", KonfiguracjaPolaczenia.Haslo);
            Assert.Equal("Restauracja", KonfiguracjaPolaczenia.BazaDanych);
        }
    }
}
