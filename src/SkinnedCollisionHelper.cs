using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tests a ray against an animal's collision mesh and names the region a texture point lies in.
/// </summary>
public class SkinnedCollisionHelper : MonoBehaviour
{
    public bool RayCast(Ray ray, ref List<HitInfo> hitInfos)
    {
        throw new System.NotImplementedException();
    }

    public string FindRegionByTextureCoordinate(Vector2 uv)
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// Where a ray met the mesh: distance, texture point and world point.
    /// </summary>
    public class HitInfo
    {
        public float float_0;
        public Vector2 vector2_0;
        public Vector3 vector3_0;
    }
}
