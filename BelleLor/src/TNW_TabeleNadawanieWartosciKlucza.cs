/*
 * Options valued 1 to 4; default zero matches no member.
 */
namespace BelleLor
{

    public enum TNW_TabeleNadawanieWartosciKlucza
    {
        Autoincrement = 1,
        Max = 2,
        TID_TabeleID = 3,
        Tekst = 4
    }
} 
