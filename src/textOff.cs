using UnityEngine;


public class textOff : MonoBehaviour
{
    public int OffTime;
    // Start is called before the first frame update
    void Start()
    {
        // Hides this object OffTime seconds after it starts.
        Invoke("TextOffNow", OffTime);
    }

    void TextOffNow()
    {
        gameObject.SetActive(false);
    }
}
