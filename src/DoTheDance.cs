/*
 * Runs a five-step dance. Two seconds after start the first button appears. Each press plays the
 * matching clip and hides that button. Four seconds later the next button appears, and after the
 * fifth step the level completes.
 */
using UnityEngine;
using System.Collections;

public class DoTheDance : MonoBehaviour
{
    public GameManager GM;
    public AnimationClip[] Anims;
    public GameObject[] DanceButtons;
    public GameObject Player;
    private int count;
    IEnumerator Start()
    {
        GM = FindObjectOfType<GameManager>();
        yield return new WaitForSeconds(2);
        DanceButtons[count].SetActive(true);
    }

    void Update()
    {
    }
    public void Dance()
    {
        Player.GetComponent<Animator>().Play(Anims[count].name);
        DanceButtons[count].SetActive(false);
        StartCoroutine(NextDance());
    }
    IEnumerator NextDance()
    {
        yield return new WaitForSeconds(4);
        // Steps 0 to 4 read entries 0 to 4 of Anims and DanceButtons, so both arrays need at least
        // five entries.
        if (count<4)
        {
            count++;
            DanceButtons[count].SetActive(true);
        }
        else
        {
            GM.LevelComplete();
        }
    }
}
