/*
 * Keeps a shared energy counter and spends it on three skills (an area blast, slow motion and a
 * colour change on defenders), and scales the defender skins. UpdateEnergy is the single path for
 * gaining or spending energy: it changes the static counter, redraws the fill images, adds or
 * removes the full-energy effect, then calls BtnControl to show, hide, enable or disable the skill
 * buttons. Each skill method first subtracts its cost through UpdateEnergy, then acts. Bullet time
 * sets a low time scale, Update eases it back to normal while bulletMotion is set, and a delayed
 * ResetTime clears that flag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkillController : MonoBehaviour
{

    // Our Instance
    private static SkillController _instance;

    /// <summary>
    /// Only the challenge value is checked; in challenge mode no energy image or skill button is
    /// touched by UpdateEnergy or BtnControl.
    /// </summary>
    public enum CurrentLevel { noraml = 0, hard = 1, challenge = 2};
    public CurrentLevel currentLevel;

    // Current Skill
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

    // Sound
    private AudioSource audioSource;

    // Base || Attack
    public GameObject gameBase;
    public LayerMask Attack;
    public GameObject attackDestoryEffect;
    public AudioClip[] attackDestorySound;

    // Bullet Motion
    private bool bulletMotion;
    // The factor by which slowMo should modify the game's normal timeScale and fixedDeltaTime.
    public float slowdownFactor = 0.05f;

    // Skin
    public GameObject[] defensers;
    public GameObject[] defensersAD;

    [Header("Energy Slider")]
    // Energy Slider
    public GameObject energyCircle;
    public Slider energySlider;
    /// <summary>
    /// Static, so it is shared by every instance and outlives a single object; Start sets it back
    /// to 0.
    /// </summary>
    public static int energy;
    public int maxEnergy = 50;
    public GameObject energyFull;
    private GameObject effect;

    [Space]
    // Button Controller
    [Header("Button Controller")]
    public Button btnExposion;
    public Button btnBulletTime;
    public Button btnColorBlack;
    protected float exposionEn;
    protected float bulletEn;
    protected float colorEn;

    // Effect
    private GameObject attackDestoryE;

    // AttackList
    private List<Attack> attacksList;

    // Property
    public static SkillController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SkillController>();
            }
            return _instance;
        }
    }

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();

        // 初始化energy
        energy = 0;
        // The clamp only bounds the slider value; energy itself is never clamped.
        energySlider.value = Mathf.Clamp(energy, 0, maxEnergy);


        // Get AttackList
        if (ScoreManager.Instance.currentScene.Equals(CurrentScene.normal))
        {
            // The spawner's own list object is kept, not a copy, so attacks removed in Exprosion
            // are also gone from the spawner's list.
            attacksList = NormalSpawn.Instance.attacksList;
        }
        else
        {
            attacksList = HardSpawn.Instance.attacksList;
        }
    }

    private void Update()
    {
        // A paused game (time scale 0) stays paused.
        if (bulletMotion && Time.timeScale > 0f)
        {
            // Each frame adds unscaledDeltaTime / bulletTime, so the rise takes about 0.95 ×
            // bulletTime real seconds from a 0.05 start; with bulletTime 2 it climbs 0.5 per
            // second and reaches 1 after about 1.9 s, where the clamp holds it.
            Time.timeScale += (1f / bulletTimeSkill.bulletTime) * Time.unscaledDeltaTime;
            Time.timeScale = Mathf.Clamp(Time.timeScale, 0f, 1f);
            // The physics step eases back with it, to 0.02 s at normal speed.
            Time.fixedDeltaTime = Time.timeScale * .02f;
        }
    }

    // Button Contol Function
    public void BtnControl()
    {
        if (!currentLevel.Equals(CurrentLevel.challenge))
        {
            // A skill at rank 0 has its button hidden; nothing in this class shows it again.
            if (bulletTimeSkill.levelRank == 0)
            {
                btnBulletTime.gameObject.SetActive(false);
            }

            if (explosionSKill.levelRank == 0)
            {
                btnExposion.gameObject.SetActive(false);
            }

            if (colorBlackSkill.levelRank == 0)
            {
                btnColorBlack.gameObject.SetActive(false);
            }

            // Bullet Time
            if (energy >= energyRequestBulletTime.energyRequest && bulletTimeSkill.levelRank != 0)
            {
                btnBulletTime.interactable = true;
            }
            else
            {
                btnBulletTime.interactable = false;
            }

            // Exposion
            if (energy >= energyRequestExplosion.energyRequest && explosionSKill.levelRank != 0)
            {
                btnExposion.interactable = true;
            }
            else
            {
                btnExposion.interactable = false;
            }

            // Color Black
            if (energy >= energyRequestsColorBlack.energyRequest && colorBlackSkill.levelRank != 0)
            {
                btnColorBlack.interactable = true;
            }
            else
            {
                btnColorBlack.interactable = false;
            }
        }

    }

    // Energy Update
    public void UpdateEnergy(int eng)
    {
        energy += eng;
        if (!currentLevel.Equals(CurrentLevel.challenge))
        {
            // Each image shows energy as a fraction of its own target: with energy 25 and
            // maxEnergy 50 the circle is at 0.5, and a button whose skill costs 20 gets 25 / 20 =
            // 1.25.
            energyCircle.GetComponent<Image>().fillAmount = (float)energy / maxEnergy;
            btnExposion.GetComponent<Image>().fillAmount = (float)energy / energyRequestExplosion.energyRequest;
            btnBulletTime.GetComponent<Image>().fillAmount = (float)energy / energyRequestBulletTime.energyRequest;
            btnColorBlack.GetComponent<Image>().fillAmount = (float)energy / energyRequestsColorBlack.energyRequest;
        }
        // The effect appears only when energy lands exactly on maxEnergy; any other value removes
        // one that exists. UpdateEnergy adds without limit, so EnergyCharge at energy 10 gives 60
        // and no effect.
        if (energy == maxEnergy)
        {
            effect = Instantiate(energyFull, energySlider.transform.position, Quaternion.identity);
            effect.transform.SetParent(energySlider.transform);
        }
        else
        {
            if (effect != null)
            {
                Destroy(effect);
            }
        }
        BtnControl();
    }

    // Exposion Skill
    public void Exprosion()
    {
        // No energy check is made here; the cost is taken as is, and the button's interactable
        // state from BtnControl decides whether the player can call this.
        UpdateEnergy(-energyRequestExplosion.energyRequest);
        BtnControl();
        // Button Effect
        btnExposion.GetComponent<SkillUIEffect>().ExplosionEffect();

        // Shake
        EZCameraShake.CameraShaker.Instance.ShakeOnce(2.5f, 1f, .2f, .4f);

        // Get all Attack
        Collider2D[] colliders = Physics2D.OverlapCircleAll(gameBase.transform.position, explosionSKill.explosionRadius, Attack);
        // Every collider on the Attack layer inside the radius around the base gets its own effect
        // and a coin-style random pitch sound, is taken out of the shared list, and is destroyed.
        foreach (Collider2D coli in colliders)
        {
            Instantiate(attackDestoryEffect, coli.transform.position, Quaternion.identity);
            audioSource.pitch = Random.Range(0.7f, 1.2f);
            int i = Random.Range(0, attackDestorySound.Length);
            audioSource.PlayOneShot(attackDestorySound[i]);

            // Attack DeleTe For List
            Attack attack = coli.gameObject.GetComponent<Attack>();
            // Removing before Destroy keeps the spawner's list from holding an object that is
            // about to be gone.
            attacksList.Remove(attack);

            Destroy(coli.gameObject);
        }

    }

    // Bullet Time
    public void BulletTime()
    {
        btnBulletTime.GetComponent<SkillUIEffect>().ExplosionEffect();
        UpdateEnergy(-energyRequestBulletTime.energyRequest);
        BtnControl();

        // With the default 0.05 the physics step becomes 0.05 × 0.02 = 0.001 s, so physics keeps
        // its number of steps per unit of game time.
        Time.timeScale = slowdownFactor;
        Time.fixedDeltaTime = Time.timeScale * .02f;

        bulletMotion = true;
        // A new cast replaces the reset that an earlier one left pending.
        CancelInvoke("ResetTime");
        // bulletMotion stays true until this runs; once Update has brought the time scale to 1 the
        // clamp keeps it there.
        Invoke("ResetTime", bulletTimeSkill.bulletTime);
    }
    private void ResetTime()
    {
        bulletMotion = false;
    }

    // Color black
    public void ColorBlack()
    {
        btnColorBlack.GetComponent<SkillUIEffect>().ExplosionEffect();
        UpdateEnergy(-energyRequestsColorBlack.energyRequest);
        BtnControl();

        // This local array hides the defensers field of skins; it holds only live objects tagged
        // Defenser.
        GameObject[] defensers = GameObject.FindGameObjectsWithTag("Defenser");

        foreach (GameObject defenser in defensers)
        {
            // The inner loop is run once per found defender: with 5 found and colorBlack 2,
            // defensers[1] and defensers[0] each receive SetColorBlack five times and the other
            // three none.
            for (int i = Mathf.Min(colorBlackSkill.colorBlack, defensers.Length);i > 0;i--)
            {
                defensers[i - 1].SendMessage("SetColorBlack");
            }
        }
    }
    /// <summary>
    /// Multiplies the current x and y scale of the five skin and ad-skin pairs by the matching
    /// skill's factor and keeps z; since it scales what is already there, calling it twice with 0.8
    /// leaves 0.64. Both arrays need at least five entries.
    /// </summary>
    public void SetDefenserSze()
    {
        // Set Defenser01 Size
        float defenserSize = defenserSize01Skill.defenserSize;
        Vector3 size = new Vector3(defensers[0].transform.localScale.x * defenserSize, defensers[0].transform.localScale.y * defenserSize,
            defensers[0].transform.localScale.z);
        defensers[0].transform.localScale = size;

        Vector3 sizeAD = new Vector3(defensersAD[0].transform.localScale.x * defenserSize, defensersAD[0].transform.localScale.y * defenserSize,
            defensersAD[0].transform.localScale.z);
        defensersAD[0].transform.localScale = sizeAD;

        // Set Defenser02 Size
        float defenserSize02 = defenserSize02Skill.defenserSize;
        Vector3 size02 = new Vector3(defensers[1].transform.localScale.x * defenserSize02, defensers[1].transform.localScale.y * defenserSize02,
            defensers[1].transform.localScale.z);
        defensers[1].transform.localScale = size02;

        Vector3 sizeAD02 = new Vector3(defensersAD[1].transform.localScale.x * defenserSize02, defensersAD[1].transform.localScale.y * defenserSize02,
            defensersAD[1].transform.localScale.z);
        defensersAD[1].transform.localScale = sizeAD02;

        // Set Defenser03 Size
        float defenserSize03 = defenserSize03Skill.defenserSize;
        Vector3 size03 = new Vector3(defensers[2].transform.localScale.x * defenserSize03, defensers[2].transform.localScale.y * defenserSize03,
            defensers[2].transform.localScale.z);
        defensers[2].transform.localScale = size03;

        Vector3 sizeAD03 = new Vector3(defensersAD[2].transform.localScale.x * defenserSize03, defensersAD[2].transform.localScale.y * defenserSize03,
            defensersAD[2].transform.localScale.z);
        defensersAD[2].transform.localScale = sizeAD03;

        // Set Defenser04 Size
        float defenserSize04 = defenserSize04Skill.defenserSize;
        Vector3 size04 = new Vector3(defensers[3].transform.localScale.x * defenserSize04, defensers[3].transform.localScale.y * defenserSize04,
            defensers[3].transform.localScale.z);
        defensers[3].transform.localScale = size04;

        Vector3 sizeAD04 = new Vector3(defensersAD[3].transform.localScale.x * defenserSize04, defensersAD[3].transform.localScale.y * defenserSize04,
            defensersAD[3].transform.localScale.z);
        defensersAD[3].transform.localScale = sizeAD04;

        // Set Defenser05 Size
        float defenserSize05 = defenserSize05Skill.defenserSize;
        Vector3 size05 = new Vector3(defensers[4].transform.localScale.x * defenserSize05, defensers[4].transform.localScale.y * defenserSize05,
            defensers[4].transform.localScale.z);
        defensers[4].transform.localScale = size05;

        Vector3 sizeAD05 = new Vector3(defensersAD[4].transform.localScale.x * defenserSize05, defensersAD[4].transform.localScale.y * defenserSize05,
            defensersAD[4].transform.localScale.z);
        defensersAD[4].transform.localScale = sizeAD05;
    }

    // energy Charge
    public void EnergyCharge()
    {
        // Adds a full maxEnergy on top of the current energy through the usual path, so the images
        // and buttons are redrawn.
        UpdateEnergy(maxEnergy);
    }
}
