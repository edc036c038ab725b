// Stand-in for the Realistic Car Controller asset (RCC_CarControllerV3, RCC_Camera): the car's
// controller is a behaviour the scripts turn on and off; the car moves through its Rigidbody.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour { }

public class RCC_Camera : MonoBehaviour
{
    public RCC_CarControllerV3 playerCar;
}
