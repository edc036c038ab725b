/*
 * Main menu. On start it resets the time scale and hides the fader after three seconds. Buttons
 * play a click sound, then load the level selector, clear saved prefs, or open and answer the exit
 * dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public Canvas MainCanvas, ExitCanvas;
    public GameObject fader;
    public Camera MainCamera;
    public AudioClip clicksound;
    public Button Play;


    void Start()
    {
        Time.timeScale = 1;
        StartCoroutine(PlayCortine());
    }
    void Update()
    {
        // Escape only shows the exit canvas. Unlike ShowExitCanvas, it leaves the main canvas
        // interactable.
        if (ControlFreak2.CF2Input.GetKey(KeyCode.Escape))
        {
            ExitCanvas.gameObject.SetActive(true);
        }
    }
    public void PlayLevel()
    {
        ButtonClick();
        AdvertManager.instance.MenuStart();
        SceneManager.LoadScene("LevelSelector");
    }
    public void Reset()
    {
        ButtonClick();
        // Removes every PlayerPrefs key, not only progress saved by this game.
        PlayerPrefs.DeleteAll();
    }
    public void ShowExitCanvas()
    {
        ButtonClick();
        AdvertManager.instance.MenuExit();
        ExitCanvas.gameObject.SetActive(true);
        // Blocks main menu input while the exit dialog is open; NOExit restores it.
        MainCanvas.GetComponent<CanvasGroup>().interactable = false;
    }
    public void NOExit()
    {
        ButtonClick();
        ExitCanvas.gameObject.SetActive(false);
        MainCanvas.GetComponent<CanvasGroup>().interactable = true;
    }
    public void YesExit()
    {
        ButtonClick();
        Application.Quit();
    }
    public void RateUs()
    {
        AdvertManager.instance.RateUs();
    }
    IEnumerator PlayCortine()
    {
        yield return new WaitForSeconds(3);
        fader.SetActive(false);
    }
    public void ButtonClick()
    {
        GetComponent<AudioSource>().PlayOneShot(clicksound, 0.8f);
    }
}
