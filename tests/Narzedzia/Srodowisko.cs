using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests.Narzedzia
{
    /// <summary>
    /// Moves Katalogi.DaneAplikacji (XDG_CONFIG_HOME) into a folder of the test run, before any test
    /// runs (the settings classes keep the folder they first saw).
    /// </summary>
    internal static class Srodowisko
    {
        public static readonly string Katalog = Path.Combine(Path.GetTempPath(), "narzedzia-testy-" + Guid.NewGuid().ToString("N"));

        [ModuleInitializer]
        internal static void Przenies()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Katalog);
        }
    }
}
