/*
 * Steps through a list of tutorial pages. Each page shows its image, arrow and text half a second
 * apart, and the OK button appears two seconds after that. Pressing OK hides the current page and
 * shows the next one. After the last page it asks the GameManager for the level instructions and
 * hides the tutorial panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Tutorial : MonoBehaviour
{
    [Serializable]
    public class Ttutorial
    {
        public GameObject Image;
        public GameObject Arrow;
        public GameObject Text;
    }

    public Ttutorial[] tt;
    public GameObject OkButton;
    int counter;
    public GameManager GM;
    // Start is called before the first frame update
    void Start()
    {
        counter = 0;
        GM = FindObjectOfType<GameManager>();
        StartCoroutine(ShowStep());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator ShowStep()
    {
        yield return new WaitForSeconds(0.5f);
        // The image, arrow and text appear 0.5, 1.0 and 1.5 s after the coroutine starts, and OK
        // appears at 3.5 s.
        tt[counter].Image.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        tt[counter].Arrow.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        tt[counter].Text.SetActive(true);
        yield return new WaitForSeconds(2f);
        OkButton.SetActive(true);
    }

    public void chaloOk()
    {

        if (counter < (tt.Length - 1))
        {
            tt[counter].Image.SetActive(false);
            tt[counter].Arrow.SetActive(false);
            tt[counter].Text.SetActive(false);
            OkButton.SetActive(false);
            counter++;
            StartCoroutine(ShowStep());
        }
        else
        {
            print("asasas");
            GM.LevelInstructions();
            GM.TutorialPanel.SetActive(false);

        }
    }
}
