using UnityEngine;

/// <summary>
/// Only holds the friend and next references; nothing here acts on them.
/// </summary>
public class MeetFriend : MonoBehaviour
{
    public GameObject friend;
    public GameObject next;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
