using System;
using System.IO;

namespace Tests.Narzedzia
{
    /// <summary>
    /// Moves Katalogi.DaneAplikacji (XDG_CONFIG_HOME) into a folder of the test run, once.
    /// </summary>
    internal static class Srodowisko
    {
        public static readonly string Katalog = Path.Combine(Path.GetTempPath(), "narzedzia-testy-" + Guid.NewGuid().ToString("N"));

        static Srodowisko()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Katalog);
        }

        public static void Ustaw()
        {
        }
    }
}
