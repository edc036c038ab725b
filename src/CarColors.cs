using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// value must index mat; an out-of-range value throws before the "color" PlayerPrefs key is saved.
/// </summary>
public class CarColors : MonoBehaviour
{
    public Material[] mat;
    public GameManager GM;
    public GameObject LamboModel;
    // Start is called before the first frame update
    void Start()
    {
        GM = FindObjectOfType<GameManager>();

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeMaterial(int value)
    {
        LamboModel.GetComponent<Renderer>().material = mat[value];
        PlayerPrefs.SetInt("color", value);

    }



}
