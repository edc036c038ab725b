/*
 * Switches the player between walking and driving. EnterInCar turns off the GUI and character
 * controls, tags the car as Player and fades the screen. After one second it enables the car
 * controls and, on levels 3, 4, 5, 7 and 9, shows that level's next object and hides riding family
 * members. OutOfCar brakes the car, returns to the main camera, untags it and puts the player at
 * OutPosition with character controls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class PlayerCar : MonoBehaviour
{
    public GameObject SitPlayer, OutPosition;
    public GameManager GM;
    public GameObject temp;
    public GameObject Next4;
    public GameObject Next5;
    public GameObject Next6;
    public GameObject Next8;
    public GameObject Next10;
    private int count;
    void Start()
    {
        GM = FindObjectOfType<GameManager>();
    }
    
    void Update()
    {
    }
    public void EnterInCar()
    {
        StartCoroutine(EnteringInCar());
        }
    IEnumerator EnteringInCar()
    {
        GM.GuiOff();       
        GM.CharacterControlsOff();
        // With the Player tag, the Player-tag triggers react to the car while it is driven.
        gameObject.tag = "Player";
        SitPlayer.GetComponent<MapMarker>().isActive = false;
        GM.ImageFade();
        yield return new WaitForSeconds(1);
        GM.GetInCar();
        GM.CarControls();
        GM.Car.GetComponent<RCC_CarControllerV3>().enabled = true;
        GM.Car.GetComponent<Rigidbody>().drag = 0.05f;
        GM.Car.GetComponent<Rigidbody>().isKinematic = false;
        // On any other level no Next object is activated and no family member is hidden.
        if (GM.Level == 3)
        {
            Next4.SetActive(true);
            GM.Son.SetActive(false);
            GM.Father.SetActive(false);
            GM.Daughter.SetActive(false);
        }
        else if (GM.Level == 4)
        {
            Next5.SetActive(true);
            GM.Father.SetActive(false);
        }
        else if (GM.Level == 5)
        {
            Next6.SetActive(true);
            GM.Father.SetActive(false);
        }
        else if (GM.Level == 7)
        {
            Next8.SetActive(true);
            GM.Son.SetActive(false);
            GM.Father.SetActive(false);
            GM.Daughter.SetActive(false);
        }
        else if (GM.Level == 9)
        {
            Next10.SetActive(true);
            GM.Son.SetActive(false);
            GM.Father.SetActive(false);
            GM.Daughter.SetActive(false);
        }
        SitPlayer.SetActive(false);
        GM.CarInButton.SetActive(false);
        // temp is optional: an extra object shown once the player is in the car.
        if (temp != null)
        {
            temp.SetActive(true);
        }
    }
    public void OutOfCar()
    {
        GM.Car.GetComponent<Rigidbody>().drag = 5;
        GM.MainCamera.SetActive(true);
        GM.CarCamera.SetActive(false);
        // Clearing the tag stops the parked car from firing Player triggers.
        gameObject.tag = "Untagged";
        GM.Player.transform.position = OutPosition.transform.position;
        GM.Player.transform.rotation = OutPosition.transform.rotation;
        GM.Player.SetActive(true);
        // Points the map's player transform back at the walking player.
        GM.Map.GetComponent<MapCanvasController>().playerTransform = GM.Player.transform;
        GM.CharacterControls();
    }
}
