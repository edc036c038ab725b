/*
 * At start, places the family for the current level. otherPositions is indexed by GM.Level. For
 * each of son, daughter, father and mother whose marker is set, that character is activated and
 * copied to the marker's position and rotation. A character whose marker is empty is left as it
 * is.
 */
using UnityEngine;

public class Positions : MonoBehaviour
{
    public OtherPositions[] otherPositions;
    public GameManager GM;
    void Start()
    {
        GM = FindObjectOfType<GameManager>();
        SonPositionAssign();
        DaughterPositionAssign();
        FatherPositionAssign();
        MotherPositionAssign();
    }
    public void SonPositionAssign()
    {
        // otherPositions needs an entry for every level number in use, counting from index 0, or
        // this lookup throws. For example, level 9 needs at least ten entries.
        if (otherPositions[GM.Level].SonPosition != null)
        {
            GM.Son.gameObject.SetActive(true);
            GM.Son.transform.position = otherPositions[GM.Level].SonPosition.transform.position;
            GM.Son.transform.rotation = otherPositions[GM.Level].SonPosition.transform.rotation;
        }
    }
    public void FatherPositionAssign()
    {
        if (otherPositions[GM.Level].DadPosition != null)
        {
            GM.Father.gameObject.SetActive(true);
            GM.Father.transform.position = otherPositions[GM.Level].DadPosition.transform.position;
            GM.Father.transform.rotation = otherPositions[GM.Level].DadPosition.transform.rotation;
        }
    }
    public void DaughterPositionAssign()
    {
        if (otherPositions[GM.Level].DaughterPosition != null)
        {
            GM.Daughter.gameObject.SetActive(true);
            GM.Daughter.transform.position = otherPositions[GM.Level].DaughterPosition.transform.position;
            GM.Daughter.transform.rotation = otherPositions[GM.Level].DaughterPosition.transform.rotation;
        }
    }
    public void MotherPositionAssign()
    {
        if (otherPositions[GM.Level].MomPosition != null)
        {
            GM.Mother.gameObject.SetActive(true);
            GM.Mother.transform.position = otherPositions[GM.Level].MomPosition.transform.position;
            GM.Mother.transform.rotation = otherPositions[GM.Level].MomPosition.transform.rotation;
        }
    }
    /// <summary>
    /// Serializable so that each level's set of markers can be filled in from the Inspector.
    /// </summary>
    [System.Serializable]
    public class OtherPositions
    {
        public GameObject SonPosition;
        public GameObject DaughterPosition;
        public GameObject MomPosition;
        public GameObject DadPosition;

    }
}
