using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tests a ray against an animal's collision mesh and names the region a texture point lies in.
/// The mesh is a box of the given size about the object's origin whose texture runs from its back
/// (u 0) to its front (u 1) and from its bottom (v 0) to its top (v 1). The region table gives
/// each name a rectangle "uMin vMin uMax vMax" in regionRects; the first that holds the point wins.
/// </summary>
public class SkinnedCollisionHelper : MonoBehaviour
{
    public Vector3 size = Vector3.one;
    public string[] regionNames;
    public float[] regionRects;

    /// <summary>
    /// Adds where the ray enters and leaves the mesh.
    /// </summary>
    public bool RayCast(Ray ray, ref List<HitInfo> hitInfos)
    {
        Vector3 origin = base.transform.InverseTransformPoint(ray.origin);
        Vector3 direction = base.transform.InverseTransformPoint(ray.origin + ray.direction) - origin;
        float near = float.MinValue;
        float far = float.MaxValue;
        for (int i = 0; i < 3; i++)
        {
            float half = this.size[i] * 0.5f;
            if (Mathf.Abs(direction[i]) < 1E-06f)
            {
                if (Mathf.Abs(origin[i]) > half)
                {
                    return false;
                }
                continue;
            }
            float t1 = (-half - origin[i]) / direction[i];
            float t2 = (half - origin[i]) / direction[i];
            near = Mathf.Max(near, Mathf.Min(t1, t2));
            far = Mathf.Min(far, Mathf.Max(t1, t2));
        }
        if (near > far || near < 0f)
        {
            return false;
        }
        float[] distances = new float[] { near, far };
        foreach (float distance in distances)
        {
            Vector3 point = origin + direction * distance;
            HitInfo hitInfo = new HitInfo();
            hitInfo.distance = distance;
            hitInfo.textureCoord = new Vector2(point.z / this.size.z + 0.5f, point.y / this.size.y + 0.5f);
            hitInfo.point = ray.GetPoint(distance);
            hitInfos.Add(hitInfo);
        }
        return true;
    }

    public string FindRegionByTextureCoordinate(Vector2 uv)
    {
        for (int i = 0; i < this.regionNames.Length; i++)
        {
            int r = i * 4;
            if (uv.x >= this.regionRects[r] && uv.y >= this.regionRects[r + 1] && uv.x <= this.regionRects[r + 2] && uv.y <= this.regionRects[r + 3])
            {
                return this.regionNames[i];
            }
        }
        return this.regionNames[this.regionNames.Length - 1];
    }

    /// <summary>
    /// Where a ray met the mesh: distance, texture point and world point.
    /// </summary>
    public class HitInfo
    {
        public float distance;
        public Vector2 textureCoord;
        public Vector3 point;
    }
}
