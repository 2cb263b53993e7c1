/*
 * Keeps a saved upgrade level for each skill in PlayerPrefs and uses each level as an index into
 * arrays of ScriptableObject entries assigned in the Inspector. CheckSkillLevel reads the twelve
 * levels and hands the chosen entries to a SkillController, a ScoreManager and a SkillUIManager,
 * each only if assigned. Every Upgrade method follows the same order: read the saved Money and
 * level, subtract the current entry's upgradeMoney, save the new balance and the level raised by
 * one (capped at 5), then call CheckSkillLevel so all consumers get the new entry. Start runs
 * CheckSkillLevel once, and other code reaches the component through the lazily found Instance.
 */
using UnityEngine;

public class SkillManager : MonoBehaviour
{
    /// <summary>
    /// In the challenge value, CheckSkillLevel leaves the SkillController untouched while still
    /// updating the score and UI managers.
    /// </summary>
    public enum CurrentLevel{
        noraml, hard, challenge
    }

    /// <summary>
    /// Cached result of the scene search done by Instance.
    /// </summary>
    private static SkillManager _instance;
    public SkillController skillController;
    public SkillUIManager skillUIManager;
    public ScoreManager scoreManager;
    /// <summary>
    /// Static, so one value is shared by every SkillManager; each upgrade reloads it from the
    /// "Money" key before use.
    /// </summary>
    protected static float money;

    public CurrentLevel currentLevel;

    [Space]
    [Header("Scriptable Object")]
    public MoneyBonus[] skillMoneyBouns;

    /// <summary>
    /// Five parallel defender arrays, each paired with its own level field and its own PlayerPrefs
    /// key.
    /// </summary>
    public DefenserSize[] skillDefenser01Sizes;
    public DefenserSize[] skillDefenser02Sizes;
    public DefenserSize[] skillDefenser03Sizes;
    public DefenserSize[] skillDefenser04Sizes;
    public DefenserSize[] skillDefenser05Sizes;

    public Explosion[] skillExplosion;
    /// <summary>
    /// Energy-request arrays sit beside their skill arrays but have separate levels, so power and
    /// energy cost are bought independently.
    /// </summary>
    public EnergyRequest[] explosionEnergyRequest;

    public BulletTime[] skillBulletTime;
    public EnergyRequest[] bulletTimeEnergyRequst;

    public ColorBlack[] skillColorBlack;
    public EnergyRequest[] colorBlackEnergyRequests; 

    /// <summary>
    /// Cached copies of the saved levels, refreshed by CheckSkillLevel and by the matching Upgrade
    /// method.
    /// </summary>
    protected int skillMoneyBonusLevel;

    protected int skillDefenser01SizesLevel;
    protected int skillDefenser02SizesLevel;
    protected int skillDefenser03SizesLevel;
    protected int skillDefenser04SizesLevel;
    protected int skillDefenser05SizesLevel;

    protected int skillExplosionLevel;
    protected int explosionEnergyRequestLevel;

    protected int skillBulletTimeLevel;
    protected int bulletTimeEnergyRequestLevel;  

    protected int skillColorBlackLevel;
    protected int colorBlackEnergyRequestLevel;    

