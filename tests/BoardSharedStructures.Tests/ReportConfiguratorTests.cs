/*
 * Tests ReportConfiguratorViewModelUtils' tree building over fixed cubes, cube groups, entities,
 * entity groups and two ranking functions, reading the result as the names a RecordingVisitor
 * collects through Accept. The tree has top sections Cubes, Entities and More. Hidden or excluded
 * cubes, disabled or non-viewable entities, and groups left without a visible member are dropped.
 * Filtering compares translated names ignoring case, ignoreFilters turns it off, and the
 * WithoutGroups variant lists items straight under their section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BoardSilverlightSharedStructures;
using Xunit;

namespace BoardSharedStructures.Tests
{
    public class ReportConfiguratorTests
    {
        /// <summary>
        /// Built with each test instance; the last test expects it to be PortabilityFactory.Current
        /// and counts the lists it makes.
        /// </summary>
        private readonly TestFactory _factory = new TestFactory();

        private static readonly IList<ICube> Cubes = new List<ICube>
        {
            new Cube { Idx = 1, Extended = "Sales" },
            new Cube { Idx = 2, Extended = "Secret", Hidden = true },
            new Cube { Idx = 3, Extended = "Old", Exclude = true },
            new Cube { Idx = 4, Extended = "Costs" }
        };

        /// <summary>
        /// In Main, 2 is hidden and 3 excluded, leaving Sales; Unused holds only those two and so
        /// does not appear.
        /// </summary>
        private static readonly IDB_Group[] CubesGroups = { new Group("Main", 1, 2, 3), new Group("Unused", 2, 3), new Group("Other", 4) };

        private static readonly IDictionary<int, IEntity> Entities = new List<IEntity>
        {
            new Entity { Idx = 1, Description = "Year" },
            new Entity { Idx = 2, Description = "Month", Enabled = false },
            new Entity { Idx = 3, Description = "Day", AllowUserView = false },
            new Entity { Idx = 20, Description = "Customer" },
            new Entity { Idx = 21, Description = "Product" }
        }.ToDictionary(e => e.Idx);

        /// <summary>
        /// Nothing lists disabled Month and unknown index 99, so it has no members and is dropped.
        /// </summary>
        private static readonly IDB_Group[] EntitiesGroups = { new Group("Market", 20, 21), new Group("Nothing", 2, 99) };

        private static readonly Tuple<string, int>[] Rankings = { Tuple.Create("Top", 1), Tuple.Create("Bottom", 2) };

        /// <summary>
        /// Only "Costs" is translated, so filter "KOST" finds it through "Kosten" while "Costs"
        /// itself matches nothing.
        /// </summary>
        private static Func<string, string> Translator = s => s == "Costs" ? "Kosten" : s;

        private static ICollection<ReportConfiguratorItem> Build(string filter, bool withoutGroups = false, bool ignoreFilters = false)
        {
            return withoutGroups
                ? ReportConfiguratorViewModelUtils.GetReportConfigurationItemsWithoutGroups("db", Cubes, CubesGroups, Entities, EntitiesGroups, Rankings, ignoreFilters, filter, Translator)
                : ReportConfiguratorViewModelUtils.GetReportConfigurationItems("db", Cubes, CubesGroups, Entities, EntitiesGroups, Rankings, ignoreFilters, filter, Translator);
        }

        private static List<string> Walk(IEnumerable<ReportConfiguratorItem> items)
        {
            var visitor = new RecordingVisitor();
            foreach (var item in items) item.Accept(visitor);
            return visitor.Names;
        }

        [Fact]
        public void BuildsCubesEntitiesAndMoreSectionsOfTheVisibleItems()
        {
            var tree = Build(null).ToList();

            // Year is under Time Entities, while Month and Day are missing for being disabled and
            // not user-viewable.
            Assert.Equal(new[]
            {
                "Cubes", "Main", "Sales", "Other", "Costs",
                "Entities", "Time Entities", "Year", "Market", "Customer", "Product",
                "More", "Ranking Functions", "Top", "Bottom"
            }, Walk(tree));
            // Without a filter only Cubes starts expanded.
            Assert.Equal(new[] { true, false, false }, tree.Select(s => s.IsExpanded));
            var sales = (CubeReportConfiguratorItem)tree[0].Children[0].Children[0];
            Assert.Equal(1, sales.Idx);
            Assert.Equal("db", sales.DbName);
            // Bottom is the second function under More, Ranking Functions, with the tuple's number
            // 2.
            Assert.Equal(2, ((RankingFunctionReportConfiguratorItem)tree[2].Children[0].Children[1]).Function);
        }

        [Fact]
        public void FilterMatchesTranslatedNamesIgnoringCaseAndLeavesOutEmptySections()
        {
            var cubes = Build("KOST").ToList();
            Assert.Equal(new[] { "Cubes", "Other", "Costs" }, Walk(cubes));
            // A section holding a match is expanded; sections without one are left out.
            Assert.True(cubes[0].IsExpanded);

            Assert.Equal(new[] { "Entities", "Time Entities", "Year" }, Walk(Build("yEaR")));
            Assert.Empty(Build("Costs"));
        }

        [Fact]
        public void RankingFilterTreatsWhitespaceAsEmpty()
        {
            // A blank filter empties Cubes and Entities, but ranking functions treat it as no
            // filter, so More keeps both.
            var tree = Build(" ").ToList();
            Assert.Equal(new[] { "More", "Ranking Functions", "Top", "Bottom" }, Walk(tree));
            Assert.True(tree[0].IsExpanded);
            Assert.Equal(new[] { "More", "Ranking Functions", "Bottom" }, Walk(Build("bot")));
        }

        [Fact]
        public void WithoutGroupsLiftsGroupChildrenIntoTheirSection()
        {
            // Here cubes and entities come out in name order, Costs before Sales, while Top still
            // precedes Bottom and no Ranking Functions header appears.
            Assert.Equal(new[]
            {
                "Cubes", "Costs", "Sales",
                "Entities", "Customer", "Product", "Year",
                "More", "Top", "Bottom"
            }, Walk(Build(null, withoutGroups: true)));
        }

        [Fact]
        public void IgnoreFiltersKeepsEveryItemWithAndWithoutGroups()
        {
            // With ignoreFilters, a filter matching nothing gives the same tree as no filter;
            // without it, "zzz" leaves nothing.
            Assert.Equal(Walk(Build(null)), Walk(Build("zzz", ignoreFilters: true)));
            Assert.Equal(Walk(Build(null, withoutGroups: true)), Walk(Build("zzz", withoutGroups: true, ignoreFilters: true)));
            Assert.Empty(Build("zzz", withoutGroups: true));
        }

        [Fact]
        public void ItemsPrintTheirNameHeadersAreNeverDraggableAndChildrenComeFromTheFactory()
        {
            var top = new TopHeaderReportConfiguratorItem { Name = "Top", IsDragDropEnabled = true };
            var sub = new SubHeaderReportConfiguratorItem { IsDragDropEnabled = true };
            var entity = new EntityReportConfiguratorItem();

            Assert.Equal("Top", top.ToString());
            // Header items report IsDragDropEnabled false even after it was set true; entity items
            // are draggable.
            Assert.False(top.IsDragDropEnabled);
            Assert.False(sub.IsDragDropEnabled);
            Assert.True(entity.IsDragDropEnabled);

            var children = entity.Children;
            // Reading Children made one list through the factory, and a second read returns that
            // same list.
            Assert.Equal(1, _factory.ListsCreated);
            Assert.Same(children, entity.Children);
            Assert.Same(_factory, PortabilityFactory.Current);
        }
    }
}
