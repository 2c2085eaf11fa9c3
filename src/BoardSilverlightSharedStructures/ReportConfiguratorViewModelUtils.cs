/*
 * Builds the report configurator tree for a database: top headers for cubes, entities and ranking
 * functions, each holding groups of leaf items, with empty groups and headers dropped.
 * GetReportConfigurationItems does the building, optionally filtered by a case-insensitive
 * substring; GetReportConfigurationItemsWithoutGroups builds the same tree and then lifts group
 * contents up to their header. The header names are also exposed so they can be listed for
 * translation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace BoardSilverlightSharedStructures
{
    public static class ReportConfiguratorViewModelUtils
    {
        private const string Cubes = "Cubes";
        private const string Entities = "Entities";
        private const string TimeEntities = "Time Entities";
        private const string More = "More";
        private const string RankingFunctions = "Ranking Functions";
        /// <summary>
        /// Names only; StringsToTranslate pairs each with a tab-separated tag, and Time Entities is
        /// the one with a different tag.
        /// </summary>
        public static List<string> ItemsToTranslate = new List<string>{Cubes,Entities,TimeEntities,More,RankingFunctions};
        public static List<string> StringsToTranslate = new List<string>
        {                                                
            Cubes+"\tCPSX",
            Entities+"\tCPSX",
            TimeEntities+"\tENTITYGROUP",
            More+"\tCPSX",
            RankingFunctions+"\tCPSX"
        };
        public static ICollection<ReportConfiguratorItem> GetReportConfigurationItemsWithoutGroups(string dbName, IList<ICube> cubes, IEnumerable<IDB_Group> cubesGroups, IDictionary<int, IEntity> entities, IEnumerable<IDB_Group> entitiesGroups, IEnumerable<Tuple<string, int>> rankingFunctions, bool ignoreFilters, string itemsFilter, Func<string,string> translator)
        {
            Collection<ReportConfiguratorItem> ret = GetReportConfigurationItems(dbName, cubes, cubesGroups, entities, entitiesGroups, rankingFunctions, ignoreFilters, itemsFilter, translator);
            foreach (var r in ret)
            {
                // Walks backwards so appended items, placed past index i, are never revisited.
                // Groups are handled last to first, so a header with G1(x,y) and G2(z) ends up as
                // z, x, y. Only one level is lifted; lifted items keep their own children.
                for (int i = r.Children.Count-1; i >= 0; i--)
                {
                    var group = r.Children[i];
                    foreach (var nestedItem in group.Children)
                    {
                        r.Children.Add(nestedItem);
                    }
                    r.Children.Remove(group);
                }
            }            
            return ret;
        }
        public static Collection<ReportConfiguratorItem> GetReportConfigurationItems(string dbName, IList<ICube> cubes, IEnumerable<IDB_Group> cubesGroups, IDictionary<int, IEntity> entities, IEnumerable<IDB_Group> entitiesGroups, IEnumerable<Tuple<string, int>> rankingFunctions, bool ignoreFilters, string itemsFilter, Func<string,string> translator)
        {
            // Null cubes or entities become empty collections; the group and ranking-function
            // sequences are enumerated as given.
            if (entities == null) entities = new Dictionary<int, IEntity>();
            if (cubes == null) cubes = new List<ICube>();
            Collection<ReportConfiguratorItem> ret = PortabilityFactory.Current.CreateList<ReportConfiguratorItem>();
            // CUBES
            var cubesTopItem = new TopHeaderReportConfiguratorItem
            {
                Name = Cubes,
                ImagePath = "/BoardSharedStructures;component/BoardSilverlightSharedStructures/DragDropLayout/Images/Cubes.png"
            };
            foreach (var g in cubesGroups)
            {
                var cubesGroup = new SubHeaderReportConfiguratorItem { Name = g.Description, IsExpanded = true };
                foreach (int idx in g.Items)
                {
                    foreach (ICube c in cubes)
                    {
                        if (idx == c.Idx && !c.Hidden && !c.Exclude)
                        {
                            // Filtering uses the translated name while the item keeps the
                            // untranslated Extended name; translator is called for each matching
                            // visible cube even when no filter is active. Failing the filter
                            // breaks out of the search, so that index adds nothing.
                            string filterable = translator(c.Extended); 
                            if (!ignoreFilters && !string.IsNullOrEmpty(itemsFilter) && !filterable.Contains(itemsFilter, StringComparison.InvariantCultureIgnoreCase))
                                break;
                            cubesGroup.Children.Add(new CubeReportConfiguratorItem
                            {
                                Idx = c.Idx,
                                DbName = dbName,
                                Name = c.Extended,
                                ImagePath = "/BoardSharedStructures;component/BoardSilverlightSharedStructures/DragDropLayout/Images/cube_16.png"
                            });
                            // Only the first cube with this Idx is added.
                            break;
                        }
                    }
                }
                // Groups with no surviving cubes are dropped, and the Cubes header is dropped if
                // it ends up empty.
                if (cubesGroup.Children.Count > 0) cubesTopItem.Children.Add(cubesGroup);
            }
            if (cubesTopItem.Children.Count > 0) ret.Add(cubesTopItem);
            // ENTITIES AND TIMEENTITIES
            var entitiesTopItem = new TopHeaderReportConfiguratorItem
            {
                Name = Entities,
                ImagePath = "/BoardSharedStructures;component/BoardSilverlightSharedStructures/DragDropLayout/Images/Entities.png"
            };
            var timeEntitiesItem = new SubHeaderReportConfiguratorItem
            {
                Name = TimeEntities,
                ImagePath = "/BoardSharedStructures;component/BoardSilverlightSharedStructures/DragDropLayout/Images/Entities.png",
                IsExpanded=true
            };
            // Indices 1 through 10 go to the Time Entities subheader, which is placed first under
            // Entities when it has any items.
            for (int i = 1; i < 11; i++)
            {
                AddEntityToList(entities, timeEntitiesItem, i, dbName, itemsFilter, ignoreFilters, translator);
            }
            if (timeEntitiesItem.Children.Count > 0) entitiesTopItem.Children.Add(timeEntitiesItem);

            foreach (var g in entitiesGroups)
            {
                var entitiesGroup = new SubHeaderReportConfiguratorItem { Name = g.Description, IsExpanded=true};
                foreach (var idx in g.Items)
                {
                    AddEntityToList(entities, entitiesGroup, idx, dbName, itemsFilter, ignoreFilters, translator);
                }
                if (entitiesGroup.Children.Count > 0) entitiesTopItem.Children.Add(entitiesGroup);
            }
            if (entitiesTopItem.Children.Count > 0) ret.Add(entitiesTopItem);

            // RANKING FUNCTIONS
            var moreTopItem = new TopHeaderReportConfiguratorItem
            {
                Name = More,
                ImagePath = "/BoardSharedStructures;component/BoardSilverlightSharedStructures/DragDropLayout/Images/More.png"
            };
            var rankingFunctionsGroup = new SubHeaderReportConfiguratorItem
            {
                Name = RankingFunctions,
                IsExpanded=true
            };
            foreach (var rankingFunction in rankingFunctions)
            {
                // A filter of only spaces is ignored here while the cube and entity checks still
                // apply it, and the name is matched without translation.
                if (!ignoreFilters && !string.IsNullOrWhiteSpace(itemsFilter) && !rankingFunction.Item1.Contains(itemsFilter, StringComparison.InvariantCultureIgnoreCase))                
                    continue;
                var item = new RankingFunctionReportConfiguratorItem
                    {
                        Name = rankingFunction.Item1,
                        Function=rankingFunction.Item2,
                        ImagePath = "/BoardSharedStructures;component/BoardSilverlightSharedStructures/DragDropLayout/Images/ranking_16.png"
                    };
                rankingFunctionsGroup.Children.Add(item);
                item.IsExpanded = true;
            }
            if (rankingFunctionsGroup.Children.Count > 0) moreTopItem.Children.Add(rankingFunctionsGroup);
            if (moreTopItem.Children.Count > 0) ret.Add(moreTopItem);
            
            // Only the first header that survived is expanded: with no visible cubes that is
            // Entities.
            if (ret.Count > 0) ret[0].IsExpanded = true;
            return ret;
        }

        /// <summary>
        /// Adds one entity leaf to the given parent, used both for Time Entities and for every
        /// entity group; unknown indices, disabled entities and ones without AllowUserView are
        /// skipped without notice.
        /// </summary>
        private static void AddEntityToList(IDictionary<int, IEntity> entities, ReportConfiguratorItem timeEntitiesItem, int idx, string dbName, string itemsFilter, bool ignoreFilters, Func<string,string> translator)
        {
            if (entities.ContainsKey(idx) && entities[idx].Enabled && entities[idx].AllowUserView)
            {
                var entity=entities[idx];
                string filterable = translator(entity.Description);
                // Same filter rule as for cubes: the translated description is matched, and the
                // untranslated Description becomes the item name.
                if (!ignoreFilters && !string.IsNullOrEmpty(itemsFilter) && !filterable.Contains(itemsFilter, StringComparison.InvariantCultureIgnoreCase)) return;
                var item = new EntityReportConfiguratorItem
                    {
                        Idx = entity.Idx,
                        DbName = dbName,
                        Name = entity.Description,
                        ImagePath = "/BoardSharedStructures;component/BoardSilverlightSharedStructures/DragDropLayout/Images/entity_16.png"
                    };
                timeEntitiesItem.Children.Add(item);
            }
        }

        /// <summary>
        /// Substring test via IndexOf with the given comparison; an empty toCheck always counts as
        /// found because IndexOf returns 0.
        /// </summary>
        public static bool Contains(this string source, string toCheck, StringComparison comp)
        {
            return source.IndexOf(toCheck, comp) >= 0;
        }
    }
}
