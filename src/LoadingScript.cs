/*
 * Loads sceneToLoad asynchronously and mirrors its progress on the filler image every frame. When
 * the load is done, it destroys the loading object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour {
	public GameObject loadingObj;
	public GameObject loadingFiller;

	public string sceneToLoad;


    	IEnumerator Start () 
		{		
		Time.timeScale = 1;
		AsyncOperation async = SceneManager.LoadSceneAsync (sceneToLoad);

		while (!async.isDone) 
			{
			loadingFiller.GetComponent<Image> ().fillAmount = async.progress; 
             // Unity reports about 0.9 while a loaded scene is being activated, so from that value
             // on the bar is shown as full.
             if (loadingFiller.GetComponent<Image>().fillAmount>=0.9f)
             {
                loadingFiller.GetComponent<Image>().fillAmount = 1;
             }

			yield return null;
			}
			Debug.Log ("loading is complete");
			Destroy (loadingObj);
		}
		
}
