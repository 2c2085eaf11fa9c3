/*
 * Kinds of data a cell column can hold, with byte as the underlying type.
 */
namespace BoardSilverlightSharedStructures
{
	public enum DataCellColumnTypeEnum : byte
	{
		Text, Number, Date, Picture, MXC, Binary
	}
}
