/*
 * Drags one cheese onto the plate. While dragged it follows the pointer, closes both popups and
 * hides the pointer; on release it returns to the position Start recorded. Touching the object
 * named platesh shows the chees3 variant, hides the other three and the lock, records 2 in
 * chees2drag.cheesactive and plays the particle effect. Half a second later the draggable cheese
 * reappears at juiceStartPosition.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class chees1drag : MonoBehaviour,  IDragHandler, IEndDragHandler
{
    public GameObject chees4;
    public GameObject chees3;
    public GameObject chees55;
    public GameObject chees66;
    public GameObject pointer2;
    public GameObject lock1;
    public GameObject grid3;
    public GameObject chees1;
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
        // Moves this cheese and then grid3 to the end of their sibling lists so they draw above
        // the other UI.
        chees1.transform.SetAsLastSibling();
        minigamepopup.SetActive(false);
        grid3.transform.SetAsLastSibling();
        Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y);
        mousePos.z = 500;
        transform.position = Camera.main.ScreenToWorldPoint(mousePos);
        pointer2.SetActive(false);
        pointer2.transform.SetAsLastSibling();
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
             chees4.SetActive(false);
             chees55.SetActive(false);
             chees66.SetActive(false);
             chees3.SetActive(true);
            chees3.transform.SetAsLastSibling();
            lock1.SetActive(false);
            chees2drag.cheesactive = 2;
             // Invoke still fires even though this object was just deactivated, and that is what
             // brings it back; the string must match juicePositioning.
             Invoke("juicePositioning",0.5f);
             if(Particle.isPlaying== false)
            {
                Particle.Play();
                particleaudio.Play();
            }
            
            
           
        }
    }
}
