/*
 * Sends the NavMeshAgent toward Destination every frame. Unless the character is marked as a dog,
 * it plays walk (run on level 8) until within one unit of Destination. It then clears both
 * animation flags and disables the agent and this component.
 */
using UnityEngine;

public class NavMeshTest : MonoBehaviour
{

    public UnityEngine.AI.NavMeshAgent agent;
    public Transform Destination;
    public float distance;
    public GameObject temp;
    public GameManager GM;
    public bool dog;
    void Start()
    {
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        GM = FindObjectOfType<GameManager>();
    }

    void Update()
    {
        // Destination must be set before this component is enabled; DropSchool assigns it first.
        agent.SetDestination(Destination.position);
        if (!dog)
        {
            distance = Vector3.Distance(transform.position, Destination.position);
            
            if (distance > 1f)
            {
                if (GM.Level != 8)
                {
                    GetComponent<Animator>().SetBool("walk", true);
                }
                else
                {
                    GetComponent<Animator>().SetBool("run", true);
                }
                
            }
            else
            {
                GetComponent<Animator>().SetBool("walk", false);
                GetComponent<Animator>().SetBool("run", false);
                gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
                // Once disabled, these per-frame updates stop, so both components must be
                // re-enabled to move the character again.
                gameObject.GetComponent<NavMeshTest>().enabled = false;
            }
        }
    }
}
