using System.Collections.Generic;

/// <summary>
/// Every node of the scene, by region. Nodes register themselves; those a scene change destroyed
/// are dropped when the nodes are asked for.
/// </summary>
public class NodeManager : Singleton<NodeManager>
{
    private List<Node> nodes = new List<Node>();

    public void Register(Node node)
    {
        this.nodes.Add(node);
    }

    public Node[] GetRegionIndexNodes(int regionIndex)
    {
        this.nodes.RemoveAll(delegate(Node node) { return node == null; });
        return this.nodes.FindAll(delegate(Node node) { return node.regionIndex == regionIndex; }).ToArray();
    }
}
