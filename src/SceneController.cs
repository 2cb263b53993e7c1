/*
 * Button handlers for time scale and scene loading. SetLevelSelect stores a level's scene name in
 * PlayerPrefs and LoadLevel reads it back, so SetLevelSelect must run first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void PauseGame()
    {
        Time.timeScale = 0f;
    }

    public void ResumeGame()
    {
        Time.timeScale = 1f;
    }

    public void LoadLevelNormal()
    {
        SceneManager.LoadScene("Normal");
    }

    public void SetLevelSelect(string levelSelect)
    {
        PlayerPrefs.SetString("LevelSelected", levelSelect);
        AudioManager.Instance.PlaySound("Button01");
    }

    public void LoadLevel()
    {
        // Falls back to the main scene when no level has been chosen.
        string levelSelected = PlayerPrefs.GetString("LevelSelected", "Main");
        SceneManager.LoadScene(levelSelected);
    }

    public void ReloadScene()
    { 
     // Reloading by build index restarts the current scene; the time scale is not reset here.
     SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void LoadMain()
    {
        SceneManager.LoadScene("Main");
    }
}
