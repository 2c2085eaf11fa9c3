/*
 * Read-only contracts for a data dictionary of entities and cubes, each identified by an integer
 * Idx. The dictionary returns entities in a map keyed by int and cubes in a list. It groups both
 * into described lists of int items and looks either kind up by index. Entities also expose flags,
 * tree placement and two sets of related indices.
 */
using System.Collections.Generic;

namespace BoardSilverlightSharedStructures
{
	public interface ICube
	{
		bool Hidden { get; }
		string Name { get; }
		string Extended { get; }
		int Idx { get; }
		bool Exclude { get; }
		List<int> GetCubeEntityIdxs();
	}

	public interface IDB_Group
	{
		string Description { get; }
		List<int> Items { get; }
	}

	public interface IDataDictionary
	{
		IEnumerable<IDB_Group> GetEntitiesGroups();
		IEnumerable<IDB_Group> GetCubesGroups();
		IDictionary<int, IEntity> GetEntities();
		IList<ICube> GetCubes();

		IEntity GetEntityFromIdx(int entityIdx);
		ICube GetCubeFromIdx(int cubeIdx);
	}

	public interface IEntity
	{
		bool Enabled { get; }
		bool AllowUserView { get; }
		string Description { get; }
		int Idx { get; }
		bool IsStandAlone { get;}
		bool IsTemporal { get; }
		bool IsTime { get; }
		int Tree { get; }
		short Level { get; }

		float HPos { get; }

		IEnumerable<int> GetLessAggregateIdxs();

		IEnumerable<int> GetMoreAggregateIdxs();
	}
}
