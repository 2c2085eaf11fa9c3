/*
 * Tree node and visitor contracts; a node exposes its children as an untyped enumerable.
 */
using System.Collections;

namespace BoardSilverlightSharedStructures
{
    public interface IVisitableItem
    {
        IEnumerable GetChildren();
    }

    public interface ITreeItemVisitor
    {
        void Visit(IVisitableItem item);
    }
}
