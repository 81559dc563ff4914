using System;
using System.IO;

namespace Narzedzia
{
    /// <summary>
    /// Folders of the programs, created when missing. DaneAplikacji lies under the user's
    /// application-data folder (Mono takes it from XDG_CONFIG_HOME, so a run or a test can move it).
    /// </summary>
    public static class Katalogi
    {
        public static string DaneAplikacji
        {
            get { return Utworz(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZALTAREN")); }
        }

        public static string DebugLog
        {
            get { return Utworz(Path.Combine(DaneAplikacji, "DebugLog")); }
        }

        private static string Utworz(string p_strKatalog)
        {
            Directory.CreateDirectory(p_strKatalog);
            return p_strKatalog;
        }
    }
}
