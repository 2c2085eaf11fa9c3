namespace BoardSilverlightSharedStructures
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BoardSharedStructures;

    /// <summary>
    /// Contains extension methods for IBoardTable object
    /// </summary>
    public static class IBoardTableExtension
    {
        /// <summary>
        /// Travel a single row
        /// </summary>
        /// <param name="table">the board data view</param>
        /// <param name="rowIndex">the operated row index</param>
        /// <param name="continueVisiting">make the visit stop</param>
        public static void VisitRow(this IBoardTable<IBoardDataViewValue> table, int rowIndex, Func<IBoardDataViewValue, int, bool> continueVisiting)
        {
            // Visits columns left to right and stops at the first cell for which the callback
            // returns false.
            for (int i = 0; i < table.Columns; i++)
            {
                if (!continueVisiting(table.GetCell(rowIndex, i), i))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Travel a single row
        /// </summary>
        /// <param name="table">the board data view</param>
        /// <param name="rowIndex">the operated row index</param>
        /// <param name="actionToApply"> the operation to apply over the cell value</param>
        public static void VisitRow(this IBoardTable<IBoardDataViewValue> table, int rowIndex, Action<IBoardDataViewValue, int> actionToApply)
        {
            // Visits every column; there is no way to stop early.
            for (int i = 0; i < table.Columns; i++)
            {
                actionToApply(table.GetCell(rowIndex, i), i);
            }
        }


        /// <summary>
        /// Extract the column index where the attribute data are 
        /// </summary>
        /// <param name="table">IBoardTable: bidimensional array containing data and associated metadata</param>
        /// <param name="firstGroupName">name of the first grouping label</param>
        /// <param name="sortPrefixLength">length of the prefix that specify the sort number </param>
        /// <returns>the column index where the attribute data are </returns>
        public static List<Int32> ExtractGroupIndex(this IBoardTable<IBoardDataViewValue> table, String firstGroupName, Int32 sortPrefixLength)
        {
            // Every column from the first match to the end is taken as a group column. For
            // example, with 6 columns and a match at column 3, the result is [3,4,5].
            List<Int32> groupIdxs = new List<int>();
            // Row 1 is scanned for group labels; the table must have at least two rows.
            table.VisitRow(1, (IBoardDataViewValue cell, Int32 colIndex) =>
               {
                   // The value must be longer than the sort prefix and contain the group name.
                   // Cells with a column attribute are skipped.
                   if (cell != null && !cell.HasColumnAttribute()
                       && cell.GetFormattedValue() != null
                       && cell.GetFormattedValue().Length > sortPrefixLength
                       && cell.GetFormattedValue().Contains(firstGroupName))
                   {
                       for (Int32 j = colIndex; j < table.Columns; j++)
                       {
                           groupIdxs.Add(j);
                       }
                       //this is cut out the loop
                       return false;
                   }
                   // Returns an empty list when no cell in row 1 matches.
                   return true;
               });
            return groupIdxs;
        }

        /// <summary>
        /// Return the list of value columns
        /// </summary>
        /// <param name="table">all the data</param>
        /// <returns>the list of value columns</returns>
        public static List<Int32> GetNumericColumns(this IBoardTable<IBoardDataViewValue> table)
        {
            List<int> cols = new List<int>();
            // Row 0 carries column types. Unlike the group scan, a null cell here would throw.
            table.VisitRow(0, (IBoardDataViewValue cell, int col) =>
               {
                   if ((DataCellColumnTypeEnum)cell.GetColumnTypeEnum() == DataCellColumnTypeEnum.Number)
                   {
                       cols.Add(col); 
                   }
               });
            
            return cols;
        }

        /// <summary>
        /// Extract index of numeric column for a specified group of block guid
        /// </summary>
        /// <param name="table">table with value data</param>
        /// <param name="blocksGuid">list of guid</param>
        public static List<Int32> GetNumericColumnsForBlockList(this IBoardTable<IBoardDataViewValue> table, IEnumerable<Guid> blocksGuid)
        {
            var cols = new List<int>();
            table.VisitRow(0, (cell, col) =>
            {
                // Requires both a column attribute and a block id in the given set. A null
                // blocksGuid throws.
                if (cell.HasColumnAttribute() && blocksGuid.Contains(cell.GetBlockID()))
                {
                    if ((DataCellColumnTypeEnum)cell.GetColumnTypeEnum() == DataCellColumnTypeEnum.Number ||
                        (DataCellColumnTypeEnum)cell.GetColumnTypeEnum() == DataCellColumnTypeEnum.Text)
                    {
                        cols.Add(col);    
                    }
                }
            });
            return cols;
        }



        /// <summary>
        /// Entrust to return two lists, one of composite key, one of values
        /// </summary>
        /// <typeparam name="T">type of values contained in the table</typeparam>
        /// <param name="table">some compatible table</param>
        /// <param name="row">row to disassembly</param>
        /// <param name="cols">list of columns</param>
        /// <param name="groups">list of group columns where grouping label are in </param>
        /// <returns>two list for the column and the group cells</returns>
        public static Tuple<IEnumerable<T>, IEnumerable<T>> GetRowPortion<T>(this IBoardTable<T> table
            , int row, List<int> cols, List<int> groups)
        {
            // Both sequences are lazy; the cells are read only when the caller enumerates them.
            return new Tuple<IEnumerable<T>, IEnumerable<T>>
                (cols.Select(col => table.GetCell(row, col))
                , groups.Select(group => table.GetCell(row, group)));
        }

        /// <summary>
        /// Get row portion of interest
        /// (rows could be Labels only)
        /// </summary>
        /// <typeparam name="T">Cell Value type</typeparam>
        /// <param name="table">table</param>
        /// <param name="from">from row</param>
        /// <param name="to">to row</param>
        /// <param name="cols">columns list</param>
        /// <param name="manageGrouping">should grouping be analized?</param>
        public static IEnumerable<Tuple<IEnumerable<T>, IEnumerable<T>>>
            GetRowsPortion<T>(this IBoardTable<T> table, Int32 from, Int32 to, List<Int32> cols, bool manageGrouping)
        {
            // The range is inclusive at both ends, so from=2 and to=4 yields 3 rows. Because the
            // method is an iterator, nothing runs until enumeration.
            for (int row = from; row <= to; row++)
            {
                // When grouping is on, the group columns are recomputed for every row.
                yield return table.GetRowPortion(row, cols,
                                                 manageGrouping
                                                     ? table.ExtractGroupIndex()
                                                     : new List<Int32>());
            }
        }

    }
}
