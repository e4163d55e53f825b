/*
 * Formats counts for display in short K, M and B form.
 */
using System.Globalization;

namespace PelmeTia
{
    public static class NumberFormatter
    {
        /// <summary>
        /// A count in short form: 950, 1.2K, 3.4M, 1B (one decimal, cut, not rounded up).
        /// </summary>
        public static string ToKMB(long num)
        {
            if (num >= 1000000000)
            {
                return Short(num, 1000000000) + "B";
            }
            if (num >= 1000000)
            {
                return Short(num, 1000000) + "M";
            }
            if (num >= 1000)
            {
                return Short(num, 1000) + "K";
            }
            // Counts under 1000, negative ones included, are printed as plain numbers.
            return num.ToString(CultureInfo.InvariantCulture);
        }

        static string Short(long num, long unit)
        {
            // The division is on longs, so the value is cut to tenths before it becomes a double.
            // Example: 1999 with unit 1000 gives 19, then 1.9, shown as "1.9K". 1000 gives 10,
            // then 1, and "0.#" drops the zero, giving "1K".
            double tenths = num / (unit / 10);
            return (tenths / 10).ToString("0.#", CultureInfo.InvariantCulture);
        }
    }
}
