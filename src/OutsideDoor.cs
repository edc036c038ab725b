/*
 * Opens an exterior door for three kinds of object entering its trigger: the player, objects
 * tagged OtherPlayers, and an object tagged TCam. For the player, it stops movement, turns them to
 * face along ObjPosition and plays the walk animation. It also toggles scene objects if the map is
 * tracking that player, then restores control and closes the door after two seconds. Any other
 * visitor just opens the door, and that visitor's own coroutine closes it after three or two
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OutsideDoor : MonoBehaviour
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
            // The collider stays off until CloseDoor or OtherCloseDoor turns it back on, so a
            // second player entry during the walk is ignored.
            GetComponent<BoxCollider>().enabled = false;
            Player.GetComponent<Animator>().SetBool("walk", true);
            Player.GetComponent<BasicBehaviour>().enabled = false;
            Player.GetComponent<MoveBehaviour>().enabled = false;
            Player.transform.rotation = ObjPosition.transform.rotation;
            DoorAnim.SetBool("openOut", true);
            EnableObjects();
            DisableObjects();
            // An NPC's or TCam's pending close would shut the door mid-walk; CloseDoor closes it.
            StopAllCoroutines();
            StartCoroutine(CloseDoor());

        }
        // A collider has only one tag, so at most one of the three branches runs for each entry.
        if (other.gameObject.tag == "OtherPlayers")
        {
            DoorAnim.SetBool("openOut", true);
            StartCoroutine(OtherCloseDoor());
        }

        if (other.gameObject.tag == "TCam")
        {
            DoorAnim.SetBool("openOut", true);
            StartCoroutine(TClose());
        }
    }
    IEnumerator TClose()
    {
        yield return new WaitForSeconds(2f);
        DoorAnim.SetBool("openOut", false);
    }
    public void EnableObjects()
    {
        // Toggles only when the walker's transform is the one the map currently follows.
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

    IEnumerator CloseDoor()
    {
        // The walk ends at 1.5 s. Control comes back and the door closes at 2 s.
        yield return new WaitForSeconds(1.5f);
        Player.GetComponent<Animator>().SetBool("walk", false);
        yield return new WaitForSeconds(0.5f);
        Player.GetComponent<BasicBehaviour>().enabled = true;
        Player.GetComponent<MoveBehaviour>().enabled = true;
        GetComponent<BoxCollider>().enabled = true;
        DoorAnim.SetBool("openOut", false);

    }
    IEnumerator OtherCloseDoor()
    {
        yield return new WaitForSeconds(3f);
        GetComponent<BoxCollider>().enabled = true;
        DoorAnim.SetBool("openOut", false);

    }
}
