/*
 * Runs the round lifecycle. Start takes the active spawner's attack list by scene, and GameOver
 * stops spawning, shakes the camera and chain-destroys the attacks before OnResultMenu shows the
 * results. The static gameState is what the spawners check before spawning. Continue resumes a
 * lost round once per ad view, while challenge mode counts losses across sessions and plays an ad
 * on the third.
 */
using EZCameraShake;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private static GameManager _instance;

    /// <summary>
    /// This field is static, so it stays shared across scene loads until Start or the pause methods
    /// reassign it.
    /// </summary>
    public static GameState gameState;

    public static GameManager Instance
    {
        get
        {
            // Found lazily on first access; the getter returns null if no GameManager is in the
            // scene.
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameManager>();
            }
            return _instance;
        }
    }

    [SerializeField] public GameObject gameBase;
    private AudioSource audioSource;
    [SerializeField] public AudioClip buttonClickSound;
    [SerializeField] public AudioClip powerUpSound;

    [Space]
    [Header("GameOver")]
    private const float baseRadius = 10f;
    [SerializeField] public LayerMask Attack;
    [SerializeField] public GameObject attackDestoryEffect;
    [SerializeField] public AudioClip[] attackDestorySound;
    [SerializeField] public GameObject gameUI;
    [SerializeField] public GameObject menuResult;
    [SerializeField] public ScoreManager scoreManager;
    [SerializeField] public GameObject spawner;
    [SerializeField] public GameObject continueBtn;
    [SerializeField] public GameObject moneyBonusBtn;
    [SerializeField] public GameObject DefenseGroup;
    [SerializeField] public GameObject DefenseGroupAD;
    public bool watchAD = false;

    private int loseCount;

    GameObject attackDestoryE;
    /// <summary>
    /// This is the same list object as the active spawner's, so removing items here also removes
    /// them from the spawner's list.
    /// </summary>
    List<Attack> attacksList;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        gameState = GameState.Go;
        // Any scene other than normal, including challenge, takes the hard spawner's list.
        if (ScoreManager.Instance.currentScene == CurrentScene.normal)
        {
            attacksList = NormalSpawn.Instance.attacksList;
        }
        else
        {
            attacksList = HardSpawn.Instance.attacksList;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void GameOver()
    {
        gameState = GameState.Finish;
        // SendMessage calls StopSpawn on the spawner object, which cancels its pending
        // SpawnAttack.
        spawner.SendMessage("StopSpawn");
        CameraShaker.Instance.ShakeOnce(2.5f, 1f, 0.2f, 0.4f);
        DestoryAllAttack();
        // Results appear after 0.6 s, while the destroy chain below may still be running at 0.1 s
        // per attack.
        Invoke("OnResultMenu", 0.6f);

    }

    public void OnResultMenu()
    {
        gameUI.SetActive(false);
        menuResult.SetActive(true);
        scoreManager.SetResultMoney();

        // Outside challenge mode, the continue button is offered only until one continue has been
        // used.
        if (ScoreManager.Instance.currentScene != CurrentScene.challenge)
        {
            if (watchAD == false)
            {
                continueBtn.SetActive(true);
            }

            else
            {
                continueBtn.SetActive(false);
            }
        }

        else
        {
            // Example: a stored count of 2 becomes 3, so the ad is queued, and WatchInAd then
            // stores 0.
            loseCount = PlayerPrefs.GetInt("LoseCount", 0);
            loseCount++;
            PlayerPrefs.SetInt("LoseCount", loseCount );
            

            if (loseCount >= 3)
            {
                Invoke("WatchInAd", 1f);
            }
            else
            {
                return;
            }
        }
        
    }
    
    public void PauseGame()
    {
        // A time scale of 0 also holds Invoke-based calls, such as the spawners' SpawnAttack,
        // until play resumes.
        Time.timeScale = 0f;
        gameState = GameState.Pause;
    }

    public void ResumeGame()
    {
        Time.timeScale = 1f;
        gameState = GameState.Go;
    }

    public void ButtonClick()
    {
        // Pitch is drawn between 0.9 and 1.1 per click, and it stays set on the shared source for
        // later sounds.
        audioSource.pitch = Random.Range(0.9f, 1.1f);
        audioSource.PlayOneShot(buttonClickSound);
    }

    public void ButtonPowerUp()
    {
        audioSource.pitch = Random.Range(0.9f, 1.1f);
        audioSource.PlayOneShot(powerUpSound);
    }

    public void Continue()
    {
        gameState = GameState.Go;

        // Setting this hides the continue button on the next result menu, which limits a run to
        // one continue.
        watchAD = true;

        DefenseGroup.SetActive(false);
        DefenseGroupAD.SetActive(true);

        gameUI.SetActive(true);
        menuResult.SetActive(false);
        // Spawn timing is reset to its starting values before spawning restarts, so the difficulty
        // ramp begins again.
        spawner.SendMessage("SetSpawnTime");
        spawner.SendMessage("SpawnAttack");

    }

    public void WatchInAd()
    {
        AdManager.Instance.OnTapvideo();
        // Clearing the loss counter means the next ad needs three more challenge losses.
        PlayerPrefs.SetInt("LoseCount", 0);
    }

    protected void DestoryAllAttack()
    {
        // Each call removes one attack, newest first, and reschedules itself every 0.1 s until the
        // list is empty. For example, 5 attacks clear about 0.4 s after the first.
        if (attacksList.Count != 0)
        {
            Debug.Log(attacksList.Count);
            int lastAttack = attacksList.Count - 1;
            GameObject attack = attacksList[lastAttack].gameObject;

            // The tag picks the matching colored effect prefab loaded from Resources.
            switch (attack.transform.tag)
            {
                case "Red":
                    attackDestoryE = Resources.Load<GameObject>("Effect/AttackDestoryEffectR");
                    break;
                case "Yellow":
                    attackDestoryE = Resources.Load<GameObject>("Effect/AttackDestoryEffectY");
                    break;
                case "Green":
                    attackDestoryE = Resources.Load<GameObject>("Effect/AttackDestoryEffectG");
                    break;
                case "Blue":
                    attackDestoryE = Resources.Load<GameObject>("Effect/AttackDestoryEffectB");
                    break;
                case "Purple":
                    attackDestoryE = Resources.Load<GameObject>("Effect/AttackDestoryEffectP");
                    break;
            }

            Instantiate(attackDestoryE, attack.transform.position, Quaternion.identity);
            AudioManager.Instance.PlayRandomPitchSound("AttackDestory");
            Attack item = attack.gameObject.GetComponent<Attack>();
            attacksList.Remove(item);
            Destroy(attack.gameObject);
            Invoke("DestoryAllAttack", 0.1f);
        }

    }


}
