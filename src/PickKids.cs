/*
 * Car pickup trigger. On player entry it turns itself off, brakes the car and hides its controls
 * for two seconds, then fades the screen. One second later it restores driving, hides the son and
 * daughter, shows the next object and text, and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class PickKids : MonoBehaviour
{
    public GameObject Next;
    public GameManager GM;
    public GameObject addedText;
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
            StartCoroutine(PickingKids());
        }
    }
    IEnumerator PickingKids()
    {
        GetComponent<BoxCollider>().enabled = false;
        // Drag 5 stops the car during the pickup; 0.05 is the normal driving drag set below.
        GM.Car.GetComponent<Rigidbody>().drag = 5;
        GM.RCCCanvas.enabled = false;
        yield return new WaitForSeconds(2);        
        GM.ImageFade();
        yield return new WaitForSeconds(1);
        GM.Car.GetComponent<Rigidbody>().drag = 0.05f;
        GM.RCCCanvas.enabled = true;
        GM.Son.SetActive(false);
        GM.Daughter.SetActive(false);
        Next.SetActive(true);
        addedText.SetActive(true);
        Destroy(gameObject);
    }
}
