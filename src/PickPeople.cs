using UnityEngine;


public class PickPeople : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void onTriggerEnter(Collider other)
    {

        // Only objects tagged Player pass this check.
        if (other.gameObject.tag == "Player")
        {


        }
    }
}
