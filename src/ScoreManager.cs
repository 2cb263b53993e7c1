using UnityEngine;
using UnityEngine.UI;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Keeps the run's score, the high score for the current difficulty and the coin award. The score,
/// high score and money multiplier are static, so every instance shares them.
/// </summary>
public class ScoreManager : MonoBehaviour
{

    // Our Instance
    private static ScoreManager _instance;

    // Current Skill
    public MoneyBonus moneyBonusSkill;
    public CurrentScene currentScene;
    private float levelBonus;

    // Score
    protected static int score;
    protected static int highScore;
    protected float getMoney;
    protected static float moneySkill;
    protected float playerMoney;
    private float moneyGet;
    private float moneyCount;

    // Text for Scores
    [Header("Text")]
    public Text textGameScore;
    public Text textResultScore;
    public Text textGameHighScore;
    public Text textResultHighScore;
    public Text textMoney;
    public Text textMoneySkill;
    public Text textPlayerMoney;
    public Text textLevelBonus;

    [Space]
    // Audio Source
    private AudioSource audioSource;
    public AudioClip[] coinSound;

    // Property
    public static ScoreManager Instance
    {
        get
        {
            if (_instance == null)
            {
                // Looked up lazily on first access; stays null if the scene has no ScoreManager.
                _instance = FindObjectOfType<ScoreManager>();
            }
            return _instance;
        }
    }

    private void Start()
    {
        // Google Play游戏登入
        AuthenticateUser();

        // 遊戲Point初始化
        score = 0;
        getMoney = 0;
        // "000" pads to at least three digits, so 7 shows as "007"; larger values are not cut.
        textGameScore.text = score.ToString("000");

        getMoney = 0;

        // 遊戲HighScore初始化
        if (currentScene.Equals(CurrentScene.normal))
        {
            // Normal adds no multiplier, so its bonus label is hidden.
            levelBonus = 1f;
            highScore = PlayerPrefs.GetInt("NormalHighScore", 0);
            textLevelBonus.gameObject.SetActive(false);
        }
        else if (currentScene.Equals(CurrentScene.hard))
        {
            levelBonus = 1.5f;
            highScore = PlayerPrefs.GetInt("HardHighScore", 0);
        }
        else if (currentScene.Equals(CurrentScene.challenge))
        {
            levelBonus = 2f;
            highScore = PlayerPrefs.GetInt("ChallengeHighScore", 0);
        }
        textGameHighScore.text = highScore.ToString("000");
        textResultHighScore.text = highScore.ToString("000");

        // 獲得玩家金幣
        playerMoney = PlayerPrefs.GetFloat("Money", 0);
        textPlayerMoney.text = playerMoney.ToString("000");

        // Set AudioSource
        audioSource = GetComponent<AudioSource>();
    }

    // Google Login
    private void AuthenticateUser()
    {
        PlayGamesPlatform.Activate();

        Social.localUser.Authenticate(
            (bool success) =>
            {
                if (success)
                {
                    Debug.Log("You've successfully logged in");
                }

                else
                {
                    Debug.Log("Login failed for some reason");
                }
            }
        );
    }

    public void UpdateScore()
    {
        // Update Point
        score++;
        getMoney++;
        textGameScore.text = score.ToString("000");
        textResultScore.text = score.ToString("000");

        // Update High Score
        if (score >= highScore)
        {
            Debug.Log("New!");
            highScore = score;
            if (currentScene.Equals(CurrentScene.normal))
            {
                PlayerPrefs.SetInt("NormalHighScore", highScore);
                PlayerPrefs.Save();
            }
            else if (currentScene.Equals(CurrentScene.hard))
            {
                PlayerPrefs.SetInt("HardHighScore", highScore);
                PlayerPrefs.Save();
            }
            else if (currentScene.Equals(CurrentScene.challenge))
            {
                 PlayerPrefs.SetInt("ChallengeHighScore", highScore);
                 PlayerPrefs.Save();
            }

            // Over write to Ladder Cloud
            if (Social.localUser.authenticated) // Check if user's authenticated from Google Play Games Service
            {
                if (currentScene.Equals(CurrentScene.normal))
                {
                     Social.ReportScore(highScore, "YOUR_NORMAL_LEADERBOARD_ID", (bool success) =>
                     {
                     });
                }
                else if (currentScene.Equals(CurrentScene.hard))
                {
				    Social.ReportScore(highScore, "YOUR_HARD_LEADERBOARD_ID", (bool success) =>
				    {
				    });
                }
                else if (currentScene.Equals(CurrentScene.challenge))
                {
				    Social.ReportScore(highScore, "YOUR_CHALLENGE_LEADERBOARD_ID", (bool success) =>
				    {
				    });
                }
            }
        }

    }

