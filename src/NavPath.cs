using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Paths over the nodes' links, from the start node to the last one. A region of -1 allows every
/// node; any other keeps the path within that region.
/// </summary>
public static class NavPath
{
    /// <summary>
    /// A wander of up to the given number of links to random nodes not yet on the path; null when
    /// the start has no way on.
    /// </summary>
    public static Node[] GetPath(Node start, int steps)
    {
        return NavPath.GetPath(-1, start, steps);
    }

    public static Node[] GetPath(int region, Node start, int steps)
    {
        List<Node> path = new List<Node>();
        path.Add(start);
        for (int i = 0; i < steps; i++)
        {
            List<Node> next = new List<Node>();
            foreach (Node link in path[i].links)
            {
                if (NavPath.IsOpen(region, link) && !path.Contains(link))
                {
                    next.Add(link);
                }
            }
            if (next.Count == 0)
            {
                break;
            }
            path.Add(next[Random.Range(0, next.Count)]);
        }
        if (path.Count == 1)
        {
            return null;
        }
        return path.ToArray();
    }

    public static Node[] GetPath(Node start, Node target)
    {
        return NavPath.GetPath(-1, start, target);
    }

    /// <summary>
    /// The shortest path by distance over the links (Dijkstra); null when the target cannot be
    /// reached.
    /// </summary>
    public static Node[] GetPath(int region, Node start, Node target)
    {
        Dictionary<Node, float> distance = new Dictionary<Node, float>();
        Dictionary<Node, Node> previous = new Dictionary<Node, Node>();
        List<Node> open = new List<Node>();
        distance[start] = 0f;
        open.Add(start);
        while (open.Count > 0)
        {
            Node node = open[0];
            foreach (Node candidate in open)
            {
                if (distance[candidate] < distance[node])
                {
                    node = candidate;
                }
            }
            open.Remove(node);
            if (node == target)
            {
                List<Node> path = new List<Node>();
                for (Node step = target; step != start; step = previous[step])
                {
                    path.Insert(0, step);
                }
                path.Insert(0, start);
                return path.ToArray();
            }
            foreach (Node link in node.links)
            {
                float length = distance[node] + (link.Position - node.Position).magnitude;
                if (NavPath.IsOpen(region, link) && (!distance.ContainsKey(link) || length < distance[link]))
                {
                    distance[link] = length;
                    previous[link] = node;
                    open.Add(link);
                }
            }
        }
        return null;
    }

    private static bool IsOpen(int region, Node node)
    {
        return node != null && (region < 0 || node.regionIndex == region);
    }
}
