/*
 * Formats an hour as "AM" or "PM". GetFormat returns this object for any requested type, and
 * Format unboxes arg as an int, giving "AM" only for 0.
 */
using System;

namespace Kontrolki.ChartGrid.CustomFieldFormatter
{
    public class AmHourFormatter : IFormatProvider, ICustomFormatter
    {
        #region IFormatProvider Members

        public object GetFormat(Type formatType)
        {
            return this;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            // arg must be a boxed int. Any other boxed type throws InvalidCastException.
            int hour = (int)arg;

            if (hour != 0)
                return "PM";
            else
                return "AM";
        }

        #endregion
    }
}
