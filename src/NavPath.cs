/// <summary>
/// Paths over the nodes' links.
/// </summary>
public static class NavPath
{
    public static Node[] GetPath(Node start, int steps)
    {
        throw new System.NotImplementedException();
    }

    public static Node[] GetPath(int region, Node start, int steps)
    {
        throw new System.NotImplementedException();
    }

    public static Node[] GetPath(Node start, Node target)
    {
        throw new System.NotImplementedException();
    }

    public static Node[] GetPath(int region, Node start, Node target)
    {
        throw new System.NotImplementedException();
    }
}
