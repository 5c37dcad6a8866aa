/*
 * Starts the free-fall round by resetting player1's static counters, and banks its coins when the
 * player replays or goes home.
 */
using UnityEngine;

public class gamemanager : MonoBehaviour
{
	  public static bool miniGame = false;
    public static bool replyfreefall = false; 
    // Start is called before the first frame update
    void Start()
    {

   	 Screen.SetResolution(640, 960, true);
	     player1.hit = 0;
		 player1.coinsCounter = 0;
		 player1.blackhit = 0; 

    }

    // Update is called once per frame
    void Update()
    {
        
    }
		/// <summary>
		/// Adds the round's player1.coinsCounter to coinAmount, saves it as "money", and raises
		/// replyfreefall.
		/// </summary>
		public void reply()
	{
	    coincontroller.coinAmount += player1.coinsCounter;
        PlayerPrefs.SetInt("money", coincontroller.coinAmount);
		replyfreefall = true;  
	}
	
	
	/// <summary>
	/// Returns to a 960x640 landscape screen, banks coins like reply, sets miniGame, turns the
	/// camera's audio back on, and destroys the "freefall(Clone)" root.
	/// </summary>
	public void home()
	{
		Screen.SetResolution(960, 640, true);
		  coincontroller.coinAmount +=  player1. coinsCounter;
        PlayerPrefs.SetInt("money", coincontroller.coinAmount);
		miniGame = true;
		Camera.main.GetComponent<AudioSource>().enabled = true;
		       Destroy(GameObject.Find("freefall(Clone)"));
		Screen.orientation = ScreenOrientation.Landscape;
	}
	}
