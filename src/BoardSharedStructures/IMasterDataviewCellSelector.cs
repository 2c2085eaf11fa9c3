/*
 * Contract for selecting a cell in a data view, with the cell passed as an untyped object.
 */
namespace BoardSharedStructures
{
    public interface IMasterDataviewCellSelector
    {
        void SelectCell(object toSelect);
    }
}
