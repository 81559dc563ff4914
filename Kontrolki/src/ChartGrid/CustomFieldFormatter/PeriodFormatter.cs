/*
 * Formats DateTime values as a two-line period label. The first line holds the day number and a
 * short weekday name, and the second holds a short month name. The constructor fills two lookup
 * tables once through NapisyKontrolek.Napis. GetFormat returns the same instance, so Format is the
 * method that string formatting calls.
 */
using System;
using System.Collections.Generic;

using DevExpress;

namespace Kontrolki.ChartGrid.CustomFieldFormatter
{
    public class PeriodFormatter : IFormatProvider, ICustomFormatter
    {
        /// <summary>
        /// Keyed 1 to 12 to match DateTime.Month.
        /// </summary>
        readonly IDictionary<int, string> _months = new Dictionary<int, string>();
        /// <summary>
        /// Keyed 0 to 6 to match the DayOfWeek enum, where Sunday is 0, which is why the Sunday
        /// entry comes first.
        /// </summary>
        readonly IDictionary<int, string> _days = new Dictionary<int, string>();

        public PeriodFormatter()
        {
            _months.Add(1, NapisyKontrolek.Napis("sty."));
            _months.Add(2, NapisyKontrolek.Napis("lut."));
            _months.Add(3, NapisyKontrolek.Napis("marz."));
            _months.Add(4, NapisyKontrolek.Napis("kwie."));
            _months.Add(5, NapisyKontrolek.Napis("maj."));
            _months.Add(6, NapisyKontrolek.Napis("czerw."));
            _months.Add(7, NapisyKontrolek.Napis("lip."));
            _months.Add(8, NapisyKontrolek.Napis("sier."));
            _months.Add(9, NapisyKontrolek.Napis("wrześ."));
            _months.Add(10, NapisyKontrolek.Napis("paź."));
            _months.Add(11, NapisyKontrolek.Napis("list."));
            _months.Add(12, NapisyKontrolek.Napis("gru."));

            _days.Add(0, NapisyKontrolek.Napis("niedz."));
            _days.Add(1, NapisyKontrolek.Napis("pon."));
            _days.Add(2, NapisyKontrolek.Napis("wt."));
            _days.Add(3, NapisyKontrolek.Napis("śr."));
            _days.Add(4, NapisyKontrolek.Napis("czw."));
            _days.Add(5, NapisyKontrolek.Napis("pt."));
            _days.Add(6, NapisyKontrolek.Napis("sob."));
        }

        /// <summary>
        /// Returns this instance for any requested type, so the formatter also serves as its own
        /// ICustomFormatter.
        /// </summary>
        public object GetFormat(Type formatType)
        {
            return this;
        }

        /// <summary>
        /// format and formatProvider are ignored, and arg must be a boxed DateTime or the cast
        /// throws. Example: Monday 5 March gives "5 ", the Monday entry, a newline, then the March
        /// entry.
        /// </summary>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            var date = (DateTime)arg;
            var dayOfWeek = (int)date.DayOfWeek;
            var monthNumber = date.Month;

            return string.Format("{0} {1}\n{2}", date.Day, _days[dayOfWeek], _months[monthNumber]);
        }
    }
}
