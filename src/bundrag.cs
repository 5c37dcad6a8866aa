/*
 * Lets the player drag a bun onto a plate and then leave the scene. While it is being dragged, the
 * bun follows the pointer and its shadow and the three grids are hidden. When it touches the
 * object named platesh, a finished bun and the next button appear. On release the bun snaps back,
 * and its image is hidden once it has landed. Two buttons each play a sound and, half a second
 * later, load the loading scene after setting a static flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class bundrag : MonoBehaviour, IDragHandler, IEndDragHandler
{
    public GameObject bun3;
    public GameObject bunshadow;
    public GameObject nextbotton;
    public GameObject bun2;
    public GameObject grid;
    public GameObject grid2;
    public GameObject grid3;
    public GameObject plate2shadow;
    /// <summary>
    /// Static, so the value outlives the scene load; onclick1's delayed call sets it true just
    /// before loading.
    /// </summary>
    public static bool scene7changetoscene8;
    public static bool scene7changetoscene6;
    /// <summary>
    /// Set on the first contact with the plate and never cleared here, so every later release hides
    /// the bun image.
    /// </summary>
    bool Onecollide;
    public AudioSource nextbuttonaudio;
    public AudioSource backbuttonaudio;
    public GameObject popup;
    public GameObject minigamepopup;
    public Text cointext;
    Vector3 startPosition;
 
    void Start()
    {
        startPosition= transform.position;
        coincontroller.coinAmount=PlayerPrefs.GetInt("money");
    }
    private void Update()
    {
        cointext.text=coincontroller.coinAmount.ToString();
    }
    public void OnDrag(PointerEventData EventData)
    {
        minigamepopup.SetActive(false);
        popup.SetActive(false);
         Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y);
        // ScreenToWorldPoint reads z as the distance in front of the camera, so the bun is placed
        // 500 units out.
        mousePos.z = 500;
        transform.position = Camera.main.ScreenToWorldPoint(mousePos);
        bun2.transform.SetAsLastSibling();
        bunshadow.SetActive(false);
        grid.SetActive(false);
        grid3.SetActive(false);
        grid2.SetActive(false);
    }
    public void OnEndDrag(PointerEventData EventData)
    {
        transform.position = startPosition;
        if(Onecollide==true)
        {
         gameObject.GetComponent<Image>().enabled=false;   
        }
       
    }
    public void OnCollisionEnter2D(Collision2D other)
    {
        
        if(other.gameObject.name == "platesh")
        {
            Onecollide = true;
            bun3.SetActive(true);
            nextbotton.SetActive(true);
            bun2.SetActive(false);
            bun3.transform.SetAsLastSibling();
            plate2shadow.SetActive(false);
        }
    }
    public void onclick1()
    {
        nextbuttonaudio.Play();
        // Invoke looks the method up by its string name, so renaming loadingscenegetactive breaks
        // this without an error; the delay lets the click sound start first.
        Invoke("loadingscenegetactive", 0.5f);
       ConsoliAds.Instance.ShowInterstitial(3);
    }
    public void onclick2()
    {
        backbuttonaudio.Play();
        Invoke("loadingsceneactive", 0.5f);
    }
    void loadingscenegetactive()
    {
        scene7changetoscene8 = true;
        SceneManager.LoadScene("loadingscene");
    }
    void loadingsceneactive()
    {
        scene7changetoscene6 = true;
        SceneManager.LoadScene("loadingscene");
    }
}
