/*
 * Shows the shared car-entry button while any object tagged Player stays inside this trigger, and
 * hides it when that object leaves.
 */
using UnityEngine;

public class GetPlayer : MonoBehaviour
{
    public GameManager GM;
    void Start()
    {
        GM = FindObjectOfType<GameManager>();
    }

    void Update()
    {

    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GM.CarInButton.SetActive(true);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GM.CarInButton.SetActive(false);
        }
    }
}
