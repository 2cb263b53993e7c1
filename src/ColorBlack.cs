/// <summary>
/// One level of the ColorBlack upgrade. How many guards the skill turns black.
/// </summary>
public class ColorBlack : SkillData
{
    public int colorBlack;
}
