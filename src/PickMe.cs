/*
 * When the player touches this trigger, it calls Statement on the GameManager's ChatBox once and
 * then destroys itself.
 */
using UnityEngine;

public class PickMe : MonoBehaviour
{
    public GameManager GM;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GM.GetComponent<ChatBox>().Statement();
            Destroy(this.gameObject);
        }
    }
}
