/*
 * Each frame turns toward the car the RCC camera follows, then slides one unit per second to its
 * own left, which circles it around that car.
 */
using UnityEngine;

public class Success : MonoBehaviour
{
    public GameManager GM;
    public Transform Target;
    void Start()
    {
        GM = FindObjectOfType<GameManager>();
       
        Target = GM.MainCamera.GetComponent<RCC_Camera>().playerCar.transform;
        
    }

    void Update()
    {
        transform.LookAt(Target);
        transform.Translate(Vector3.left*Time.deltaTime);
    }
}
