// Stand-in for the minimap asset (MapCanvasController, MapMarker): the map follows playerTransform
// and shows the markers that are active; nothing is drawn here.
using UnityEngine;

public class MapCanvasController : MonoBehaviour
{
    public Transform playerTransform;
}

public class MapMarker : MonoBehaviour
{
    public bool isActive = true;
}
