/*
 * Shows the car-entry button while an object named exactly Father stays in this trigger, and hides
 * it on exit. It matches by name, not by tag.
 */
using UnityEngine;

public class SitPlayer : MonoBehaviour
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
        if (other.gameObject.name=="Father")
        {
            GM.CarInButton.SetActive(true);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "Father")
        {
            GM.CarInButton.SetActive(false);
        }
    }
}