    // Result SCreen show
    public void SetResultMoney()
    {
        moneySkill = moneyBonusSkill.moneyBonus;
        // "x" is a literal in the custom format, so 1.5 shows as "x1.5".
        textMoneySkill.text = moneySkill.ToString("x0.0");
        textLevelBonus.text = levelBonus.ToString("x0.0");

        // Rounded up to whole coins: 7 points × 1.0 skill × 1.5 hard = 10.5, giving 11.
        moneyGet = Mathf.Ceil(getMoney * moneySkill * levelBonus);
        // The new total is saved before the count-up starts, so the coins are kept even if the
        // animation never finishes. After a continue the count-up goes on from moneyCount, whose
        // coins are already in playerMoney, so only the rest is added.
        PlayerPrefs.SetFloat("Money", moneyGet - moneyCount + playerMoney);
        PlayerPrefs.Save();

        Invoke("GetMoneyEffect", 1.5f);
    }

    // Get Money Animation;
    private void GetMoneyEffect()
    {
        // Adds one coin per call, every 0.03 s of scaled time, until moneyCount reaches moneyGet.
        // 11 coins take about 0.33 s before the wallet text refreshes.
        if (moneyCount < moneyGet)
        {
            moneyCount++;
            textMoney.text = moneyCount.ToString("000");

            audioSource.pitch = Random.Range(0.7f, 1.2f);
            int i = Random.Range(0, coinSound.Length);
            audioSource.PlayOneShot(coinSound[i]);

            Invoke("GetMoneyEffect", 0.03f);
        }
        else {
            Invoke("GetPlayerMoneyEffect", 0.1f);
        }
    }

    // Score Reset
    public void ScoreReset()
    {
        // Clears only the local high scores. The saved coins and any reported leaderboard scores
        // are left as they are.
        PlayerPrefs.SetInt("NormalHighScore", 0);
        PlayerPrefs.SetInt("HardHighScore", 0);
        PlayerPrefs.SetInt("ChallengeHighScore", 0);
        PlayerPrefs.Save();
    }

    // Get Player Money Animation;
    public void GetPlayerMoneyEffect()
    {
        AudioManager.Instance.PlaySound("Coin02");
        // Reads the wallet back from PlayerPrefs, so it shows the total saved in SetResultMoney.
        playerMoney = PlayerPrefs.GetFloat("Money", 0);
        textPlayerMoney.text = playerMoney.ToString("000");
    }

    // Money Bonus By Ad
    public void MoneyBonus() // X1.5 bonus
    {
        GameManager.Instance.watchAD = true;
        // Rounds up again: 11 coins become ceil(16.5) = 17. The count continues from the current
        // moneyCount.
        // The bonus coins are saved at once, as SetResultMoney saves the award.
        PlayerPrefs.SetFloat("Money", PlayerPrefs.GetFloat("Money", 0) - moneyGet + Mathf.Ceil(moneyGet * 1.5f));
        PlayerPrefs.Save();
        moneyGet = Mathf.Ceil(moneyGet * 1.5f);
        // A count-up still pending or running gives way to this one, so only one adds the coins.
        CancelInvoke("GetMoneyEffect");
        GetMoneyEffect();
    }
}
