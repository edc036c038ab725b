/*
 * Drives the level-select screen. Start shows each level button as open or locked from the
 * SavedLevel preference. LevelSelecter opens a detail panel and records the picked level in
 * tempId. LevelSelect then writes that level under the Level key and loads the Loading scene.
 * Escape returns to ModeSelection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CLManager : MonoBehaviour
{
    public int levelID;
    public int tempId;
    public Sprite[] levelIcons;
    public Sprite[] lockImage;
    public GameObject levelCanvas;
    public Text instructions;
    public Image LevelImage;
    public string[] Statement;
    public GameObject LevelPanel;
    public GameObject LTextPanel, Ltext;
    public AudioClip clicksound;

    private string levelKey = "Level";
    
    void Start()
    {
        // WaitForSeconds in ShowLevelText runs on scaled time, so a timeScale of 0 left by an
        // earlier scene would stop the panel from ever appearing.
        Time.timeScale = 1;
        levelID = PlayerPrefs.GetInt("SavedLevel");

        // Child index i is the level number, so with SavedLevel 2, children 0 to 2 show levelIcons
        // and 3 onward show lockImage; each array needs an entry at every index read.
        for (int i = 0; i < levelCanvas.transform.childCount; i++)
        {
            if (i <= PlayerPrefs.GetInt("SavedLevel"))
            {
                levelCanvas.transform.GetChild(i).GetComponent<Image>().sprite = levelIcons[i];
            }
            if (i > PlayerPrefs.GetInt("SavedLevel"))
            {
                levelCanvas.transform.GetChild(i).GetComponent<Image>().sprite = lockImage[i];

            }
        }
        StartCoroutine(ShowLevelText());
    }
    IEnumerator ShowLevelText()
    {
        yield return new WaitForSeconds(1f);
        LTextPanel.SetActive(true);
        yield return new WaitForSeconds(1f);
        Ltext.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (ControlFreak2.CF2Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("ModeSelection");
        }
    }
    public void LevelSelecter(int level)
    {
        ButtonClick();
        if (level <= PlayerPrefs.GetInt("SavedLevel"))
        {
            LevelPanel.SetActive(true);
            LevelImage.GetComponent<Image>().sprite = levelIcons[level];
            instructions.text = Statement[level];
            tempId = level;
            // Instructions appear two seconds after the panel opens; back hides them again.
            Invoke("TextOn", 2f);
        }
        else
            print("Level is Locked");
    }
    void TextOn()
    {
        instructions.gameObject.SetActive(true);
    }
    public void LevelSelect(int selectedLevel)
    {
        ButtonClick();
        // The argument is overwritten, so the level loaded is the one last chosen through
        // LevelSelecter.
        selectedLevel = tempId;
        if (selectedLevel <= PlayerPrefs.GetInt("SavedLevel"))
        {
            PlayerPrefs.SetInt(levelKey, selectedLevel);
            SceneManager.LoadScene("Loading");
        }
        else
            print("Level is Locked");
        // LoadScene takes effect later in the frame, so these flags are still written when the
        // chosen level is 9 or above.
        if (selectedLevel >=9)
        {
            PlayerPrefs.SetInt("Unlocked", 1);
            PlayerPrefs.SetInt("Unlocked1", 1);
        }

    }
    public void back()
    {
        ButtonClick();
        LevelPanel.SetActive(false);
        instructions.gameObject.SetActive(false);
    }
    public void reset()
    {
        ButtonClick();
        // Wipes all saved progress, then reloads this scene so Start redraws every button from
        // SavedLevel 0.
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("LevelSelector");
    }
    public void ButtonClick()
    {
        GetComponent<AudioSource>().PlayOneShot(clicksound, 0.8f);
    }
   
}
