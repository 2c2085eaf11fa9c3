/*
 * Exposes one data view cell: its original object, formatted text, owning block ID, integer column
 * and row codes, and attribute presence.
 */
using System;

namespace BoardSharedStructures
{
    public interface IBoardDataViewValue
    {
        object OriginalValue { get; }

        int GetColumnLTVGenum();
        int GetColumnTypeEnum();
        int GetRowLTVGenum();
        string GetFormattedValue();
        Guid GetBlockID();
        bool HasColumnAttribute();
    }
}
