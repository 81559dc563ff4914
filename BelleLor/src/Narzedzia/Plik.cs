/*
 * Opens a file for exclusive read-write access, creating it if absent, and on any failure retries
 * every 200 ms up to 30 times (about 6 s) before throwing.
 */
using System;
using System.IO;
using System.Threading;
using Narzedzia;

namespace BelleLor.Narzedzia
{
  public class Plik
  {
    public static FileStream Otworz(String sciezka)
    {
      FileStream fileStream = null;

      int i = 0;
      do
      {
        try
        {
          fileStream = new FileStream(sciezka, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
        }
        catch
        {
          Thread.Sleep(200);
          i++;
        }
      } while (i < 30 && fileStream == null);
      if (fileStream == null)
      {
        throw new Exception(String.Format(Napisy.Napis("Nie można utworzyć lub odczytać pliku: {0}"), sciezka));
      }
      return fileStream;
    }

  }
}
