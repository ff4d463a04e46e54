using System;
using System.Collections.Generic;
using System.Linq;

namespace Sytevo.CommonLib.Maths
{
    /// <summary>
    /// Dijkstra's Shortest Path Algorithm for weighted graph
    /// </summary>
    public class Dijkstra
    {
        /// <summary>
        /// Vertex count; the graph passed to dijkstra must be at least V by V.
        /// </summary>
        public int V;
        public Dijkstra(int vertexCount)
        {
            V = vertexCount;
        }


        // A utility function to find the vertex with minimum distance value, from
        // the set of vertices not yet included in shortest path tree
        int minDistance(double[] dist,
            bool[] sptSet)
        {
            // Because the test is <=, an unvisited vertex still at int.MaxValue can be chosen. So
            // -1 comes back only when every vertex is already processed.
            double min = int.MaxValue;
            int min_index = -1;

            for (int v = 0; v < V; v++)
                if (sptSet[v] == false && dist[v] <= min)
                {
                    min = dist[v];
                    min_index = v;
                }

            return min_index;
        }

        /// <summary>
        /// Follows predecessor links from dest back to the source, whose predecessor is -1. It
        /// returns [vertex, distance] pairs in order from the source.
        /// </summary>
        public double[][] findRoute(int dest, double[][] spt)
        {
            List<double[]> result = new List<double[]>();
            double[] prev;
            while (dest >= 0)
            {
                prev = spt[dest];
                // Example: spt[2]={1,7}, spt[1]={0,3}, spt[0]={-1,0} give [[0,0],[1,3],[2,7]].
                double[] curr = new double[] { dest, prev[1] };
                result.Add(curr);
                dest = (int)prev[0];
            }

            result.Reverse();
            return result.ToArray();
        }
        /// <summary>
        /// Returns {predecessor, distance} per vertex. Predecessor -1 marks the source or an
        /// unreached vertex, whose distance stays int.MaxValue. graph[u,v] is the weight from u to
        /// v, and 0 means no edge.
        /// </summary>
        public double[][] dijkstra(double[,] graph, int src)
        {
            double[] dist = new double[V]; // The output array.  dist[i] will hold the shortest
                                         // distance from src to i


            double[][] result = new double[V][];

            // sptSet[i] will be true if vertex i is included in shortest
            // path tree or shortest distance from src to i is finalized
            bool[] sptSet = new bool[V];

            // Initialize all distances as INFINITE and stpSet[] as false
            for (int i = 0; i < V; i++)
            {
                dist[i] = int.MaxValue;
                sptSet[i] = false;
            }

            // Distance of source vertex from itself is always 0
          


            for (int i = 0; i < V; i++)
            {
                result[i] = new double[] { -1, int.MaxValue };
            }



            dist[src] = 0;
            // Must follow the init loop, which would otherwise reset the source entry.
            result[src] = new double[] { -1, 0 };
            // Find shortest path for all vertices
            for (int count = 0; count < V - 1; count++)
            {
                // Pick the minimum distance vertex from the set of vertices
                // not yet processed. u is always equal to src in first
                // iteration.
                int u = minDistance(dist, sptSet);

                // Mark the picked vertex as processed
                sptSet[u] = true;

                // Update dist value of the adjacent vertices of the
                // picked vertex.
                for (int v = 0; v < V; v++)

                    // Update dist[v] only if is not in sptSet, there is an
                    // edge from u to v, and total weight of path from src to
                    // v through u is smaller than current value of dist[v]
                    if (!sptSet[v] && graph[u, v] != 0 &&
                        dist[u] != int.MaxValue && dist[u] + graph[u, v] < dist[v])
                    {
                        // dist[v] and result[v][1] always hold the same value.
                        dist[v] = dist[u] + graph[u, v];

                        result[v][0] = u;
                        result[v][1] = dist[u] + graph[u, v];
                    }
            }


            return result;
        }
    }
}
