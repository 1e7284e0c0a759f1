using System;

namespace ELMEDEX_Business
{
    /// <summary>
    /// The text and number conversions of the report and the input files.
    /// </summary>
    public static class Converter
    {
        /// <summary>
        /// The first length characters of text, or the whole text when it is shorter.
        /// </summary>
        public static string Left(string text, int length)
        {
            return text.Length <= length ? text : text.Substring(0, length);
        }

        /// <summary>
        /// Empty text is 0; any other text that is not a number throws.
        /// </summary>
        public static double ToDouble(string text)
        {
            return string.IsNullOrEmpty(text) ? 0d : Convert.ToDouble(text);
        }

        public static int ToInt(double value)
        {
            return Convert.ToInt32(value);
        }

        public static short ToShort(string text)
        {
            return Convert.ToInt16(text);
        }

        public static double TwoDecimal(double value)
        {
            return Math.Round(value, 2);
        }
    }
}
