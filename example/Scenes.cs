/*
 * Builds each scene's object tree in code, wires the game's scripts to it, and registers the build
 * methods with SceneManager so they run when a scene loads. Each build follows the same order: it
 * creates objects with Make and Add, assigns the references the scene is known to hold, fills data
 * fields from JSON with Load, and only then calls Blanks. Blanks gives each still-empty public or
 * serialized reference a placeholder object, so it fills only what the explicit wiring left.
 * Prefabs are registered with Resources under path names as the game scene is built, and the layer
 * collision rules are set once for all scenes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using EZCameraShake;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes in code from the real classes, setting each field as the scene would,
/// and registers them in build order: Main 0, Normal 1, Hard 2, Challenge 3.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Layer numbers. AttackLayer becomes the layer mask 1 &lt;&lt; 8 = 256, which SkillController
    /// and GameManager receive.
    /// </summary>
    public const int AttackLayer = 8;
    public const int BlastLayer = 9;

    /// <summary>
    /// Each name becomes one SoundData whose AudioClip carries the same name.
    /// </summary>
    static readonly string[] soundNames = { "Button01", "PowerUp", "AttackDestory", "Coin02" };

    public static void Register()
    {
        SceneManager.RegisterScene("Main", BuildMain);
        // The build methods are lambdas, so each scene is built fresh every time it loads, not
        // once at registration.
        SceneManager.RegisterScene("Normal", () => BuildGame(CurrentScene.normal));
        SceneManager.RegisterScene("Hard", () => BuildGame(CurrentScene.hard));
        SceneManager.RegisterScene("Challenge", () => BuildGame(CurrentScene.challenge));
        // The blast meets only the shots.
        Physics2D.IgnoreLayerCollision(BlastLayer, 0);
        // A layer set to ignore itself keeps blasts from hitting one another.
        Physics2D.IgnoreLayerCollision(BlastLayer, BlastLayer);
    }

    static void BuildMain()
    {
        Camera();
        Sounds();
        Transform canvas = Make("Canvas").transform;
        GameObject mainUI = Make("mainUI", canvas);
        // The menus sit off screen around the main UI. The level menu is at x 1500 and the upgrade
        // menu at x -1500. The skill page is at a further -1500 inside the upgrade menu, which
        // puts it at -3000 from the canvas.
        GameObject menuLevel = Make("MenuLevel", canvas, 1500f);
        GameObject hardLevel = Make("hardLevel", menuLevel.transform);
        GameObject challengeLevel = Make("challengeLevel", menuLevel.transform);
        GameObject menuUpgrade = Make("MenuUpgrade", canvas, -1500f);
        GameObject baseUpgrade = Make("BaseUpgrade", menuUpgrade.transform);
        GameObject skillUpgrade = Make("SkillUpgrade", menuUpgrade.transform, -1500f);
        // The upgrade tips start hidden; FirstPlayManager shows them for the first two plays.
        GameObject upgradeMenuTips = Hidden(Make("upgradeMenuTips", mainUI.transform));
        GameObject upgradeTips = Hidden(Make("upgradeTips", baseUpgrade.transform));
        GameObject upgradeTips2 = Hidden(Make("upgradeTips2", skillUpgrade.transform));

        SkillManager skillManager = Add<SkillManager>("SkillManager");
        // SkillManager's data fields are filled from the JSON file before any other wiring, so its
        // upgrade levels exist as soon as the scene is built.
        Load(skillManager, "Upgrades.json");
        SkillUIManager skillUIManager = Add<SkillUIManager>("SkillUIManager");
        skillManager.skillUIManager = skillUIManager;
        skillUIManager.skillManager = skillManager;
        skillUIManager.textMoney = Add<Text>("textMoney", menuUpgrade.transform);
        // The first call puts only fields whose names contain one of these fragments under
        // SkillUpgrade. A fragment without its first letter matches either case, so "xplosion"
        // matches both "Explosion" and "explosion". The second, unfiltered call then gives every
        // other empty field a blank under BaseUpgrade. Swapping the two calls would put all the
        // blanks under BaseUpgrade.
        Blanks(skillUIManager, skillUpgrade.transform, n => new[] { "xplosion", "xEnergy", "ullet", "BT", "TEnergy", "olorBlack", "CB", "BEnergy" }.Any(n.Contains));
        Blanks(skillUIManager, baseUpgrade.transform);

        LangManager langManager = Add<LangManager>("LangManager");
        Load(langManager, "Lang.json");
        langManager.normalText = Add<Text>("normalText", menuLevel.transform);
        langManager.hardText = Add<Text>("hardText", hardLevel.transform);
        langManager.hardDescriptionText = Add<Text>("hardDescriptionText", hardLevel.transform);
        langManager.challengeText = Add<Text>("challengeText", challengeLevel.transform);
        langManager.challengeDescriptionText = Add<Text>("challengeDescriptionText", challengeLevel.transform);
        langManager.upgradeMenuText = Add<Text>("upgradeMenuText", upgradeMenuTips.transform);
        langManager.upgradeBaseMenuText = Add<Text>("upgradeBaseMenuText", upgradeTips.transform);
        langManager.upgradeSkillMenuText = Add<Text>("upgradeSkillMenuText", upgradeTips2.transform);

        MainUIManager mainUIManager = Add<MainUIManager>("MainUIManager");
        mainUIManager.mainUI = mainUI;
        mainUIManager.MenuLevel = menuLevel;
        mainUIManager.MenuUpgrade = menuUpgrade;
        mainUIManager.MenuShop = Make("MenuShop", canvas, 0f, -2000f);
        mainUIManager.MenuInfo = Make("MenuInfo", canvas, 0f, -2000f);
        mainUIManager.BaseUpgrade = baseUpgrade;
        mainUIManager.SkillUpgrade = skillUpgrade;
        mainUIManager.hardHighScoreText = Add<Text>("hardHighScoreText", hardLevel.transform);
        mainUIManager.challengeHighScoreText = Add<Text>("challengeHighScoreText", challengeLevel.transform);

        // The settings panel holds the MenuSetting script.
        MenuSetting menuSetting = Settings(canvas, null);
        // The settings panel is moved after it is made, at y 2500 above the main UI.
        menuSetting.transform.localPosition = new Vector3(0f, 2500f);
        mainUIManager.MenuSetting = menuSetting.gameObject;
        // These calls come after the explicit Text assignments above, so only the references still
        // unset get blanks.
        Blanks(langManager, menuSetting.transform);
        Blanks(mainUIManager, menuLevel.transform);

        FirstPlayManager firstPlayManager = Add<FirstPlayManager>("FirstPlayManager");
        firstPlayManager.hardLevel = hardLevel;
        firstPlayManager.challengeLevel = challengeLevel;
        firstPlayManager.upgradeMenuTips = upgradeMenuTips;
        firstPlayManager.upgradeTips = upgradeTips;
        firstPlayManager.upgradeTips2 = upgradeTips2;
        Blanks(firstPlayManager, canvas);

        Add<SceneController>("SceneController");
    }

    static void BuildGame(CurrentScene mode)
    {
        // Only the game scenes have a CameraShaker on the camera; Main's camera has none.
        Camera().AddComponent<CameraShaker>();
        Sounds();
        Add<AdManager>("AdManager");

        GameObject attack = Make("Attack");
        attack.layer = AttackLayer;
        attack.AddComponent<SpriteRenderer>();
        attack.AddComponent<CircleCollider2D>().radius = 0.25f;
        // Paint sets the six colour fields by name. The attack also moves at speed 2 and has a
        // 0.25 collider, so it is a small moving target.
        Paint(attack.AddComponent<Attack>()).attackSpeed = 2f;
        // The Attack object is registered as the resource at "Attack/Attack", so it can be loaded
        // by that path.
        Resources.Register("Attack/Attack", attack);
        // One destroy effect is registered for each colour suffix: R, Y, G, B and P.
        foreach (string c in new[] { "R", "Y", "G", "B", "P" })
            Effect("AttackDestoryEffect" + c, true);
        GameObject blast = Effect("ExplosionSkill", true);
        blast.layer = BlastLayer;
        // The blast's 4-unit collider is on BlastLayer, so under the rules in Register it hits
        // only objects on other layers except the default one.
        blast.AddComponent<CircleCollider2D>().radius = 4f;
        blast.AddComponent<AudioSource>();
        blast.AddComponent<ExplosionSkill>();
        GameObject effect = Effect("SkillEffect", true);
        // Passing false gives this effect no ParticleSystem.
        GameObject lastingEffect = Effect("LastingEffect", false);

        Transform canvas = Make("Canvas").transform;
        GameObject gameUI = Make("GameUI", canvas);
        GameObject menuResult = Make("MenuResult", canvas);
        GameObject menuPause = Make("MenuPause", canvas);
        GameObject pauseSetting = Make("pauseSetting", menuPause.transform);
        GameObject tipGroup = Make("tipGroup", gameUI.transform);

        // The guards ring the base at 2 units; a shot meets one before it reaches the base's collider.
        GameObject gameBase = Make("Base");
        gameBase.tag = "Base";
        gameBase.AddComponent<CircleCollider2D>().radius = 0.5f;
        gameBase.AddComponent<BaseController>();
        // Two groups of five guards each. The AD group is hidden at the end of the build.
        GameObject[] defensers = Guards(Make("DefenseGroup", gameBase.transform), "Defenser");
        GameObject[] defensersAD = Guards(Make("DefenseGroupAD", gameBase.transform), "DefenserAD");
        Make("AttackTarget");

        // Hard and Challenge both use HardSpawn; only Normal uses NormalSpawn.
        GameObject spawner = Make(mode == CurrentScene.normal ? "NormalSpawn" : "HardSpawn");
        // There are eight points on a circle of radius 8, every 45 degrees. For example, i = 0
        // gives (8, 0), i = 1 gives about (5.66, 5.66) and i = 2 gives about (0, 8).
        GameObject[] points = Enumerable.Range(0, 8).Select(i => Make("SpawnPoint" + i, spawner.transform,
            8f * (float)Math.Cos(i * Math.PI / 4), 8f * (float)Math.Sin(i * Math.PI / 4))).ToArray();
        if (mode == CurrentScene.normal)
            spawner.AddComponent<NormalSpawn>().spawnPoint = points;
        else
            spawner.AddComponent<HardSpawn>().spawnPoint = points;

        ScoreManager scoreManager = Add<ScoreManager>("ScoreManager");
        scoreManager.gameObject.AddComponent<AudioSource>();
        scoreManager.currentScene = mode;
        scoreManager.textGameScore = Add<Text>("textGameScore", gameUI.transform);
        scoreManager.textGameHighScore = Add<Text>("textGameHighScore", gameUI.transform);
        Blanks(scoreManager, menuResult.transform);

        SkillController skillController = Add<SkillController>("SkillController");
        skillController.gameObject.AddComponent<AudioSource>();
        // The mode is cast by its number: normal 0, hard 1, challenge 2.
        skillController.currentLevel = (SkillController.CurrentLevel)mode;
        skillController.gameBase = gameBase;
        skillController.Attack = 1 << AttackLayer;
        skillController.attackDestoryEffect = effect;
        skillController.defensers = defensers;
        skillController.defensersAD = defensersAD;
        // The energy circle and the skill buttons start empty, as a round starts with no energy.
        Image energyCircle = Add<Image>("energyCircle", gameUI.transform);
        energyCircle.fillAmount = 0f;
        skillController.energyCircle = energyCircle.gameObject;
        skillController.energyFull = lastingEffect;
        foreach (string name in new[] { "btnExposion", "btnBulletTime", "btnColorBlack" })
        {
            Button button = Add<Button>(name, gameUI.transform);
            button.gameObject.AddComponent<Image>().fillAmount = 0f;
            SkillUIEffect buttonEffect = button.gameObject.AddComponent<SkillUIEffect>();
            buttonEffect.gameBase = gameBase;
            // Only the explosion button uses the blast prefab; the other two buttons use the
            // shared SkillEffect.
            buttonEffect.explosionEffect = name == "btnExposion" ? blast : effect;
            buttonEffect.ringEffect = effect;
            buttonEffect.skillCharge = lastingEffect;
            buttonEffect.energyFullEffect = lastingEffect;
            // The button goes into the SkillController field named exactly like it. If a name has
            // no such field, GetField returns null and this line throws.
            typeof(SkillController).GetField(name).SetValue(skillController, button);
            // Challenge runs without skill buttons.
            button.gameObject.SetActive(mode != CurrentScene.challenge);
        }
        // Blanks comes after the buttons and the energy circle are set, so these references are
        // kept.
        Blanks(skillController, gameUI.transform);

        SkillManager skillManager = Add<SkillManager>("SkillManager");
        Load(skillManager, "Upgrades.json");
        skillManager.skillController = skillController;
        skillManager.scoreManager = scoreManager;
        skillManager.currentLevel = (SkillManager.CurrentLevel)mode;

        GameManager gameManager = Add<GameManager>("GameManager");
        gameManager.gameObject.AddComponent<AudioSource>();
        gameManager.gameBase = gameBase;
        gameManager.Attack = 1 << AttackLayer;
        gameManager.attackDestoryEffect = effect;
        gameManager.gameUI = gameUI;
        gameManager.menuResult = menuResult;
        gameManager.scoreManager = scoreManager;
        gameManager.spawner = spawner;
        // The guard groups are found through the first guard's parent, which is the group object
        // that Guards filled.
        gameManager.DefenseGroup = defensers[0].transform.parent.gameObject;
        gameManager.DefenseGroupAD = defensersAD[0].transform.parent.gameObject;
        Blanks(gameManager, menuResult.transform);

        GameUIManager gameUIManager = Add<GameUIManager>("GameUIManager");
        // Only the JSON properties that name GameUIManager fields are read; Load needs a public
        // field for every property in the file.
        Load(gameUIManager, "Lang.json");
        gameUIManager.menuPause = menuPause;
        gameUIManager.gameUI = gameUI;
        gameUIManager.pauseBtbUI = Make("pauseBtbUI", menuPause.transform);
        gameUIManager.pauseSetting = pauseSetting;
        gameUIManager.restartWarning = Make("restartWarning", menuPause.transform);
        gameUIManager.homeWarning = Make("homeWarning", menuPause.transform);
        gameUIManager.warningRestartText = Add<Text>("warningRestartText", gameUIManager.restartWarning.transform);
        gameUIManager.warningHomeText = Add<Text>("warningHomeText", gameUIManager.homeWarning.transform);
        gameUIManager.swipeText = Add<Text>("swipeText", tipGroup.transform);
        gameUIManager.toControlText = Add<Text>("toControlText", tipGroup.transform);
        // The same object serves as both pauseSetting and menuSetting.
        gameUIManager.menuSetting = pauseSetting;
        Blanks(gameUIManager, menuResult.transform);

        FirstPlayManager firstPlayManager = Add<FirstPlayManager>("FirstPlayManager");
        firstPlayManager.tipGroup = tipGroup;
        firstPlayManager.fingerTips = Make("fingerTips", tipGroup.transform);
        Blanks(firstPlayManager, canvas);

        Add<SceneController>("SceneController");
        // The MenuSetting object stands at the root, but its controls go under pauseSetting, so
        // they hide and show with the pause menu.
        Settings(null, pauseSetting.transform);

        // The menus that open later start hidden, as does the guard group that an ad brings.
        foreach (GameObject hidden in new[] { menuResult, menuPause, pauseSetting, gameManager.continueBtn,
            gameUIManager.restartWarning, gameUIManager.homeWarning, gameManager.DefenseGroupAD })
            hidden.SetActive(false);
        // The first-play tips belong to Normal.
        tipGroup.SetActive(mode == CurrentScene.normal);
    }

    static GameObject Camera()
    {
        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        // The camera stands at z -10, in front of the z-0 plane where everything else is built.
        camera.transform.localPosition = new Vector3(0f, 0f, -10f);
        camera.AddComponent<UnityEngine.Camera>();
        return camera;
    }

    static void Sounds()
    {
        Add<AudioManager>("AudioManager").soundDatas = soundNames.Select(n => new SoundData { name = n, clip = new AudioClip { name = n } }).ToArray();
    }

    static MenuSetting Settings(Transform parent, Transform controls)
    {
        MenuSetting menuSetting = Add<MenuSetting>("MenuSetting", parent);
        menuSetting.audioMixer = new AudioMixer { name = "AudioMixer" };
        Blanks(menuSetting, controls ?? menuSetting.transform);
        return menuSetting;
    }

    /// <summary>
    /// Five guards are placed at 72-degree steps starting at the top. i = 0 is at 90 degrees, (0,
    /// 2), and i = 1 is at 162 degrees, about (-1.90, 0.62). They are named name01 to name05.
    /// </summary>
    static GameObject[] Guards(GameObject group, string name)
    {
        GameObject[] guards = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            double angle = (90 + 72 * i) * Math.PI / 180;
            guards[i] = Make(name + "0" + (i + 1), group.transform, 2f * (float)Math.Cos(angle), 2f * (float)Math.Sin(angle));
            guards[i].tag = "Defenser";
            guards[i].AddComponent<SpriteRenderer>();
            guards[i].AddComponent<PolygonCollider2D>().radius = 1f;
            guards[i].AddComponent<Rigidbody2D>().isKinematic = true;
            guards[i].AddComponent<AudioSource>();
            // The guard's remaining references get blanks at the scene root, because parent is
            // null.
            Blanks(Paint(guards[i].AddComponent<Defenser>()), null);
        }
        return guards;
    }

    /// <summary>
    /// A blank effect prefab; a passing one removes itself after a second.
    /// </summary>
    static GameObject Effect(string name, bool passing)
    {
        GameObject effect = Make(name);
        if (passing)
            effect.AddComponent<ParticleSystem>();
        // Every effect, passing or not, can be loaded by "Effect/" plus its name.
        Resources.Register("Effect/" + name, effect);
        return effect;
    }

    static T Paint<T>(T script)
    {
        // The fields are looked up on the static type T, so T must have all six public fields; a
        // missing one gives a null FieldInfo and throws.
        foreach (var color in new[] { ("colorBlack", new Color(0.1f, 0.1f, 0.1f)), ("colorRed", new Color(0.9f, 0.2f, 0.2f)),
            ("colorYellow", new Color(1f, 0.85f, 0.2f)), ("colorGreen", new Color(0.2f, 0.8f, 0.3f)),
            ("colorBlue", new Color(0.2f, 0.5f, 1f)), ("colorPurple", new Color(0.6f, 0.3f, 0.9f)) })
            typeof(T).GetField(color.Item1).SetValue(script, color.Item2);
        return script;
    }

    static GameObject Make(string name, Transform parent = null, float x = 0f, float y = 0f)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        // The position is local, so x and y are relative to the parent. With no parent they are
        // relative to the scene root.
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Fills each reference of the script that the scene has not set, and whose name passes the
    /// filter, with a blank object named after its field, under parent: an array of GameObjects gets
    /// five hidden ones, an array of AudioClips one.
    /// </summary>
    static void Blanks(Component script, Transform parent, Func<string, bool> filter = null)
    {
        // Non-public fields are read as well, but the check below keeps only public fields and
        // those marked SerializeField.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            Type type = field.FieldType;
            object value = field.GetValue(script);
            if (!(field.IsPublic || field.IsDefined(typeof(SerializeField))) || (filter != null && !filter(field.Name))
                || (type.IsArray ? ((Array)value).Length > 0 : value != null))
                continue;
            if (type == typeof(GameObject[]))
                field.SetValue(script, Enumerable.Range(0, 5).Select(i => Hidden(Make(field.Name + i, parent))).ToArray());
            else if (type == typeof(AudioClip[]))
                field.SetValue(script, new[] { new AudioClip { name = field.Name } });
            else if (type == typeof(AudioClip))
                field.SetValue(script, new AudioClip { name = field.Name });
            else if (type == typeof(GameObject))
                field.SetValue(script, Make(field.Name, parent));
            else if (type == typeof(Button))
                field.SetValue(script, Add<Image>(field.Name, parent).gameObject.AddComponent<Button>());
            else if (type == typeof(Text) || type == typeof(Toggle) || type == typeof(Slider) || type == typeof(Image))
                field.SetValue(script, Make(field.Name, parent).AddComponent(type));
        }
    }

    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Reads a data file of src/Data into the script's fields of the same names.
    /// </summary>
    static void Load(object script, string file)
    {
        // IncludeFields lets System.Text.Json fill public fields, which it skips by default. The
        // data classes, such as SkillData, hold their values in fields.
        JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        using (JsonDocument data = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", file))))
        {
            foreach (JsonProperty property in data.RootElement.EnumerateObject())
            {
                // Each top-level JSON property must match a public field of the script exactly;
                // otherwise field is null and SetValue throws.
                FieldInfo field = script.GetType().GetField(property.Name);
                field.SetValue(script, property.Value.Deserialize(field.FieldType, options));
            }
        }
    }
}
