/*
 * Lets the player drag the salad piece onto the plate and turns the drop into choosing salad.
 * While dragging, the piece and grid2 are drawn on top, the piece follows the pointer 500 units
 * from the camera, and the hint and popups are hidden. Releasing snaps it back to its recorded
 * start. A collision with "platesh" hides the piece, shows only the plated salad, sets the shared
 * vegetable value, plays the particles with sound, and half a second later brings the piece back
 * at juiceStartPosition.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;



public class saleddrag : MonoBehaviour,IDragHandler, IEndDragHandler


{
    public GameObject saled2;
    public GameObject cucumber2;
    public GameObject onion2;
    public GameObject tomato2;
    public GameObject pointer2;
    public GameObject grid2;
    public GameObject saled;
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

        

            // Moving both to last sibling draws them over the neighbouring UI for the whole drag.
            saled.transform.SetAsLastSibling();
            grid2.transform.SetAsLastSibling();
            
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y);
            mousePos.z = 500;
            transform.position = Camera.main.ScreenToWorldPoint(mousePos);
            minigamepopup.SetActive(false);
            pointer2.SetActive(false);
            pointer2.transform.SetAsLastSibling();
            popup.SetActive(false);

        
    }

    public void OnEndDrag(PointerEventData EventData)
    {
        // Only the drop handler changes the selection, so a release without a collision just
        // returns the piece.
        transform.position = startposition;
    }

    private void juicePositioning()
    {
        gameObject.SetActive(true);
        // The piece comes back at juiceStartPosition, not where the drag began, and its image is
        // enabled again after being hidden at the drop.
        transform.position = juiceStartPosition.transform.position;
        GetComponent<Image>().enabled = true;
    }


    public void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.name == "platesh")
        {
            GetComponent<Image>().enabled = false;
            // Hiding the piece straight away means the same drop can't collide again before
            // juicePositioning restores it.
            gameObject.SetActive(false);
            saled2.SetActive(true);
            cucumber2.SetActive(false);
            onion2.SetActive(false);
            tomato2.SetActive(false);

            saled2.transform.SetAsLastSibling();

            // Shared value read through cucumberdrag: 1 means cucumber, 2 onion, 3 salad and 4 tomato.
            cucumberdrag.vegetableactive = 3;

            Invoke("juicePositioning",0.5f);
            
            if(!Particle.isPlaying)
            {
                Particle.Play();
                particleaudio.Play();
            }
            
         }
    }
}
