/*
 * When the player enters, this hides the player object and shows Duplicate in its place. It
 * disables this trigger and activates Next one second later.
 */
using UnityEngine;

public class SitHere : MonoBehaviour
{
    public AnimationClip anim;
    public GameObject Next;
    public GameObject Duplicate;
    void Start()
    {
    }

    void Update()
    {
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.gameObject.SetActive(false);
            Duplicate.SetActive(true);
            GetComponent<BoxCollider>().enabled = false;
            Invoke("SitNow", 1f);
        }
    }
    void SitNow()
    {
        Next.SetActive(true);
    }
}
