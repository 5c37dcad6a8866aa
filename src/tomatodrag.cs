/*
 * Lets the player drag the tomato piece onto the plate and turns the drop into choosing tomato.
 * During a drag the piece follows the pointer at depth 500, the tomato and grid2 are drawn on top,
 * and the hint and popups are hidden. Releasing returns it to the start position saved in Start.
 * Hitting "platesh" hides the piece, shows only the plated tomato, writes 4 to
 * cucumberdrag.vegetableactive, plays the effect with sound, and restores the piece at
 * juiceStartPosition after 0.5 s.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;



public class tomatodrag : MonoBehaviour,IDragHandler, IEndDragHandler


{
    public GameObject saled2;
    public GameObject cucumber2;
    public GameObject onion2;
    public GameObject tomato2;
    public GameObject pointer2;
    public GameObject tomato;
    public GameObject grid2;
    public GameObject juiceStartPosition;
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

       

            tomato.transform.SetAsLastSibling();
            grid2.transform.SetAsLastSibling();

            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y);
            mousePos.z = 500;
            // The z of 500 gives ScreenToWorldPoint a distance from the camera, since screen
            // positions have no depth.
            transform.position = Camera.main.ScreenToWorldPoint(mousePos);
            pointer2.SetActive(false);
            minigamepopup.SetActive(false);
            pointer2.transform.SetAsLastSibling();
            popup.SetActive(false);

        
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
            // The piece is switched off at once, so it can't collide again before juicePositioning
            // turns it back on.
            gameObject.SetActive(false);
            saled2.SetActive(false);
            cucumber2.SetActive(false);
            onion2.SetActive(false);
            tomato2.SetActive(true);
     
            tomato2.transform.SetAsLastSibling(); 
            
            cucumberdrag.vegetableactive = 4;
            // The 0.5 s delay leaves the piece hidden while the plated tomato and particles show.
            Invoke("juicePositioning",0.5f);
            
            if(!Particle.isPlaying)
            {
                Particle.Play();
                particleaudio.Play();
            }
            
         }
    }
}