    /// <summary>
    /// Unity's null check is also true for a destroyed object, so a destroyed cached instance
    /// triggers a new search; if no SkillManager is in the scene, Instance returns null.
    /// </summary>
    public static SkillManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SkillManager>();
            }

            return _instance;
        }
    }
     

    // Start is called before the first frame update
    private void Start()
    {
        // Loads the saved levels once, so the controller and UI hold data before any upgrade
        // button is pressed.
        CheckSkillLevel();
    }

    /// <summary>
    /// Every key defaults to 0, so on a first run each consumer gets entry 0 of every array.
    /// </summary>
    public void CheckSkillLevel(){
        skillMoneyBonusLevel = PlayerPrefs.GetInt("MoneyBonusLevel", 0);
        skillDefenser01SizesLevel = PlayerPrefs.GetInt("Defenser01SizeLevel", 0);
        skillDefenser02SizesLevel = PlayerPrefs.GetInt("Defenser02SizeLevel", 0);
        skillDefenser03SizesLevel = PlayerPrefs.GetInt("Defenser03SizeLevel", 0);
        skillDefenser04SizesLevel = PlayerPrefs.GetInt("Defenser04SizeLevel", 0);
        skillDefenser05SizesLevel = PlayerPrefs.GetInt("Defenser05SizeLevel", 0);
        skillExplosionLevel = PlayerPrefs.GetInt("ExplosionLevel", 0);        
        explosionEnergyRequestLevel = PlayerPrefs.GetInt("ExplosionEnergyLevel", 0); 
        skillBulletTimeLevel = PlayerPrefs.GetInt("BulletTimeLevel", 0);        
        bulletTimeEnergyRequestLevel = PlayerPrefs.GetInt("BulletTimeEnergyLevel", 0); 
        skillColorBlackLevel = PlayerPrefs.GetInt("ColorBlackLevel", 0);        
        colorBlackEnergyRequestLevel = PlayerPrefs.GetInt("ColorBlackEnergyLevel", 0); 

        // All twelve entries are assigned before BtnControl and SetDefenserSze run, so both calls
        // see the full, current set.
        if(skillController != null && currentLevel != CurrentLevel.challenge){
            skillController.moneyBonusSkill = skillMoneyBouns[skillMoneyBonusLevel];
            skillController.defenserSize01Skill = skillDefenser01Sizes[skillDefenser01SizesLevel];
            skillController.defenserSize02Skill = skillDefenser02Sizes[skillDefenser02SizesLevel];
            skillController.defenserSize03Skill = skillDefenser03Sizes[skillDefenser03SizesLevel];
            skillController.defenserSize04Skill = skillDefenser04Sizes[skillDefenser04SizesLevel];
            skillController.defenserSize05Skill = skillDefenser05Sizes[skillDefenser05SizesLevel];
            skillController.explosionSKill = skillExplosion[skillExplosionLevel];
            skillController.energyRequestExplosion  = explosionEnergyRequest[explosionEnergyRequestLevel];
            skillController.bulletTimeSkill = skillBulletTime[skillBulletTimeLevel];
            skillController.energyRequestBulletTime  = bulletTimeEnergyRequst[bulletTimeEnergyRequestLevel];
            skillController.colorBlackSkill = skillColorBlack[ skillColorBlackLevel];
            skillController.energyRequestsColorBlack  = colorBlackEnergyRequests[colorBlackEnergyRequestLevel];

            skillController.BtnControl();
            skillController.SetDefenserSze();
        }

        // The score manager needs only the money bonus entry, and receives it even in challenge
        // mode.
        if(scoreManager != null){
            scoreManager.moneyBonusSkill = skillMoneyBouns[skillMoneyBonusLevel];
        }

        // The UI gets the same entries as the controller whatever the level mode, so the shop
        // shows the current levels and prices.
        if(skillUIManager != null){
            skillUIManager.moneyBonusSkill = skillMoneyBouns[skillMoneyBonusLevel];
            skillUIManager.defenserSize01Skill = skillDefenser01Sizes[skillDefenser01SizesLevel];
            skillUIManager.defenserSize02Skill = skillDefenser02Sizes[skillDefenser02SizesLevel];
            skillUIManager.defenserSize03Skill = skillDefenser03Sizes[skillDefenser03SizesLevel];
            skillUIManager.defenserSize04Skill = skillDefenser04Sizes[skillDefenser04SizesLevel];
            skillUIManager.defenserSize05Skill = skillDefenser05Sizes[skillDefenser05SizesLevel];
            skillUIManager.explosionSKill = skillExplosion[skillExplosionLevel];
            skillUIManager.energyRequestExplosion  = explosionEnergyRequest[explosionEnergyRequestLevel];
            skillUIManager.bulletTimeSkill = skillBulletTime[skillBulletTimeLevel];
            skillUIManager.energyRequestBulletTime  = bulletTimeEnergyRequst[bulletTimeEnergyRequestLevel];
            skillUIManager.colorBlackSkill = skillColorBlack[ skillColorBlackLevel];
            skillUIManager.energyRequestsColorBlack  = colorBlackEnergyRequests[colorBlackEnergyRequestLevel];

            // Runs after the assignments so the language refresh and money display use the new
            // entries.
            skillUIManager.CheckLang();            
            skillUIManager.UpdateUIMoney();
        }            
    }

    /// <summary>
    /// Example: saved Money 500, MoneyBonusLevel 2, and skillMoneyBouns[2].upgradeMoney 120 give
    /// Money 380 and level 3. At level 5 the clamp keeps the level at 5, and the upgradeMoney of
    /// entry 5 is still subtracted.
    /// </summary>
    public void UpgradeMoneyBonus(){
        AudioManager.Instance.PlaySound("PowerUp");

        // The balance and level come from the stored values, not from the fields, so the charge
        // uses what was last saved.
        money = PlayerPrefs.GetFloat("Money", 0);
        skillMoneyBonusLevel = PlayerPrefs.GetInt("MoneyBonusLevel", 0);  

        // The price is taken from the current level's entry, before the level is raised.
        money -= skillMoneyBouns[skillMoneyBonusLevel].upgradeMoney;

        PlayerPrefs.SetFloat("Money", money);
        
        // Clamp caps the stored level at 5, the highest index the arrays are read with.
        skillMoneyBonusLevel = Mathf.Clamp(skillMoneyBonusLevel + 1, 0, 5);
        PlayerPrefs.SetInt("MoneyBonusLevel", skillMoneyBonusLevel);
        // Save flushes both new values to storage, so the purchase persists even if the app closes
        // before Unity's own save.
        PlayerPrefs.Save();

        // Pushes the new entry to the controller, score manager and UI, and refreshes the shown
        // money.
        CheckSkillLevel();
    }

    /// <summary>
    /// Same steps as UpgradeMoneyBonus, for the first defender size under key
    /// "Defenser01SizeLevel".
    /// </summary>
    public void UpgradeDefenser01(){
        AudioManager.Instance.PlaySound("PowerUp");

        money = PlayerPrefs.GetFloat("Money", 0);
        skillDefenser01SizesLevel = PlayerPrefs.GetInt("Defenser01SizeLevel", 0);  

        money -= skillDefenser01Sizes[skillDefenser01SizesLevel].upgradeMoney;

        PlayerPrefs.SetFloat("Money", money);
        
        skillDefenser01SizesLevel = Mathf.Clamp(skillDefenser01SizesLevel + 1, 0, 5);
        PlayerPrefs.SetInt("Defenser01SizeLevel", skillDefenser01SizesLevel);
        PlayerPrefs.Save();

        CheckSkillLevel();
    }

    /// <summary>
    /// Same steps for the second defender size; each defender keeps its own key and level.
    /// </summary>
    public void UpgradeDefenser02(){
        AudioManager.Instance.PlaySound("PowerUp");

        money = PlayerPrefs.GetFloat("Money", 0);
        skillDefenser02SizesLevel = PlayerPrefs.GetInt("Defenser02SizeLevel", 0);  

        money -= skillDefenser02Sizes[skillDefenser02SizesLevel].upgradeMoney;

        PlayerPrefs.SetFloat("Money", money);
        
        skillDefenser02SizesLevel = Mathf.Clamp(skillDefenser02SizesLevel + 1, 0, 5);
        PlayerPrefs.SetInt("Defenser02SizeLevel", skillDefenser02SizesLevel);
        PlayerPrefs.Save();

        CheckSkillLevel();
    }

    /// <summary>
    /// Same steps for the third defender size under "Defenser03SizeLevel".
    /// </summary>
    public void UpgradeDefenser03(){
        AudioManager.Instance.PlaySound("PowerUp");

        money = PlayerPrefs.GetFloat("Money", 0);
        skillDefenser03SizesLevel = PlayerPrefs.GetInt("Defenser03SizeLevel", 0);  

        money -= skillDefenser03Sizes[skillDefenser03SizesLevel].upgradeMoney;

        PlayerPrefs.SetFloat("Money", money);
        
        skillDefenser03SizesLevel = Mathf.Clamp(skillDefenser03SizesLevel + 1, 0, 5);
        PlayerPrefs.SetInt("Defenser03SizeLevel", skillDefenser03SizesLevel);
        PlayerPrefs.Save();

        CheckSkillLevel();
    }

    /// <summary>
    /// Same steps for the fourth defender size under "Defenser04SizeLevel".
    /// </summary>
    public void UpgradeDefenser04(){
        AudioManager.Instance.PlaySound("PowerUp");

        money = PlayerPrefs.GetFloat("Money", 0);
        skillDefenser04SizesLevel = PlayerPrefs.GetInt("Defenser04SizeLevel", 0);  

        money -= skillDefenser04Sizes[skillDefenser04SizesLevel].upgradeMoney;

        PlayerPrefs.SetFloat("Money", money);
        
        skillDefenser04SizesLevel = Mathf.Clamp(skillDefenser04SizesLevel + 1, 0, 5);
        PlayerPrefs.SetInt("Defenser04SizeLevel", skillDefenser04SizesLevel);
        PlayerPrefs.Save();

        CheckSkillLevel();
    }

    /// <summary>
    /// Same steps for the fifth defender size under "Defenser05SizeLevel".
    /// </summary>
    public void UpgradeDefenser05(){
        AudioManager.Instance.PlaySound("PowerUp");

        money = PlayerPrefs.GetFloat("Money", 0);
        skillDefenser05SizesLevel = PlayerPrefs.GetInt("Defenser05SizeLevel", 0);  

        money -= skillDefenser05Sizes[skillDefenser05SizesLevel].upgradeMoney;

        PlayerPrefs.SetFloat("Money", money);
        
        skillDefenser05SizesLevel = Mathf.Clamp(skillDefenser05SizesLevel + 1, 0, 5);
        PlayerPrefs.SetInt("Defenser05SizeLevel", skillDefenser05SizesLevel);
        PlayerPrefs.Save();

        CheckSkillLevel();
    }

    /// <summary>
    /// Raises the explosion skill's own level; its energy cost level is stored separately.
    /// </summary>
    public void UpgradeExplosion(){
        AudioManager.Instance.PlaySound("PowerUp");

        money = PlayerPrefs.GetFloat("Money", 0);
        skillExplosionLevel = PlayerPrefs.GetInt("ExplosionLevel", 0);  

        money -= skillExplosion[skillExplosionLevel].upgradeMoney;

        PlayerPrefs.SetFloat("Money", money);
        
        skillExplosionLevel = Mathf.Clamp(skillExplosionLevel + 1, 0, 5);
        PlayerPrefs.SetInt("ExplosionLevel", skillExplosionLevel);
        PlayerPrefs.Save();

        CheckSkillLevel();
    }

    /// <summary>
    /// Raises only the explosion energy-request level, under key "ExplosionEnergyLevel".
    /// </summary>
    public void UpgradeExplosionEnergy(){  
        AudioManager.Instance.PlaySound("PowerUp");

        money = PlayerPrefs.GetFloat("Money", 0);
        explosionEnergyRequestLevel = PlayerPrefs.GetInt("ExplosionEnergyLevel", 0);  

        // The price comes from the energy-request array at its own level, not from skillExplosion.
        money -= explosionEnergyRequest[explosionEnergyRequestLevel].upgradeMoney;

        PlayerPrefs.SetFloat("Money", money);
        
        explosionEnergyRequestLevel = Mathf.Clamp(explosionEnergyRequestLevel + 1, 0, 5);
        PlayerPrefs.SetInt("ExplosionEnergyLevel", explosionEnergyRequestLevel);
        PlayerPrefs.Save();

        CheckSkillLevel();
    }

    /// <summary>
    /// Same steps for bullet time under "BulletTimeLevel".
    /// </summary>
    public void UpgradeBulletTime(){
        AudioManager.Instance.PlaySound("PowerUp");

        money = PlayerPrefs.GetFloat("Money", 0);
        skillBulletTimeLevel = PlayerPrefs.GetInt("BulletTimeLevel", 0);  

        money -= skillBulletTime[skillBulletTimeLevel].upgradeMoney;

        PlayerPrefs.SetFloat("Money", money);
        
        skillBulletTimeLevel = Mathf.Clamp(skillBulletTimeLevel + 1, 0, 5);
        PlayerPrefs.SetInt("BulletTimeLevel", skillBulletTimeLevel);
        PlayerPrefs.Save();

        CheckSkillLevel();
    }

    /// <summary>
    /// Raises the bullet time energy-request level; the array field here is bulletTimeEnergyRequst.
    /// </summary>
    public void UpgradeBulletTimeEnergy(){  
        AudioManager.Instance.PlaySound("PowerUp");

        money = PlayerPrefs.GetFloat("Money", 0);
        bulletTimeEnergyRequestLevel = PlayerPrefs.GetInt("BulletTimeEnergyLevel", 0);  

        money -= bulletTimeEnergyRequst[bulletTimeEnergyRequestLevel].upgradeMoney;

        PlayerPrefs.SetFloat("Money", money);
        
        bulletTimeEnergyRequestLevel = Mathf.Clamp(bulletTimeEnergyRequestLevel + 1, 0, 5);
        PlayerPrefs.SetInt("BulletTimeEnergyLevel", bulletTimeEnergyRequestLevel);
        PlayerPrefs.Save();

        CheckSkillLevel();
    }

    /// <summary>
    /// Same steps for the color black skill under "ColorBlackLevel".
    /// </summary>
    public void UpgradeColorBlack(){  
        AudioManager.Instance.PlaySound("PowerUp");

        money = PlayerPrefs.GetFloat("Money", 0);
        skillColorBlackLevel = PlayerPrefs.GetInt("ColorBlackLevel", 0);  

        money -= skillColorBlack[skillColorBlackLevel].upgradeMoney;

        PlayerPrefs.SetFloat("Money", money);
        
        skillColorBlackLevel = Mathf.Clamp(skillColorBlackLevel + 1, 0, 5);
        PlayerPrefs.SetInt("ColorBlackLevel", skillColorBlackLevel);
        PlayerPrefs.Save();

        CheckSkillLevel();
    }

    /// <summary>
    /// Raises the color black energy-request level under "ColorBlackEnergyLevel", reading prices
    /// from colorBlackEnergyRequests.
    /// </summary>
    public void UpgradeColorBlackEnergy(){      
        AudioManager.Instance.PlaySound("PowerUp");

        money = PlayerPrefs.GetFloat("Money", 0);
        colorBlackEnergyRequestLevel = PlayerPrefs.GetInt("ColorBlackEnergyLevel", 0);  

        money -= colorBlackEnergyRequests[colorBlackEnergyRequestLevel].upgradeMoney;

        PlayerPrefs.SetFloat("Money", money);
        
        colorBlackEnergyRequestLevel = Mathf.Clamp(colorBlackEnergyRequestLevel + 1, 0, 5);
        PlayerPrefs.SetInt("ColorBlackEnergyLevel", colorBlackEnergyRequestLevel);
        PlayerPrefs.Save();

        // As in every upgrade, the refresh comes after saving, so CheckSkillLevel reads back the
        // level just stored.
        CheckSkillLevel();
    }
}
