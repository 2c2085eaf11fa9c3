/*
 * Builds a small data dictionary in memory and prints its report designer tree depth-first. The
 * dictionary holds three cubes in two groups and four entities, two of them in a group. It is
 * passed, with two ranking functions, to
 * ReportConfiguratorViewModelUtils.GetReportConfigurationItems. Main constructs the factory first,
 * fills the lists and the entity dictionary, then hands each top-level item to Print, which
 * recurses through Children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BoardSilverlightSharedStructures;

namespace ReportTree
{
    /// <summary>
    /// Builds the report designer tree of a small in-memory data dictionary and prints it, one
    /// Name a line, indented by depth. The first argument, if any, filters the tree.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Adds nothing to PortabilityFactory; it only gives Main a concrete type to construct.
        /// </summary>
        private class Factory : PortabilityFactory
        {
        }

        private class Cube : ICube
        {
            public bool Hidden { get; set; }
            public string Name { get; set; }
            public string Extended { get; set; }
            public int Idx { get; set; }
            public bool Exclude { get; set; }
            /// <summary>
            /// Gives a new empty list on each call, so these cubes report no entity indexes.
            /// </summary>
            public List<int> GetCubeEntityIdxs() { return new List<int>(); }
        }

        private class Entity : IEntity
        {
            /// <summary>
            /// Fixed to true, as is AllowUserView, so none of these entities is left out on those
            /// grounds; ReportConfiguratorTests shows disabled or non-viewable entities being
            /// dropped.
            /// </summary>
            public bool Enabled { get { return true; } }
            public bool AllowUserView { get { return true; } }
            public string Description { get; set; }
            public int Idx { get; set; }
            public bool IsStandAlone { get; set; }
            public bool IsTemporal { get; set; }
            public bool IsTime { get; set; }
            public int Tree { get; set; }
            public short Level { get; set; }
            public float HPos { get; set; }
            public IEnumerable<int> GetLessAggregateIdxs() { return new int[0]; }
            public IEnumerable<int> GetMoreAggregateIdxs() { return new int[0]; }
        }

        private class Group : IDB_Group
        {
            public string Description { get; set; }
            public List<int> Items { get; set; }
        }

        public static void Main(string[] args)
        {
            // The instance is discarded; what counts is building it before the tree, since
            // ReportConfiguratorTests expects a newly built factory to be
            // PortabilityFactory.Current and item Children lists to be made through it.
            new Factory();

            var cubes = new List<ICube>
            {
                new Cube { Idx = 1, Name = "SALES", Extended = "Sales" },
                new Cube { Idx = 2, Name = "COSTS", Extended = "Costs" },
                new Cube { Idx = 3, Name = "MARGIN", Extended = "Margin" }
            };
            var cubesGroups = new List<IDB_Group>
            {
                new Group { Description = "Revenue", Items = new List<int> { 1, 3 } },
                new Group { Description = "Expenses", Items = new List<int> { 2 } }
            };
            // Keyed by Idx so the Market group's items 20 and 21 can be looked up; ToDictionary
            // throws on a duplicate Idx.
            var entities = new List<IEntity>
            {
                new Entity { Idx = 1, Description = "Year", IsTime = true },
                new Entity { Idx = 2, Description = "Month", IsTime = true },
                new Entity { Idx = 20, Description = "Customer" },
                new Entity { Idx = 21, Description = "Product" }
            }.ToDictionary(e => e.Idx);
            var entitiesGroups = new List<IDB_Group>
            {
                new Group { Description = "Market", Items = new List<int> { 20, 21 } }
            };
            var rankingFunctions = new List<Tuple<string, int>> { Tuple.Create("Top", 1), Tuple.Create("Bottom", 2) };

            // false leaves filtering on; with no argument the null filter keeps every visible
            // item, and the identity translator means filters match names as written.
            var tree = ReportConfiguratorViewModelUtils.GetReportConfigurationItems("Demo", cubes, cubesGroups, entities,
                entitiesGroups, rankingFunctions, false, args.Length > 0 ? args[0] : null, text => text);
            foreach (var item in tree)
            {
                Print(item, 0);
            }
        }

        private static void Print(ReportConfiguratorItem item, int depth)
        {
            // Two spaces per level: a cube under a group under a section prints at depth 2 with
            // four spaces.
            Console.WriteLine(new string(' ', depth * 2) + item.Name);
            foreach (var child in item.Children)
            {
                Print(child, depth + 1);
            }
        }
    }
}
