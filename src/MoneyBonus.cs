/// <summary>
/// One level of the MoneyBonus upgrade. Coin multiplier of the result.
/// </summary>
public class MoneyBonus : SkillData
{
    public float moneyBonus;
}
