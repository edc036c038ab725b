/*
 * Holds the per-level instruction texts that GameManager types out, indexed by Level.
 */
using UnityEngine;

public class Quest : MonoBehaviour
{
    public string[] LevelStatements;
	void Start ()
    {
		
	}
	
	void Update ()
    {
		
	}
}
