// Stand-in for the third-person controller asset (ThirdPersonOrbitCamBasic, BasicBehaviour,
// MoveBehaviour): the orbit camera's target and the movement behaviours the scripts turn on and
// off; the player moves only where the host or a script puts it.
using UnityEngine;

public class ThirdPersonOrbitCamBasic : MonoBehaviour
{
    public Transform player;
}

public class BasicBehaviour : MonoBehaviour { }

public class MoveBehaviour : MonoBehaviour
{
    public float runSpeed = 1;
}
