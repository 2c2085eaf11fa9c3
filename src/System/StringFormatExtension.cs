/*
 * Wraps a numeric format in a composite format item, using "#" when the format is null or empty;
 * for example "N2" becomes "{0:N2}".
 */
using System.Text;

namespace System
{
    public static class StringFormatExtension
    {
        public static string NumericFormatToStringFormat(this string format)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{0:");
            sb.Append(string.IsNullOrEmpty(format) ? "#" : format);
            sb.Append("}");
            return sb.ToString();
        }
    }
}
