/*
 * Finish trigger. When the player enters, it turns off the GUI, disables its own collider and
 * completes the level after WinDelay seconds. For a car finish it first brakes the entering body
 * with drag 6 and hides the car-control canvas.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class LevelFinisher : MonoBehaviour
{
    public float WinDelay;
    public GameManager GM;
    public bool CarFinish;
    void Start()
    {
        GM = FindObjectOfType<GameManager>();
    }

    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (CarFinish)
            {
                other.GetComponent<Rigidbody>().drag = 6;
                GM.RCCCanvas.enabled = false;
            }
            GM.GuiOff();
            // Off so that entering again cannot win the level twice.
            GetComponent<Collider>().enabled = false;
            StartCoroutine(WinLevel());
        }
    }
    IEnumerator WinLevel()
    {

       yield return new WaitForSeconds(WinDelay);

        GM.LevelComplete();     
        
    }

}
