/// <summary>
/// One level of the BulletTime upgrade. Seconds that time takes to come back from slow motion.
/// </summary>
public class BulletTime : SkillData
{
    public float bulletTime;
}
