/*
 * Counts falling clones that reach the miss zone and holds static flags shared between mini-games.
 * Each clone carries this script and removes itself when it enters a trigger tagged "destoryer",
 * raising missedcounter, which ApplicatorListener shows and checks against 10. The replay and home
 * handlers clear ApplicatorListener.stop and bank the round's catches. They add
 * ApplicatorListener.Counter to coincontroller.coinAmount and store the total under the
 * PlayerPrefs key "money".
 */
using UnityEngine;


public class destroyer : MonoBehaviour
{

   public static int missedcounter;
    public static bool  convasbool = false;
	public static bool miniGame = false;
	public static bool   replybool = false;
    // Start is called before the first frame update
    void Start()
    {
	
    }

    // Update is called once per frame
    void Update()
    {
         		
	
	
	
		
    }
		void OnTriggerEnter2D(Collider2D other)
	{
	    // Only clones named 1(Clone) to 13(Clone) count as misses. Other objects entering the
	    // trigger are left untouched.
	    if (other.gameObject.tag == "destoryer" && gameObject.name=="1(Clone)")
		 {
         missedcounter += 1; 
		 Destroy(gameObject);
		 }
		 else if(other.gameObject.tag == "destoryer" && gameObject.name=="2(Clone)")
		 {
		 missedcounter += 1; 
		 Destroy(gameObject);
		 }
          else if(other.gameObject.tag == "destoryer" &&gameObject.name=="3(Clone)" )
		 {
		 missedcounter += 1; 
		 Destroy(gameObject);
		 }
		  else if(other.gameObject.tag == "destoryer" && gameObject.name=="4(Clone)" )
		 {
		 missedcounter += 1; 
		 Destroy(gameObject);
		 }
	      else if(other.gameObject.tag == "destoryer" && gameObject.name=="5(Clone)" )
		 {
		 missedcounter += 1; 
		 Destroy(gameObject);
		 }
		  else if(other.gameObject.tag == "destoryer" && gameObject.name=="6(Clone)" )
		 {
		 missedcounter += 1; 
		 Destroy(gameObject);
		 }
		  else if(other.gameObject.tag == "destoryer" && gameObject.name=="7(Clone)" )
		 {
		 missedcounter += 1; 
		 Destroy(gameObject);
		 }
		  else if( other.gameObject.tag == "destoryer" && gameObject.name=="8(Clone)" )
		 {
		 missedcounter += 1; 
		 Destroy(gameObject);
		 }
		  else if( other.gameObject.tag == "destoryer" && gameObject.name=="9(Clone)" )
		 {
		 missedcounter += 1; 
		 Destroy(gameObject);
		 }
		  else if( other.gameObject.tag == "destoryer" && gameObject.name=="10(Clone)" )
		 {
		 missedcounter += 1; 
		 Destroy(gameObject);
		 }
		  else if(other.gameObject.tag == "destoryer" && gameObject.name=="11(Clone)" )
		 {
		 missedcounter += 1; 
		 Destroy(gameObject);
		 }
		  else if(other.gameObject.tag == "destoryer" && gameObject.name=="12(Clone)" )
		 {
		 missedcounter += 1; 
		 Destroy(gameObject);
		 }
		  else if( other.gameObject.tag == "destoryer" && gameObject.name=="13(Clone)" )
		 {
		 missedcounter += 1; 
		 Destroy(gameObject);
		 }
		 
	}
	/// <summary>
	/// Banks the round's catches, so Counter 7 and coinAmount 20 save 27. It then raises replybool.
	/// </summary>
	public void replay()
	{
		ApplicatorListener.stop = false; 
         coincontroller.coinAmount +=ApplicatorListener.Counter;
        PlayerPrefs.SetInt("money", coincontroller.coinAmount);
		replybool = true; 
	}
	
	
	/// <summary>
	/// Leaves the mini-game. It restores a 960x640 landscape screen and a perspective camera at a
	/// fixed position, banks the catches like replay, and sets miniGame. The mini-game root is
	/// found by its instance name "GameObject (1)(Clone)" and destroyed.
	/// </summary>
	public void home()
	{
		ApplicatorListener.stop = false; 
		Screen.SetResolution(960, 640, true);
		miniGame = true;
		coincontroller.coinAmount +=ApplicatorListener.Counter;
        PlayerPrefs.SetInt("money", coincontroller.coinAmount);
		Screen.orientation = ScreenOrientation.Landscape;	
		Camera.main.orthographic = false;
		Camera.main.transform.position = new Vector3(482, 318, -948);
		       Destroy(GameObject.Find("GameObject (1)(Clone)"));
 
	}
}
