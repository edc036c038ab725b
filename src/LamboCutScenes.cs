using UnityEngine;

/// <summary>
/// Holds cutscene clips set in the Inspector; has no behaviour itself.
/// </summary>
public class LamboCutScenes : MonoBehaviour
{
    public AnimationClip[] anims;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
