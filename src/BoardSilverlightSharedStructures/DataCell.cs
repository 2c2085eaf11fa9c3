namespace BoardSilverlightSharedStructures
{
    using Serialization;

    /// <summary>
    /// Represents a cell containing the result of an execution of a query
    /// </summary>
    public class DataCell
    {

        /// <summary> Represents the value formatted for display </summary>
        public string FormattedValue { get; set; }

        /// <summary> Represents the original value which could be further manipulated for display purposes </summary>
        public object OriginalValue { get; set; }

        /// <summary> Represents a known prefix word </summary>
        public string PreString { get; set; }

        ///<summary> Represents a known suffix word </summary>
        public string PostString { get; set; }

        /// <summary> Represents the row index for the current cell </summary>
        [DoNotSerialize]
        public int RowPosition { get; set; }

        /// <summary> Represents the column index for the current cell </summary>
        [DoNotSerialize]
        public int ColumnPosition { get; set; }

        /// <summary> Represents a combined row and column position of a cell </summary>
        public long RowColPositionSerialized
        {              
            get
            {
                // The uint cast keeps a negative row from sign-extending into the high word.
                long val = (uint)RowPosition;

                // Row in the high 32 bits, column in the low 32. For example, row 2 and column 5
                // give 0x0000000200000005.
                val <<= sizeof(uint) * 8;
                val |= (uint)ColumnPosition;

                return val;
            }

            set
            {
                // The int cast keeps only the low 32 bits, which hold the column.
                ColumnPosition = (int)value;
                RowPosition = (int)(value >> sizeof(uint) * 8);
            }
        }
        
        /// <summary> Bottom border thickness encoded as a single byte </summary>
        [DoNotSerialize]
        public byte BottomBorderThicknessEncoded { get; set; }
        
        /// <summary> Right border thickness encoded as a single byte </summary>
        [DoNotSerialize]
        public byte RightBorderThicknessEncoded { get; set; }
        
        /// <summary> Left border thickness encoded as a single byte </summary>
        [DoNotSerialize]
        public byte LeftBorderThicknessEncoded { get; set; }

        /// <summary> Bottom, right and left border thickness </summary>
        public int BorderThicknessSerialized
        {
            get
            {
                // Packs three bytes: bottom in bits 16–23, right in 8–15, left in 0–7. For
                // example, 1/2/3 gives 0x010203.
                int val = BottomBorderThicknessEncoded;
                
                val <<= sizeof(byte) * 8;
                val |= RightBorderThicknessEncoded;
                
                val <<= sizeof(byte) * 8;
                val |= LeftBorderThicknessEncoded;
                
                return val;
            }

            set
            {
                // Each byte cast keeps only its own 8 bits; anything above bit 23 is ignored.
                LeftBorderThicknessEncoded = (byte)value;
                RightBorderThicknessEncoded = (byte)(value >> sizeof(byte) * 8);
                BottomBorderThicknessEncoded = (byte)(value >> sizeof(byte) * 16);
            }
        }

        /// <summary> Represents a cell format index </summary>
        [DoNotSerialize]
        public ushort CellFormatIndex { get; set; }
        
        /// <summary> Represents the row attribute index </summary>
        [DoNotSerialize]
        public ushort RowAttributeIndex { get; set; }
        
        /// <summary> Represents the column attribute index </summary>
        [DoNotSerialize]
        public ushort ColumnAttributeIndex { get; set; }
         
        /// <summary> Represents the cell font family index </summary>
        [DoNotSerialize]
        public ushort FontFamilyIndex { get; set; }

        /// <summary> Represents some font family, column attribute, row attribute and format index </summary>
        public long MiscIndexesSerialized
        {
            get
            {
                // Format index in bits 48–63, then row attribute, column attribute, and font
                // family in bits 0–15. For example, 1,2,3,4 gives 0x0001000200030004.
                long val = CellFormatIndex;

                val <<= sizeof(ushort) * 8;
                val |= RowAttributeIndex;

                val <<= sizeof(ushort) * 8;
                val |= ColumnAttributeIndex;

                val <<= sizeof(ushort) * 8;
                val |= FontFamilyIndex;

                return val;
            }

            set
            {
                FontFamilyIndex = (ushort)value;
                ColumnAttributeIndex = (ushort)(value >> sizeof(ushort) * 8);
                RowAttributeIndex = (ushort)(value >> sizeof(ushort) * 16);
                // The shift amounts must mirror the getter's order, or indexes swap on the round
                // trip.
                CellFormatIndex = (ushort)(value >> sizeof(ushort) * 24);
            }
        }

        /* The following fields are indices to objects of a given type. */

        /// <summary> Represents the index of background brush color </summary>
        [DoNotSerialize]
        public ushort BackColorIndex { get; set; }
        
        /// <summary> Represents the glyph brush color index </summary>
        [DoNotSerialize]
        public ushort ForeColorIndex { get; set; }
        
        /// <summary> Represents the border right color brush index </summary>
        [DoNotSerialize]
        public ushort RightBorderBrushIndex { get; set; }
        
        /// <summary> Represents the border bottom color brush index </summary>
        [DoNotSerialize]
        public ushort BottomBorderBrushIndex { get; set; }

        /// <summary> Represents some indices used to access colors from the num table of colors </summary>
        public long BrushIndexesSerialized
        {
            get
            {
                // Back color in the top 16 bits, bottom border brush in the lowest; the setter
                // reverses this order.
                long val = BackColorIndex;

                val <<= sizeof(ushort) * 8;
                val |= ForeColorIndex;

                val <<= sizeof(ushort) * 8;
                val |= RightBorderBrushIndex;

                val <<= sizeof(ushort) * 8;
                val |= BottomBorderBrushIndex;

                return val;
            }

            set
            {
                BottomBorderBrushIndex = (ushort)value;
                RightBorderBrushIndex = (ushort)(value >> sizeof(ushort) * 8);
                ForeColorIndex = (ushort)(value >> sizeof(ushort) * 16);
                BackColorIndex = (ushort)(value >> sizeof(ushort) * 24);
            }
        }
        
        /// <summary> Represents the background brush color </summary>
        [DoNotSerialize]
        public string BackColorHtml { get; set; }
        
        /// <summary> Represents the glyph brush color </summary>
        [DoNotSerialize]
        public string ForeColorHtml { get; set; }

        /// <summary> Represents the border right color brush </summary>
        [DoNotSerialize]
        public string BorderColorHtml { get; set; }
    }
}
