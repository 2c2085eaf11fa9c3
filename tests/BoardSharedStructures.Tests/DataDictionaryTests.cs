/*
 * Builds one DataDictionary in which entities 10, 20 and 21 share tree 5, with 10 standalone, and
 * 30 is in tree 6. Seven cube entries list entity indexes, including a hidden cube, an excluded
 * one, one naming the unknown index 99, and _byCity twice. The tests check which cubes
 * GetRelatedCubes returns for an entity and how aggregate indexes resolve through Entities.
 */
using System.Collections.Generic;
using BoardSilverlightSharedStructures;
using Xunit;

namespace BoardSharedStructures.Tests
{
    public class DataDictionaryTests
    {
        private readonly DataDictionary _dd = new DataDictionary();
        private readonly Entity _customer = new Entity { Idx = 10, Tree = 5, IsStandAlone = true };
        private readonly Entity _city = new Entity { Idx = 20, Tree = 5, More = { 21 } };
        private readonly Entity _region = new Entity { Idx = 21, Tree = 5, Less = { 20 } };
        private readonly Entity _product = new Entity { Idx = 30, Tree = 6 };
        private readonly Cube _byCity = new Cube { Idx = 1, Entities = { 20 } };
        private readonly Cube _byRegionAndCustomer = new Cube { Idx = 2, Entities = { 21, 10 } };
        private readonly Cube _byProduct = new Cube { Idx = 3, Entities = { 30 } };
        private readonly Cube _hidden = new Cube { Idx = 4, Entities = { 21 }, Hidden = true };
        private readonly Cube _excluded = new Cube { Idx = 5, Entities = { 20, 10 }, Exclude = true };
        private readonly Cube _withUnknown = new Cube { Idx = 6, Entities = { 99, 21 } };

        public DataDictionaryTests()
        {
            foreach (var entity in new[] { _customer, _city, _region, _product }) _dd.Entities.Add(entity.Idx, entity);
            _dd.Cubes.AddRange(new ICube[] { _byCity, _byRegionAndCustomer, _byProduct, _hidden, _excluded, _withUnknown, _byCity });
        }

        [Fact]
        public void RelatedCubesOfATreeEntityHoldAnyEntityOfItsTreeOnce()
        {
            // Cubes naming 20 or 21 from tree 5 come back in list order, _byCity only once; the
            // hidden and excluded ones do not, and the unknown 99 does not keep _withUnknown out.
            Assert.Equal(new ICube[] { _byCity, _byRegionAndCustomer, _withUnknown }, _city.GetRelatedCubes(_dd));
            Assert.Equal(new ICube[] { _byProduct }, _product.GetRelatedCubes(_dd));
        }

        [Fact]
        public void RelatedCubesOfAStandaloneEntityOnlyHoldIt()
        {
            // Standalone 10 matches cubes listing it directly; _excluded lists it too but is left
            // out.
            Assert.Equal(new ICube[] { _byRegionAndCustomer }, _customer.GetRelatedCubes(_dd));
        }

        [Fact]
        public void AggregatesResolveTheirIndexesThroughTheDictionary()
        {
            // City's More index 21 resolves to _region and region's Less index 20 to _city;
            // product has none.
            Assert.Equal(new List<IEntity> { _region }, _city.GetMoreAggregates(_dd));
            Assert.Equal(new List<IEntity> { _city }, _region.GetLessAggregates(_dd));
            Assert.Empty(_product.GetMoreAggregates(_dd));
        }
    }
}
