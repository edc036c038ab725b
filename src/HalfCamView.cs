/*
 * On start, slides a camera's viewport open from the left edge to half the screen width;
 * HalfCamOff slides it closed and deactivates this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HalfCamView : MonoBehaviour
{
    public GameObject Cam;
    public float width;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(CameraFill());
    }

    void Update()
    {

    }
    IEnumerator CameraFill()
    {
        // Each pass sets the rect, adds 0.02 and waits at least a frame; from width 0 it takes
        // about 25 passes to reach half width.
        if (width < 0.5f)
        {
            Cam.GetComponent<Camera>().rect = new Rect(0, 0, width, 1);
            width += 0.02f;
            yield return new WaitForSeconds(0.00002f); ;
            StartCoroutine(CameraFill());
        }
    }

    public void HalfCamOff()
    {
        StartCoroutine(CamOff());
    }
    IEnumerator CamOff()
    {
        // Mirrors CameraFill, taking off 0.02 per pass until width reaches 0 or below.
        if (width > 0)
        {
            Cam.GetComponent<Camera>().rect = new Rect(0, 0, width, 1);
            width -= 0.02f;
            yield return new WaitForSeconds(0.00002f); ;
            StartCoroutine(CamOff());
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
