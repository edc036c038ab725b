/*
 * Timed loading screen with no real load behind it. The fill grows at 0.1 per second, about ten
 * seconds in all. Then this canvas hides, the main canvas shows and the fill resets to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingCanvas : MonoBehaviour {
    public GameObject ThisCanvas;
    public GameObject MainCanvas;
    public Image FillImage;
    void Start () {
        FillImage.fillAmount = 0;
        Time.timeScale = 1;
        MainCanvas.SetActive(false);
    }
	
	void Update () {
        if (FillImage.fillAmount<1)
        {
            FillImage.fillAmount += 0.1f*Time.deltaTime;
        }
        else
        {
            ThisCanvas.SetActive(false);
            MainCanvas.SetActive(true);
            FillImage.fillAmount = 0;
        }
	}
}
