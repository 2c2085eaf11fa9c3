/*
 * Visitor contract with one callback for each ReportConfiguratorItem visited.
 */
namespace BoardSilverlightSharedStructures
{
    public interface IReportConfiguratorItemVisitor
    {
        void Visit(ReportConfiguratorItem item);
    }
}
