/*
 * Records which of four boxes the player picked and moves on or back through a shared loading
 * scene. Each pick handler shows only its own shadow, reveals the next button and stores a number
 * in the static boxactive. The next and back handlers play a sound and, 0.5 s later, set one
 * static direction flag and load "loadingscene". Start loads the coin count from PlayerPrefs and
 * Update copies it into the text every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class boxselect : MonoBehaviour
{
    public GameObject box6shadow;
    public GameObject box7shadow;
    public GameObject box8shadow;
    public GameObject box5shadow;
    public GameObject nextbotton;

    public AudioSource nextbuttonaudio;
    public AudioSource backbuttonaudio;

    /// <summary>
    /// Static, so it keeps its value across the scene load. It holds 1 to 4 for box5shadow to
    /// box8shadow, and stays 0 until a box is picked.
    /// </summary>
    public static int boxactive;

    public static bool scene8changetoscene9;
    public static bool scene8changetoscene7;

    public Text cointext;

    public void onclick()
    {
        box5shadow.SetActive(true);
        box6shadow.SetActive(false);
        box7shadow.SetActive(false);
        box8shadow.SetActive(false);

        nextbotton.SetActive(true);
        boxactive = 1;
    }

    public void onclick2()
    {
        box5shadow.SetActive(false);
        box6shadow.SetActive(true);
        box7shadow.SetActive(false);
        box8shadow.SetActive(false);

        nextbotton.SetActive(true);
        boxactive = 2;
    }

    public void onclick3()
    {
        box5shadow.SetActive(false);
        box6shadow.SetActive(false);
        box7shadow.SetActive(true);
        box8shadow.SetActive(false);

        nextbotton.SetActive(true);
        boxactive = 3;
    }

    public void onclick4()
    {
        box5shadow.SetActive(false);
        box6shadow.SetActive(false);
        box7shadow.SetActive(false);
        box8shadow.SetActive(true);

        nextbotton.SetActive(true);
        boxactive = 4;
    }

    public void onclick5()
    {
        nextbuttonaudio.Play();
        // Invoke delays the scene load by half a second, so the click sound plays before the scene
        // is replaced. The ad request runs at once, before that load.
        Invoke("loadingscenegetactive", 0.5f);
        ConsoliAds.Instance.ShowInterstitial(2);

    }

    public void onclick6()
    {
        backbuttonaudio.Play();
        Invoke("loadingsceneactive", 0.5f);
    }




    void loadingscenegetactive()
    {
        scene8changetoscene9 = true;
        SceneManager.LoadScene("loadingscene");
    }

    void loadingsceneactive()
    {
        scene8changetoscene7 = true;
        SceneManager.LoadScene("loadingscene");
    }

    // Start is called before the first frame update
    void Start()
    {
        coincontroller.coinAmount = PlayerPrefs.GetInt("money");


    }

    // Update is called once per frame
    void Update()
    {
        cointext.text = coincontroller.coinAmount.ToString();

    }


}
