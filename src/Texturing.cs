/*
 * Applies outfit textures to the father, son and daughter meshes by choosing entries from texture
 * arrays by index. The father's coat, pants and waistcoat arrays share one index, so the value
 * must be valid in all three and their entries must line up. Each change method disables this
 * component when it is done, and ChangePlayer enables it again before calling.
 */
using UnityEngine;
using UnityEngine.UI;

public class Texturing : MonoBehaviour
{
    public GameManager GM;
    [Header("Meshes")]
    public GameObject fatherUpperBody;
    public GameObject fatherLowerBody;
    public GameObject fatherBody, SonBody, DaugtherBody;
    [Header("textures")]
    public Texture[] fatherCoat;
    public Texture[] fatherWaistcoat;
    public Texture[] fatherPant;
    public Texture[] Son, Daughter;


    void Start()
    {
        GM = FindObjectOfType<GameManager>();

    }

    //Every Character texture change Seperately
    public void AllModelTexturesChange(int Father, int Son, int Daughter)
    {
        FatherTextureChange(Father);
        SonTextureChange(Son);
        DaughterTextureChange(Daughter);
    }
    public void FatherTextureChange(int value)
    {
        fatherUpperBody.GetComponent<Renderer>().material.mainTexture = fatherCoat[value];
        fatherLowerBody.GetComponent<Renderer>().material.mainTexture = fatherPant[value];
        fatherBody.GetComponent<Renderer>().material.mainTexture = fatherWaistcoat[value];
        // GetComponent returns this same component, so this line disables itself.
        GetComponent<Texturing>().enabled = false;
    }
    public void SonTextureChange(int value)
    {
        SonBody.GetComponent<Renderer>().material.mainTexture = Son[value];
        GetComponent<Texturing>().enabled = false;
    }
    public void DaughterTextureChange(int value)
    {
        DaugtherBody.GetComponent<Renderer>().material.mainTexture = Daughter[value];
        GetComponent<Texturing>().enabled = false;
    }


}
