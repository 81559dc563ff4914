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
    }
}
