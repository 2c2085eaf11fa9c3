/*
 * In-memory implementations of the shared-structure interfaces, built for tests. They are a
 * factory that counts list creations, cube and entity objects whose getters return their public
 * index lists, a data dictionary that serves those cubes and entities, a visitable node tree, and
 * a visitor that records names. Tests fill the public fields first and then pass the objects to
 * the code under test.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BoardSilverlightSharedStructures;

namespace BoardSharedStructures.Tests
{
    internal class TestFactory : PortabilityFactory
    {
        /// <summary>
        /// Counts every CreateList call, whatever the element type, so a test can read the total
        /// after running code that uses this factory.
        /// </summary>
        public int ListsCreated;

        /// <summary>
        /// Only adds counting; the collection itself comes from the base factory unchanged.
        /// </summary>
        public override Collection<T> CreateList<T>()
        {
            ListsCreated++;
            return base.CreateList<T>();
        }
    }

    internal class Cube : ICube
    {
        public bool Hidden { get; set; }
        public string Name { get; set; }
        public string Extended { get; set; }
        public int Idx { get; set; }
        public bool Exclude { get; set; }
        public List<int> Entities = new List<int>();
        /// <summary>
        /// Returns the Entities list itself, not a copy, so callers that modify the result change
        /// this cube.
        /// </summary>
        public List<int> GetCubeEntityIdxs() { return Entities; }
    }

    internal class Entity : IEntity
    {
        public bool Enabled { get; set; } = true;
        public bool AllowUserView { get; set; } = true;
        public string Description { get; set; }
        public int Idx { get; set; }
        public bool IsStandAlone { get; set; }
        public bool IsTemporal { get; set; }
        public bool IsTime { get; set; }
        public int Tree { get; set; }
        public short Level { get; set; }
        public float HPos { get; set; }
        public List<int> Less = new List<int>();
        public List<int> More = new List<int>();
        /// <summary>
        /// Both aggregate getters hand out the Less and More lists themselves.
        /// </summary>
        public IEnumerable<int> GetLessAggregateIdxs() { return Less; }
        public IEnumerable<int> GetMoreAggregateIdxs() { return More; }
    }

    internal class Group : IDB_Group
    {
        public Group(string description, params int[] items)
        {
            Description = description;
            // With no items passed, params gives an empty array, so Items starts empty.
            Items = new List<int>(items);
        }

        public string Description { get; private set; }
        public List<int> Items { get; private set; }
    }

    internal class DataDictionary : IDataDictionary
    {
        public List<ICube> Cubes = new List<ICube>();
        public Dictionary<int, IEntity> Entities = new Dictionary<int, IEntity>();

        /// <summary>
        /// Group lookups always yield a new empty list, so no groups are ever found.
        /// </summary>
        public IEnumerable<IDB_Group> GetEntitiesGroups() { return new List<IDB_Group>(); }
        public IEnumerable<IDB_Group> GetCubesGroups() { return new List<IDB_Group>(); }
        public IDictionary<int, IEntity> GetEntities() { return Entities; }
        public IList<ICube> GetCubes() { return Cubes; }

        public IEntity GetEntityFromIdx(int entityIdx)
        {
            IEntity entity;
            // An unknown index gives null rather than throwing KeyNotFoundException.
            return Entities.TryGetValue(entityIdx, out entity) ? entity : null;
        }

        /// <summary>
        /// Linear search; returns null when no cube matches, and with duplicate indexes the earlier
        /// entry in Cubes wins.
        /// </summary>
        public ICube GetCubeFromIdx(int cubeIdx) { return Cubes.Find(c => c.Idx == cubeIdx); }
    }

    internal class Node : IVisitableItem
    {
        public string Name;
        public object[] Children;
        /// <summary>
        /// Returns null when Children was never set, as for node b in TreeWalkTests.
        /// </summary>
        public IEnumerable GetChildren() { return Children; }
        public override string ToString() { return Name; }
    }

    internal class RecordingVisitor : IReportConfiguratorItemVisitor
    {
        public readonly List<string> Names = new List<string>();
        /// <summary>
        /// Appends each visited item's Name, so Names keeps visit order.
        /// </summary>
        public void Visit(ReportConfiguratorItem item) { Names.Add(item.Name); }
    }
}
