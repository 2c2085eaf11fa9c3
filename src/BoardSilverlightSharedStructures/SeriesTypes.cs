/*
 * Lists the chart series types. Each member carries three attributes: BoardString with the full
 * name of a Telerik ChartView series class, Category grouping it as Cartesian, Radar or Pie, and
 * Description with a readable label. Descriptions repeat across categories, so Line and RadarLine
 * both read "Line" and only the category tells them apart.
 */
using System.ComponentModel;

namespace BoardSilverlightSharedStructures
{
    public enum SeriesTypes
    {
        [BoardString("Telerik.Windows.Controls.ChartView.LineSeries")]
        [Category("Cartesian")]
        [Description("Line")]
        Line,

        [BoardString("Telerik.Windows.Controls.ChartView.AreaSeries")]
        [Category("Cartesian")]
        [Description("Area")]
        Area,

        [BoardString("Telerik.Windows.Controls.ChartView.PointSeries")]
        [Category("Cartesian")]
        [Description("Point")]
        Point,

        [BoardString("Telerik.Windows.Controls.ChartView.BarSeries")]
        [Category("Cartesian")]
        [Description("Bar")]
        Bar,

        [BoardString("Telerik.Windows.Controls.ChartView.SplineSeries")]
        [Category("Cartesian")]
        [Description("Spline")]
        Spline,

        [BoardString("Telerik.Windows.Controls.ChartView.SplineAreaSeries")]
        [Category("Cartesian")]
        [Description("Spline area")]
        SplineArea,

        [BoardString("Telerik.Windows.Controls.ChartView.StepLineSeries")]
        [Category("Cartesian")]
        [Description("Step line")]
        StepLine,

        [BoardString("Telerik.Windows.Controls.ChartView.StepAreaSeries")]
        [Category("Cartesian")]
        [Description("Step area")]
        StepArea,

        /// <summary>
        /// Waterfall is backed by the range bar series class rather than by a class of its own
        /// name.
        /// </summary>
        [BoardString("Telerik.Windows.Controls.ChartView.RangeBarSeries")]
        [Category("Cartesian")]
        [Description("Waterfall")]
        Waterfall,


        /// <summary>
        /// Radar members reuse the Cartesian labels, so a Description is unique only within its
        /// Category.
        /// </summary>
        [BoardString("Telerik.Windows.Controls.ChartView.RadarLineSeries")]
        [Category("Radar")]
        [Description("Line")]
        RadarLine,

        [BoardString("Telerik.Windows.Controls.ChartView.RadarAreaSeries")]
        [Category("Radar")]
        [Description("Area")]
        RadarArea,

        [BoardString("Telerik.Windows.Controls.ChartView.RadarPointSeries")]
        [Category("Radar")]
        [Description("Point")]
        RadarPoint,


        [BoardString("Telerik.Windows.Controls.ChartView.PieSeries")]
        [Category("Pie")]
        [Description("Pie")]
        Pie,

        [BoardString("Telerik.Windows.Controls.ChartView.DoughnutSeries")]
        [Category("Pie")]
        [Description("Doughnut")]
        Doughnut
    }
}
