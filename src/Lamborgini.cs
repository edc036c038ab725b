/*
 * Moves control between the on-foot character and the car object GM.Lambo through the shared
 * GameManager. SitInLambo and EnterInCar fade the screen and switch to the car one second later.
 * OutOfCar places the character at an exit point and restores on-foot controls. EnterInCar also
 * enables the car controller, lowers drag and makes the rigidbody non-kinematic so the car can be
 * driven, then shows the next particle for level 4 or 9. While it is driven, the car is tagged
 * Player, so triggers that check that tag react to the car.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class Lamborgini : MonoBehaviour
{
    public GameManager GM;
    public GameObject LamboColors;
    public GameObject NextLevel4;
    public GameObject SitPlayer;
    public GameObject temp;
    public GameObject OutPosition;
    public GameObject NextParticle5;
    public GameObject NextParticle10;
    // Start is called before the first frame update
    void Start()
    {
        GM = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SitInLambo()
    {
        GM.ImageFade();
        Invoke("SitInLamboNow", 1f);

    }
    void SitInLamboNow()
    {
        GM.LamboCam.SetActive(true);
        LamboColors.SetActive(false);
        NextLevel4.SetActive(true);
        GM.Son.SetActive(false);
        GM.Lambo.tag = "Player";
        GM.PlayerLambo();
        GM.RCCCanvas.enabled = true;
    }

    public void EnterInCar()
    {
        StartCoroutine(EnteringInCar());
    }

    IEnumerator EnteringInCar()
    {
        GM.GuiOff();
        GM.Lambo.tag = "Player";
        SitPlayer.GetComponent<MapMarker>().isActive = false;
        GM.ImageFade();

        yield return new WaitForSeconds(1f);
        GM.PlayerLambo();
        GM.CarControls();
        GM.Lambo.GetComponent<RCC_CarControllerV3>().enabled = true;
        // Drag is kept low while driving. OutOfCar raises it to 5, so the parked car loses speed
        // quickly.
        GM.Lambo.GetComponent<Rigidbody>().drag = .05f;
        GM.Lambo.GetComponent<Rigidbody>().isKinematic = false;

        if (GM.Level == 4)
        {
            NextParticle5.SetActive(true);
            SitPlayer.SetActive(false);
            GM.LamboInButton.SetActive(false);
            // temp is optional and is shown only when it has been assigned.
            if (temp != null)
            {
                temp.SetActive(true);
            }

        }
        else if (GM.Level == 9)
        {
            NextParticle10.SetActive(true);
            GM.Daughter.SetActive(false);
            SitPlayer.SetActive(false);
            GM.LamboInButton.SetActive(false);
            if (temp != null)
            {
                temp.SetActive(true);
            }
        }


    }
    public void OutOfCar()
    {
        GM.Lambo.GetComponent<Rigidbody>().drag = 5f;
        GM.MainCamera.SetActive(true);
        GM.LamboCam.SetActive(false);
        GM.Lambo.tag = "Untagged";
        // Position and rotation are set before the character is reactivated, so it appears at the
        // exit point.
        GM.Player.transform.position = OutPosition.transform.position;
        GM.Player.transform.rotation = OutPosition.transform.rotation;
        GM.Player.SetActive(true);
        GM.Map.GetComponent<MapCanvasController>().playerTransform = GM.Player.transform;
        GM.CharacterControls();
    }
}
