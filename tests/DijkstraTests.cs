/*
 * Runs Dijkstra on a five-vertex matrix where 0 means no edge and vertex 4 is isolated. The tree
 * holds [predecessor, distance] per vertex, and findRoute lists [vertex, distance] steps from the
 * source. Vertex 3 costs 8 via 0-2-1-3, against 9 via 0-1-3 or 0-2-3.
 */
using Sytevo.CommonLib.Maths;
using Xunit;

public class DijkstraTests
{
    static readonly double[,] Graph =
    {
        { 0, 4, 1, 0, 0 },
        { 4, 0, 2, 5, 0 },
        { 1, 2, 0, 8, 0 },
        { 0, 5, 8, 0, 0 },
        { 0, 0, 0, 0, 0 },
    };

    [Fact]
    public void ShortestRouteGoesThroughTheCheaperDetour()
    {
        var dijkstra = new Dijkstra(5);
        var tree = dijkstra.dijkstra(Graph, 0);

        Assert.Equal(new double[] { -1, 0 }, tree[0]);
        Assert.Equal(new double[] { 2, 3 }, tree[1]);
        Assert.Equal(new double[] { 1, 8 }, tree[3]);
        var route = dijkstra.findRoute(3, tree);
        Assert.Equal(new[] { 0.0, 2, 1, 3 }, route.Select(step => step[0]));
        Assert.Equal(new[] { 0.0, 1, 3, 8 }, route.Select(step => step[1]));
    }

    [Fact]
    public void UnreachableVertexKeepsNoPredecessor()
    {
        var dijkstra = new Dijkstra(5);
        var tree = dijkstra.dijkstra(Graph, 0);

        Assert.Equal(new double[] { -1, int.MaxValue }, tree[4]);
        Assert.Single(dijkstra.findRoute(4, tree));
    }
}
