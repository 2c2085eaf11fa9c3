/*
 * A crawler result names its database and converts itself to a report configurator item.
 */
namespace BoardSilverlightSharedStructures
{
	public interface ICrawlerResult
	{
		string DBName { get; }
		ReportConfiguratorItem ToReportConfigurationItem();
	}
}
