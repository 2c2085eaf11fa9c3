namespace BoardSilverlightSharedStructures
{
    using System;
    using BoardSharedStructures;

    /// <summary>
    /// Represents the method to communicate the information about rows
    /// </summary>
    public class DataCellRowAttribute : ISpreadAttribute
    {
        /// <summary> Represents the break row counter</summary>
        public Int32 BreakRowCounter { get; set; }

        /// <summary> Represents the description of an element</summary>
        public string ElementDescription { get; set; }

        /// <summary> Represents the ID of an element</summary>
        public Int32 ElementIdx { get; set; }
     
        /// <summary> Represents the DD of an entity </summary>
        public Int16 EntityDDe { get; set; }

        /// <summary> Represents the ID of an entity </summary>
        public Int32 EntityIdx { get; set; }

        /// <summary> Represents the ordinal position of an entity </summary>
        public Int16 EntityOrdinalPosition { get; set; }

        /// <summary>
        /// Represents the ordinal position of an entity were the order is subverted.
        /// This is used when you need the data below than above.
        /// </summary>
        public Int16 EntityOrdinalPositionReverse { get; set; }

        /// <summary> Represents the cell value of a spreadsheet</summary>
        public DataCellLTVGenum LTVGtype { get; set; }

        /// <summary> Represents the row value of a given spreadsheet </summary>
        public Int32 RowInValues { get; set; }

        /// <summary> Represents the row value of the row title column </summary>
        public Int32 RowInValuesROW { get; set; }

        /// <summary> Represents the row value of a given spreadsheet </summary>
        public byte RowOk { get; set; }

        /// <summary> Represents the reference to a row </summary>
        public Int32 RowReference { get; set; }

        /// <summary> Represents the spread row </summary>
        public Int32 SpreadRow { get; set; }

        /// <summary>
        /// Implementation of the method GetPosition in interface ISpreadAttribute
        /// </summary>
        /// <returns>index represented by a current implementing class </returns>
        public Int32 GetPosition()
        {
            // The row's position is its spreadsheet row.
            return SpreadRow;
        }

        /// <summary>
        /// Return true if the attribute is value type false else
        /// </summary>
        /// <returns>true if ok, fale else</returns>
        public bool IsValue()
        {
            // A row is a value row only when LTVGtype is Value.
            return LTVGtype == DataCellLTVGenum.Value;
        }
    }
}
