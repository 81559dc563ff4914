namespace BelleLor
{
    /// <summary>
    /// Enum z kodami błędów. Obecnie nie używany.
    /// </summary>
    public enum EnumBledySynchronizacjiBaz
    {
        /// <summary>
        /// Numeric codes are fixed values. Keep them unchanged if stored anywhere.
        /// </summary>
        NieznanyBlad = 1,

        NiezgodnoscStruktury = 100,
        BladZapisuRekordu = 101,

        BladZapisuStatusu = 102,

        BladZapisuDoLogu = 103
    }
} 
