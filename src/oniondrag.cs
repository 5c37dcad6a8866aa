/*
 * Lets the player drag the onion piece onto a plate and turns the drop into choosing onion. While
 * dragging, the piece follows the pointer, and the hint pointer and both popups are hidden.
 * Releasing snaps it back to the position Start recorded. A 2D collision with an object named
 * "platesh" hides the piece, shows only the plated onion among the four variants, sets
 * cucumberdrag.vegetableactive to 2, plays the particles with sound, and schedules the piece's
 * return.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;



public class oniondrag : MonoBehaviour,IDragHandler, IEndDragHandler


{
    public GameObject saled2;
    public GameObject cucumber2;
    public GameObject onion2;
    public GameObject tomato2;
    public GameObject pointer2;
    public  GameObject grid2;
    public  GameObject onion;
    public GameObject juiceStartPosition;
    public static  int vegetableactive;
    public ParticleSystem Particle;
    public AudioSource particleaudio;
    
   public GameObject popup;
    public GameObject minigamepopup;

    private Vector3 startposition;

    // Start is called before the first frame update
    void Start()
    {
        startposition = transform.position;
    }

    public void OnDrag(PointerEventData EventData)
    {
        Debug.Log("gvu");
        
        
            onion.transform.SetAsLastSibling();
            grid2.transform.SetAsLastSibling();

            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y);
            // Mouse positions carry no depth, so z sets how far in front of the camera
            // ScreenToWorldPoint places the piece.
            mousePos.z = 500;
            transform.position = Camera.main.ScreenToWorldPoint(mousePos);
            pointer2.SetActive(false);
            pointer2.transform.SetAsLastSibling();
            popup.SetActive(false);
            minigamepopup.SetActive(false);

        
    }

    public void OnEndDrag(PointerEventData EventData)
    {
        transform.position = startposition;
    }

    private void juicePositioning()
    {
        gameObject.SetActive(true);
        transform.position = juiceStartPosition.transform.position;
        GetComponent<Image>().enabled = true;
    }


    public void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.name == "platesh")
        {
            GetComponent<Image>().enabled = false;
            // The piece is switched off at once. juicePositioning, scheduled below, turns it back
            // on at juiceStartPosition with its image enabled.
            gameObject.SetActive(false);
            saled2.SetActive(false);
            cucumber2.SetActive(false);
            onion2.SetActive(true);
            tomato2.SetActive(false);
          

            onion2.transform.SetAsLastSibling();

            cucumberdrag.vegetableactive = 2;

            Invoke("juicePositioning",0.5f);
            
            // The isPlaying check stops a second drop during a running effect from restarting the
            // particles or the sound.
            if(!Particle.isPlaying)
            {
                Particle.Play();
                particleaudio.Play();
            }
            
         }
    }
}
