/*
 * Deactivates any object tagged OtherPlayers, the tag Destinations sets, that enters this trigger.
 */
using UnityEngine;

public class HideMe : MonoBehaviour
{
	void Start ()
    {
		
	}
	
	void Update ()
    {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "OtherPlayers")
        {
            other.gameObject.SetActive(false);
        }
    }
}
