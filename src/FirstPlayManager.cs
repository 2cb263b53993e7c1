/*
 * Shows or hides first-run guidance based on a play counter saved in PlayerPrefs under
 * "FirstPlay". Start reads the counter once and Tips applies it to the current scene. AddFirstPlay
 * advances the counter and saves it. The counter is cached in a field, so a change made by
 * AddFirstPlay takes effect only when Tips runs again or the scene reloads.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FirstPlayManager : MonoBehaviour
{
    private int firstPlay;

    [SerializeField] public GameObject hardLevel;
    [SerializeField] public GameObject challengeLevel;

    [SerializeField] public GameObject upgradeMenuTips;
    [SerializeField] public GameObject upgradeTips;
    [SerializeField] public GameObject upgradeTips2;

    [SerializeField] public GameObject fingerTips;
    [SerializeField] public GameObject tipGroup;

    private void Start()
    {
        // A missing key yields 0, the first-run stage.
        firstPlay = PlayerPrefs.GetInt("FirstPlay", 0);
        Tips();
    }

    public void Tips()
    {
        string currentScene = SceneManager.GetActiveScene().name;

        // In the main scene, counter 0 keeps the hard and challenge levels hidden and shows the
        // upgrade tips. Counter 1 shows those levels and keeps the tips, and 2 hides the tips. A
        // value of 3 or more matches no case, so the objects keep the active state set in the
        // scene.
        if (currentScene == "Main")
        {
            switch (firstPlay)
            {
                case 0:
                    hardLevel.SetActive(false);
                    challengeLevel.SetActive(false);

                    upgradeMenuTips.SetActive(true);
                    upgradeTips.SetActive(true);
                    upgradeTips2.SetActive(true);
                    break;
                case 1:
                    hardLevel.SetActive(true);
                    challengeLevel.SetActive(true);

                    upgradeMenuTips.SetActive(true);
                    upgradeTips.SetActive(true);
                    upgradeTips2.SetActive(true);
                    break;
                case 2:
                    upgradeMenuTips.SetActive(false);
                    upgradeTips.SetActive(false);
                    upgradeTips2.SetActive(false);
                    break;
            }
        }


        if (currentScene == "Normal")
        {
            switch (firstPlay)
            {
                // Only stage 1 shows the swipe hint; every other value hides the whole tip group.
                case 1:         
                    tipGroup.SetActive(true);
                    fingerTips.SetActive(true);

                    Sequence mySequence = DOTween.Sequence();
                    // A yoyo with 2 loops moves the finger to X 120 over 0.7 s and back over
                    // another 0.7 s, so it finishes at 1.4 s, before the 3 s removal.
                    mySequence.Append(fingerTips.transform.DOMoveX(120f, 0.7f).SetLoops(2, LoopType.Yoyo)); 

                    // The call is made by name, so renaming RemoveFinger breaks this delayed call
                    // without a compile error.
                    Invoke("RemoveFinger", 3f);
                    break;
                default:
                    tipGroup.SetActive(false);
                    break;
            }
        }

        
    }

    public void AddFirstPlay()
    { 
        // The guard lets the counter climb 0, 1, 2, 3, 4 and then stop; later calls change
        // nothing.
        if (firstPlay <= 3)
        { 
            firstPlay = firstPlay + 1;
            PlayerPrefs.SetInt("FirstPlay", firstPlay);
            PlayerPrefs.Save();
        }
    }

    public void RemoveFinger()
    {
        tipGroup.SetActive(false);
    }

    private void ResetFirstPlay()
    {
        // Resets both the cached counter and the saved value, so the next Tips call or scene load
        // starts from the first-run stage.
        firstPlay = 0;
        PlayerPrefs.SetInt("FirstPlay", 0);
        PlayerPrefs.Save();
    }
}
