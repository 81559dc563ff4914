using FirebirdSql.Data.FirebirdClient;
using System.Data.SqlClient;

namespace SQLDostep
{
    /// <summary>
    /// Byte-backed, so the values fit a byte column or parameter.
    /// </summary>
    public enum EnumKategorieRodzaj : byte
    {
        Podstawowa = 1,
        Dodatkowe = 2,
        Wszystkie = 3
    }
    /// <summary>
    /// Numeric values are fixed explicitly, so reordering the members does not change them.
    /// </summary>
    public enum EnumRezultatSQL
    {
        Sukces = 0,
        NiePolaczono = 1,
        BladWykonania = 2,
        PolacznieTransakcjiZamkniete = 3,
        LongTimeQuery = 4
    }
    /// <summary>
    /// Rodzaj rekordu blokowanego przez SqlBlokady; nazwa członka wchodzi do nazwy blokady.
    /// </summary>
    public enum EnumTypBlokadySQL
    {
        Kontrahent,
        Artykul,
        Zadanie
    }
}
