/*
 * When the player's object enters this trigger, it is slowed for a second. Then the family members
 * chosen by the Out flags are placed at their drop-off points and sent to Destination. The trigger
 * turns off its collider on first entry so the sequence runs once. It destroys its own object
 * after enabling the listed follow-up objects.
 */
using UnityEngine;
using System.Collections;

public class DropSchool : MonoBehaviour
{
    public GameObject temp;
    public GameObject[] enableObjects;
    public Transform Destination;
    public GameManager GM;

    public GameObject FatherPositionOut;
    public GameObject SonPositionOut;
    public GameObject DaghterPositionOut;
    public GameObject MotherPositionOut;

    public bool SonOut;
    public bool DaughterOut;
    public bool FatherOut;
    public bool MotherOut;
    void Start()
    {
        GM = FindObjectOfType<GameManager>();
    }

    void Update()
    {
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Disabled before the coroutine starts so that repeated entries during the delays
            // cannot start a second drop sequence.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            // Drag 5 brakes the entering body; DropKids sets it back to 0.05 one second later.
            other.gameObject.GetComponent<Rigidbody>().drag = 5;
            temp = other.gameObject;
            StartCoroutine(DropKids());
        }
    }
    IEnumerator DropKids()
    {
        Debug.Log("2");
        yield return new WaitForSeconds(1);
        Debug.Log("3");
        temp.GetComponent<Rigidbody>().drag = 0.05f;
        if (SonOut)
        {
            GM.Son.SetActive(true);
            GM.Son.transform.position = SonPositionOut.transform.position;
            GM.Son.GetComponent<NavMeshTest>().Destination = Destination;
            // Each walker waits one second after being placed before its agent and NavMeshTest are
            // enabled. With son, daughter and father all out, the sequence takes about four
            // seconds (1 + 1 + 1 + 1).
            yield return new WaitForSeconds(1);
            GM.Son.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
            GM.Son.GetComponent<NavMeshTest>().enabled = true;
        }
        if (DaughterOut)
        {
            GM.Daughter.SetActive(true);
            GM.Daughter.transform.position = DaghterPositionOut.transform.position;
            GM.Daughter.GetComponent<NavMeshTest>().Destination = Destination;
            yield return new WaitForSeconds(1);
            GM.Daughter.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
            GM.Daughter.GetComponent<NavMeshTest>().enabled = true;
        }
        if (FatherOut)
        {
            GM.Father.SetActive(true);
            GM.Father.transform.position = FatherPositionOut.transform.position;
            GM.Father.GetComponent<NavMeshTest>().Destination = Destination;
            yield return new WaitForSeconds(1);
            GM.Father.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
            GM.Father.GetComponent<NavMeshTest>().enabled = true;
        }
        if (MotherOut)
        {
            GM.Mother.SetActive(true);
            GM.Mother.transform.position = MotherPositionOut.transform.position;
            GM.Mother.GetComponent<NavMeshTest>().Destination = Destination;
        }
        // Destroying this object also ends the coroutine, so Enables has to run before it.
        Enables();
        Destroy(gameObject);

    }
    public void Enables()
    {
        for (int a = 0; a < enableObjects.Length; a++)
        {
            enableObjects[a].SetActive(true);
        }
    }
}
