/*
 * Plays the opening cut scene. Two clips under the current level zone's first child run in turn,
 * and each swap is hidden under a full-screen fade. Then the main camera returns and the level
 * instructions start. StartCutScene2 only shows the tutorial panel after one second.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Works through the GM reference.
/// </summary>
public class CutScenes : MonoBehaviour
{
    public GameManager GM;

    public void StartCutScene()
    {
        StartCoroutine(StartingScene());

    }

    IEnumerator StartingScene()
    {
        GM.MainCamera.SetActive(false);
        GM.LevelZones[GM.Level].transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        // WaitForSeconds uses scaled time, so the sequence halts while Time.timeScale is 0.
        yield return new WaitForSeconds(14);
        GM.ImageFade();
        // ImageFade keeps the screen covered for a second after fading in, so the swap below
        // normally happens behind it.
        yield return new WaitForSeconds(1);
        Destroy(GM.LevelZones[GM.Level].transform.GetChild(0).transform.GetChild(0).gameObject);
        // The Destroy above is deferred to frame end, so child indexes 0 and 1 still point at the
        // two clips here.
        GM.LevelZones[GM.Level].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(10);
        GM.ImageFade();
        yield return new WaitForSeconds(1);
        Destroy(GM.LevelZones[GM.Level].transform.GetChild(0).gameObject);
        GM.MainCamera.SetActive(true);
        yield return new WaitForSeconds(1);
        GM.PopupCanvas.gameObject.SetActive(true);
        GM.LevelInstructions();
    }
    public void StartCutScene2()
    {
        StartCoroutine(StartingScene2());
    }

    IEnumerator StartingScene2()
    {
        yield return new WaitForSeconds(1);
        GM.PopupCanvas.gameObject.SetActive(true);
        GM.TutorialPanel.SetActive(true);
    }
}
