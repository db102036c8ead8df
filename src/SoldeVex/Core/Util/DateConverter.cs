/*
 * A lazily created shared instance that formats dates as eight-digit year, month and day strings.
 */
using System;
using System.Globalization;

namespace SoldeVex.PriveBex.Core.Util
{
    public class DateConverter
    {
        private static DateConverter instance = null;

        public static DateConverter Instance
        {
            get { if (instance == null) instance = new DateConverter(); return instance; }
        }

        public string DatetimeToDateStrDB8(DateTime Date)
        {
            // The invariant culture keeps Gregorian digits whatever the thread culture, with month
            // and day zero-padded to two digits each.
            return Date.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }
    }
}
