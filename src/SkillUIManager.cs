/*
 * Runs an upgrade shop screen for twelve skills. It reads the saved money balance and the language
 * choice from PlayerPrefs, fills price and description labels from the skill objects, and lights
 * up level markers. It enables each upgrade button only when the balance covers that skill's price
 * and its levelRank is not 5. Start calls CheckLang, which caches descriptions in the chosen
 * language and then calls UpdateUISign. The balance label and button states are refreshed
 * separately through UpdateUIMoney, and CheckUpdateBtn reads the static money field, so a balance
 * must be loaded before button states mean anything.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillUIManager : MonoBehaviour {

    /// <summary>
    /// Backing field for Instance, filled lazily the first time Instance finds a SkillUIManager in
    /// the scene.
    /// </summary>
    private static SkillUIManager _instance;


    [Header("Manager")]
    public SkillManager skillManager;

    [Space]
    [Header("money UI")]
    public Text textMoney;
    /// <summary>
    /// Static, so every SkillUIManager shares one balance; it holds only the value last read from
    /// the "Money" key and goes stale if the key changes without UpdateUIMoney, AddMoney or
    /// RestMoney running.
    /// </summary>
    protected static float money;


    [Space]
    [Header("BaseUpgrade Money Text")]
    public Text textMoneyBonus;
    /// <summary>
    /// Price labels, each showing the upgradeMoney of the matching skill object as written by
    /// UpdateUISign.
    /// </summary>
    public Text textdefenser01;
    public Text textdefenser02;
    public Text textdefenser03;
    public Text textdefenser04;
    public Text textdefenser05;

    [Space]
    [Header("Base Description")]
    public Text textMoneyBonusDe;
    public Text textdefenser01De;
    public Text textdefenser02De;
    public Text textdefenser03De;
    public Text textdefenser04De;
    public Text textdefenser05DE;



    [Space]
    [Header("SkillUpgrade Money Text")]
    public Text textExplosion;
    public Text textExplosionEnergy;
    public Text textBulletTime;
    public Text textBulletTimeEnergy;
    public Text textColorBlack;
    public Text textColorBlackEnergy;

    [Space]
    [Header("SkillUpgrade Money Text")]
    public Text textExplosionDe;
    public Text textExplosionEnergyDe;
    public Text textBulletTimeDe;
    public Text textBulletTimeEnergyDe;
    public Text textColorBlackDe;
    public Text textColorBlackEnergyDe;


    [Space]
    [Header("MoneySignUI")]
    public GameObject[] upgradeSignMoney;
    [Space]
    [Header("Defenser01SignUI")]
    public GameObject[] defenser01Sign;
    [Space]
    [Header("Defenser02SignUI")]
    public GameObject[] defenser02Sign;
    [Space]
    [Header("Defenser03SignUI")]
    public GameObject[] defenser03Sign;
    [Space]
    [Header("Defenser04SignUI")]
    public GameObject[] defenser04Sign;
    [Space]
    [Header("Defenser05SignUI")]
    public GameObject[] defenser05Sign;
    
    [Space]
    [Header("ExplosionSignUI")]
    public GameObject[] explosionSign;
    [Header("ExEnergySignUI")]
    public GameObject[] exEnergySign;
    [Header("BulletTimeSignUI")]
    public GameObject[] bulletTimeSign;
    [Header("BTEnergySignUI")]
    public GameObject[] bTEnergySign;
    [Header("ColorBlackSignUI")]
    public GameObject[] colorBlackSign;
    [Header("CBEnergySignUI")]
    public GameObject[] cBEnergySign;


    [Space]
    [Header("Upgrade Btn")]
    public Button btnMoneyBonus;
    public Button btnDefenser01;
    public Button btnDefenser02;
    public Button btnDefenser03;
    public Button btnDefenser04;
    public Button btnDefenser05;
    public Button btnExplosion;
    public Button btnExEnergy;
    public Button btnBulletTime;
    public Button btnBTEnergy;
    public Button btnColorBlack;
    public Button btnCBEnergy;




    [SerializeField]
    public MoneyBonus moneyBonusSkill;
    public DefenserSize defenserSize01Skill;
    public DefenserSize defenserSize02Skill;
    public DefenserSize defenserSize03Skill;
    public DefenserSize defenserSize04Skill;
    public DefenserSize defenserSize05Skill;
    public Explosion explosionSKill;
    public EnergyRequest energyRequestExplosion;
    public BulletTime bulletTimeSkill;
    public EnergyRequest energyRequestBulletTime;
    public ColorBlack colorBlackSkill;
    public EnergyRequest energyRequestsColorBlack;


    /// <summary>
    /// Description strings cached by CheckLang in the chosen language; they stay null until
    /// CheckLang assigns them.
    /// </summary>
    private string moneyBonusSD;
    private string Defen01SD;
    private string Defen02SD;
    private string Defen03SD;
    private string Defen04SD;
    private string Defen05SD;
    private string ExSD;
    private string ExEnergySD;
    private string BTSD;
    private string BTEnergySD;
    private string CBSD;
    private string CBEnergySD;
 
    public static SkillUIManager Instance
    {
        // Returns the cached instance, searching the scene with FindObjectOfType when the field is
        // null. Unity's == also treats a destroyed object as null, which causes a fresh search.
        // With no SkillUIManager in the scene this returns null and searches again on every
        // access.
        get
        {
            // If we don't have a Instance...
            if (_instance == null)
            {
                // Try to find one in the scene.
                _instance = FindObjectOfType<SkillUIManager>();
            }
            return _instance;
        }
    }


    // Use this for initialization
    void Start () {
        // Only labels and markers are set up here; the balance label and button states wait for
        // UpdateUIMoney.
        CheckLang();
        
    }



    public void UpdateUIMoney()
    {
        // A missing "Money" key yields 0, for example right after RestMoney's DeleteAll.
        money = PlayerPrefs.GetFloat("Money", 0);

        // The "00000" format rounds to a whole number and pads to at least five digits: 25 becomes
        // "00025", 123.6 becomes "00124", and 123456 keeps all six digits.
        textMoney.text = money.ToString("00000");
        // Buttons are re-evaluated after each balance reload so they match the value just read.
        CheckUpdateBtn();

    }
    public void CheckLang()
    {
        // If no language was saved, the default "Eng" selects the English descriptions.
        string lang = PlayerPrefs.GetString("Lang", "Eng");
        // Only "Eng" and "TC" are handled; any other stored value leaves the cached strings as
        // they were, which is null on the first call, and UpdateUISign then writes those into the
        // description labels.
        switch (lang)
        {
            case "Eng":
                {
                    moneyBonusSD = moneyBonusSkill.description;
                    Defen01SD = defenserSize01Skill.description;
                    Defen02SD = defenserSize02Skill.description;
                    Defen03SD = defenserSize03Skill.description;
                    Defen04SD = defenserSize04Skill.description;
                    Defen05SD = defenserSize05Skill.description;
                    ExSD = explosionSKill.description;
                    ExEnergySD = energyRequestExplosion.description;
                    BTSD = bulletTimeSkill.description;
                    BTEnergySD = energyRequestBulletTime.description;
                    CBSD = colorBlackSkill.description;
                    CBEnergySD = energyRequestsColorBlack.description;

                }
                break;

            case "TC":
                {
                    moneyBonusSD = moneyBonusSkill.TCdescription;
                    Defen01SD = defenserSize01Skill.TCdescription;
                    Defen02SD = defenserSize02Skill.TCdescription;
                    Defen03SD = defenserSize03Skill.TCdescription;
                    Defen04SD = defenserSize04Skill.TCdescription;
                    Defen05SD = defenserSize05Skill.TCdescription;
                    ExSD = explosionSKill.TCdescription;
                    ExEnergySD = energyRequestExplosion.TCdescription;
                    BTSD = bulletTimeSkill.TCdescription;
                    BTEnergySD = energyRequestBulletTime.TCdescription;
                    CBSD = colorBlackSkill.TCdescription;
                    CBEnergySD = energyRequestsColorBlack.TCdescription;
                }
                break;
        }

        // Called last so the description labels receive the strings chosen above.
        UpdateUISign();

    }

    public void UpdateUISign()
    {
        // Prices use the default ToString with no padding, unlike the balance label.
        textMoneyBonus.text = moneyBonusSkill.upgradeMoney.ToString();
        textdefenser01.text = defenserSize01Skill.upgradeMoney.ToString();
        textdefenser02.text = defenserSize02Skill.upgradeMoney.ToString();
        textdefenser03.text = defenserSize03Skill.upgradeMoney.ToString();
        textdefenser04.text = defenserSize04Skill.upgradeMoney.ToString();
        textdefenser05.text = defenserSize05Skill.upgradeMoney.ToString();
        textExplosion.text = explosionSKill.upgradeMoney.ToString();
        textExplosionEnergy.text = energyRequestExplosion.upgradeMoney.ToString();
        textBulletTime.text = bulletTimeSkill.upgradeMoney.ToString();
        textBulletTimeEnergy.text = energyRequestBulletTime.upgradeMoney.ToString();
        textColorBlack.text = colorBlackSkill.upgradeMoney.ToString();
        textColorBlackEnergy.text = energyRequestsColorBlack.upgradeMoney.ToString();


        textMoneyBonusDe.text = moneyBonusSD;
        textdefenser01De.text = Defen01SD;
        textdefenser02De.text = Defen02SD;
        textdefenser03De.text = Defen03SD;
        textdefenser04De.text = Defen04SD;
        textdefenser05DE.text = Defen05SD;
        textExplosionDe.text = ExSD;
        textExplosionEnergyDe.text = ExEnergySD;
        textBulletTimeDe.text = BTSD;
        textBulletTimeEnergyDe.text = BTEnergySD;
        textColorBlackDe.text = CBSD;
        textColorBlackEnergyDe.text = CBEnergySD;


        // Each block lights markers only for a levelRank from 1 to 5. For example, levelRank 3
        // activates indices 0, 1 and 2, while 0 or anything above 5 activates nothing. Markers are
        // only switched on here, so a lower level still shows the earlier markers until ResetSign
        // hides them.
        if (moneyBonusSkill.levelRank <= 5 && moneyBonusSkill.levelRank > 0)
        {
            for (int i = 0; i < moneyBonusSkill.levelRank; i++)
            {
                upgradeSignMoney[i].SetActive(true);
            }
        }
        if(defenserSize01Skill.levelRank <= 5 && defenserSize01Skill.levelRank > 0)
        {
            for (int i = 0; i < defenserSize01Skill.levelRank; i++)
            {
                defenser01Sign[i].SetActive(true);
            }
        }
        if (defenserSize02Skill.levelRank <= 5 && defenserSize02Skill.levelRank > 0)
        {
            for (int i = 0; i < defenserSize02Skill.levelRank; i++)
            {
                defenser02Sign[i].SetActive(true);
            }
        }
        if (defenserSize03Skill.levelRank <= 5 && defenserSize03Skill.levelRank > 0)
        {
            for (int i = 0; i < defenserSize03Skill.levelRank; i++)
            {
                defenser03Sign[i].SetActive(true);
            }
        }
        if (defenserSize04Skill.levelRank <= 5 && defenserSize04Skill.levelRank > 0)
        {
            for (int i = 0; i < defenserSize04Skill.levelRank; i++)
            {
                defenser04Sign[i].SetActive(true);
            }
        }
        if (defenserSize05Skill.levelRank <= 5 && defenserSize05Skill.levelRank > 0)
        {
            for (int i = 0; i < defenserSize05Skill.levelRank; i++)
            {
                defenser05Sign[i].SetActive(true);
            }
        }

        if (explosionSKill.levelRank <= 5 && explosionSKill.levelRank > 0)
        {
            for (int i = 0; i < explosionSKill.levelRank; i++)
            {
                explosionSign[i].SetActive(true);
            }
        }
        if (energyRequestExplosion.levelRank <= 5 && energyRequestExplosion.levelRank > 0)
        {
            for (int i = 0; i < energyRequestExplosion.levelRank; i++)
            {
                exEnergySign[i].SetActive(true);
            }
        }
        if (bulletTimeSkill.levelRank <= 5 && bulletTimeSkill.levelRank > 0)
        {
            for (int i = 0; i < bulletTimeSkill.levelRank; i++)
            {
                bulletTimeSign[i].SetActive(true);
            }
        }
        if (energyRequestBulletTime.levelRank <= 5 && energyRequestBulletTime.levelRank > 0)
        {
            for (int i = 0; i < energyRequestBulletTime.levelRank; i++)
            {
                bTEnergySign[i].SetActive(true);
            }
        }
        if (colorBlackSkill.levelRank <= 5 && colorBlackSkill.levelRank > 0)
        {
            for (int i = 0; i < colorBlackSkill.levelRank; i++)
            {
                colorBlackSign[i].SetActive(true);
            }
        }
        if (energyRequestsColorBlack.levelRank <= 5 && energyRequestsColorBlack.levelRank > 0)
        {
            for (int i = 0; i < energyRequestsColorBlack.levelRank; i++)
            {
                cBEnergySign[i].SetActive(true);
            }
        }

    }

    public void AddMoney()
    {
        // The balance is re-read before adding, so the 25 lands on the saved value rather than on
        // a possibly stale static field. For example, a saved 100 is stored back as 125.
        money = PlayerPrefs.GetFloat("Money", 0);
        money += 25f;
        PlayerPrefs.SetFloat("Money", money);

       
        // Re-reads the value just saved, then refreshes the label and the buttons.
        UpdateUIMoney();

    }

    public void CheckUpdateBtn()
    {
        // A button is enabled when the balance is at least the price and levelRank is not 5.
        // Equality counts: with money 50 and a price of 50, the button is enabled. At levelRank 5
        // the button stays disabled whatever the balance is.
        if (money >= moneyBonusSkill.upgradeMoney && moneyBonusSkill.levelRank != 5)
        {
            btnMoneyBonus.interactable = true;
        }
        else
        {
            btnMoneyBonus.interactable = false;
        }

        if (money >= defenserSize01Skill.upgradeMoney && defenserSize01Skill.levelRank != 5)
        {
            btnDefenser01.interactable = true;
        }
        else
        {
            btnDefenser01.interactable = false;
        }

        if (money >= defenserSize02Skill.upgradeMoney && defenserSize02Skill.levelRank != 5)
        {
            btnDefenser02.interactable = true;
        }
        else
        {
            btnDefenser02.interactable = false;
        }

        if (money >= defenserSize03Skill.upgradeMoney && defenserSize03Skill.levelRank != 5)
        {
            btnDefenser03.interactable = true;
        }
        else
        {
            btnDefenser03.interactable = false;
        }

        if (money >= defenserSize04Skill.upgradeMoney && defenserSize04Skill.levelRank != 5)
        {
            btnDefenser04.interactable = true;
        }
        else
        {
            btnDefenser04.interactable = false;
        }

        if (money >= defenserSize05Skill.upgradeMoney && defenserSize05Skill.levelRank != 5)
        {
            btnDefenser05.interactable = true;
        }
        else
        {
            btnDefenser05.interactable = false;
        }
        if (money >= defenserSize01Skill.upgradeMoney && defenserSize01Skill.levelRank != 5)
        {
            btnDefenser01.interactable = true;
        }
        else
        {
            btnDefenser01.interactable = false;
        }

        // The energy-request entries follow the same rule, each checked against its own price and
        // level.
        if (money >= explosionSKill.upgradeMoney && explosionSKill.levelRank != 5)
        {
            btnExplosion.interactable = true;
        }
        else
        {
            btnExplosion.interactable = false;
        }

        if (money >= energyRequestExplosion.upgradeMoney && energyRequestExplosion.levelRank != 5)
        {
            btnExEnergy.interactable = true;
        }
        else
        {
            btnExEnergy.interactable = false;
        }

        if (money >= bulletTimeSkill.upgradeMoney && bulletTimeSkill.levelRank != 5)
        {
            btnBulletTime.interactable = true;
        }
        else
        {
            btnBulletTime.interactable = false;
        }

        if (money >= energyRequestBulletTime.upgradeMoney && energyRequestBulletTime.levelRank != 5)
        {
            btnBTEnergy.interactable = true;
        }
        else
        {
            btnBTEnergy.interactable = false;
        }

        if (money >= colorBlackSkill.upgradeMoney && colorBlackSkill.levelRank != 5)
        {
            btnColorBlack.interactable = true;
        }
        else
        {
            btnColorBlack.interactable = false;
        }

        // Each button is set on every call, so a button enabled earlier is disabled again once the
        // balance drops below its price.
        if (money >= energyRequestsColorBlack.upgradeMoney && energyRequestsColorBlack.levelRank != 5)
        {
            btnCBEnergy.interactable = true;
        }
        else
        {
            btnCBEnergy.interactable = false;
        }



    }




    public void RestMoney()
    {
        money = PlayerPrefs.GetFloat("Money", 0);
        money = 0;

        // DeleteAll removes every PlayerPrefs key, including "Money", "Lang" and any other saved
        // progress. Afterwards GetFloat("Money", 0) returns 0 and GetString("Lang", "Eng") returns
        // "Eng".
        PlayerPrefs.DeleteAll();
        // This runs after the wipe, so any PlayerPrefs read that CheckSkillLevel makes sees only
        // default values.
        skillManager.CheckSkillLevel();

        // Reloads the now-missing balance as 0 and re-evaluates every button against it.
        UpdateUIMoney();
        // A separate pass is needed to hide markers because UpdateUISign only ever activates them.
        ResetSign();
    }

    void ResetSign()
    {
        // The fixed bound of 5 matches the highest levelRank that UpdateUISign displays, and every
        // one of the twelve marker arrays is indexed up to 4.
        for (int i = 0; i < 5; i++)
        {
            upgradeSignMoney[i].SetActive(false);
            defenser01Sign[i].SetActive(false);
            defenser02Sign[i].SetActive(false);
            defenser03Sign[i].SetActive(false);
            defenser04Sign[i].SetActive(false);
            defenser05Sign[i].SetActive(false);
            explosionSign[i].SetActive(false);
            exEnergySign[i].SetActive(false);
            bulletTimeSign[i].SetActive(false);
            bTEnergySign[i].SetActive(false);
            colorBlackSign[i].SetActive(false);
            cBEnergySign[i].SetActive(false);
        }

    }


}
