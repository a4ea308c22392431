/*
 * A two-float value type for the ground plane. Converting from Vector3 drops y, toVector3 puts a
 * chosen y back, and the operators work per component.
 */
using UnityEngine;

/// <summary>
/// A direction or point on the ground plane.
/// </summary>
public struct VectorXZ
{
    public float x;
    public float z;

    public VectorXZ(float x, float z)
    {
        this.x = x;
        this.z = z;
    }

    public static VectorXZ zero
    {
        get
        {
            return new VectorXZ(0f, 0f);
        }
    }

    public float magnitude
    {
        get
        {
            return Mathf.Sqrt(this.x * this.x + this.z * this.z);
        }
    }

    /// <summary>
    /// Changes this value in place, so calling it on a returned copy leaves the original as it was.
    /// For example, (3,4) becomes (0.6,0.8). At lengths up to 1E-05 it becomes zero instead.
    /// </summary>
    public void Normalize()
    {
        float length = this.magnitude;
        if (length > 1E-05f)
        {
            this.x /= length;
            this.z /= length;
        }
        else
        {
            this.x = 0f;
            this.z = 0f;
        }
    }

    public Vector3 toVector3(float y)
    {
        return new Vector3(this.x, y, this.z);
    }

    /// <summary>
    /// Because the conversion is implicit, any Vector3 used where a VectorXZ is expected quietly
    /// loses its y.
    /// </summary>
    public static implicit operator VectorXZ(Vector3 vector)
    {
        return new VectorXZ(vector.x, vector.z);
    }

    public static VectorXZ operator +(VectorXZ a, VectorXZ b)
    {
        return new VectorXZ(a.x + b.x, a.z + b.z);
    }

    public static VectorXZ operator -(VectorXZ a, VectorXZ b)
    {
        return new VectorXZ(a.x - b.x, a.z - b.z);
    }

    public static VectorXZ operator *(VectorXZ a, float d)
    {
        return new VectorXZ(a.x * d, a.z * d);
    }
}
