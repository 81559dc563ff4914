/*
 * Reports whether a value is neither null nor DBNull.Value.
 */
using System;

namespace Narzedzia
{
    public class DaneHelper
    {
        public static bool MaWartosc(object p_oObject)
        {
            return p_oObject!=null && !Convert.IsDBNull(p_oObject);
        }
    }
}
