/*
 * On player entry this trigger activates the optional Next object and makes the player leave the
 * car through PlayerCar.OutOfCar. It then destroys itself so it fires only once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OutOfCar : MonoBehaviour
{
    public GameManager GM;
    public GameObject Next;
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
            if (Next!=null)
            {
                Next.SetActive(true);
            }
            GM.Car.GetComponent<PlayerCar>().OutOfCar();
            Destroy(gameObject);
        }
    }
}
