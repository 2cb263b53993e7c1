/// <summary>
/// One level of the EnergyRequest upgrade. Energy that one use of a skill spends.
/// </summary>
public class EnergyRequest : SkillData
{
    public int energyRequest;
}
