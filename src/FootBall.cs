/*
 * Kicks the ball from the father to the daughter or the son and back. Each call turns the ball
 * toward the target, plays the kick clip and pushes the ball out with world-axis forces. It then
 * holds the ball for a moment and pushes it back. count counts passes and is read when a pass
 * starts: a daughter pass at count 5 sets levelUp, and a son pass at count 0, 3 or 5 sets
 * LevelFail.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FootBall : MonoBehaviour
{
    public GameObject Daughter;
    public GameObject Son;
    public GameObject Player;
    public AnimationClip kick;
    public GameManager GM;
    public Text Ins;
    public int count;
    void Start()
    {
        GM = FindObjectOfType<GameManager>();      
    }

    void Update()
    {

    }
    public void FatherToDaughter()
    {
        StartCoroutine(FatherKickingDaughter());
    }
    IEnumerator FatherKickingDaughter()
    {
        // count is only raised four seconds into a pass, so a call made before then still sees the
        // old value.
        if (count == 5)
        {
            GM.levelUp = true;
        }
        transform.LookAt(Daughter.transform);
        yield return new WaitForSeconds(1);
        Player.GetComponent<Animator>().Play(kick.name);
        yield return new WaitForSeconds(1.4f);
        // The forces are along world axes, not the LookAt direction. Only the sideways part
        // differs between the two passes: left here, right in FatherKickingSon.
        GetComponent<Rigidbody>().AddForce(Vector3.forward * 800);
        GetComponent<Rigidbody>().AddForce(Vector3.left * 250);
        GetComponent<Rigidbody>().AddForce(Vector3.up * 50);
        yield return new WaitForSeconds(4);
        count++;
        // Making the body kinematic takes it out of physics simulation for 0.2 seconds between the
        // outgoing and the return push.
        GetComponent<Rigidbody>().isKinematic = true;
        yield return new WaitForSeconds(0.2f);
        GetComponent<Rigidbody>().isKinematic = false;
        yield return new WaitForSeconds(0.8f);
        // The return push mirrors the outgoing one on every axis. One full pass takes about 11.6
        // seconds.
        GetComponent<Rigidbody>().AddForce(Vector3.back * 800);
        GetComponent<Rigidbody>().AddForce(Vector3.right * 250);
        GetComponent<Rigidbody>().AddForce(Vector3.up * 50);
        yield return new WaitForSeconds(4);
        GetComponent<Rigidbody>().isKinematic = true;
        yield return new WaitForSeconds(0.2f);
        GetComponent<Rigidbody>().isKinematic = false;

    }

    public void FatherToSon()
    {
        StartCoroutine(FatherKickingSon());
    }
    IEnumerator FatherKickingSon()
    {
        // A son pass fails the level on the first, fourth and sixth pass (count 0, 3 and 5).
        if (count == 0 || count == 3 || count == 5)
        {
            GM.LevelFail = true;
        }
        transform.LookAt(Son.transform);
        yield return new WaitForSeconds(1);
        Player.GetComponent<Animator>().Play(kick.name);
        yield return new WaitForSeconds(1.4f);
        GetComponent<Rigidbody>().AddForce(Vector3.forward * 800);
        GetComponent<Rigidbody>().AddForce(Vector3.right * 250);
        GetComponent<Rigidbody>().AddForce(Vector3.up * 50);
        yield return new WaitForSeconds(4);
        count++;
        GetComponent<Rigidbody>().isKinematic = true;
        yield return new WaitForSeconds(0.2f);
        GetComponent<Rigidbody>().isKinematic = false;
        yield return new WaitForSeconds(0.8f);
        GetComponent<Rigidbody>().AddForce(Vector3.back * 800);
        GetComponent<Rigidbody>().AddForce(Vector3.left * 250);
        GetComponent<Rigidbody>().AddForce(Vector3.up * 50);
        yield return new WaitForSeconds(4);
        GetComponent<Rigidbody>().isKinematic = true;
        yield return new WaitForSeconds(0.2f);
        GetComponent<Rigidbody>().isKinematic = false;

    }

}
