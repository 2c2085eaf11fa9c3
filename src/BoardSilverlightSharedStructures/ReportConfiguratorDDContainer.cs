/*
 * Wraps one configurator item as a drag-and-drop payload; Data is set only at construction.
 */
namespace BoardSilverlightSharedStructures
{
    public class ReportConfiguratorDDContainer
    {
        public ReportConfiguratorItem Data { get; private set; }
        public ReportConfiguratorDDContainer(ReportConfiguratorItem data)
        {
            Data = data;
        }
    }
}
