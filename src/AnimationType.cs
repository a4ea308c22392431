/// <summary>
/// The animal clips, in the order of the clip-name table Animal.PlayAnim indexes; each clip is named
/// as its value.
/// </summary>
public enum AnimationType
{
    Idle,
    Walk,
    Run,
    Alert,
    Hit,
    Die,
    AttackRun,
    Attack,
    Fly,
    Fall,
    Stun
}
