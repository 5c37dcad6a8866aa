/*
 * Lets one cheese be dragged onto the plate, following the pointer and returning to its start on
 * release. Contact with the object named platesh hides this cheese, shows chees55 above its
 * siblings, hides chees3, chees4, chees66 and the lock, stores 3 in chees2drag.cheesactive and
 * starts the effect. Half a second later the cheese reappears at juiceStartPosition, ready for
 * another drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class chees5drag : MonoBehaviour,  IDragHandler, IEndDragHandler
{
    public GameObject chees55;
    public GameObject chees5;
    public GameObject chees3;
    public GameObject chees4;
    public GameObject chees66;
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
        chees5.transform.SetAsLastSibling();
        Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y);
        // ScreenToWorldPoint reads z as the distance from the camera, so the dragged item sits 500
        // units in front of it.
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
        // Matches by exact object name, and the callback runs only when the colliders and a
        // Rigidbody2D on one side let Unity report the contact.
        if(other.gameObject.name == "platesh")
        {
          gameObject.GetComponent<Image>().enabled=false;
             gameObject.SetActive(false);
             chees55.SetActive(true);
             chees3.SetActive(false);
             chees4.SetActive(false);
             chees55.transform.SetAsLastSibling();
             chees66.SetActive(false);
             lock1.SetActive(false);
             chees2drag.cheesactive =3;
             Invoke("juicePositioning",0.5f);
             if(Particle.isPlaying== false)
            {
                Particle.Play();
                particleaudio.Play();
            }
            
            
           
        }
    }
}
