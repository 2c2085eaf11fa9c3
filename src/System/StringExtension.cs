/*
 * Lenient number parsing for strings, in double and decimal variants that share one set of number
 * styles and the current culture's format.
 */
using System.Globalization;

namespace System
{
    public static class StringExtension
    {
        public static bool BoardTryParseNumber(this string s, out double result)
        {
            // Accepts surrounding spaces, a sign before or after the number, parentheses for
            // negatives, a decimal point, group separators and an exponent, but no currency
            // symbol. Under en-US, " (1,234.5) " parses to -1234.5.
            var styles = NumberStyles.AllowLeadingWhite |
                         NumberStyles.AllowTrailingWhite |
                         NumberStyles.AllowLeadingSign |
                         NumberStyles.AllowTrailingSign |
                         NumberStyles.AllowParentheses |
                         NumberStyles.AllowDecimalPoint |
                         NumberStyles.AllowThousands |
                         NumberStyles.AllowExponent;

            return double.TryParse(s, styles, NumberFormatInfo.CurrentInfo, out result);
        }

		public static bool BoardTryParseNumber(this string s, out decimal result)
		{
			var styles = NumberStyles.AllowLeadingWhite |
						 NumberStyles.AllowTrailingWhite |
						 NumberStyles.AllowLeadingSign |
						 NumberStyles.AllowTrailingSign |
						 NumberStyles.AllowParentheses |
						 NumberStyles.AllowDecimalPoint |
						 NumberStyles.AllowThousands |
						 NumberStyles.AllowExponent;

			return decimal.TryParse(s, styles, NumberFormatInfo.CurrentInfo, out result);
		}
    }
}
