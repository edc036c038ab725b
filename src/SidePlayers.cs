using UnityEngine;

/// <summary>
/// Bed and car versions of each family member, assigned in the Inspector; no logic here.
/// </summary>
public class SidePlayers : MonoBehaviour
{
    public GameObject BedMother;
    public GameObject BedFather;
    public GameObject BedSon;
    public GameObject BedDaughter;

    public GameObject CarMother;
    public GameObject CarFather;
    public GameObject CarSon;
    public GameObject CarDaughter;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
