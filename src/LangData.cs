using UnityEngine;

/// <summary>
/// The menu and result strings of one language: index 0 English, index 1 Traditional Chinese.
/// </summary>
public class LangData : ScriptableObject
{
    [Header("Level")]
    public string normal;
    public string hard;
    public string challenge;
    public string hardDescription;
    public string ChallengeDescription;

    [Header("Tutorial")]
    public string upgradeMenu;
    public string upgradeBaseMenu;
    public string upgradeSkillMenu;

    [Header("Pause")]
    public string warningHome;
    public string warningRestart;

    [Header("Result")]
    public string score;
    public string highScore;
    public string coinsGet;
    public string playerCoins;
    public string iscontinue;

    [Header("Game Tutorial")]
    public string swipe;
    public string toControl;
}
