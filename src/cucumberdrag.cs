/*
 * Drags the cucumber onto the plate. During a drag it follows the pointer, with grid2 and itself
 * raised in draw order; release returns it to its start. Contact with platesh shows cucumber2 on
 * top, hides the salad, onion and tomato variants, stores 1 in the static vegetableactive and
 * plays the effect. The cucumber reappears at juiceStartPosition half a second later.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class cucumberdrag : MonoBehaviour,  IDragHandler, IEndDragHandler
{
    public ParticleSystem  Particle;
    public GameObject saled2;
    public GameObject cucumber2;
    public GameObject onion2;
    public GameObject tomato2;
    public GameObject pointer2;
    public GameObject grid2;
    public GameObject cucumber;
    

    Vector3 startposition;

    public GameObject juiceStartPosition;
    /// <summary>
    /// Static, so the last vegetable placed is shared across instances; this script writes 1.
    /// </summary>
    public static int vegetableactive;
    public AudioSource particleaudio;

     public GameObject popup;
    public GameObject minigamepopup;
  
    void Start()
    {
        startposition = transform.position;
        // Puts pointer2 at the end of its sibling list so it draws above the other UI from the
        // start.
        pointer2.transform.SetAsLastSibling();
    }
    public void OnDrag(PointerEventData EventData)
    {
        popup.SetActive(false);
        grid2.transform.SetAsLastSibling();
        cucumber.transform.SetAsLastSibling();
        Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y);
        mousePos.z = 500;
        transform.position = Camera.main.ScreenToWorldPoint(mousePos);
        pointer2.SetActive(false);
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
          // The Image is hidden before the object is deactivated, and juicePositioning re-enables
          // both.
          gameObject.GetComponent<Image>().enabled=false;
             gameObject.SetActive(false);
             cucumber2.SetActive(true);
             saled2.SetActive(false);
             onion2.SetActive(false);
             tomato2.SetActive(false);
             cucumber2.transform.SetAsLastSibling();
             vegetableactive =1;
             Invoke("juicePositioning",0.5f);
             if(Particle.isPlaying== false)
            {
                Particle.Play();
                particleaudio.Play();
            }
            
            
           
        }
    }
    
}
