/*
 * Switches which of three grids is visible and handles two back actions. One back action clears
 * static selection values and loads "scene 1" at once. The other plays a sound and then, after a
 * delay, sets a static flag and loads "loadingscene".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class drinkactive : MonoBehaviour
{
    public GameObject grid2;
    public GameObject grid3;
    public GameObject grid4;


    public GameObject popcorn2shadow;
   
    public GameObject camerabotton;

    
    public GameObject friesactive;

    public static bool scene9changetoscene8;
    /// <summary>
    /// Each onclick shows exactly one grid and hides the other two.
    /// </summary>
    public void onclick()
    {
        
        grid2.SetActive(true);
        grid3.SetActive(false);
        grid4.SetActive(false);
    }

    public void onclick3()
    {
        
        grid2.SetActive(false);
        grid3.SetActive(true);
        grid4.SetActive(false);
    }

    public void onclick2()
    {
        
        grid2.SetActive(false);
        grid3.SetActive(false);
        grid4.SetActive(true);
    }

    public AudioSource backbuttonaudio;
    public void onclick5()
    {
        // Static values outlive a scene load, so they are reset here before leaving.
        friesselect = 0;
        boxselect.boxactive = 0;
        cucumberdrag.vegetableactive = 0;
        SceneManager.LoadScene("scene 1");
      
    }
    public void onclick6()
    {
        backbuttonaudio.Play();
      // Invoke calls the method by its name after 0.5 seconds, so renaming loadingsceneactive
      // breaks this call.
      Invoke("loadingsceneactive", 0.5f);
    }

    public static  int friesselect;
   
    void Start()
    {
        
    }

  
    void Update()
    {
      
        
    }
    void loadingsceneactive()
    {
        // The flag is set before loading so that code in the next scene can read it.
        scene9changetoscene8 = true;
        SceneManager.LoadScene("loadingscene");
    }
}
