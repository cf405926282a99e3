/*
 * Static methods return fixed, hard-coded exchange factors and read no live data.
 */
namespace Economy
{
    public class Currencys
    {

        public static double EUR_USD() => 0.9;
        /// <summary>
        /// Returns the reciprocal of 1.95583, about 0.5113.
        /// </summary>
        public static double EUR_DM() => 1 / 1.95583;
        public static double EUR_CHF() => 0.92;
        public static double EUR_GBP() => 1.3;
    }
}
