using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's camera: it fires, moves, shakes, and shows the last shot.
/// </summary>
public class PlayerCamera : SingletonUnity<PlayerCamera>
{
    private bool isDoingLastShow;
    private float jolt;
    private Vector3 joltOffset;

    public Vector3 Position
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

    /// <summary>
    /// The fire input: the screen point "x,y" in pixels. No shot during the last-shot show.
    /// </summary>
    public void Fire(string screenPoint)
    {
        if (this.isDoingLastShow)
        {
            return;
        }
        string[] xy = screenPoint.Split(',');
        Ray ray = base.camera.ScreenPointToRay(new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0f));
        SingletonDontDestoryUnity<GameManger>.Instance.Player.Shot(ray);
    }

    public void MoveSpeed(float speed)
    {
        base.transform.position += base.transform.forward * (speed * Time.deltaTime);
    }

    public void ApplyJolt(float strength)
    {
        this.jolt = strength * 0.02f;
    }

    /// <summary>
    /// The jolt bobs the camera up and down, each swing 0.7 of the last, until it settles.
    /// </summary>
    private void LateUpdate()
    {
        base.transform.position -= this.joltOffset;
        this.joltOffset = Vector3.up * this.jolt;
        base.transform.position += this.joltOffset;
        this.jolt *= -0.7f;
    }

    /// <summary>
    /// The goal-completing kill: every animal freezes while the camera looks at the one killed;
    /// two seconds later they move on, the camera turns back and the level is told.
    /// </summary>
    public void StartLastShow(Animal animal, List<Animal> animals, Animal.ShotInfo shotInfo)
    {
        this.isDoingLastShow = true;
        foreach (Animal other in ListedUnity<Animal>.Instances)
        {
            other.StartLastShow();
        }
        base.StartCoroutine(this.LastShow(animal));
    }

    private IEnumerator LastShow(Animal animal)
    {
        Quaternion rotation = base.transform.rotation;
        base.transform.rotation = Quaternion.LookRotation(animal.ChestPosition - base.transform.position);
        yield return new WaitForSeconds(2f);
        base.transform.rotation = rotation;
        foreach (Animal other in ListedUnity<Animal>.Instances)
        {
            other.EndLastShow();
        }
        this.isDoingLastShow = false;
        SingletonDontDestoryUnity<GameManger>.Instance.LevelManager.LastShowEnd();
    }
}
