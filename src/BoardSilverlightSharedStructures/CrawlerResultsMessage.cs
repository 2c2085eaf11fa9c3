using System.Collections.Generic;


namespace BoardSilverlightSharedStructures
{
    /// <summary>
    /// Represents an object set to contain a collection of structured result lists coming from crawl on Board ontologies
    /// </summary>
    public class CrawlerResultsMessage
    {
        /// <summary>
        /// Stores both values as given, with no null checks and no copy of the list.
        /// </summary>
        public CrawlerResultsMessage(string defaultDatabase, List<ICrawlerResult> results)
        {
            Results = results;
            DefaultDatabase = defaultDatabase;
        }

        public string DefaultDatabase { get; private set; }

        public List<ICrawlerResult> Results { get; private set; }
    }
}
