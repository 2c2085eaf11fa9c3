namespace BoardSilverlightSharedStructures
{
    using System;

    /// <summary>
    /// Represents the formatting of a single cell
    /// </summary>
    public class DataCellFormat
    {
        /// <summary> Represents the text alignment in a cell </summary>
        private byte _textAlignmentEncoded;

        /// <summary> Represents whether the cell column is editable</summary>
        private bool _isColumnEditable;

        /// <summary> Represents whether the char is italic </summary>
        private bool _isItalic;

        /// <summary> Represents whether the char is bold </summary>
        private bool _isBold;

        /// <summary> Represents whether the cell is editable</summary>
        private bool _isEditable;

        /// <summary> Represents the text wrapping in a cell </summary>
        private byte _textWrappingEncoded;

        /// <summary> Represents the type size of the cell </summary>
        private double _fontSize;

        /// <summary> Represents the text alignment in a cell </summary>
        public byte TextAlignmentEncoded 
        { 
            get 
            {
                return _textAlignmentEncoded;
            } 
            set
            {
                // Once sealed, every setter throws. The full constructor seals, so only the
                // parameterless constructor gives a mutable instance.
                if (isSealed)
                {
                    throw new InvalidOperationException();
                }
                _textAlignmentEncoded = value;
            }
        }
       
        /// <summary> Represents whether the cell column is editable</summary>
        public bool IsColumnEditable 
        { 
            get 
            {
                return _isColumnEditable;
            } 
            set
            {
                if (isSealed)
                {
                    throw new InvalidOperationException();
                }
                _isColumnEditable = value;
            }
        }

        /// <summary> Represents whether the char is italic </summary>
        public bool IsItalic 
        { 
            get 
            {
                return _isItalic;
            } 
            set
            {
                if (isSealed)
                {
                    throw new InvalidOperationException();
                }
                _isItalic = value;
            }
        }

        /// <summary> Represents whether the char is bold </summary>
        public bool IsBold 
        { 
            get 
            {
                return _isBold;
            } 
            set
            {
                if (isSealed)
                {
                    throw new InvalidOperationException();
                }
                _isBold = value;
            }
        }

        /// <summary> Represents whether the cell is editable</summary>
        public bool IsEditable 
        { 
            get 
            {
                return _isEditable;
            } 
            set
            {
                if (isSealed)
                {
                    throw new InvalidOperationException();
                }
                _isEditable = value;
            }
        }

        /// <summary> Represents the text wrapping in a cell </summary>
        public byte TextWrappingEncoded 
        { 
            get 
            {
                return _textWrappingEncoded;
            } 
            set
            {
                if (isSealed)
                {
                    throw new InvalidOperationException();
                }
                _textWrappingEncoded = value;
            }
        }

        /// <summary> Represents the type size of the cell </summary>
        public double FontSize 
        { 
            get 
            {
                return _fontSize;
            } 
            set
            {
                if (isSealed)
                {
                    throw new InvalidOperationException();
                }
                _fontSize = value;
            }
        }

        /// <summary> 
        /// Constructor
        /// </summary>
        public DataCellFormat()
        {
        }

        /// <summary> Full constructor</summary>
        /// <param name="textAlignmenEncoded">encoded text alignment</param>
        /// <param name="isColumnEditable">editable column</param>
        /// <param name="isItalic">italic cell</param>
        /// <param name="isBold">bold cell</param>
        /// <param name="isEditable">editable cell</param>
        /// <param name="textWrappingEncoded">encoded text wrapping</param>
        /// <param name="fontSize">font size</param>
        public DataCellFormat(
            byte textAlignmenEncoded,
            bool isColumnEditable, 
            bool isItalic, 
            bool isBold,
            bool isEditable, 
            byte textWrappingEncoded, 
            double fontSize
        ) {
            // Assignment must come before Seal(); setting after sealing would throw.
            TextAlignmentEncoded = textAlignmenEncoded;
            IsColumnEditable = isColumnEditable;
            IsItalic = isItalic;
            IsBold = isBold;
            IsEditable = isEditable;
            TextWrappingEncoded = textWrappingEncoded;
            FontSize = fontSize;
            Seal();
        }

        private bool isSealed = false;
       
        public void Seal()
        {
            isSealed = true;
        }

        /// <summary>
        /// The hash is cached once the format is sealed; an unsealed format computes it anew on each
        /// call, so changes made before sealing are reflected.
        /// </summary>
        private int _hashCode = -1;

        public override bool Equals(object that)
        {
            // Equality compares every part, so formats whose packed hashes collide stay distinct.
            DataCellFormat other = that as DataCellFormat;
            return other != null && other.TextAlignmentEncoded == TextAlignmentEncoded && other.IsColumnEditable == IsColumnEditable
                && other.IsItalic == IsItalic && other.IsBold == IsBold && other.IsEditable == IsEditable
                && other.TextWrappingEncoded == TextWrappingEncoded && other.FontSize == FontSize;
        }

        public override int GetHashCode()
        {
            if (_hashCode == -1 || !isSealed)
            {
                int val = 0;
                
                // Alignment ends up above bit 20 after the later shifts, and the top bits may be
                // shifted out.
                val |= TextAlignmentEncoded;
                val <<= 1;
                
                val |= IsColumnEditable ? 1 : 0;
                val <<= 1;
                
                val |= IsItalic ? 1 : 0;
                val <<= 1;
                
                val |= IsBold ? 1 : 0;
                val <<= 1;
                
                val |= IsEditable ? 1 : 0;
                // Wrapping is given 4 bits but is a full byte, so values above 15 overlap the flag
                // bits.
                val <<= 4;
                
                val |= TextWrappingEncoded;
                val <<= 8;
                
                // The integer font size is given 8 bits; sizes of 256 or more spill into the
                // wrapping bits.
                val |= (int)FontSize;
                val <<= 8;
                
                // The fraction is stored as hundredths. For example, 10.5 gives 50 here, so sizes
                // that differ below 0.01 hash the same.
                val |= (byte)((FontSize - (int)FontSize) * 100);
                _hashCode = val;
            }
            return _hashCode;
        }
    }
}
