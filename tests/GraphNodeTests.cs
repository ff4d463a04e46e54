/*
 * Checks GraphNode.parse, which turns a flat list of nodes linked by parentId into a list of
 * roots, each with nested children ordered by priority and then title. When the input contains a
 * null entry, parse is expected to hand back the input list itself.
 */
using Sytevo.CommonLib.Maths;
using Xunit;

public class GraphNodeTests
{
    static GraphNode Node(string id, string parentId, int priority, string title) => new GraphNode { id = id, parentId = parentId, priority = priority, title = title };

    [Fact]
    public void ParseBuildsTreeOrderedByPriorityThenTitle()
    {
        // Null and empty parentId both make a root, and the id-less "Schema" node is a root with
        // no children. Under r1, "a" and "b" share priority 1, so title "m" sorts before "z", and
        // "c" with priority 2 comes last.
        var data = new List<GraphNode>
        {
            Node("r1", null, 5, "Root one"),
            Node("c", "r1", 2, "a"),
            Node("b", "r1", 1, "z"),
            Node("a", "r1", 1, "m"),
            Node("g", "a", 0, "grand"),
            Node("r2", "", 0, "Root two"),
            Node(null, null, 0, "Schema"),
        };

        var roots = GraphNode.parse(data);

        Assert.Equal(new[] { "r1", "r2", null }, roots.Select(n => n.id));
        Assert.Empty(roots[2].children);
        Assert.Equal(new[] { "a", "b", "c" }, roots[0].children.Select(n => n.id));
        Assert.Equal("g", Assert.Single(roots[0].children[0].children).id);
        Assert.Empty(roots[1].children);
    }

    [Fact]
    public void ParseReturnsFlatListOnError()
    {
        // The null entry makes parsing fail, and the result must be the very same list instance.
        var data = new List<GraphNode> { Node("r", null, 0, "r"), null };
        Assert.Same(data, GraphNode.parse(data));
    }
}
