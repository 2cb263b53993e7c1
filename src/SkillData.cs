using UnityEngine;

/// <summary>
/// What every upgrade level shares: its price, its level and its English and Traditional Chinese
/// descriptions. Each upgrade keeps one asset a level.
/// </summary>
public class SkillData : ScriptableObject
{
    public int upgradeMoney;
    public int levelRank;
    public string description;
    public string TCdescription;
}
