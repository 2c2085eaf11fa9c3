/*
 * Tests extension helpers over IBoardTable<IBoardDataViewValue> and IBoardDataViewValue. They
 * cover numeric-column selection overall and per block, row visiting with and without an early
 * stop, and group-column lookup in row 1. They also cover inclusive row portions split into value
 * and group cells, numeric parsing of OriginalValue, and the positions of spread attributes. Cell
 * returns whatever the test put in its fields, and Table wraps jagged arrays, taking its column
 * count from row 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BoardSilverlightSharedStructures;
using Xunit;

namespace BoardSharedStructures.Tests
{
    public class BoardTableTests
    {
        private class Cell : IBoardDataViewValue
        {
            public object OriginalValue { get; set; }
            public string Text;
            public DataCellColumnTypeEnum Type;
            public Guid Block;
            /// <summary>
            /// Returned by HasColumnAttribute; the block and group-label asserts depend on which
            /// cells have it.
            /// </summary>
            public bool ColumnAttribute;

            public int GetColumnLTVGenum() { return 0; }
            public int GetColumnTypeEnum() { return (int)Type; }
            public int GetRowLTVGenum() { return 0; }
            public string GetFormattedValue() { return Text; }
            public Guid GetBlockID() { return Block; }
            public bool HasColumnAttribute() { return ColumnAttribute; }
        }

        private class Table : IBoardTable<IBoardDataViewValue>
        {
            private readonly IBoardDataViewValue[][] _rows;
            public List<int> GroupColumns = new List<int>();
            public Table(params IBoardDataViewValue[][] rows) { _rows = rows; }

            public int Columns { get { return _rows[0].Length; } }
            public int Rows { get { return _rows.Length; } }
            public IBoardDataViewValue GetCell(int row, int col) { return _rows[row][col]; }
            public IEnumerable<IBoardDataViewValue> GetColumn(int columnIndex) { return _rows.Select(r => r[columnIndex]); }
            public string GetColumnTitle(int column) { return null; }
            public List<int> ExtractGroupIndex() { return GroupColumns; }
            /// <summary>
            /// Inclusive at both ends: rows 1 to 2 give to - from + 1 = 2 rows.
            /// </summary>
            public IEnumerable<IEnumerable<IBoardDataViewValue>> GetRowsPortion(int from, int to) { return _rows.Skip(from).Take(to - from + 1); }
        }

        private static readonly Guid BlockA = Guid.NewGuid();
        private static readonly Guid BlockB = Guid.NewGuid();

        private static Cell Typed(DataCellColumnTypeEnum type, Guid block)
        {
            return new Cell { Type = type, Block = block, ColumnAttribute = true };
        }

        private static Cell Text(string text)
        {
            return new Cell { Text = text };
        }

        [Fact]
        public void NumericColumnsAreTheNumberColumnsAndForBlocksAlsoTheirTextColumns()
        {
            var table = new Table(new IBoardDataViewValue[]
            {
                Typed(DataCellColumnTypeEnum.Text, BlockA),
                Typed(DataCellColumnTypeEnum.Number, BlockA),
                Typed(DataCellColumnTypeEnum.Date, BlockA),
                Typed(DataCellColumnTypeEnum.Number, BlockB),
                Typed(DataCellColumnTypeEnum.Text, BlockB),
                new Cell { Type = DataCellColumnTypeEnum.Number, Block = BlockA }
            });

            // Every Number column counts, including column 5, which lacks the column attribute;
            // Text and Date columns do not.
            Assert.Equal(new[] { 1, 3, 5 }, table.GetNumericColumns());
            // Restricted to blocks, the attributed Text and Number columns of those blocks are
            // kept. BlockA gives 0 and 1, but not its Date at 2 or the unattributed Number at 5.
            // Adding BlockB brings 3 and 4.
            Assert.Equal(new[] { 0, 1 }, table.GetNumericColumnsForBlockList(new[] { BlockA }));
            Assert.Equal(new[] { 0, 1, 3, 4 }, table.GetNumericColumnsForBlockList(new[] { BlockA, BlockB }));
        }

        [Fact]
        public void VisitRowStopsWhenAskedOrVisitsEveryColumn()
        {
            var table = new Table(new IBoardDataViewValue[] { Text("a"), Text("b"), Text("c") });
            var seen = new List<int>();
            // Returning false at "b" stops the walk, so column 2 is never visited.
            table.VisitRow(0, (IBoardDataViewValue cell, int col) => { seen.Add(col); return cell.GetFormattedValue() != "b"; });
            Assert.Equal(new[] { 0, 1 }, seen);

            seen.Clear();
            // This Action overload cannot stop early and visits all three columns.
            table.VisitRow(0, (IBoardDataViewValue cell, int col) => seen.Add(col));
            Assert.Equal(new[] { 0, 1, 2 }, seen);
        }

        [Fact]
        public void ExtractGroupIndexTakesEveryColumnFromTheFirstGroupLabelInRowOne()
        {
            var header = new IBoardDataViewValue[] { Text(""), Text(""), Text(""), Text(""), Text("") };
            var labels = new IBoardDataViewValue[]
            {
                null,
                new Cell { Text = "01Region", ColumnAttribute = true },
                Text("Region"),
                Text("01Region"),
                Text("02Area")
            };
            var table = new Table(header, labels);

            // Only row 1 is read: the null cell, the attributed "01Region" at 1 and the bare
            // "Region" at 2 are not taken; from the "01Region" at 3 onward every column is,
            // "02Area" included.
            Assert.Equal(new[] { 3, 4 }, table.ExtractGroupIndex("Region", 6));
            // A name with no matching label gives an empty list.
            Assert.Empty(table.ExtractGroupIndex("Country", 6));
        }

        [Fact]
        public void RowPortionsSplitValueAndGroupCellsOverAnInclusiveRange()
        {
            var table = new Table(
                new IBoardDataViewValue[] { Text("h0"), Text("h1"), Text("h2") },
                new IBoardDataViewValue[] { Text("a0"), Text("a1"), Text("a2") },
                new IBoardDataViewValue[] { Text("b0"), Text("b1"), Text("b2") });
            table.GroupColumns.Add(0);

            // Item1 holds the value cells of row 1 in the order of the first list, Item2 the cells
            // of the group list.
            var portion = table.GetRowPortion(1, new List<int> { 1, 2 }, new List<int> { 0 });
            Assert.Equal(new[] { "a1", "a2" }, portion.Item1.Select(c => c.GetFormattedValue()));
            Assert.Equal(new[] { "a0" }, portion.Item2.Select(c => c.GetFormattedValue()));

            // With true, group cells come from the table's ExtractGroupIndex, here column 0, not
            // from a list argument.
            var grouped = table.GetRowsPortion(1, 2, new List<int> { 2 }, true).ToList();
            Assert.Equal(new[] { "a2", "b2" }, grouped.Select(p => p.Item1.Single().GetFormattedValue()));
            Assert.Equal(new[] { "a0", "b0" }, grouped.Select(p => p.Item2.Single().GetFormattedValue()));

            // With false, rows 0 through 2 each get an empty group part.
            var ungrouped = table.GetRowsPortion(0, 2, new List<int> { 1 }, false).ToList();
            Assert.Equal(3, ungrouped.Count);
            Assert.All(ungrouped, p => Assert.Empty(p.Item2));
        }

        [Fact]
        public void NumericValueParsesTheOriginalValueAndIsZeroWithoutOne()
        {
            // Fixed to the invariant culture so "," reads as a thousands separator and "." as the
            // decimal point; the parentheses make the value negative, giving -1234.5.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal(-1234.5, new Cell { OriginalValue = "(1,234.5)" }.GetNumericValue());
            Assert.Equal(3.0, new Cell { OriginalValue = 3 }.GetNumericValue());
            // Unparsable text and a missing OriginalValue both give 0.
            Assert.Equal(0.0, new Cell { OriginalValue = "n/a" }.GetNumericValue());
            Assert.Equal(0.0, new Cell().GetNumericValue());
        }

        [Fact]
        public void SpreadAttributesGivePositionAndValueKind()
        {
            ISpreadAttribute row = new DataCellRowAttribute { SpreadRow = 4, LTVGtype = DataCellLTVGenum.Value };
            ISpreadAttribute col = new DataCellColAttribute { SpreadCol = 7, LTVGtype = DataCellLTVGenum.Total };

            // Position is SpreadRow for the row attribute and SpreadCol for the column one; Value
            // counts as a value, Total does not.
            Assert.Equal(4, row.GetPosition());
            Assert.True(row.IsValue());
            Assert.Equal(7, col.GetPosition());
            Assert.False(col.IsValue());
        }
    }
}
