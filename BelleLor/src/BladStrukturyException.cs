using System;

using TorroVex;

namespace BelleLor
{
    /// <summary>
    /// Obsługa wyjątku niezgodności stuktur (zadeklarowany jako oddzielna klasa dla łatwiejszej obsługi zapisu do logu (nie trzeba wymyślać kodu błędu).
    /// </summary>
    public class BladStrukturyException : Exception
    {
        /// <summary>
        /// A separate type lets a structure mismatch be logged and caught apart from other errors
        /// without an error code.
        /// </summary>
        public BladStrukturyException(string blad)
            : base(blad)
        {
        }    
    }
} 
