namespace BoardSilverlightSharedStructures
{
    using System;
    using BoardSharedStructures;

    /// <summary>
    /// Extension of col attribute
    /// </summary>
    public class DataCellColAttribute : ISpreadAttribute
    {

        /// <summary> Block DD type </summary>
        public short BlockDDv { get; set; }


        /// <summary> ID of the block to use </summary>
        public Guid BlockID { get; set; }

        /// <summary> Position of the block to use </summary>
        public short BlockPosition { get; set; }
        
        /// <summary> Column heading </summary>
        public string ColHeading { get; set; }

        /// <summary> Position of the cell that contains the value </summary>
        public Int32 ColInValues { get; set; }
        
        /// <summary> Type of the column </summary>
        public DataCellColumnTypeEnum ColumnType { get; set; }
        
        /// <summary> Description of the element </summary>
        public string ElementDescription { get; set; }

        /// <summary> Number of the element </summary>
        public Int32 ElementIdx { get; set; }
       
        /// <summary> DD of the entity </summary>
        public Int16 EntityDDe { get; set; }

        /// <summary> Number of the entity </summary>
        public Int32 EntityIdx { get; set; }

        /// <summary> Ordinal position of the entity </summary>
        public Int16 EntityOrdinalPosition { get; set; }
        
        /// <summary> Type of the cell </summary>
        public DataCellLTVGenum LTVGtype { get; set; }
        
        /// <summary> Column in the spreadsheet </summary>
        public Int32 SpreadCol { get; set; }

        /// <summary>
        /// Get the col attribute position value
        /// </summary>
        /// <returns> the col fixed position value </returns>
        public Int32 GetPosition()
        {
            // The column's position is its spreadsheet column.
            return SpreadCol;
        }

        /// <summary>
        /// Tell whether this attribute is a value column attribute
        /// </summary>
        /// <returns>true if it is value column attribute, false else</returns>
        public bool IsValue()
        {
            // A column is a value column only when LTVGtype is Value.
            return LTVGtype == DataCellLTVGenum.Value;
        }
    }
}
