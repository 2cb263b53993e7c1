/// <summary>
/// One level of the DefenserSize upgrade. Scale of one guard.
/// </summary>
public class DefenserSize : SkillData
{
    public float defenserSize;
}
