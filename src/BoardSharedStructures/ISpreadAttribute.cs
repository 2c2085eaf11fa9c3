/*
 * Describes a spread attribute by entity and element indices plus a description, with position and
 * value checks.
 */
namespace BoardSharedStructures
{
    public interface ISpreadAttribute
    {
        int EntityIdx { get; set; }
        int ElementIdx { get; set; }
        string ElementDescription { get; set; }
        int GetPosition();

        bool IsValue();
    }
}
