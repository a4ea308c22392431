/// <summary>
/// Every node of the scene, by region.
/// </summary>
public class NodeManager : Singleton<NodeManager>
{
    public Node[] GetRegionIndexNodes(int regionIndex)
    {
        throw new System.NotImplementedException();
    }
}
