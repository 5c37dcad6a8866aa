/*
 * Drag-and-drop for one cheese: the item tracks the pointer, closes the popups, hides the pointer,
 * and snaps back when released. On reaching the object named platesh it hides itself, shows
 * chees66 on top, hides the other three plate variants and the lock, sets chees2drag.cheesactive
 * to 4 and plays the effect. It then returns at juiceStartPosition after half a second.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class chees6drag : MonoBehaviour,  IDragHandler, IEndDragHandler
{
    public GameObject chees66;
    public GameObject chees55;
    public GameObject chees3;
    public GameObject chees4;
    public GameObject chees6;
    public GameObject lock1;
    public GameObject grid3;
    public GameObject pointer2;
    Vector3 startposition;

    public GameObject juiceStartPosition;
    public static int vegetableactive;
    public AudioSource particleaudio;
    public ParticleSystem Particle;

     public GameObject popup;
    public GameObject minigamepopup;
    void Start()
    {
        startposition = transform.position;
    }

    void Update()
    {
        
    }

    public void OnDrag(PointerEventData EventData)
    {
        popup.SetActive(false);
        grid3.transform.SetAsLastSibling();
        chees6.transform.SetAsLastSibling();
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

    /// <summary>
    /// Brings the draggable back: it reactivates the object, moves it to juiceStartPosition rather
    /// than the Start position, and re-enables the Image hidden on the drop.
    /// </summary>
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
             chees66.SetActive(true);
             chees3.SetActive(false);
             chees4.SetActive(false);
             chees66.transform.SetAsLastSibling();
             chees55.SetActive(false);
             lock1.SetActive(false);
             // Only one cheese value is kept, so dropping this cheese after another one replaces
             // the earlier value.
             chees2drag.cheesactive =4;
             Invoke("juicePositioning",0.5f);
             if(Particle.isPlaying== false)
            {
                Particle.Play();
                particleaudio.Play();
            }
            
            
           
        }
    }
}
