/*
 * Checks the static helpers against fixed inputs: checksum, EAN-13 digits, amounts in words, hex
 * strings, null conversion, SQL literals and zero padding.
 */
using System.Text;
using Narzedzia;
using Xunit;

namespace Tests.Narzedzia
{
    public class NarzedziaTests
    {
        [Fact]
        public void Crc32_ObliczaSumeKontrolnaZip()
        {
            // CRC-32 of "123456789" is 0xCBF43926 in the zip/PNG variant, low byte first.
            Assert.Equal("2639F4CB", ZamianaStringiBajty.BajtyNaString(Crc32.Oblicz(Encoding.ASCII.GetBytes("123456789"))));
        }

        [Fact]
        public void EAN13_DopisujeCyfreKontrolna()
        {
            // Weights 1,3,1,3… over 400638133393 sum to 89, and (10 − 89 % 10) % 10 = 1 is
            // appended.
            Assert.Equal("4006381333931", new EAN13().DodajLiczbeKontrolna("400638133393"));
            // Generuj pads 123 behind a leading 2 to twelve digits, giving 200000000123, then
            // appends check digit 4 (weighted sum 16).
            Assert.Equal("2000000001234", new EAN13().Generuj(123));
        }

        [Fact]
        public void Kwota2String_KwotaSlownie()
        {
            // Every word, including the first, is preceded by a space, and the grosze are written
            // as two digits over 100.
            Assert.Equal(" tysiąc dwieście trzydzieści cztery zł 56/100", Kwota2String.KwotaSlownie(1234.56m, "zł"));
            Assert.Equal(" dwa miliony piętnaście zł 07/100", Kwota2String.KwotaSlownie(2000015.07m, "zł"));
        }

        [Fact]
        public void ZamianaStringiBajty_HexWObieStrony()
        {
            Assert.Equal("0AFF", ZamianaStringiBajty.BajtyNaString(ZamianaStringiBajty.StringNaBajty("0AFF")));
            // An odd number of hex digits cannot fill whole bytes, so the result is null.
            Assert.Null(ZamianaStringiBajty.StringNaBajty("ABC"));
        }

        [Fact]
        public void WalkaZNullami_NullDajeDomyslna()
        {
            // DBNull maps to 0, and a numeric string is parsed.
            Assert.Equal(0, WalkaZNullami.Int2Int(System.DBNull.Value));
            Assert.Equal(7, WalkaZNullami.Int2Int("7"));
            Assert.Equal("1", WalkaZNullami.UniwersalnyString(true));
        }

        [Fact]
        public void SqlKonw_Literaly()
        {
            Assert.Equal("O''Brien", SqlKonw.Str("O'Brien"));
            Assert.Equal("1234.5", SqlKonw.Dec(1234.50m));
            Assert.Equal("2001-01-01 00:00", SqlKonw.Dat(new System.DateTime(1999, 5, 1)));
            Assert.Equal("null", SqlKonw.Int((int?)null));
        }

        [Fact]
        public void Lzstring_DopelniaZerami()
        {
            // The width of 7 covers the whole text: four integer digits, the separator and two
            // decimals.
            Assert.Equal("0012" + DaneStale.KROPKA + "50", lzstring.lz(12.5m, 7, 2));
            // When the number is longer than the width, only its last 3 digits remain.
            Assert.Equal("456", lzstring.lz(123456, 3));
        }
    }
}
