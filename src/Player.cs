using UnityEngine;
using UnityEngine.SceneManagement;



public class Player : MonoBehaviour
{

    public GameManager GM;

    public float distanceBoy;
    public Transform Boy;
    public float distanceGirl;
    public Transform Girl;

    // Start is called before the first frame update
    void Start()
    {
        GM = FindObjectOfType<GameManager>();

    }

    // Update is called once per frame
    void Update()
    {

        // Recomputed every frame. Coming within 2 units of either the boy or the girl sets
        // LevelFail. Boy and Girl must be assigned.
        distanceBoy = Vector3.Distance(transform.position, Boy.position);
        distanceGirl = Vector3.Distance(transform.position, Girl.position);

        if (distanceBoy < 2f || distanceGirl < 2f)
        {
            GM.LevelFail = true;
        }

    }




}
