/*
 * Attribute carrying a single visibility flag, fixed by its constructor and read through
 * IsVisible.
 */
using System;

namespace BoardSilverlightSharedStructures
{
    public class UIVisibilityAttribute : Attribute
    {
        public bool IsVisible { get; private set; }

        public UIVisibilityAttribute(bool isVisible)
        {
            this.IsVisible = isVisible;
        }
    }
}
