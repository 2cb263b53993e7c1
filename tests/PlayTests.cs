/*
 * Drives whole game scenes through the Play and Engine helpers and checks their visible results:
 * spawn timing, shot flight, guard catches and breaks, scoring and high scores, coin awards, ads,
 * skills, pause menus and sounds. Each test loads a scene, advances simulated time by waiting or
 * stepping single frames, and then reads back game objects, UI text, static game state and
 * PlayerPrefs. Several tests first seed PlayerPrefs keys such as money, lose count or upgrade
 * levels, because the loaded scene reads them when it starts. The constructor resets the world
 * before every test, so no test depends on another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so Play.Fresh runs before every test and each one
    /// starts from the same empty state.
    /// </summary>
    public PlayTests()
    {
        Play.Fresh();
    }

    /// <summary>
    /// Reads the text of the UI Text component on the named object, e.g. "001" for a score of one.
    /// </summary>
    static string Text(string name)
    {
        return Play.Object(name).GetComponent<Text>().text;
    }

    /// <summary>
    /// Counts only active objects with the given name; clones are matched by their "(Clone)"
    /// suffix.
    /// </summary>
    static int Count(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<GameObject>(false).Count(g => g.name == name);
    }

    /// <summary>
    /// Drops z from the world position, so 2D distance and direction maths can use it directly.
    /// </summary>
    static Vector2 At(GameObject go)
    {
        return go.transform.position;
    }

    [Theory]
    [InlineData("Normal", 1.2f, 1.4f)]
    [InlineData("Hard", 0.8f, 1.1f)]
    public void SpawnerShootsFasterWhileTheRoundIsOn(string scene, float min, float max)
    {
        // The two scene names choose which spawner's list is watched; the first and second bounds
        // are the allowed first gap.
        Play.Load(scene);
        List<Attack> shots = scene == "Normal" ? NormalSpawn.Instance.attacksList : HardSpawn.Instance.attacksList;
        // With the base's collider off, shots that reach the centre cannot end the round, so
        // spawning runs on for the whole 75 seconds being measured.
        Play.Object("Base").GetComponent<CircleCollider2D>().enabled = false;
        Play.Wait(1.9f);
        // No shot exists before 1.9 s, so the first spawn falls after that.
        Assert.Empty(shots);

        // Reference equality counts each shot object once, even if Attack defines its own
        // equality.
        HashSet<Attack> seen = new HashSet<Attack>(ReferenceEqualityComparer.Instance);
        List<float> times = new List<float>();
        for (float t = 0f; t < 75f; t += Program.Frame)
        {
            Engine.Step(Program.Frame);
            // seen.Add returns true only for a shot not met before, so each shot's time is
            // recorded once, at the frame it first appears in the list.
            foreach (Attack shot in shots.Where(seen.Add))
                times.Add(t);
        }
        // Pairs each spawn time with the next one, e.g. times 2.0, 3.3, 4.5 give gaps 1.3 and 1.2.
        float[] gaps = times.Zip(times.Skip(1), (a, b) => b - a).ToArray();
        // The first gap must fit the scene's range widened by 0.02: 1.18 to 1.42 on Normal, 0.78
        // to 1.12 on Hard.
        Assert.InRange(gaps[0], min - 0.02f, max + 0.02f);
        // By the end of the round the gap has come down, on both scenes, to 0.48 to 0.72 s.
        Assert.All(gaps.TakeLast(10), gap => Assert.InRange(gap, 0.48f, 0.72f));

        GameManager.gameState = GameState.Pause;
        int count = seen.Count;
        Play.Wait(3f);
        // Counting with seen.Add both finds and records new shots, so this equality holds only if
        // not one shot spawned during the 3-second pause.
        Assert.Equal(count, shots.Count(seen.Add) + count);
        GameManager.gameState = GameState.Go;
        Play.Wait(1.6f);
        // After going back to Go, new shots appear again within 1.6 s.
        Assert.True(shots.Count(seen.Add) > 0);

        Play.Object("Base").GetComponent<CircleCollider2D>().enabled = true;
        Play.Shot(0f, 0f);
        // One shot is cleared every 0.1 s, seven frames.
        Play.Wait(shots.Count * 0.12f + 1f);
        Assert.Equal(GameState.Finish, GameManager.gameState);
        Assert.Empty(shots);
    }

    [Fact]
    public void ShotsTakeAColourAndFlyAtTheTarget()
    {
        Play.Load("Normal");
        // Just past two seconds exactly one shot has spawned, so Single finds it.
        Play.Wait(2.05f);
        Attack shot = NormalSpawn.Instance.attacksList.Single();
        string[] colours = { "Red", "Yellow", "Green", "Blue", "Purple" };
        Assert.Contains(shot.tag, colours);
        // Each colour tag has a matching field, e.g. tag "Red" reads field colorRed, and that
        // field's colour is the one on the sprite.
        Assert.Equal(typeof(Attack).GetField("color" + shot.tag).GetValue(shot), shot.GetComponent<SpriteRenderer>().color);

        Vector2 from = At(shot.gameObject);
        Play.Wait(0.5f);
        Vector2 to = At(shot.gameObject);
        float fromLength = (float)Math.Sqrt(from.x * from.x + from.y * from.y);
        float toLength = (float)Math.Sqrt(to.x * to.x + to.y * to.y);
        // Over half a second the distance to the origin drops by attackSpeed × 0.5, e.g. speed 2
        // takes a shot from length 5 to length 4.
        Assert.Equal(shot.attackSpeed * 0.5f, fromLength - toLength, 2);
        // Equal unit vectors before and after mean the shot moves on a straight line toward the
        // origin, e.g. (3, 4) becomes (2.4, 3.2).
        Assert.Equal(from.x / fromLength, to.x / toLength, 3);
        Assert.Equal(from.y / fromLength, to.y / toLength, 3);
    }

    [Fact]
    public void DragTurnsTheBaseWithItsGuardsUntilGameOver()
    {
        Play.Load("Normal");
        // A 30-pixel horizontal drag in a single moved touch turns the base by 30 degrees in one
        // frame.
        Input.touches = new[] { new Touch { deltaPosition = new Vector2(30f, 0f), phase = TouchPhase.Moved } };
        Engine.Step(Program.Frame);
        Assert.Equal(30f, Play.Object("Base").transform.rotation.eulerAngles.z, 3);
        // -1 and 1.732 are 2 × (−sin 30°) and 2 × cos 30°: a point two units from the origin,
        // turned 30 degrees from the +y axis, so the guard turns with the base.
        Assert.Equal(-1f, At(Play.Object("Defenser01")).x, 3);
        Assert.Equal(1.732f, At(Play.Object("Defenser01")).y, 3);

        GameManager.Instance.GameOver();
        Input.touches = new[] { new Touch { deltaPosition = new Vector2(30f, 0f), phase = TouchPhase.Moved } };
        Engine.Step(Program.Frame);
        // After GameOver the same drag is ignored and the angle stays at 30.
        Assert.Equal(30f, Play.Object("Base").transform.rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void GuardCatchesOtherColoursAndBreaksOnItsOwn()
    {
        Play.Load("Normal");
        GameObject guard = Play.Object("Defenser01");
        GameObject camera = Play.Object("Main Camera");
        // A shot placed at (0, 2.9) is caught by Defenser01 within one frame; its colour is
        // random, so it is read back from the tag.
        Attack first = Play.Shot(0f, 2.9f);
        string colour = first.tag;
        Play.Wait(Program.Frame);

        Assert.Equal("001", Text("textGameScore"));
        // A catch adds one point and one unit of energy.
        Assert.Equal(1, SkillController.energy);
        // The guard takes the colour of the shot it caught, which sets up the same-colour break
        // below.
        Assert.Equal(first.GetComponent<SpriteRenderer>().color, guard.GetComponent<SpriteRenderer>().color);
        Assert.True(first == null);
        Assert.Empty(NormalSpawn.Instance.attacksList);
        // The effect prefab is picked by the first letter of the colour, e.g. "Red" gives
        // AttackDestoryEffectR(Clone).
        Assert.Equal(1, Count("AttackDestoryEffect" + colour[0] + "(Clone)"));
        Play.Wait(0.1f);
        // The camera shakes after a catch and is back at rest within about a second.
        Assert.NotEqual(0f, camera.transform.localPosition.x);
        Play.Wait(1f);
        Assert.Equal(0f, camera.transform.localPosition.x);

        Attack second = Play.Shot(0f, 2.9f);
        // Forcing the guard's own colour onto the second shot makes the guard break: no point is
        // scored, its collider turns off, it leaves the base, and it is destroyed within two
        // seconds.
        second.tag = colour;
        Play.Wait(Program.Frame);
        Assert.Equal("001", Text("textGameScore"));
        Assert.False(guard.GetComponent<PolygonCollider2D>().enabled);
        Assert.Null(guard.transform.parent);
        Assert.True(second == null);
        Play.Wait(2f);
        Assert.True(guard == null);
    }

    [Fact]
    public void ShotAtTheBaseEndsTheRound()
    {
        Play.Load("Normal");
        // Waiting 2.1 s lets the first shot spawn before a second one is fired at the base.
        Play.Wait(2.1f);
        Play.Shot(0f, 0f);
        Play.Wait(Program.Frame);
        GameManager game = GameManager.Instance;
        Assert.Equal(GameState.Finish, GameManager.gameState);
        // One frame after the base is hit, the round is already Finish but one shot is still
        // listed; the list is empty within 0.6 s and stays empty afterwards.
        Assert.Single(NormalSpawn.Instance.attacksList);
        Play.Wait(0.6f);
        Assert.Empty(NormalSpawn.Instance.attacksList);
        Assert.True(game.menuResult.activeSelf);
        Assert.True(game.continueBtn.activeSelf);
        Assert.False(game.gameUI.activeSelf);
        Play.Wait(3f);
        Assert.Empty(NormalSpawn.Instance.attacksList);
    }

    [Theory]
    [InlineData("Normal", "NormalHighScore")]
    [InlineData("Hard", "HardHighScore")]
    [InlineData("Challenge", "ChallengeHighScore")]
    public void ScoreCountsAndKeepsTheModesHighScore(string scene, string key)
    {
        // A stored high score of 2 shows as "002" when the scene loads; each mode uses its own
        // key.
        PlayerPrefs.SetInt(key, 2);
        Play.Load(scene);
        Assert.Equal("002", Text("textGameHighScore"));
        for (int i = 0; i < 3; i++)
            ScoreManager.Instance.UpdateScore();
        Assert.Equal("003", Text("textGameScore"));
        Assert.Equal("003", Play.Object("textResultScore").GetComponent<Text>().text);
        // Three points beat the stored 2, so the key is overwritten with 3 straight away, not only
        // at game over.
        Assert.Equal(3, PlayerPrefs.GetInt(key, 0));

        ScoreManager.Instance.ScoreReset();
        // The default of 9 shows that ScoreReset writes 0 to the key rather than deleting it.
        Assert.Equal(0, PlayerPrefs.GetInt(key, 9));
    }

    [Theory]
    [InlineData("Normal", "x1.0", 7)]
    [InlineData("Hard", "x1.5", 11)]
    [InlineData("Challenge", "x2.0", 14)]
    public void ResultAwardsCoinsForPointsAndMode(string scene, string levelBonus, int coins)
    {
        // Money starts at 100, so after the award the saved total is 100 plus the coins.
        PlayerPrefs.SetFloat("Money", 100f);
        Play.Load(scene);
        for (int i = 0; i < 7; i++)
            ScoreManager.Instance.UpdateScore();
        GameManager.Instance.GameOver();
        Play.Wait(0.7f);
        // The mode's level bonus scales 7 points: ×1.0 gives 7, ×1.5 gives 10.5 shown as 11, ×2.0
        // gives 14.
        Assert.Equal("x1.0", Play.Object("textMoneySkill").GetComponent<Text>().text);
        Assert.Equal(levelBonus, Play.Object("textLevelBonus").GetComponent<Text>().text);
        Play.Wait(2.5f);
        // The award and the total appear about 3.2 s after game over, padded to three digits.
        Assert.Equal(coins.ToString("000"), Text("textMoney"));
        Assert.Equal(100f + coins, PlayerPrefs.GetFloat("Money", 0f));
        Assert.Equal((100 + coins).ToString("000"), Text("textPlayerMoney"));
    }

    [Fact]
    public void MoneyBonusRaisesTheAwardByHalfAndSavesIt()
    {
        PlayerPrefs.SetFloat("Money", 100f);
        Play.Load("Normal");
        for (int i = 0; i < 7; i++)
            ScoreManager.Instance.UpdateScore();
        GameManager.Instance.GameOver();
        Play.Wait(3f);
        // MoneyBonus raises the 7-coin award by half, 10.5 shown as 11, saves 111 and marks the ad
        // as watched.
        ScoreManager.Instance.MoneyBonus();
        Play.Wait(1f);
        Assert.Equal("011", Text("textMoney"));
        Assert.Equal(111f, PlayerPrefs.GetFloat("Money", 0f));
        Assert.Equal("111", Text("textPlayerMoney"));
        Assert.True(GameManager.Instance.watchAD);
    }

    [Fact]
    public void RewardedVideoContinuesTheRoundOnce()
    {
        Play.Load("Normal");
        // The scene is reloaded and given two frames to settle before the round starts.
        Play.Find<SceneController>().ReloadScene();
        Play.Wait(2 * Program.Frame);
        GameManager game = GameManager.Instance;
        for (int i = 0; i < 7; i++)
            ScoreManager.Instance.UpdateScore();
        game.GameOver();
        Play.Wait(3f);
        // Before the continue, the saved money equals the 7-coin award alone.
        Assert.Equal(7f, PlayerPrefs.GetFloat("Money", 0f));
        Assert.True(game.continueBtn.activeSelf);

        // The tap's console output names the rewarded video; the round then resumes with the spare
        // guard group in place of the first and a single shot listed.
        string ad = Play.Output(AdManager.Instance.OnTapvideo);
        Assert.Contains("rewarded video", ad);
        Assert.Equal(GameState.Go, GameManager.gameState);
        Assert.False(game.DefenseGroup.activeSelf);
        Assert.True(game.DefenseGroupAD.activeSelf);
        Assert.False(game.menuResult.activeSelf);
        Assert.True(game.gameUI.activeSelf);
        Assert.Single(NormalSpawn.Instance.attacksList);

        Play.Wait(0.5f);
        for (int i = 0; i < 7; i++)
            ScoreManager.Instance.UpdateScore();
        game.GameOver();
        Play.Wait(3f);
        // The continue button is offered only once; after the second loss both the shown award and
        // the saved total read 14.
        Assert.False(game.continueBtn.activeSelf);
        Assert.Equal("014", Text("textMoney"));
        Assert.Equal(14f, PlayerPrefs.GetFloat("Money", 0f));
        Assert.Equal("014", Text("textPlayerMoney"));
        // The full-screen ad is loaded again when it closes, so the next tap shows one too.
        for (int i = 0; i < 2; i++)
            Assert.Contains("full-screen ad shown", Play.Output(AdManager.Instance.OnclickshowAd));
    }

    [Fact]
    public void ThirdChallengeLossShowsTheVideo()
    {
        // LoseCount starts at 1, so the first loss here counts as the second and the next one as
        // the third.
        PlayerPrefs.SetInt("LoseCount", 1);
        Play.Load("Challenge");
        GameManager.Instance.GameOver();
        Play.Wait(2f);
        Assert.Equal(2, PlayerPrefs.GetInt("LoseCount", 0));
        Assert.Equal(GameState.Finish, GameManager.gameState);

        Play.Load("Challenge");
        GameManager.Instance.GameOver();
        string ad = Play.Output(() => Play.Wait(2f));
        Assert.Contains("rewarded video", ad);
        // The third loss shows the video, resets LoseCount to 0 and sets the state back to Go.
        Assert.Equal(0, PlayerPrefs.GetInt("LoseCount", 9));
        Assert.Equal(GameState.Go, GameManager.gameState);
    }

    [Fact]
    public void EnergyFillsTheBarAndTheSkillButtons()
    {
        // Explosion level 1 shows its button; without a BulletTimeLevel key the bullet-time button
        // stays hidden.
        PlayerPrefs.SetInt("ExplosionLevel", 1);
        Play.Load("Normal");
        SkillController skills = SkillController.Instance;
        Assert.True(skills.btnExposion.gameObject.activeSelf);
        Assert.False(skills.btnBulletTime.gameObject.activeSelf);
        foreach (Component shown in new Component[] { skills.energyCircle.transform, skills.btnExposion, skills.btnBulletTime, skills.btnColorBlack })
            Assert.Equal(0f, shown.GetComponent<Image>().fillAmount);

        skills.UpdateEnergy(10);
        // 10 energy fills the circle to 0.2 and the explosion button to 0.25, which fits a full
        // circle at 50 and an explosion cost of 40.
        Assert.Equal(0.2f, skills.energyCircle.GetComponent<Image>().fillAmount, 3);
        Assert.Equal(0.25f, skills.btnExposion.GetComponent<Image>().fillAmount, 3);
        Assert.False(skills.btnExposion.interactable);
        skills.UpdateEnergy(30);
        // At 40 energy the explosion button becomes usable.
        Assert.True(skills.btnExposion.interactable);
        Assert.False(skills.btnBulletTime.interactable);

        // Energy goes back to zero, then the charge effect is added; a single unit of energy
        // gained clears it within one frame.
        skills.UpdateEnergy(-40);
        skills.EnergyCharge();
        Assert.Equal(1, Count("LastingEffect(Clone)"));
        skills.UpdateEnergy(1);
        Play.Wait(Program.Frame);
        Assert.Equal(0, Count("LastingEffect(Clone)"));
    }

    [Fact]
    public void SkillButtonEffectsComeAndGo()
    {
        PlayerPrefs.SetInt("ExplosionLevel", 1);
        Play.Load("Normal");
        SkillUIEffect effect = SkillController.Instance.btnExposion.GetComponent<SkillUIEffect>();
        effect.ClickEffect();
        // Each skill button effect spawns its own clone, which the test counts by name.
        Assert.Equal(1, Count("SkillEffect(Clone)"));
        effect.SkillCharge();
        effect.SkillCharge();
        // A second SkillCharge does not add a second lasting effect.
        Assert.Equal(1, Count("LastingEffect(Clone)"));
        effect.RemoveSkillCharge();
        Play.Wait(Program.Frame);
        Assert.Equal(0, Count("LastingEffect(Clone)"));
        effect.EnergyFull();
        // A second EnergyFull does not add a second lasting effect either.
        effect.EnergyFull();
        Play.Wait(Program.Frame);
        Assert.Equal(1, Count("LastingEffect(Clone)"));
        effect.RemoveenergyCharge();
        Play.Wait(1.1f);
        // Both effects are gone 1.1 s after removal.
        Assert.Equal(0, Count("LastingEffect(Clone)"));
        Assert.Equal(0, Count("SkillEffect(Clone)"));
    }

    static Attack ShotAt(float radius)
    {
        // All three shots lie on the same 126-degree ray, so only their distance from the base
        // differs.
        double angle = 126 * Math.PI / 180;
        return Play.Shot(radius * (float)Math.Cos(angle), radius * (float)Math.Sin(angle));
    }

    [Fact]
    public void ExplosionClearsTheShotsAroundTheBase()
    {
        PlayerPrefs.SetInt("ExplosionLevel", 1);
        Play.Load("Normal");
        SkillController skills = SkillController.Instance;
        Attack near = ShotAt(3.2f);
        Attack blasted = ShotAt(4.1f);
        Attack far = ShotAt(6f);
        skills.UpdateEnergy(45);
        int sounds = skills.GetComponent<AudioSource>().plays;

        skills.Exprosion();
        // Explosion takes 40 of the 45 energy, leaving 5, and plays its sound once.
        Assert.Equal(5, SkillController.energy);
        Assert.Equal(sounds + 1, skills.GetComponent<AudioSource>().plays);
        // The nearest shot leaves the spawner's list at once; the one at 4.1 units is destroyed
        // within a frame, while the one at 6 units survives.
        Assert.DoesNotContain(near, NormalSpawn.Instance.attacksList);
        Assert.Equal(1, Count("ExplosionSkill(Clone)"));
        Play.Wait(Program.Frame);
        Assert.True(near == null);
        Assert.True(blasted == null);
        Assert.DoesNotContain(blasted, NormalSpawn.Instance.attacksList);
        Assert.True(far != null);
    }

    [Fact]
    public void BulletTimeSlowsTimeAndEasesBack()
    {
        PlayerPrefs.SetInt("BulletTimeLevel", 1);
        Play.Load("Normal");
        SkillController skills = SkillController.Instance;
        skills.UpdateEnergy(30);
        skills.BulletTime();
        Assert.Equal(0, SkillController.energy);
        // Bullet time costs 30 and sets time scale to 0.05 with a fixed step of 0.001, which is
        // 0.02 × 0.05.
        Assert.Equal(0.05f, Time.timeScale);
        Assert.Equal(0.001f, Time.fixedDeltaTime, 5);
        Play.Wait(1f);
        Assert.InRange(Time.timeScale, 0.4f, 0.6f);
        Play.Wait(1.5f);
        // After 2.5 s both time scale and fixed step are back at 1 and 0.02.
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0.02f, Time.fixedDeltaTime, 5);

        // A second cast before the first one's reset still eases all the way back.
        skills.UpdateEnergy(30);
        skills.BulletTime();
        Play.Wait(4f);
        Assert.Equal(1f, Time.timeScale);

        // A pause during the ease-back holds time still.
        skills.UpdateEnergy(30);
        skills.BulletTime();
        Play.Wait(0.5f);
        // Pausing during the ease-back leaves time scale at 0 a second later.
        GameUIManager.Instance.PauseGame(true);
        Play.Wait(1f);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void ColourBlackTurnsEveryGuardAtTheTopLevel()
    {
        PlayerPrefs.SetInt("ColorBlackLevel", 5);
        Play.Load("Normal");
        SkillController skills = SkillController.Instance;
        foreach (GameObject guard in skills.defensers)
            guard.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
        skills.UpdateEnergy(20);
        skills.ColorBlack();
        // At level 5, ColorBlack costs all 20 energy.
        Assert.Equal(0, SkillController.energy);
        foreach (GameObject guard in skills.defensers)
            Assert.Equal(guard.GetComponent<Defenser>().colorBlack, guard.GetComponent<SpriteRenderer>().color);

        // With a guard broken, the ones that stand still turn.
        UnityEngine.Object.Destroy(skills.defensers[0]);
        Play.Wait(Program.Frame);
        foreach (GameObject guard in skills.defensers.Skip(1))
            guard.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
        skills.UpdateEnergy(20);
        skills.ColorBlack();
        foreach (GameObject guard in skills.defensers.Skip(1))
            Assert.Equal(guard.GetComponent<Defenser>().colorBlack, guard.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void GuardSizeUpgradesScaleTheGuardsAndTheirReach()
    {
        PlayerPrefs.SetInt("Defenser01SizeLevel", 2);
        PlayerPrefs.SetInt("Defenser03SizeLevel", 5);
        Play.Load("Normal");
        // Level 2 gives scale 1.16 and level 5 gives 1.4; both fit 1 + 0.08 × level, and the spare
        // group's guard scales the same way.
        Assert.Equal(1.16f, Play.Object("Defenser01").transform.localScale.x, 3);
        Assert.Equal(1.16f, Play.Object("DefenserAD01").transform.localScale.y, 3);
        Assert.Equal(1.4f, Play.Object("Defenser03").transform.localScale.x, 3);
        Assert.Equal(1f, Play.Object("Defenser02").transform.localScale.x, 3);

        // 1.5 units out from a guard's centre: beyond a plain guard's reach, within the largest's.
        Play.Shot(0f, 3.5f);
        Vector2 third = At(Play.Object("Defenser03"));
        // Scaling the guard's position by 1.75 puts this shot 3.5 units from the centre along the
        // guard's own direction.
        Play.Shot(third.x * 1.75f, third.y * 1.75f);
        Play.Wait(Program.Frame);
        // Only the shot near the enlarged guard scores, so the score is 001.
        Assert.Equal("001", Text("textGameScore"));
    }

    [Fact]
    public void PauseMenuAndDialogs()
    {
        Play.Load("Normal");
        GameUIManager ui = GameUIManager.Instance;
        ui.PauseGame(true);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(ui.menuPause.activeSelf);
        Assert.False(ui.gameUI.activeSelf);
        foreach (var dialog in new (Action<bool> open, GameObject shown)[]
            { (ui.PauseSetting, ui.pauseSetting), (ui.RestartWarning, ui.restartWarning), (ui.HomeWarning, ui.homeWarning) })
        {
            // Opening any of the three dialogs hides the pause buttons, and closing it shows them
            // again.
            dialog.open(true);
            Assert.True(dialog.shown.activeSelf);
            Assert.False(ui.pauseBtbUI.activeSelf);
            dialog.open(false);
            Assert.False(dialog.shown.activeSelf);
            Assert.True(ui.pauseBtbUI.activeSelf);
        }
        ui.PauseGame(false);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(ui.menuPause.activeSelf);
        Assert.True(ui.gameUI.activeSelf);

        GameManager game = GameManager.Instance;
        // GameManager's pause and resume set both the game state and the time scale.
        game.PauseGame();
        Assert.Equal(GameState.Pause, GameManager.gameState);
        Assert.Equal(0f, Time.timeScale);
        game.ResumeGame();
        Assert.Equal(GameState.Go, GameManager.gameState);
        Assert.Equal(1f, Time.timeScale);
        game.ButtonClick();
        // The click and power-up sounds are checked by reference against the clip last played.
        Assert.Same(game.buttonClickSound, game.GetComponent<AudioSource>().lastPlayed);
        game.ButtonPowerUp();
        Assert.Same(game.powerUpSound, game.GetComponent<AudioSource>().lastPlayed);
    }

    [Fact]
    public void SoundsPlayAndStopByName()
    {
        Play.Load("Normal");
        AudioManager audio = AudioManager.Instance;
        AudioSource coin = audio.soundDatas.First(s => s.name == "Coin02").audioSource;
        audio.PlaySound("Coin02");
        Assert.True(coin.isPlaying);
        // StopMusic also stops a sound that was started by PlaySound.
        audio.StopMusic("Coin02");
        Assert.False(coin.isPlaying);
        audio.PlayRandomPitchSound("Coin02");
        Assert.InRange(coin.pitch, 0.7f, 1.2f);
        // PlaySound and PlayRandomPitchSound each count as one play, and the random pitch falls
        // between 0.7 and 1.2.
        Assert.Equal(2, coin.plays);
        // An unknown name plays nothing and prints a not-found message that includes the name.
        Assert.Contains("SoundData:Nonot Found", Play.Output(() => audio.PlaySound("No")));
    }
}
