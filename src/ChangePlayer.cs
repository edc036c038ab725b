/*
 * Entering this trigger as the player starts a blink cutscene, then two seconds later swaps the
 * father's outfit to texture set 1, shows the next stage object and destroys this trigger.
 */
using UnityEngine;

public class ChangePlayer : MonoBehaviour
{
    public GameObject[] ChangeMe;
    public GameManager GM;
    public GameObject Next;
    // Start is called before the first frame update
    void Start()
    {
        GM = FindObjectOfType<GameManager>();

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GM.EyeBlinkCutScene("Getting Ready for Work...", 2f);
            Invoke("ChangeOutfit", 2f);
        }
    }
    void ChangeOutfit()
    {
        // Texturing is re-enabled here because each of its texture methods disables it when it
        // finishes.
        GM.GetComponent<Texturing>().enabled = true;
        GM.GetComponent<Texturing>().FatherTextureChange(1);
        Next.SetActive(true);
        Destroy(this.gameObject);
    }
}
