/*
 * Each time the dog's collider enters a trigger tagged DogWalk, the dog cross-fades to idle, its
 * navigation destination moves on to the next waypoint, and two seconds later it cross-fades back
 * to the run clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DogWalk : MonoBehaviour
{
    public GameObject Dog;
    public GameObject[] WalkPlaces;
    public AnimationClip idle;
    public AnimationClip run;
    int i;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "DogWalk")
        {
            Dog.GetComponent<Animation>().CrossFade(idle.name);
            print("a");
            // The index wraps around: with 3 waypoints and i starting at 0, successive triggers
            // give 1, 2, then 0.
            if (i < WalkPlaces.Length - 1)
            {
                i++;
            }
            else
            {
                i = 0;
            }
            Dog.GetComponent<NavMeshTest>().Destination = WalkPlaces[i].transform;
            print("c" + WalkPlaces[i].name);
            StartCoroutine(WalkNext());
        }
    }

    IEnumerator WalkNext()
    {
        print("aaaa na");
        yield return new WaitForSeconds(2f);
        Dog.GetComponent<Animation>().CrossFade(run.name);
    }
}
