/*
 * xUnit tests for the number-parsing and format extension methods and for NextCounterOfWords,
 * covering both accepted and rejected input. xUnit creates a new instance for every test, so the
 * constructor pins the culture before each one.
 */
using System;
using System.Globalization;
using Xunit;

namespace BoardSharedStructures.Tests
{
    public class TextTests
    {
        public TextTests()
        {
            // string.Format below uses the current culture; without this, 3.14 could format as
            // "3,14" on some machines.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        [Fact]
        public void BoardTryParseNumberReadsSignsParenthesesThousandsAndExponents()
        {
            double number;
            // Parentheses mean negative and the comma is a thousands separator, so (1,234.5) gives
            // -1234.5.
            Assert.True("(1,234.5)".BoardTryParseNumber(out number));
            Assert.Equal(-1234.5, number);
            // Surrounding spaces are accepted and a trailing minus negates: " 12- " gives -12.
            Assert.True(" 12- ".BoardTryParseNumber(out number));
            Assert.Equal(-12, number);
            Assert.True("1.5E3".BoardTryParseNumber(out number));
            Assert.Equal(1500, number);
            Assert.False("abc".BoardTryParseNumber(out number));
            // 1E30 fits in a double, unlike the decimal overload below.
            Assert.True("1E30".BoardTryParseNumber(out number));
        }

        [Fact]
        public void BoardTryParseNumberToDecimalKeepsDigitsAndFailsOutsideItsRange()
        {
            decimal number;
            Assert.True("(1,234.5)".BoardTryParseNumber(out number));
            Assert.Equal(-1234.5m, number);
            Assert.True("0.1E1".BoardTryParseNumber(out number));
            Assert.Equal(1m, number);
            // 1E30 exceeds decimal's maximum of about 7.9E28, so parsing reports failure instead
            // of throwing.
            Assert.False("1E30".BoardTryParseNumber(out number));
            Assert.False("12a".BoardTryParseNumber(out number));
        }

        [Fact]
        public void NumericFormatToStringFormatWrapsTheFormatOrDefaultsToHash()
        {
            Assert.Equal("{0:0.00}", "0.00".NumericFormatToStringFormat());
            Assert.Equal("3.14", string.Format("0.00".NumericFormatToStringFormat(), 3.14159));
            // Null and empty formats both fall back to "#".
            Assert.Equal("{0:#}", ((string)null).NumericFormatToStringFormat());
            Assert.Equal("{0:#}", "".NumericFormatToStringFormat());
        }

        [Fact]
        public void GetNextCountGivesTheFirstFreeCounter()
        {
            // Sheet1 and Sheet2 are taken, so the lowest free number, 3, is chosen even though
            // Sheet4 exists.
            Assert.Equal("Sheet3", NextCounterOfWords.GetNextCount(new[] { "Sheet1", "Sheet2", "Sheet4" }, "Sheet"));
            Assert.Equal("Sheet1", NextCounterOfWords.GetNextCount(new string[0], "Sheet"));
            // A null list or an empty prefix yields an empty string.
            Assert.Equal("", NextCounterOfWords.GetNextCount(null, "Sheet"));
            Assert.Equal("", NextCounterOfWords.GetNextCount(new[] { "1" }, ""));
        }
    }
}
