namespace BoardSilverlightSharedStructures
{
    /// <summary>
    /// Represents a message to clear all the tabs visible on crawl results panel
    /// </summary>
    public class ClearCrawlerResultsMessage
    {
    }
}
