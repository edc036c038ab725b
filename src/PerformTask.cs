/*
 * Task point entered by the player. It can start a chat, play a task clip and pass car and walk
 * flags to the ChatBox. After waitTime it enables and disables the configured objects. With OnCar
 * set it also brakes the car with drag 6 and hides its controls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class PerformTask : MonoBehaviour
{
    public GameManager GM;
    public GameObject[] EnableObjects;
    public GameObject[] DisableObject;
    public bool Dialogue;
    public AnimationClip TaskAnim;
    public bool OnCar;
    public float waitTime;
    public bool WalkAfterChat;

    void Start()
    {
        GM = FindObjectOfType<GameManager>();
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            StartCoroutine(WaitforTask());
            // Needs a MapMarker component on this object, which is switched off as soon as the
            // task starts.
            GetComponent<MapMarker>().isActive = false;
            if (Dialogue)
            {
                GM.Chatting();
            }
            if (TaskAnim!=null)
            {
                other.gameObject.GetComponent<Animator>().Play(TaskAnim.name);
            }
            else if(GM.Level == 2)
            {
                other.gameObject.GetComponent<Animator>().SetBool("tray", false);
            }
            if (WalkAfterChat)
            {
                // Flags are only written when set, so a ChatBox value left by an earlier task is
                // not cleared here.
                FindObjectOfType<ChatBox>().WalkAfterChat = WalkAfterChat;
            }
            if (OnCar && Dialogue)
            {
                FindObjectOfType<ChatBox>().InCar = OnCar;
            }

        }
    }
    void RideAgain()
    {
        GM.Car.GetComponent<Rigidbody>().drag = 0.05f;
    }
    IEnumerator WaitforTask()
    {
        yield return new WaitForSeconds(waitTime);
        if (OnCar)
        {
            GM.Car.GetComponent<Rigidbody>().drag = 6;
            GM.RCCCanvas.enabled = false;
            // RideAgain only resets the car's drag to 0.05, two seconds after the brake.
            Invoke("RideAgain", 2);
        }
        Enable();
        Disable();
        //task completed
    }
    public void Enable()
    {
        for (int a = 0; a < EnableObjects.Length; a++)
        {
            EnableObjects[a].SetActive(true);
        }
    }
    public void Disable()
    {
        for (int a = 0; a < DisableObject.Length; a++)
        {
            DisableObject[a].SetActive(false);
        }
    }
}
