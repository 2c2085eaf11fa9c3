/*
 * Tests LayoutUtils: when a total should be flattened, spreadsheet-style letter names for column
 * numbers, renaming a variable in an algorithm expression, and the reserved-word check.
 */
using System;
using BoardSilverlightSharedStructures;
using Xunit;

namespace BoardSharedStructures.Tests
{
    public class LayoutUtilsTests
    {
        [Fact]
        public void ShouldFlattenTotalLooksAtMostFlattenLevelPlusOneInnerRowEntities()
        {
            var byRow = new[] { 1, 2, 3 };

            Assert.True(LayoutUtils.ShouldFlattenTotal(new int[0], 0, 7));
            // With level 1, entity 2 counts but 1 does not; with level 9 all three are in reach,
            // so 1 counts and the absent 4 still fails. An empty list gives true at level 0 and
            // false at level 2.
            Assert.True(LayoutUtils.ShouldFlattenTotal(byRow, 1, 2));
            Assert.False(LayoutUtils.ShouldFlattenTotal(byRow, 1, 1));
            Assert.True(LayoutUtils.ShouldFlattenTotal(byRow, 9, 1));
            Assert.False(LayoutUtils.ShouldFlattenTotal(byRow, 9, 4));
            Assert.False(LayoutUtils.ShouldFlattenTotal(new int[0], 2, 1));
        }

        [Fact]
        public void GetLetterNamesColumnsLikeASpreadsheet()
        {
            // Bijective base 26 in lower case: 26 is the first two-letter name, 701 = 26 + 26 × 26
            // - 1 the last, 702 the first of three letters; -1 throws.
            Assert.Equal("a", LayoutUtils.GetLetter(0));
            Assert.Equal("z", LayoutUtils.GetLetter(25));
            Assert.Equal("aa", LayoutUtils.GetLetter(26));
            Assert.Equal("zz", LayoutUtils.GetLetter(701));
            Assert.Equal("aaa", LayoutUtils.GetLetter(702));
            Assert.Throws<ArgumentException>(() => LayoutUtils.GetLetter(-1));
        }

        [Fact]
        public void ReplaceAlgorithmVariablesRenamesNamesOutsideStringsAndReservedWords()
        {
            // Only whole names are renamed, so "abs" survives; with true, existing "b" turns into
            // "a", swapping the two names.
            Assert.Equal("b+b*abs(b)", LayoutUtils.ReplaceAlgorithmVariables("a", "b", "a+b*abs(a)", false));
            Assert.Equal("b+a*abs(b)", LayoutUtils.ReplaceAlgorithmVariables("a", "b", "a+b*abs(a)", true));
            // Text inside double quotes is left alone.
            Assert.Equal("\"a\"&b&\"c a\"", LayoutUtils.ReplaceAlgorithmVariables("a", "b", "\"a\"&a&\"c a\"", false));
            // A reserved word such as "if" is not renamed.
            Assert.Equal("if(x>0,1,0)", LayoutUtils.ReplaceAlgorithmVariables("if", "y", "if(x>0,1,0)", false));
        }

        [Fact]
        public void ReplaceAlgorithmVariablesLeavesTextHoldingThePlaceholderWithANote()
        {
            // Input holding #boardstring# comes back unchanged with a note appended; null gives
            // null.
            Assert.Equal("a+#boardstring# --please correct by hand this block",
                LayoutUtils.ReplaceAlgorithmVariables("a", "b", "a+#boardstring#", false));
            Assert.Null(LayoutUtils.ReplaceAlgorithmVariables("a", "b", null, false));
        }

        [Fact]
        public void IsReservedMatchesFunctionNamesExactly()
        {
            // Case-sensitive: "sqrt" is reserved, "Sqrt" is not.
            Assert.True(LayoutUtils.IsReserved("sqrt"));
            Assert.False(LayoutUtils.IsReserved("Sqrt"));
            Assert.False(LayoutUtils.IsReserved("sales"));
        }
    }
}
