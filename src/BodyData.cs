/// <summary>
/// One row of Data/Bodies.xml: a part of an animal, its damage multiplier, whether it is an organ
/// seen only in thermal view, and the bonus a kill through it pays.
/// </summary>
public class BodyData
{
    public string BodyName;
    public float DamgeMultiple = 1f;
    public int isUseInfrared;
    public int reward;
}
