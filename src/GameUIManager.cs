/*
 * Drives the in-game pause overlays and fills localized labels. Start calls CheckLang, which reads
 * the saved language and copies that language's strings from langDatas into fields. ChangeText
 * then writes every field into its Text component. Each pause helper plays the click sound and
 * swaps one panel with the pause buttons, so the buttons and that panel are never shown together.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameUIManager : MonoBehaviour
{
    private static GameUIManager _instance;

    public static GameUIManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameUIManager>();
            }
            return _instance;
        }
    }

    [Space]
    [Header("Menu")]
    [SerializeField] public GameObject menuPause;
    [SerializeField] public GameObject gameUI;
    [SerializeField] public GameObject pauseBtbUI;

    [SerializeField] public GameObject menuSetting;

    [SerializeField] public GameObject restartWarning;
    [SerializeField] public GameObject pauseSetting;
    [SerializeField] public GameObject homeWarning;

    [Space]
    [Header("Pause")]
    [SerializeField] public Text warningHomeText;
    [SerializeField] public Text warningRestartText;
    protected string warningHome;
    protected string warningRestart;

    [Space]
    [Header("Result")]
    [SerializeField] public Text scoreText;
    [SerializeField] public Text highScoreText;
    [SerializeField] public Text moneyGetText;
    [SerializeField] public Text playerCoinsText;
    [SerializeField] public Text iscontinueText;
    protected string score;
    protected string highScore;
    protected string moneyGet;
    protected string playerCoins;
    protected string iscontinue;

    [Space]
    [Header("Tutorial")]
    [SerializeField] public Text swipeText;
    [SerializeField] public Text toControlText;
    protected string swipe;
    protected string toControl;

    [Space]
    [Header("LangData")]
    [SerializeField] public LangData[] langDatas;
    private string playerLang;

    // Start is called before the first frame update
    void Start()
    {
        CheckLang();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PauseGame(bool open)
    {
        AudioManager.Instance.PlaySound("Button01");
        // Only the time scale and the panels change here; GameManager.gameState is left as it is.
        if (open) 
        {
            Time.timeScale = 0f;
            menuPause.SetActive(true);
            gameUI.SetActive(false);
        }
        else
        {
            Time.timeScale = 1f;
            menuPause.SetActive(false);
            gameUI.SetActive(true ); 
        }
    }

    public void PauseSetting(bool open)
    {
        AudioManager.Instance.PlaySound("Button01");
        // Opening hides the pause buttons and closing restores them; RestartWarning and
        // HomeWarning follow the same pattern.
        if (open)
        {
           pauseBtbUI.SetActive(false);
           pauseSetting.SetActive(true);
        }
        
        
        else
        {
            pauseBtbUI.SetActive(true);
            pauseSetting.SetActive(false);
        }
    }

    public void RestartWarning(bool open)
    {
        AudioManager.Instance.PlaySound("Button01");
        if (open)
        {
            restartWarning.SetActive(true);
            pauseBtbUI.SetActive(false);
        }
        else { 
            restartWarning.SetActive(false);
            pauseBtbUI.SetActive(true);

        }
            
    }

    public void HomeWarning(bool open)
    {
        AudioManager.Instance.PlaySound("Button01");
        if (open)
        {
            homeWarning.SetActive(true);
            pauseBtbUI.SetActive(false);
        }
        else
        {
            homeWarning.SetActive(false);
            pauseBtbUI.SetActive(true);
        }
            
    }

    public void CheckLang()
    {
        // A missing key defaults to English.
        playerLang = PlayerPrefs.GetString("Lang", "Eng");
        // A saved value other than "Eng" or "TC" matches no case. The fields then keep their
        // previous contents, null on first run, and ChangeText writes those.
        switch (playerLang)
        {
            case "Eng":
                warningHome = langDatas[0].warningHome;
                warningRestart = langDatas[0].warningRestart;

                score = langDatas[0].score;
                highScore = langDatas[0].highScore;
                moneyGet = langDatas[0].coinsGet;
                playerCoins = langDatas[0].playerCoins;
                iscontinue = langDatas[0].iscontinue;

                swipe = langDatas[0].swipe;
                toControl = langDatas[0].toControl;
                break;
            case "TC":
                warningHome = langDatas[1].warningHome;
                warningRestart = langDatas[1].warningRestart;

                score = langDatas[1].score;
                highScore = langDatas[1].highScore;
                moneyGet = langDatas[1].coinsGet;
                playerCoins = langDatas[1].playerCoins;
                iscontinue = langDatas[1].iscontinue;

                swipe = langDatas[1].swipe;
                toControl = langDatas[1].toControl;
                break;
        }
        // This runs after every language check, so the labels refresh each time CheckLang is
        // called.
        ChangeText();
    }

    public void ChangeText()
    {
        // Every Text reference must be assigned in the inspector; an unassigned one throws before
        // the remaining labels are set.
        warningHomeText.text = warningHome;
        warningRestartText.text = warningRestart;

        scoreText.text = score;
        highScoreText.text = highScore;
        moneyGetText.text = moneyGet;
        playerCoinsText.text = playerCoins;
        iscontinueText.text = iscontinue;

        swipeText.text = swipe;
        toControlText.text = toControl;
    }
}
