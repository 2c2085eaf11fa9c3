/*
 * Settable contract for a tree or accordion node: name, image path, expansion and drag-drop flags,
 * and children.
 */
using System.Collections.ObjectModel;

namespace BoardSilverlightSharedStructures
{
    public interface TreeAccordionItem<T>
    {
        string ImagePath { get; set; }
        bool IsDragDropEnabled { get; set; }
        Collection<T> Children { get; set; }
        bool IsExpanded { get; set; }
        string Name { get; set; }
    }
}
