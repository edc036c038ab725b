/*
 * Pickup point that shows PickBtn while the player stands in its trigger. Pressing the button
 * hides it, disables the trigger and fades FlashImage's CanvasGroup out. The object then destroys
 * itself and reveals NextParticle. On level 4 with ItemsStatus set, the dance buttons are shown
 * too.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FlashPicks : MonoBehaviour
{
    public GameObject PickBtn;
    public Image FlashImage;
    public GameObject[] PickProducts;
    public GameObject NextParticle;
    public bool ItemsStatus;
    public GameManager GM;
    void Start()
    {
        GM = FindObjectOfType<GameManager>();
    }

    void Update()
    {
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            PickBtn.SetActive(true);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            PickBtn.SetActive(false);
        }
    }
    public void pickAllItems()
    {
        PickBtn.SetActive(false);
        GetComponent<BoxCollider>().enabled = false;
        StartCoroutine(PickingAllItems());
    }
    IEnumerator PickingAllItems()
    {
        if (ItemsStatus && GM.Level == 4)
        {
            GM.DanceBtns.SetActive(true);
        }
        yield return null;
        StartCoroutine(PickedAllItems());       
    }
    IEnumerator PickedAllItems()
    {
        if (FlashImage.GetComponent<CanvasGroup>().alpha > 0)
        {
           FlashImage.GetComponent<CanvasGroup>().alpha -= 0.03f;
            // Each pass lowers alpha by 0.03 and restarts this coroutine, so a fade from alpha 1
            // takes 34 passes. The tiny wait gives about one pass per frame.
            yield return new WaitForSeconds(0.00006f);
           StartCoroutine(PickedAllItems());
        }
        else
        {
            FlashImage.gameObject.SetActive(false);
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame, so this still runs and NextParticle is
            // optional.
            if (NextParticle!=null)
            {
               NextParticle.SetActive(true);
            }
           
        }
    }

}
