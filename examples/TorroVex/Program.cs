using System;
using System.IO;

namespace TorroVexPrzyklad
{
    /// <summary>
    /// Opens the settings dialog with the values stored in TorroVex.dat; OK writes the file that
    /// MelleRa reads.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            TorroVex.TorroVex konfiguracja = new TorroVex.TorroVex();
            konfiguracja.ZmienKonfiguracje();
            Console.WriteLine(Path.Combine(Narzedzia.Katalogi.DaneAplikacji, "TorroVex.dat") + (konfiguracja.CzytajKonfiguracje() ? ": zapisano" : ": brak pliku"));
        }
    }
}
