/*
 * Drags a plate onto a target and drives the hints and popups around it. The plate follows the
 * pointer while dragged and snaps back on release. Hitting an object named "collider" hides the
 * plate's image, shows meet2 or chicken2 according to meetdrag.meetactive, hides plate3 and shows
 * grid. Update shows the pointer hint once, after plate3's first animation pass. The two click
 * handlers close the popups and open either grid2 or grid3 with pointer2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;



public class platedrag : MonoBehaviour,IDragHandler, IEndDragHandler


{
    public GameObject meet2;
    public GameObject chicken2;
    public GameObject plate3;
    public GameObject pointer;
    public GameObject grid;
    public GameObject grid2;
    public GameObject grid3;
    public GameObject pointer2;
    public GameObject popup;
    public GameObject minigamepopup;

    private bool Onecollide;


    private Vector3 startposition;

    private bool PointerDone = true;
    // Start is called before the first frame update
    void Start()
    {
        startposition = transform.position;
    }

    public void onclick()
    {
        popup.SetActive(false);
        grid3.SetActive(false);
        grid2.SetActive(true);
        pointer2.SetActive(true);
        minigamepopup.SetActive(false);
    }

    public void onclick2()
    {
        popup.SetActive(false);
        grid3.SetActive(true);
        grid2.SetActive(false);
        pointer2.SetActive(true);
        minigamepopup.SetActive(false);

    }

    public void OnDrag(PointerEventData EventData)
    {



        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y);
        // The plate is placed 700 units in front of the camera, deeper than the 500 used by the
        // vegetable pieces.
        mousePos.z = 700;
        transform.position = Camera.main.ScreenToWorldPoint(mousePos);
        pointer.SetActive(false);
    }

    public void OnEndDrag(PointerEventData EventData)
    {
        transform.position = startposition;
    }


    public void OnCollisionEnter2D(Collision2D other)
    {

        if (other.gameObject.name == "collider")
        {



            Onecollide = true;
            GetComponent<Image>().enabled = false;
            
            // A meetactive value other than 1 or 2 shows neither item, but plate3 is still hidden
            // and grid still shown.
            if(meetdrag.meetactive ==1)
            {
                meet2.SetActive(true);
            }
            else if (meetdrag.meetactive == 2)
            {
                Debug.Log("gyyu");
                chicken2.SetActive(true);
            }
            plate3.SetActive(false);
            grid.SetActive(true);
        }

    }

    // Update is called once per frame
    void Update()
    {

        // normalizedTime counts finished loops, so a value above 1 means the current state on
        // layer 0 has played through once. Clearing PointerDone keeps the hint from being switched
        // on again every frame after that.
        if (plate3.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 1 && PointerDone)
        {

            pointer.SetActive(true);

            PointerDone = false;
        }

    }



}
