/*
 * Returns itself as the formatter for any type and renders an int as "PM" when non-zero, else
 * "AM"; a non-int argument throws on the cast.
 */
using System;

namespace Kontrolki.ChartGrid.CustomFieldFormatter
{
    public class PmHourFormatter : IFormatProvider, ICustomFormatter
    {
        #region ICustomFormatter Members

        public object GetFormat(Type formatType)
        {
            return this;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            int value = (int) arg;

            return value != 0 ? "PM" : "AM";
        }

        #endregion
    }
}
