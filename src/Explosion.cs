/// <summary>
/// One level of the Explosion upgrade. Radius around the base that the explosion clears.
/// </summary>
public class Explosion : SkillData
{
    public float explosionRadius;
}
