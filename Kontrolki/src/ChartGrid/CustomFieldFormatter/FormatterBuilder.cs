/*
 * Maps an hour mode to a format provider: Pm and Am each get their own formatter, while None or
 * any other value yields null, which callers must handle.
 */
using System;
using Kontrolki.ChartGrid.Enums;

namespace Kontrolki.ChartGrid.CustomFieldFormatter
{
    public static class FormatterBuilder
    {
        public static IFormatProvider BuildFormatter(HourMode hourMode)
        {
            if (hourMode == HourMode.Pm)
            {
                return new PmHourFormatter();
            }

            if (hourMode == HourMode.Am)
            {
                return new AmHourFormatter();
            }

            return null;
        }
    }
}
