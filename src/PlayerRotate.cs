using UnityEngine;
using UnityEngine.UI;


public class PlayerRotate : MonoBehaviour
{
    public Transform CurrentPlayer;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // The scrollbar acts as a turn control. Below 0.5 turns one way and above 0.5 the other,
        // at 50 degrees per second; exactly 0.5 stays still.
        if (GetComponent<Scrollbar>().value < 0.5)
        {
            CurrentPlayer.transform.Rotate(Vector3.down * Time.deltaTime * 50);
        }
        else if (GetComponent<Scrollbar>().value > 0.5f)
        {
            CurrentPlayer.transform.Rotate(Vector3.up * Time.deltaTime * 50);
        }
    }
    /// <summary>
    /// Recentres the bar to 0.5, which stops the rotation.
    /// </summary>
    public void abc()
    {
        GetComponent<Scrollbar>().value = 0.5f;
    }
}
