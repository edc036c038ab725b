using UnityEngine;

public class OutOfLambo : MonoBehaviour
{
    public GameManager GM;
    public GameObject Next;
    // Start is called before the first frame update
    void Start()
    {
        GM = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// One-shot: shows Next if it is set, gets out of the car, then destroys itself so it cannot
    /// fire again.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (Next != null)
            {
                Next.SetActive(true);
            }
            GM.Lambo.GetComponent<Lamborgini>().OutOfCar();
            Destroy(this.gameObject);
        }
    }
}
