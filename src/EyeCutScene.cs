/*
 * Plays an eye-blink cut-scene. Two fill images grow from empty to full, the statement shows for
 * TextTime seconds, then the images drain and the object hides itself. Update drives both fills,
 * and EyeBlinkText handles the text and the switch to draining.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class EyeCutScene : MonoBehaviour
{
    public GameManager GM;
    public Image[] Fill_Images;
    public Text SceneText;
    public float TextTime;
    public string Statement;
    private string textShow;
    private bool fillUp;
    private bool FillDown;
    void Start()
    {
        SceneText.gameObject.SetActive(false);
        fillUp = true;
        Fill_Images[0].fillAmount = 0;
        Fill_Images[1].fillAmount = 0;
    }

    void Update()
    {
        if (fillUp)
        {
            if (Fill_Images[0].fillAmount < 1)
            {
                // At 0.6 per second a fill goes from 0 to 1 in about 1.7 seconds. Only the first
                // image is checked, so both images rely on rising together.
                Fill_Images[0].fillAmount += 0.6f * Time.deltaTime;
                Fill_Images[1].fillAmount += 0.6f * Time.deltaTime;
            }
            else
            {
                // EyeBlinkText clears fillUp before its first wait, so this branch starts the
                // coroutine only once.
                StartCoroutine(EyeBlinkText());
            }
        }
        if (FillDown)
        {
            if (Fill_Images[0].fillAmount > 0)
            {
                Fill_Images[0].fillAmount -= 0.6f * Time.deltaTime;
                Fill_Images[1].fillAmount -= 0.6f * Time.deltaTime;

            }
            else
            {
                FillDown = false;
                gameObject.SetActive(false);
            }
        }
    }
    IEnumerator EyeBlinkText()
    {
        fillUp = false;
        yield return new WaitForSeconds(1);
        SceneText.gameObject.SetActive(true);
        SceneText.text = Statement;       
        yield return new WaitForSeconds(TextTime);
        SceneText.gameObject.SetActive(false);
        yield return new WaitForSeconds(1);
        FillDown = true;
    }
}
