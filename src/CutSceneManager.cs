/*
 * Empty component whose Start and Update callbacks do nothing.
 */
using UnityEngine;

public class CutSceneManager : MonoBehaviour
{
	void Start ()
    {
		
	}
	
	void Update ()
    {
		
	}
}
