/*
 * Types Statement into MyText one character every 0.02 seconds and plays the click clip for each
 * one. A 50-character statement takes about one second. Text is appended to whatever MyText
 * already holds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class T_Text : MonoBehaviour {
    public string Statement;
    public Text MyText;
    public AudioClip clip;
    void Start () {
        StartCoroutine(StartText());
	}
	
	void Update () {
	
	}
    IEnumerator StartText()
    {
        for (int i = 0; i < Statement.Length; i++)
        {
             MyText.text+= Statement[i].ToString();
             ButtonClick();
             yield return new WaitForSeconds(0.02f);
        }
    }
    public void ButtonClick()
    {
        GetComponent<AudioSource>().PlayOneShot(clip, 0.8f);
    }
}
