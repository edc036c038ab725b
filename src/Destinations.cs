/*
 * When enabled, sends family members to their spots for the current level. Start runs all four
 * methods. Each one looks up this level's OtherPos entry and, for every slot that is set, tags the
 * character OtherPlayers, activates it, enables its NavMeshTest and NavMeshAgent, and gives
 * NavMeshTest the target transform. GameManager and ChatBox switch this component on to trigger
 * that.
 */
using UnityEngine;

public class Destinations : MonoBehaviour
{
    public GameManager GM;
    [System.Serializable]
    public class OtherPos
    {
        public GameObject SonPosition, DaughterPosition, MomPosition, DadPosition; 
    }
    /// <summary>
    /// Indexed by GameManager.Level, so every level that enables this component needs an entry,
    /// though its slots may stay empty.
    /// </summary>
    public OtherPos[] otherPositions;
    // Use this for initialization
    void Start ()
    {
        // Replaces any inspector value, and must run before the calls below because they all read
        // GM.Level.
        GM = FindObjectOfType<GameManager>();
        SonDestination();
        DaughterDestination();
        FatherDestination();
        MotherDestination();
    }
	
	void Update ()
    {
        
    }
    public void SonDestination()
    {
        // An empty slot leaves that character untouched, so a level can move only some of the
        // family.
        if (otherPositions[GM.Level].SonPosition != null)
        {
            // HideMe matches this tag to deactivate the character when it enters HideMe's trigger.
            GM.Son.tag = "OtherPlayers";
            GM.Son.gameObject.SetActive(true);
            GM.Son.GetComponent<NavMeshTest>().enabled = true;
            GM.Son.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
            GM.Son.GetComponent<NavMeshTest>().Destination = otherPositions[GM.Level].SonPosition.transform;
        }
    }
    public void FatherDestination()
    {
        if (otherPositions[GM.Level].DadPosition != null)
        {
            GM.Father.tag = "OtherPlayers";
            GM.Father.gameObject.SetActive(true);
            GM.Father.GetComponent<NavMeshTest>().enabled = true;
            GM.Father.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
            GM.Father.GetComponent<NavMeshTest>().Destination = otherPositions[GM.Level].DadPosition.transform;
        }
    }
    public void DaughterDestination()
    {
        if (otherPositions[GM.Level].DaughterPosition != null)
        {
            GM.Daughter.tag = "OtherPlayers";
            GM.Daughter.gameObject.SetActive(true);
            GM.Daughter.GetComponent<NavMeshTest>().enabled = true;
            GM.Daughter.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
            GM.Daughter.GetComponent<NavMeshTest>().Destination = otherPositions[GM.Level].DaughterPosition.transform;
        }
    }
    public void MotherDestination()
    {
        if (otherPositions[GM.Level].MomPosition != null)
        {
            GM.Mother.tag = "OtherPlayers";
            GM.Mother.gameObject.SetActive(true);
            GM.Mother.GetComponent<NavMeshTest>().enabled = true;
            GM.Mother.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
            GM.Mother.GetComponent<NavMeshTest>().Destination = otherPositions[GM.Level].MomPosition.transform;
        }
    }
}
