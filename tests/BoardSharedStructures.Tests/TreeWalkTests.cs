/*
 * Tests ForEachChild on one fixed tree of nodes that also holds a plain string leaf. They check
 * pre-order visits filtered to Node, and where the post-action runs.
 */
using System.Collections.Generic;
using BoardSilverlightSharedStructures;
using Xunit;

namespace BoardSharedStructures.Tests
{
    public class TreeWalkTests
    {
        private static readonly Node Root = new Node
        {
            Name = "root",
            Children = new object[]
            {
                new Node { Name = "a", Children = new object[] { new Node { Name = "b" }, "leaf" } },
                new Node { Name = "c", Children = new object[0] }
            }
        };

        [Fact]
        public void ForEachChildActsOnEveryNodeOfTheTypeInPreOrder()
        {
            var seen = new List<string>();
            Root.ForEachChild<Node>(n => seen.Add(n.Name));
            Assert.Equal(new[] { "root", "a", "b", "c" }, seen);
        }

        [Fact]
        public void PostActionRunsAfterEachVisitableSubtree()
        {
            var seen = new List<string>();
            Root.ForEachChild<object>(n => seen.Add(n.ToString()), n => seen.Add("/" + n));
            // "leaf" gets no "/leaf" entry, while node b, with null Children, still gets "/b".
            Assert.Equal(new[] { "root", "a", "b", "/b", "leaf", "/a", "c", "/c", "/root" }, seen);
        }
    }
}
