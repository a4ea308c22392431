using UnityEngine;

/// <summary>
/// Angles on the ground plane, in degrees: heading 0 looks along +z, 90 along +x.
/// </summary>
public static class MathUtil
{
    public static float WrapDegrees(float angle)
    {
        angle = angle % 360f;
        if (angle > 180f)
        {
            angle -= 360f;
        }
        else if (angle <= -180f)
        {
            angle += 360f;
        }
        return angle;
    }

    public static float Heading(VectorXZ direction)
    {
        return Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg;
    }

    public static Vector3 HeadingToVector3(float heading)
    {
        float radians = heading * Mathf.Deg2Rad;
        return new Vector3(Mathf.Sin(radians), 0f, Mathf.Cos(radians));
    }

    /// <summary>
    /// The elevation of a unit vector above the ground plane: 90 for straight up.
    /// </summary>
    public static float Pitch(Vector3 direction)
    {
        return Mathf.Asin(Mathf.Clamp(direction.y, -1f, 1f)) * Mathf.Rad2Deg;
    }

    /// <summary>
    /// The sign of the shortest turn from one heading to another: 1, -1 or 0.
    /// </summary>
    public static float RotationDir(float from, float to)
    {
        float delta = WrapDegrees(to - from);
        if (delta > 0f)
        {
            return 1f;
        }
        if (delta < 0f)
        {
            return -1f;
        }
        return 0f;
    }
}
