/*
 * Kinds of object offered in a toolbox, from data view to image.
 */
namespace BoardSilverlightSharedStructures
{
    public enum ToolboxObjects
    {DataView, Chart, BubbleChart, Cockpit, Image}
}
