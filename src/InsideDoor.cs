/*
 * Opens an interior door when the player enters its trigger. The player is held in a walking
 * animation facing a set direction while the door swings inward, and scene objects are toggled. A
 * coroutine then returns control to the player and closes the door two seconds later. The object
 * toggles only run while the map is tracking this player's transform.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InsideDoor : MonoBehaviour
{
    public GameObject[] Enables;
    public GameObject[] Disables;
    public Animator DoorAnim;
    public GameObject ObjPosition;
    public GameObject Player;
    public GameManager GM;
    // Start is called before the first frame update
    void Start()
    {
        GM = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Player = other.gameObject;
            // The collider stays off until CloseDoor turns it back on, so entering again during
            // the walk does not restart the sequence.
            GetComponent<BoxCollider>().enabled = false;
            Player.GetComponent<Animator>().SetBool("walk", true);
            Player.GetComponent<BasicBehaviour>().enabled = false;
            Player.GetComponent<MoveBehaviour>().enabled = false;
            Player.transform.rotation = ObjPosition.transform.rotation;
            DoorAnim.SetBool("openIn", true);
            EnableObjects();
            DisableObjects();
            StartCoroutine(CloseDoor());
        }
    }
    IEnumerator TClose()
    {
        yield return new WaitForSeconds(2f);
        DoorAnim.SetBool("openIn", false);
    }
    public void EnableObjects()
    {
        // The check compares against the transform the map follows, so the toggles run only when
        // the walker is the player the map is currently tracking.
        if (GM.Map.GetComponent<MapCanvasController>().playerTransform == Player.transform)
        {

            for (int i = 0; i < Enables.Length; i++)
            {
                Enables[i].SetActive(true);
            }
        }
    }
    public void DisableObjects()
    {
        if (GM.Map.GetComponent<MapCanvasController>().playerTransform == Player.transform)
        {
            for (int i = 0; i < Disables.Length; i++)
            {
                Disables[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// The walk animation stops at 1.5 s. The movement scripts, the collider and the door close all
    /// follow at 2 s in total.
    /// </summary>
    IEnumerator CloseDoor()
    {
        yield return new WaitForSeconds(1.5f);
        Player.GetComponent<Animator>().SetBool("walk", false);
        yield return new WaitForSeconds(0.5f);
        Player.GetComponent<BasicBehaviour>().enabled = true;
        Player.GetComponent<MoveBehaviour>().enabled = true;
        GetComponent<BoxCollider>().enabled = true;
        DoorAnim.SetBool("openIn", false);

    }
    IEnumerator OtherCloseDoor()
    {
        yield return new WaitForSeconds(3f);
        GetComponent<BoxCollider>().enabled = true;
        DoorAnim.SetBool("openIn", false);

    }
}
