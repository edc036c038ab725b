/*
 * When the player reaches this trigger, the player's Animator enters its tray state and the tray
 * objects are swapped. One item is hidden and the next stage is shown. The trigger then destroys
 * itself, so it fires only once.
 */
using UnityEngine;

public class ServeBreakfast : MonoBehaviour
{
    public GameObject Player;
    public AnimationClip anim;
    public Transform destination;
    public GameObject EnableTray;
    public GameObject DisbaleTray;
    public GameObject ItemOff;
    public GameObject Next;
    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Player = other.gameObject;
            Player.GetComponent<Animator>().SetBool("tray", true);
            EnableTray.SetActive(true);
            DisbaleTray.SetActive(false);
            ItemOff.SetActive(false);
            Next.SetActive(true);
            Destroy(this.gameObject);

        }
    }
}
