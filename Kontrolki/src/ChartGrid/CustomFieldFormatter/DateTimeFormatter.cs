/*
 * Formats a DateTime as day and month without padding and ignores the requested format string.
 */
using System;

using DevExpress.Data;

namespace Kontrolki.ChartGrid.CustomFieldFormatter
{
   public class DateTimeFormatter:IFormatProvider, ICustomFormatter
    {
       public object GetFormat(Type formatType)
       {
           return this;
       }


       public string Format(string format, object arg, IFormatProvider formatProvider)
       {
           DateTime d = (DateTime)arg;
           // For example, 5 March gives "5-3"; the year and the time are dropped.
           return string.Format("{0}-{1}", d.Day, d.Month);
       }
    }
}
