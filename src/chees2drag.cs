/*
 * Handles dragging a cheese onto the plate and holds the shared static cheesactive, which records
 * the cheese placed last. This script writes 1, and the chees1, chees5 and chees6 drag scripts
 * write 2, 3 and 4. Dragging follows the pointer and closes the popups; release snaps the cheese
 * back to its start. Dropping it on platesh shows chees4, hides the other variants and the lock,
 * and plays the effect.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class chees2drag : MonoBehaviour,  IDragHandler, IEndDragHandler
{
    public GameObject chees4;
    public GameObject chees55;
    public GameObject chees66;
    public GameObject chees3;
    public GameObject pointer2;
    public GameObject lock1;
    /// <summary>
    /// Static, so every cheese script shares one value holding the last drop; each new drop
    /// overwrites it.
    /// </summary>
    public static int cheesactive;
    public GameObject grid3;
    public GameObject chees2;
    Vector3 startposition;

    public GameObject juiceStartPosition;
    public ParticleSystem Particle;
    public AudioSource particleaudio;
     public GameObject popup;
    public GameObject minigamepopup;
    void Start()
    {
        startposition = transform.position;
    }

    public void OnDrag(PointerEventData EventData)
    {
        popup.SetActive(false);
        grid3.transform.SetAsLastSibling();
        chees2.transform.SetAsLastSibling();
        Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y);
        mousePos.z = 500;
        transform.position = Camera.main.ScreenToWorldPoint(mousePos);
        pointer2.SetActive(false);
        pointer2.transform.SetAsLastSibling();
        minigamepopup.SetActive(false);
    }
    public void OnEndDrag(PointerEventData EventData)
    {
        transform.position = startposition;
    }

    void juicePositioning()
    {
        gameObject.SetActive(true);
        transform.position = juiceStartPosition.transform.position;
        gameObject.GetComponent<Image>().enabled= true;
    }
    public void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.name == "platesh")
        {
          gameObject.GetComponent<Image>().enabled=false;
             gameObject.SetActive(false);
             chees3.SetActive(false);
             chees4.SetActive(true);
             chees4.transform.SetAsLastSibling();
             chees55.SetActive(false);
             chees66.SetActive(false);
             lock1.SetActive(false);
             cheesactive =1;
             Invoke("juicePositioning",0.5f);
             // This check keeps a repeated drop from restarting an effect that is already playing,
             // and the sound starts only together with it.
             if(Particle.isPlaying== false)
            {
                Particle.Play();
                particleaudio.Play();
            }
            
            
           
        }
    }
}
