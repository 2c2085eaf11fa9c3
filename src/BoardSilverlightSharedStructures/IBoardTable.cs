/*
 * Read-only view of a table of T cells addressed by row and column, with column access, titles,
 * group index extraction and row slices.
 */
using System.Collections.Generic;

namespace BoardSilverlightSharedStructures
{
    public interface IBoardTable<T>
    {
        int Columns { get; }
        int Rows { get; }

        T GetCell(int row, int col);
        IEnumerable<T> GetColumn(int columnIndex);
        string GetColumnTitle(int column);
        List<int> ExtractGroupIndex();
        IEnumerable<IEnumerable<T>> GetRowsPortion(int from, int to);
    }
}
