using UnityEngine;
using UnityEngine.AI;

public class CutScene1 : MonoBehaviour
{
    public Transform Target;
    float val = 6;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Keeps facing Target while drifting sideways at 2 units per second.
        transform.LookAt(Target);
        transform.Translate(Vector3.right * Time.deltaTime * 2);
        transform.Translate(Vector3.up * Time.deltaTime * val);
        // Upward speed starts at 6 and drops by 0.5 per second, so the object rises for 12 s and
        // then sinks.
        val -= Time.deltaTime / 2;

    }
}
