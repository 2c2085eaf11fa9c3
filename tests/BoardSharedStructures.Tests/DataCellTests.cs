/*
 * Checks DataCell's serialized properties, each packing several small fields into one number. Each
 * test sets the parts, compares the packed value, and rebuilds a second cell from the packed
 * values alone. The file also covers CompressedDataTable.GetDistinctValue's defaults and
 * DataCellFormat's sealed constructor form and value equality.
 */
using System;
using BoardSilverlightSharedStructures;
using Xunit;

namespace BoardSharedStructures.Tests
{
    public class DataCellTests
    {
        [Fact]
        public void PackedPropertiesRoundTripTheirParts()
        {
            var cell = new DataCell
            {
                RowPosition = 2, ColumnPosition = 5,
                BottomBorderThicknessEncoded = 1, RightBorderThicknessEncoded = 2, LeftBorderThicknessEncoded = 3,
                CellFormatIndex = 1, RowAttributeIndex = 2, ColumnAttributeIndex = 3, FontFamilyIndex = 4,
                BackColorIndex = 1, ForeColorIndex = 2, RightBorderBrushIndex = 3, BottomBorderBrushIndex = 4
            };

            // Row 2 in the upper 32 bits, column 5 in the lower: 2 << 32 | 5.
            Assert.Equal(0x0000000200000005L, cell.RowColPositionSerialized);
            // One byte per border, bottom highest: 1 << 16 | 2 << 8 | 3.
            Assert.Equal(0x010203, cell.BorderThicknessSerialized);
            // Four 16-bit indexes, the first listed highest: format 1, row attribute 2, column
            // attribute 3, font 4; the brush value packs back, fore, right and bottom the same
            // way.
            Assert.Equal(0x0001000200030004L, cell.MiscIndexesSerialized);
            Assert.Equal(0x0001000200030004L, cell.BrushIndexesSerialized);

            // Only the packed setters are used, so every part read back below comes from
            // unpacking.
            var copy = new DataCell
            {
                RowColPositionSerialized = cell.RowColPositionSerialized,
                BorderThicknessSerialized = cell.BorderThicknessSerialized,
                MiscIndexesSerialized = cell.MiscIndexesSerialized,
                BrushIndexesSerialized = cell.BrushIndexesSerialized
            };
            Assert.Equal(new object[] { 2, 5, (byte)1, (byte)2, (byte)3 },
                new object[] { copy.RowPosition, copy.ColumnPosition, copy.BottomBorderThicknessEncoded, copy.RightBorderThicknessEncoded, copy.LeftBorderThicknessEncoded });
            Assert.Equal(new ushort[] { 1, 2, 3, 4, 1, 2, 3, 4 },
                new[] { copy.CellFormatIndex, copy.RowAttributeIndex, copy.ColumnAttributeIndex, copy.FontFamilyIndex,
                        copy.BackColorIndex, copy.ForeColorIndex, copy.RightBorderBrushIndex, copy.BottomBorderBrushIndex });
        }

        [Fact]
        public void PackedPropertiesKeepNegativeAndTopValues()
        {
            // Negative positions test sign handling in the 32-bit halves; ushort.MaxValue fills a
            // 16-bit slot, and the zero asserts on its neighbours show nothing spills over.
            var cell = new DataCell { RowPosition = -1, ColumnPosition = -2, CellFormatIndex = ushort.MaxValue, BackColorIndex = ushort.MaxValue };
            var copy = new DataCell
            {
                RowColPositionSerialized = cell.RowColPositionSerialized,
                MiscIndexesSerialized = cell.MiscIndexesSerialized,
                BrushIndexesSerialized = cell.BrushIndexesSerialized
            };

            Assert.Equal(-1, copy.RowPosition);
            Assert.Equal(-2, copy.ColumnPosition);
            Assert.Equal(ushort.MaxValue, copy.CellFormatIndex);
            Assert.Equal(0, copy.RowAttributeIndex);
            Assert.Equal(ushort.MaxValue, copy.BackColorIndex);
            Assert.Equal(0, copy.ForeColorIndex);
        }

        [Fact]
        public void GetDistinctValueGivesDefaultForANullArrayOrAnIndexPastTheEnd()
        {
            var table = new CompressedDataTable();
            string[] fonts = { "Arial", "Verdana" };

            // Index 2 is one past the end of the two fonts and gives default(string), null.
            Assert.Equal("Verdana", table.GetDistinctValue(fonts, 1));
            Assert.Null(table.GetDistinctValue(fonts, 2));
            Assert.Null(table.GetDistinctValue<string>(null, 0));
            // A null array gives null, and an empty int array gives default(int), 0.
            Assert.Equal(0, table.GetDistinctValue(new int[0], 0));
        }

        [Fact]
        public void FullFormatIsSealedAndEqualFormatsAreEqual()
        {
            var sealedFormat = new DataCellFormat(2, true, false, true, false, 1, 10.5);
            // The constructor form seals the format, so setters throw afterwards.
            Assert.Throws<InvalidOperationException>(() => sealedFormat.IsBold = false);
            Assert.Throws<InvalidOperationException>(() => sealedFormat.FontSize = 12);

            // Set through properties, this format stays open, yet it equals the sealed one and
            // hashes the same.
            var open = new DataCellFormat { TextAlignmentEncoded = 2, IsColumnEditable = true, IsBold = true, TextWrappingEncoded = 1, FontSize = 10.5 };
            Assert.True(open.Equals(sealedFormat));
            Assert.Equal(sealedFormat.GetHashCode(), open.GetHashCode());
            // Changing the third constructor argument, or the font size by 0.25, breaks equality,
            // and Equals(null) is false.
            Assert.False(sealedFormat.Equals(new DataCellFormat(2, true, true, true, false, 1, 10.5)));
            Assert.False(sealedFormat.Equals(new DataCellFormat(2, true, false, true, false, 1, 10.25)));
            Assert.False(sealedFormat.Equals(null));
        }
    }
}
