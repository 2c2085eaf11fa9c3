/*
 * Roles a block can play in a chart, a bubble chart or a cockpit.
 */
namespace BoardSilverlightSharedStructures
{
    public enum BlockRole
    {
        None, ChartSeries,
        BubbleChartX, BubbleChartY, BubbleChartZ, BubbleChartColor, BubbleChartRadius,
        CockpitValue
    }
}
