/*
 * Declares three enumerations with explicit integer values; the using directives are not
 * referenced here.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using fs = System.Windows.Forms.DialogResult;

namespace TorroVex
{
    public enum EnumTypStanowiska
    {
        Centrala=0,
        Lokal=1,
        StanowiskoSprzedazy=2
    }

    public enum EnumLogPoziomSzczegolow
    {
        BrakZapisu = 0,
        TylkoBledy = 1,
        Wszystko = 2
    }
    /// <summary>
    /// Numbering starts at 1, so the default value 0 matches no named member.
    /// </summary>
    public enum EnumRodzajInterfejsu
    {
        SQL = 1,
        Remoting = 2,
        Plikowy = 3
    }
}
