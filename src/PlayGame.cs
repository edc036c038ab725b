/*
 * Shows the football controls only while both the ball and the player are inside this zone. Two
 * flags track this: OnTriggerStay sets them and OnTriggerExit clears them. While both are inside,
 * the instruction text picks a pass target from the FootBall count. A player staying in the zone
 * also turns off the main camera and GUI and activates the first child of the current level's
 * zone.
 */
using UnityEngine;


public class PlayGame : MonoBehaviour
{
    public GameObject Controls;
    public GameManager GM;
    public FootBall ft;
    bool playerIn, ballIn;
    void Start()
    {
        ballIn = false;
        playerIn = false;
        GM = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (ballIn && playerIn)
        {
            Controls.SetActive(true);
            // Counts 0, 3 and 5 send the pass to the daughter. Any other count, such as 1 or 4,
            // sends it to the son.
            if (ft.count == 0 || ft.count == 3 || ft.count == 5)
            {
                ft.Ins.text = "Pass the Ball to Your Daughter";
            }
            else
            {
                ft.Ins.text = "Pass the Ball to Your Son";
            }
        }
        else
        {
            Controls.SetActive(false);
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "FootBall")
        {
            ballIn = true;
        }
        if (other.gameObject.tag == "Player")
        {
            playerIn = true;
            GM.MainCamera.SetActive(false);
            GM.GuiOff();
            GM.LevelZones[GM.Level].transform.GetChild(0).gameObject.SetActive(true);
            GM.Father.GetComponent<Animator>().applyRootMotion = false;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "FootBall")
        {
            ballIn = false;
        }
        if (other.gameObject.tag == "Player")
        {
            playerIn = false;
        }
    }
}
