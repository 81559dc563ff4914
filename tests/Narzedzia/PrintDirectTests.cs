/*
 * Checks that PrintDirect writes a raw job into the spool folder named by WINSPOOL_DIR, under a
 * subfolder per printer, as job1.prn. The 15 expected bytes match the 15 input characters one to
 * one. A printer without a folder makes Print throw.
 */
using System;
using System.IO;
using Narzedzia;
using Xunit;

namespace Tests.Narzedzia
{
    public class PrintDirectTests
    {
        [Fact]
        public void Print_DaneTrafiajaDoKolejki()
        {
            string strKolejka = Path.Combine(Path.GetTempPath(), "winspool-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("WINSPOOL_DIR", strKolejka);
            Directory.CreateDirectory(Path.Combine(strKolejka, "Kasa"));

            Assert.True(new PrintDirect("Kasa", "paragon", "\x1b@Zażółć 12,50\n").Print());

            Assert.Equal(new byte[] { 0x1b, 0x40, 0x5a, 0x61, 0xbf, 0xf3, 0xb3, 0xe6, 0x20, 0x31, 0x32, 0x2c, 0x35, 0x30, 0x0a },
                File.ReadAllBytes(Path.Combine(strKolejka, "Kasa", "job1.prn")));
            Assert.Throws<Exception>(() => new PrintDirect("Brak", "x", "x").Print());
        }
    }
}
