/*
 * Controls the main menu. Start activates the Google Play Games platform, tries to sign in and
 * shows the saved high scores. Each Open method plays the click sound and uses DOTween to slide
 * one panel over 0.3 s: to local 0 to show it, or to an off-screen offset to hide it. Most Open
 * methods also toggle the main UI. LeadBoard repeats sign-in on demand before showing the
 * leaderboard.
 */
using DG.Tweening;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;

public class MainUIManager : MonoBehaviour
{
    private static MainUIManager _instance;

    public static MainUIManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MainUIManager>();
            }
            return _instance;
        }
    }

    [SerializeField] public GameObject mainUI;
    [SerializeField] public GameObject MenuLevel;
    [SerializeField] public GameObject MenuShop;
    [SerializeField] public GameObject MenuUpgrade;
    [SerializeField] public GameObject MenuSetting;
    [SerializeField] public GameObject MenuInfo;

    [SerializeField] public GameObject BaseUpgrade;
    [SerializeField] public GameObject SkillUpgrade;

    [SerializeField] public GameObject loginFailed;

    [Space]
    [Header("highScoreText")]
    [SerializeField] public Text normalHighScoreText;
    [SerializeField] public Text hardHighScoreText;
    [SerializeField] public Text challengeHighScoreText;
    // Start is called before the first frame update
    void Start()
    {
        // This must run before the Social.localUser calls so that Social is routed to Play Games.
        PlayGamesPlatform.Activate();

        // Success hides the login failure notice; failure only logs, so the notice keeps its scene
        // state.
        Social.localUser.Authenticate((bool sucess) =>
        {
            if (sucess)
            {
                Debug.Log("Successfully logged in");
                loginFailed.SetActive(false);
            }
            else
            {
                Debug.Log("Login failed for some reason");
            }
        });
        ShowHighScore();
    }

    public void OpenMenuLevel(bool open)
    {
        AudioManager.Instance.PlaySound("Button01");
        if (open) 
        {
            // The level panel slides to local X 0 in 0.3 s, and closing sends it back to X 1500.
            MenuLevel.transform.DOLocalMoveX(0, 0.3f)
            .SetEase(Ease.InOutCubic);
            // The main UI is hidden at once rather than after the tween finishes.
            mainUI.SetActive(false);

        }
        
        else 
        {
            MenuLevel.transform.DOLocalMoveX(1500, 0.3f)
            .SetEase(Ease.InOutCubic);
            mainUI.SetActive(true);
        } 
    }

    public void OpenMenuSetting(bool open)
    {
        AudioManager.Instance.PlaySound("Button01");
        if (open) 
        {
            MenuSetting.transform.DOLocalMoveY(0, 0.3f)
            .SetEase(Ease.InOutCubic);
            mainUI.SetActive(false);
        }
        else 
        {
            MenuSetting.transform.DOLocalMoveY(2500, 0.3f)
            .SetEase(Ease.InOutCubic);
            mainUI.SetActive(true);
        } 
    }

    

    public void OpenMenuUpgrade(bool open)
    {
        AudioManager.Instance.PlaySound("Button01");
        if (open) 
        {
            // Language strings are refreshed before the upgrade panel slides in, so a language
            // changed in settings already shows there.
            LangManager.Instance.CheckLang(); 
            MenuUpgrade.transform.DOLocalMoveX(0, 0.3f)
            .SetEase(Ease.InOutCubic);
            mainUI.SetActive(false);
        }
        
        else
        { 
            // The upgrade panel hides to the left at -1500, the opposite side from the level menu.
            MenuUpgrade.transform.DOLocalMoveX(-1500, 0.3f)
            .SetEase(Ease.InOutCubic);

            mainUI.SetActive(true);
        } 
    }

    public void OpenMenuShop(bool open)
    {
        AudioManager.Instance.PlaySound("Button01");
        if (open)
        {
            MenuShop.transform.DOLocalMoveY(0, 0.3f)
            .SetEase(Ease.InOutCubic);
            mainUI.SetActive(false);
        }
        else
        {
            // The shop hides downward at -2000, while settings hide upward at 2500.
            MenuShop.transform.DOLocalMoveY(-2000, 0.3f)
            .SetEase(Ease.InOutCubic);

            mainUI.SetActive(true);
        }
    }

    

    public void ChangeUpgradeMenu(bool open)
    {
        AudioManager.Instance.PlaySound("Button01");
        // True shows the skill page and pushes the base page out to -1500; false swaps them back.
        if (open)
        {
            BaseUpgrade.transform.DOLocalMoveX(-1500, 0.3f)
            .SetEase(Ease.InOutCubic);

            SkillUpgrade.transform.DOLocalMoveX(0, 0.3f)
            .SetEase(Ease.InOutCubic);
        }
        else
        {
            SkillUpgrade.transform.DOLocalMoveX(-1500, 0.3f)
            .SetEase(Ease.InOutCubic);

            BaseUpgrade.transform.DOLocalMoveX(0, 0.3f)
            .SetEase(Ease.InOutCubic);
        }
    }
    public void OpenMenuInfo(bool open)
    {
        AudioManager.Instance.PlaySound("Button01");
        // The Info and Setting panels trade places; mainUI is not touched here.
        if (open)
        {

            MenuInfo.transform.DOLocalMoveY(0, 0.3f)
            .SetEase(Ease.InOutCubic);

            MenuSetting.transform.DOLocalMoveY(2500, 0.3f)
            .SetEase(Ease.InOutCubic);
        }
        else
        {
            MenuInfo.transform.DOLocalMoveY(-2000, 0.3f)
            .SetEase(Ease.InOutCubic);

            MenuSetting.transform.DOLocalMoveY(0, 0.3f)
            .SetEase(Ease.InOutCubic);
        }
    }

    /// <summary>
    /// The sign-in callback toggles the failure notice, and opens the leaderboard once signed in.
    /// </summary>
    public void LeadBoard()
    {
        Social.localUser.Authenticate((bool sucess) =>
        {
            if (sucess)
            {
                Debug.Log("Successfully logged in");
                loginFailed.SetActive(false);
                Social.ShowLeaderboardUI();
            }
            else
            {
                Debug.Log("Login failed for some reason");
                loginFailed.SetActive(true);
            }
        });
    }

    public void ShowHighScore()
    {
        // Missing keys count as 0.
        int normalHighScore = PlayerPrefs.GetInt("NormalHighScore", 0);
        int hardHighScore = PlayerPrefs.GetInt("HardHighScore", 0);
        int challengeHighScore = PlayerPrefs.GetInt("ChallengeHighScore", 0);
        
        // The format "000" pads to at least three digits: 7 shows as "007", and 1234 stays "1234".
        normalHighScoreText.text = normalHighScore.ToString("000");
        hardHighScoreText.text = hardHighScore.ToString("000");
        challengeHighScoreText.text = challengeHighScore.ToString("000");
    }
}
