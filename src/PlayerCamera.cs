using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's camera: it moves, shakes, and shows the last shot.
/// </summary>
public class PlayerCamera : SingletonUnity<PlayerCamera>
{
    private bool isDoingLastShow;

    public Vector3 Vector3_1
    {
        get
        {
            return base.transform.position;
        }
    }

    public bool IsDoingLastShow()
    {
        return this.isDoingLastShow;
    }

    public void MoveSpeed(float speed)
    {
        throw new System.NotImplementedException();
    }

    public void ApplyJolt(float strength)
    {
        throw new System.NotImplementedException();
    }

    public void StartLastShow(Animal animal, List<Animal> animals, Animal.ShotInfo shotInfo)
    {
        throw new System.NotImplementedException();
    }
}
