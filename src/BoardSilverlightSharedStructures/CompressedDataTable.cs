using System.Collections.Generic;

namespace BoardSilverlightSharedStructures
{
    /// <summary>
    /// This class is going to be a wrapper for a 2D matrix of cells. The class has the advantage of stripping repeating values
    /// by keeping distinct list of the recurrent properties like font size, font name, back color, fore color and left/right/bottom pen as well as pen color.
    /// </summary>
    public class CompressedDataTable
    {
        /// <summary> Represents a list of groups used as group levels </summary>
        public List<string> Groups { get; set; }

        /// <summary> Represents a list of columns in the result set </summary>
        public List<string> Columns { get; set; }

        /// <summary> Represents a list of cells composing a single line of a whole result set </summary>
        public List<DataCell[]> Rows { get; set; }

        /// <summary> Represents the list of basic cell formatting </summary>
        public DataCellFormat[] CellFormats { get; set; }

        /// <summary> Represents attributes of a single row belonging to a metadata grid </summary>
        public DataCellRowAttribute[] SpreadRowAttributes { get; set; }

        /// <summary> Represents attributes of particular column </summary>
        public DataCellColAttribute[] SpreadColAttributes { get; set; }

        /// <summary> Represents The colors array which helps to compress a cell when there are less brushes than the number of cells. </summary>
        public object[] Colors { get; set; }

        /// <summary> Represents the list of different font families applied throughout the result set </summary>
        public string[] FontFamilies { get; set; }

        /// <summary> Represents the position of the first label column </summary>
        public int FirstLabelColumnPosition { get; set; }

        /// <summary>
        /// Retrieve a value of a given type from an array using an index.
        /// </summary>
        /// <typeparam name="T">Represents the type of the return value and the type of the items in the array</typeparam>
        /// <param name="collection">Represents the array from which the value is going to be taken by using the index</param>
        /// <param name="index">Represents the index used to find the value within an array</param>
        /// <returns>Represents value of a given type</returns>
        public T GetDistinctValue<T>(T[] collection, ushort index)
        {
            // A null array or an out-of-range index yields default(T) instead of throwing.
            if (collection != null && index < collection.Length)
            {
                return collection[index];
            } 

            return default(T);
        }
    }
}
