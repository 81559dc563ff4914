/*
 * Builds the connection object for the configured interface kind: SQL, remoting or file.
 */
using System;
using TorroVex;

namespace BelleLor
{
    public static class FactoryPolaczenie
    {
        public static IPolaczenieDoBazy UtworzPolaczenie(KonfiguracjaSerwera konfiguracja)
        {
            IPolaczenieDoBazy polaczenie = null;

            switch (konfiguracja.RodzajInterfejsu)
            {
                case EnumRodzajInterfejsu.SQL:
                    polaczenie = new PolaczenieSQL(konfiguracja);
                    break;
                case EnumRodzajInterfejsu.Remoting:
                    polaczenie = new PolaczenieRemoting(konfiguracja);
                    break;
                case EnumRodzajInterfejsu.Plikowy:
                    polaczenie = new PolaczeniePlikowe(konfiguracja);
                    break;
                default:
                    // Any other interface kind throws, so every path that returns gives a new,
                    // non-null connection.
                    throw new ArgumentOutOfRangeException();
            }
            return polaczenie;
        }
    }
} 
