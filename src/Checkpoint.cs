/*
 * When the player touches this checkpoint it is removed, and then either the next checkpoint is
 * activated or, with NoPoint set, the next one is handed to the car's PlayerCar.temp.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour
{
    public GameObject nextCheckpoint;
    public bool NoPoint;
    public GameManager GM;
    // Use this for initialization
    void Start()
    {
        GM = FindObjectOfType<GameManager>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Destroy takes effect at frame end, so the lines below still run.
            Destroy(gameObject);
            if (!NoPoint)
            {
                nextCheckpoint.SetActive(true);
            }
            else
            {
                GM.Car.GetComponent<PlayerCar>().temp = nextCheckpoint;
            }
        }
    }


}
