/*
 * Raises the shutter while the player stays inside this trigger and lowers it when they leave,
 * using the Animator's up flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShutterTrigger : MonoBehaviour
{
    public GameObject Shutter;
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// The flag is set on every physics step during the stay, not only on entry.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Shutter.GetComponent<Animator>().SetBool("up", true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Shutter.GetComponent<Animator>().SetBool("up", false);
        }
    }
}
