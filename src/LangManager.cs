/*
 * Localizes the main menu's level and upgrade labels. CheckLang reads the saved language and
 * copies the matching strings from langDatas into fields. ChangeText writes them to the Text
 * components and then has SkillUIManager refresh its own labels. ChangeLang saves a new choice and
 * reapplies it at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class LangManager : MonoBehaviour
{
    private static LangManager _instance;

    public static LangManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<LangManager>();
            }
            return _instance;
        }
    }

    [SerializeField] public Toggle engToggle;
    [SerializeField] public Toggle tcToogle;

    [Space]
    [Header("Level")]
    [SerializeField] public Text normalText;
    [SerializeField] public Text hardText;
    [SerializeField] public Text challengeText;
    protected string normal;
    protected string hard;
    protected string challenge;

    [SerializeField] public Text hardDescriptionText;
    [SerializeField] public Text challengeDescriptionText;
    protected string hardDescription;
    protected string challengeDescription;

    [Space]
    [Header("Tutorial")]
    [SerializeField] public Text upgradeMenuText;
    [SerializeField] public Text upgradeBaseMenuText;
    [SerializeField] public Text upgradeSkillMenuText;
    protected string upgradeMenu;
    protected string upgradeBaseMenu;
    protected string upgradeSkillMenu;

    [Space]
    [Header("LangData")]
    [SerializeField] public LangData[] langDatas;
    private string playerLang;

    // Start is called before the first frame update
    void Start()
    {
        CheckLang();
    }

    public void CheckLang()
    {
        playerLang = PlayerPrefs.GetString("Lang", "Eng");
        // Values other than "Eng" and "TC" match no case and leave the fields as they were, null
        // on first run.
        switch (playerLang)
        {
            case "Eng":
                normal = langDatas[0].normal;
                hard = langDatas[0].hard;
                challenge = langDatas[0].challenge;

                hardDescription = langDatas[0].hardDescription;
                challengeDescription = langDatas[0].ChallengeDescription;

                upgradeMenu = langDatas[0].upgradeMenu;
                upgradeBaseMenu = langDatas[0].upgradeBaseMenu;
                upgradeSkillMenu = langDatas[0].upgradeSkillMenu;
                break;
            case "TC":
                normal = langDatas[1].normal;
                hard = langDatas[1].hard;
                challenge = langDatas[1].challenge;

                hardDescription = langDatas[1].hardDescription;
                challengeDescription = langDatas[1].ChallengeDescription;

                upgradeMenu = langDatas[1].upgradeMenu;
                upgradeBaseMenu = langDatas[1].upgradeBaseMenu;
                upgradeSkillMenu = langDatas[1].upgradeSkillMenu;
                break;
        }
        ChangeText();
    }

    public void ChangeLang(string lang)
    {
        // The choice is saved immediately under the same "Lang" key that GameUIManager reads at
        // its Start, so the game scene uses the same language.
        PlayerPrefs.SetString("Lang", lang);
        PlayerPrefs.Save();
        CheckLang();
    }


    public void ChangeText()
    {
        normalText.text = normal;
        hardText.text = hard;
        challengeText.text = challenge;

        hardDescriptionText.text = hardDescription;
        challengeDescriptionText.text = challengeDescription;

        upgradeMenuText.text = upgradeMenu;
        upgradeBaseMenuText.text = upgradeBaseMenu;
        upgradeSkillMenuText.text = upgradeSkillMenu;

        // Chains the skill menu's own language refresh onto every label update made here.
        SkillUIManager.Instance.CheckLang();

    }
}
