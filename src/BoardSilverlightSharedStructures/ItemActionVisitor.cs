/*
 * Walks a tree of IVisitableItem nodes depth-first and runs an action on each node or child that
 * is of type T, skipping every other item. The extension methods wrap a one-off visitor. The
 * two-callback form also runs a post action on each T node after all of its children.
 */
using System;

namespace BoardSilverlightSharedStructures
{
    public static class ItemActionVisitorUtils
    {
        public static void ForEachChild<T>(this IVisitableItem root, Action<T> action) where T : class
        {
            new ItemActionVisitor<T>(action).Visit(root);
        }

        public static void ForEachChild<T>(this IVisitableItem root, Action<T> action, Action<T> post) where T : class
        {
            new ItemActionVisitor<T>(action).VisitAndPost(root, post);
        }
    }

    public class ItemActionVisitor<T> : ITreeItemVisitor where T : class
    {
        private readonly Action<T> _action;

        public ItemActionVisitor(Action<T> action)
        {
            _action = action;
        }

        /// <summary>
        /// Pre-order walk: a node gets the action before its children. A child that is not itself
        /// visitable still gets the action, but nothing below it is visited.
        /// </summary>
        public void Visit(IVisitableItem item)
        {
            TryExecuteAction(item);
            if (item.GetChildren() == null) return;
            foreach (var child in item.GetChildren())
            {
                IVisitableItem visitableItem = child as IVisitableItem;
                if (visitableItem != null) Visit(visitableItem);
                else TryExecuteAction(child);
            }
        }

        public void VisitAndPost(IVisitableItem item, Action<T> post)
        {
            TryExecuteAction(item);
            // A null child list marks a leaf, which still gets the post action.
            foreach (var child in item.GetChildren() ?? new object[0])
            {
                IVisitableItem visitableItem = child as IVisitableItem;
                if (visitableItem != null) VisitAndPost(visitableItem, post);
                else TryExecuteAction(child);
            }
			// The post action runs only on visitable nodes of type T, after all their descendants.
			// Plain non-visitable children never get it.
			var typed = item as T;
			if (typed != null)
                post(typed);
        }

        private void TryExecuteAction(object item)
        {
            T typed = item as T;
            if (typed != null) _action(typed);
        }
    }
}
