/*
 * Byte-backed codes for a data cell: label, total, value or grand total.
 */
namespace BoardSilverlightSharedStructures
{
	public enum DataCellLTVGenum : byte
	{
		Label, Total, Value, GrandTotal
	}
}
