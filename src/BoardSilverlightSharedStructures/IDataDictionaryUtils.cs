/*
 * Extension methods that resolve an entity's related cubes and its more- and less-aggregate
 * neighbours through lookups by index in a data dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace BoardSilverlightSharedStructures
{
    public static class IDataDictionaryUtils
    {
        public static List<ICube> GetRelatedCubes(this IEntity entity, IDataDictionary dd)
        {
            IEnumerable<ICube> validCubes=dd.GetCubes().Where(cube=>!cube.Hidden && !cube.Exclude);
            var ret=new List<ICube>();
            foreach (var cube in validCubes)
            {
                var cubeEntities=cube.GetCubeEntityIdxs();
                // A standalone entity matches only cubes that list its own index; any other entity
                // matches a cube when one of the cube's resolvable entities shares its Tree. The
                // Contains check keeps each cube once, and hidden or excluded cubes never take
                // part.
                if (entity.IsStandAlone)
                {
                    if (cubeEntities.Contains(entity.Idx) && !ret.Contains(cube)) ret.Add(cube);                     
                    continue;    // standalone only get cubes on they are
                }
                var cubeTreeEntities=cubeEntities.Select(dd.GetEntityFromIdx).Where(cubeEntity=>cubeEntity!=null);
                if (cubeTreeEntities.Any(cubeEntity=>cubeEntity.Tree == entity.Tree) && !ret.Contains(cube)) ret.Add(cube);
            }
            return ret;
        }
        public static List<IEntity> GetMoreAggregates(this IEntity entity, IDataDictionary dd)
        {
            // Each index maps through GetEntityFromIdx in order, with no filtering of the
            // looked-up results.
            return entity.GetMoreAggregateIdxs().Select(dd.GetEntityFromIdx).ToList();
        }
        public static List<IEntity> GetLessAggregates(this IEntity entity, IDataDictionary dd)
        {
            return entity.GetLessAggregateIdxs().Select(dd.GetEntityFromIdx).ToList();
        }
    }
}
