/*
 * Runs the menu scene and the levels through Play, which loads a scene and steps frames, and
 * checks what the player sees and what gets saved. Steps pass state only through PlayerPrefs and
 * the live scene objects, so later asserts often rest on a value an earlier call saved, read back
 * by reloading a scene. A scene change lands after the frame ends and panels take about a third of
 * a second to slide, so asserts follow a Play.Wait.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so Fresh runs before every one and no saved value
    /// or paused timeScale leaks from one test into the next.
    /// </summary>
    public MainMenuTests()
    {
        Play.Fresh();
    }

    /// <summary>
    /// First throws when no object has the name, so a renamed text object fails the test here.
    /// </summary>
    static string Text(string name)
    {
        return Play.Object(name).GetComponent<Text>().text;
    }

    [Fact]
    public void PanelsSlideOpenAndShut()
    {
        Play.Load("Main");
        MainUIManager ui = Play.Find<MainUIManager>();
        // Each row names the panel's opener, the object it slides, the axis, the off-screen
        // coordinate it rests at when shut and whether opening hides mainUI; MenuLevel, for one,
        // goes from x 1500 to 0 on open.
        var panels = new (Action<bool> open, string panel, bool vertical, float closed, bool hidesMain)[]
        {
            (ui.OpenMenuLevel, "MenuLevel", false, 1500f, true),
            (ui.OpenMenuSetting, "MenuSetting", true, 2500f, true),
            (ui.OpenMenuUpgrade, "MenuUpgrade", false, -1500f, true),
            (ui.OpenMenuShop, "MenuShop", true, -2000f, true),
            (ui.OpenMenuInfo, "MenuInfo", true, -2000f, false),
        };
        foreach (var p in panels)
        {
            foreach (bool open in new[] { true, false })
            {
                int clicks = Play.Plays("Button01");
                p.open(open);
                // 0.35 seconds lets the slide finish; the assert allows two decimal places of
                // error.
                Play.Wait(0.35f);
                Vector3 at = Play.Object(p.panel).transform.localPosition;
                Assert.Equal(open ? 0f : p.closed, p.vertical ? at.y : at.x, 2);
                // Main stays visible unless the panel was just opened and hides it; Info is the
                // only row that leaves it on.
                Assert.Equal(!(open && p.hidesMain), ui.mainUI.activeSelf);
                Assert.Equal(clicks + 1, Play.Plays("Button01"));
            }
        }
        // Info takes the settings panel's place, and gives it back.
        ui.OpenMenuInfo(true);
        Play.Wait(0.35f);
        Assert.Equal(2500f, ui.MenuSetting.transform.localPosition.y, 2);

        // The upgrade menu swaps its two pages: true sends BaseUpgrade out to x -1500 and brings
        // SkillUpgrade in to 0, false reverses both.
        ui.ChangeUpgradeMenu(true);
        Play.Wait(0.35f);
        Assert.Equal(-1500f, ui.BaseUpgrade.transform.localPosition.x, 2);
        Assert.Equal(0f, ui.SkillUpgrade.transform.localPosition.x, 2);
        ui.ChangeUpgradeMenu(false);
        Play.Wait(0.35f);
        Assert.Equal(0f, ui.BaseUpgrade.transform.localPosition.x, 2);
        Assert.Equal(-1500f, ui.SkillUpgrade.transform.localPosition.x, 2);
    }

    [Fact]
    public void HighScoresShowThreeDigits()
    {
        // Saved before the load so the menu reads them at start: scores under 1000 pad to three
        // digits, while 1234 keeps all four.
        PlayerPrefs.SetInt("NormalHighScore", 7);
        PlayerPrefs.SetInt("HardHighScore", 42);
        PlayerPrefs.SetInt("ChallengeHighScore", 1234);
        Play.Load("Main");
        Assert.Equal("007", Text("normalHighScoreText"));
        Assert.Equal("042", Text("hardHighScoreText"));
        Assert.Equal("1234", Text("challengeHighScoreText"));
    }

    [Fact]
    public void LeaderboardShowsTheBestReportedScore()
    {
        Play.Load("Challenge");
        // The board is expected to show 120, one point per UpdateScore call, carried over into
        // Main.
        for (int i = 0; i < 120; i++)
            ScoreManager.Instance.UpdateScore();
        Play.Load("Main");
        MainUIManager ui = Play.Find<MainUIManager>();
        Assert.False(ui.loginFailed.activeSelf);

        // Output captures whatever LeadBoard writes to the console, where the leaderboard id and
        // score appear as "id: score".
        string board = Play.Output(ui.LeadBoard);
        Assert.Contains("YOUR_CHALLENGE_LEADERBOARD_ID: 120", board);
    }

    [Fact]
    public void LanguageTurnsTheMenusAndTheGameTexts()
    {
        Play.Load("Main");
        LangManager lang = Play.Find<LangManager>();
        // ChangeLang turns the texts already on screen and saves the choice under Lang, which is
        // how the Normal scene loaded next starts in TC.
        lang.ChangeLang("TC");
        Assert.Equal("普通", Text("normalText"));
        Assert.Equal("攻擊更快。金幣 x1.5", Text("hardDescriptionText"));
        Assert.Equal("用金幣升級", Text("upgradeMenuText"));
        Assert.Equal("金幣 x1.0", Text("textMoneyBonusDe"));
        Assert.Equal("TC", PlayerPrefs.GetString("Lang", ""));

        Play.Load("Normal");
        Assert.Equal("分數", Text("scoreText"));
        Assert.Equal("滑動", Text("swipeText"));

        // Reloading Main keeps TC from the saved key; switching back to Eng re-translates the same
        // texts at once.
        Play.Load("Main");
        Assert.Equal("普通", Text("normalText"));
        Play.Find<LangManager>().ChangeLang("Eng");
        Assert.Equal("Normal", Text("normalText"));
        Assert.Equal("Coins x1.0", Text("textMoneyBonusDe"));
    }

    static float Mixer()
    {
        float volume;
        // GetFloat gives false when the mixer lacks SoundVol, which the Assert.True turns into a
        // failure.
        Assert.True(Play.Find<MenuSetting>().audioMixer.GetFloat("SoundVol", out volume));
        return volume;
    }

    [Fact]
    public void SoundSettingsAreSavedAndApplied()
    {
        Play.Load("Main");
        MenuSetting setting = Play.Find<MenuSetting>();
        Assert.Equal(-80f, Mixer());
        Assert.True(setting.soundToggle.isOn);

        // Turning the toggle off raises the mixer to 5 with no volume saved yet and stores SoundOn
        // as 1; the slider then sets both the mixer and SoundVolume.
        setting.SoundToggle(false);
        Assert.Equal(5f, Mixer());
        setting.SetSoundVol(-10f);
        Assert.Equal(-10f, Mixer());
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOn", 0));
        Assert.Equal(-10f, PlayerPrefs.GetFloat("SoundVolume", 0f));

        // A reload restores the saved -10 and the toggle off from SoundOn.
        Play.Load("Main");
        Assert.Equal(-10f, Mixer());
        Assert.False(Play.Find<MenuSetting>().soundToggle.isOn);

        setting = Play.Find<MenuSetting>();
        // With the toggle on the mixer stays at -80 and the slider moves alone: -20 is shown but
        // SoundVolume keeps -10.
        setting.SoundToggle(true);
        setting.SetSoundVol(-20f);
        Assert.Equal(-80f, Mixer());
        Assert.Equal(-20f, setting.soundSlider.value);
        Assert.Equal(-10f, PlayerPrefs.GetFloat("SoundVolume", 0f));

        Play.Load("Main");
        Assert.Equal(-80f, Mixer());
        Assert.Equal(-10f, Play.Find<MenuSetting>().soundSlider.value);
    }

    [Fact]
    public void FirstPlayTipsFollowTheCounter()
    {
        // Reloads Main because the tips are expected to change only when the scene starts and
        // reads FirstPlay again.
        FirstPlayManager Main()
        {
            Play.Load("Main");
            return Play.Find<FirstPlayManager>();
        }

        FirstPlayManager tips = Main();
        Assert.False(tips.hardLevel.activeSelf);
        Assert.False(tips.challengeLevel.activeSelf);
        Assert.True(tips.upgradeTips.activeSelf);

        // Counter 1 unlocks Hard and Challenge and moves the tip to the upgrade menu; counter 2
        // hides both upgrade tips.
        tips.AddFirstPlay();
        tips = Main();
        Assert.True(tips.hardLevel.activeSelf);
        Assert.True(tips.challengeLevel.activeSelf);
        Assert.True(tips.upgradeMenuTips.activeSelf);

        tips.AddFirstPlay();
        tips = Main();
        Assert.False(tips.upgradeMenuTips.activeSelf);
        Assert.False(tips.upgradeTips2.activeSelf);

        // Five more calls from 2 end at 4, so the counter is expected to stop there rather than
        // reach 7.
        for (int i = 0; i < 5; i++)
            tips.AddFirstPlay();
        Assert.Equal(4, PlayerPrefs.GetInt("FirstPlay", 0));
        tips = Main();
        Assert.True(tips.hardLevel.activeSelf);
        Assert.False(tips.upgradeMenuTips.activeSelf);
        Assert.False(tips.upgradeTips.activeSelf);
    }

    [Fact]
    public void FingerTipShowsOnlyOnTheFirstRound()
    {
        PlayerPrefs.SetInt("FirstPlay", 1);
        Play.Load("Normal");
        FirstPlayManager tips = Play.Find<FirstPlayManager>();
        Assert.True(tips.tipGroup.activeSelf);
        // The finger is expected at x 120 after 0.7 s and back at 0 after 1.4 s, each to the
        // nearest whole unit, and the whole group gone 3.1 s in.
        Play.Wait(0.7f);
        Assert.Equal(120f, tips.fingerTips.transform.position.x, 0);
        Play.Wait(0.7f);
        Assert.Equal(0f, tips.fingerTips.transform.position.x, 0);
        Play.Wait(1.7f);
        Assert.False(tips.tipGroup.activeSelf);

        PlayerPrefs.SetInt("FirstPlay", 2);
        Play.Load("Normal");
        Assert.False(Play.Find<FirstPlayManager>().tipGroup.activeSelf);
    }

    [Fact]
    public void LevelsLoadAndTimePauses()
    {
        Play.Load("Main");
        SceneController scenes = Play.Find<SceneController>();
        scenes.LoadLevel();
        Play.Wait(Program.Frame);
        Assert.Equal("Main", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

        scenes = Play.Find<SceneController>();
        scenes.SetLevelSelect("Hard");
        scenes.LoadLevel();
        Play.Wait(Program.Frame);
        Assert.Equal(2, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(Play.Find<HardSpawn>());

        // Held across the reload: the old Base must then compare equal to null, showing
        // ReloadScene rebuilt the scene instead of keeping it.
        GameObject hardBase = Play.Object("Base");
        Play.Find<SceneController>().ReloadScene();
        Play.Wait(Program.Frame);
        Assert.Equal("Hard", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.True(hardBase == null);

        Play.Find<SceneController>().LoadLevelNormal();
        Play.Wait(Program.Frame);
        Assert.NotNull(Play.Find<NormalSpawn>());
        scenes = Play.Find<SceneController>();
        scenes.PauseGame();
        Assert.Equal(0f, Time.timeScale);
        scenes.ResumeGame();
        Assert.Equal(1f, Time.timeScale);
        scenes.LoadMain();
        Play.Wait(Program.Frame);
        Assert.NotNull(Play.Find<MainUIManager>());
    }

    [Fact]
    public void EachUpgradeChargesItsPriceAndRaisesItsLevel()
    {
        // Each row gives the SkillManager method and its price table field, the PlayerPrefs level
        // key, the price and description text objects, and SkillUIManager's sign array and button
        // fields, all reached by reflection.
        var upgrades = new (string method, string key, string table, string price, string description, string signs, string button)[]
        {
            ("UpgradeMoneyBonus", "MoneyBonusLevel", "skillMoneyBouns", "textMoneyBonus", "textMoneyBonusDe", "upgradeSignMoney", "btnMoneyBonus"),
            ("UpgradeDefenser01", "Defenser01SizeLevel", "skillDefenser01Sizes", "textdefenser01", "textdefenser01De", "defenser01Sign", "btnDefenser01"),
            ("UpgradeDefenser02", "Defenser02SizeLevel", "skillDefenser02Sizes", "textdefenser02", "textdefenser02De", "defenser02Sign", "btnDefenser02"),
            ("UpgradeDefenser03", "Defenser03SizeLevel", "skillDefenser03Sizes", "textdefenser03", "textdefenser03De", "defenser03Sign", "btnDefenser03"),
            ("UpgradeDefenser04", "Defenser04SizeLevel", "skillDefenser04Sizes", "textdefenser04", "textdefenser04De", "defenser04Sign", "btnDefenser04"),
            ("UpgradeDefenser05", "Defenser05SizeLevel", "skillDefenser05Sizes", "textdefenser05", "textdefenser05DE", "defenser05Sign", "btnDefenser05"),
            ("UpgradeExplosion", "ExplosionLevel", "skillExplosion", "textExplosion", "textExplosionDe", "explosionSign", "btnExplosion"),
            ("UpgradeExplosionEnergy", "ExplosionEnergyLevel", "explosionEnergyRequest", "textExplosionEnergy", "textExplosionEnergyDe", "exEnergySign", "btnExEnergy"),
            ("UpgradeBulletTime", "BulletTimeLevel", "skillBulletTime", "textBulletTime", "textBulletTimeDe", "bulletTimeSign", "btnBulletTime"),
            ("UpgradeBulletTimeEnergy", "BulletTimeEnergyLevel", "bulletTimeEnergyRequst", "textBulletTimeEnergy", "textBulletTimeEnergyDe", "bTEnergySign", "btnBTEnergy"),
            ("UpgradeColorBlack", "ColorBlackLevel", "skillColorBlack", "textColorBlack", "textColorBlackDe", "colorBlackSign", "btnColorBlack"),
            ("UpgradeColorBlackEnergy", "ColorBlackEnergyLevel", "colorBlackEnergyRequests", "textColorBlackEnergy", "textColorBlackEnergyDe", "cBEnergySign", "btnCBEnergy"),
        };
        // 49 is expected to be too little for the first money bonus level; 99999 and UpdateUIMoney
        // then refresh the buttons so every upgrade can be bought.
        PlayerPrefs.SetFloat("Money", 49f);
        Play.Load("Main");
        SkillManager skills = Play.Find<SkillManager>();
        SkillUIManager shop = Play.Find<SkillUIManager>();
        Assert.False(shop.btnMoneyBonus.interactable);
        PlayerPrefs.SetFloat("Money", 99999f);
        shop.UpdateUIMoney();
        foreach (var u in upgrades)
        {
            // A field renamed in the game makes GetField return null and this line throw, failing
            // the test at run time rather than compile time.
            SkillData[] table = (SkillData[])typeof(SkillManager).GetField(u.table).GetValue(skills);
            GameObject[] signs = (GameObject[])typeof(SkillUIManager).GetField(u.signs).GetValue(shop);
            Button button = (Button)typeof(SkillUIManager).GetField(u.button).GetValue(shop);
            // Five buys per upgrade: each charges table[level].upgradeMoney, raises the key by
            // one, shows money in five digits and lights one more sign; the texts then show row
            // level + 1, so each table needs six rows.
            for (int level = 0; level < 5; level++)
            {
                float money = PlayerPrefs.GetFloat("Money", 0f);
                int powerUps = Play.Plays("PowerUp");
                Assert.True(button.interactable);
                typeof(SkillManager).GetMethod(u.method).Invoke(skills, null);

                Assert.Equal(powerUps + 1, Play.Plays("PowerUp"));
                Assert.Equal(money - table[level].upgradeMoney, PlayerPrefs.GetFloat("Money", 0f));
                Assert.Equal(level + 1, PlayerPrefs.GetInt(u.key, 0));
                Assert.Equal((money - table[level].upgradeMoney).ToString("00000"), shop.textMoney.text);
                Assert.Equal(table[level + 1].upgradeMoney.ToString(), Play.Object(u.price).GetComponent<Text>().text);
                Assert.Equal(table[level + 1].description, Play.Object(u.description).GetComponent<Text>().text);
                Assert.Equal(level + 1, signs.Count(s => s.activeSelf));
            }
            Assert.False(button.interactable);
            typeof(SkillManager).GetMethod(u.method).Invoke(skills, null);
            Assert.Equal(5, PlayerPrefs.GetInt(u.key, 0));
        }
    }

    [Fact]
    public void ShopMoneyAddsAndResets()
    {
        Play.Load("Main");
        SkillUIManager shop = Play.Find<SkillUIManager>();
        shop.AddMoney();
        Assert.Equal(25f, PlayerPrefs.GetFloat("Money", 0f));
        Assert.Equal("00025", shop.textMoney.text);

        // Money, an upgrade, the language and a high score are set so RestMoney can be checked to
        // wipe them all.
        PlayerPrefs.SetFloat("Money", 1000f);
        Play.Find<SkillManager>().UpgradeDefenser02();
        Play.Find<LangManager>().ChangeLang("TC");
        PlayerPrefs.SetInt("NormalHighScore", 9);
        shop.RestMoney();

        Assert.Equal("00000", shop.textMoney.text);
        Assert.Equal(0, PlayerPrefs.GetInt("Defenser02SizeLevel", 0));
        Assert.Equal(0, PlayerPrefs.GetInt("NormalHighScore", 0));
        // The default Eng also passes if the key is removed rather than set.
        Assert.Equal("Eng", PlayerPrefs.GetString("Lang", "Eng"));
        Assert.Equal("50", shop.textdefenser02.text);
        Assert.DoesNotContain(shop.defenser02Sign, s => s.activeSelf);
        Assert.False(shop.btnDefenser02.interactable);
    }
}
