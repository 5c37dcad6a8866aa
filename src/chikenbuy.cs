/*
 * Runs a shop screen where one item costs 100 coins, and switches between the main canvas and four
 * mini-game prefabs. The coin count and the bought state live in PlayerPrefs under "money" and
 * "chicken". Each frame Update reloads the coins, then polls static flags on other classes: a
 * replay flag destroys the running clone and spawns that mini-game again, and an end flag brings
 * back the main canvas with both popups. chicken1 must run before buyitem, because buyitem does
 * nothing unless chickenpressed is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class chikenbuy : MonoBehaviour {
	public GameObject popup;
	public GameObject chicken;
	public Text cointext;
	public GameObject minigamepopup;
	public GameObject bg2;
	public GameObject miniGameConvas;
	public GameObject[] MiniGame;
	public GameObject maingamecanvas;

	/// <summary>
	/// Set by chicken1 and cleared only after a purchase succeeds, so buyitem keeps acting on later
	/// calls until coins suffice.
	/// </summary>
	bool chickenpressed;
	bool meetpressed;
	// Use this for initialization
	void Start () {
		// Hides the item if it was bought in an earlier session.
		if (PlayerPrefs.GetInt ("chicken") == 1) {
			chicken.SetActive (false);
		}
		coincontroller.coinAmount = PlayerPrefs.GetInt ("money");

	}
	
	// Update is called once per frame
	void Update () {
		// PlayerPrefs is the source of truth, so any change to coinAmount that is not saved gets
		// overwritten on the next frame; buyitem saves straight after subtracting for this reason.
		coincontroller.coinAmount = PlayerPrefs.GetInt ("money");
		cointext.text = coincontroller.coinAmount.ToString ();
		// Because of the else-if chain, at most one replay is handled per frame, and each branch
		// clears its own flag so the prefab is not spawned again next frame.
		if (destroyer.replybool == true)
		{
			Destroy(GameObject.Find("GameObject (1)(Clone)"));
			Screen.orientation = ScreenOrientation.Portrait;
			// Only this mini-game, index 0, resets the camera and binds the mini-game canvas to
			// it.
			Camera.main.transform.position=new Vector3(0,0,-10);
			Camera.main.orthographic=true;
			miniGameConvas.GetComponent<Canvas> ().worldCamera = Camera.main;
			Instantiate(MiniGame[0],new Vector3(0,0,0),transform.rotation);
			maingamecanvas.SetActive (false);
			destroyer.replybool=false;
		}else if(cake.replycakejump==true){
			Destroy(GameObject.Find("cakejump(Clone)"));
			Screen.orientation = ScreenOrientation.Portrait;
			Instantiate(MiniGame[1],new Vector3(0,0,0),transform.rotation);
			maingamecanvas.SetActive (false);
			cake.replycakejump=false;
		}else if(gamemanager.replyfreefall==true){
			Destroy(GameObject.Find("freefall(Clone)"));
			Screen.orientation = ScreenOrientation.Portrait;
			Instantiate(MiniGame[2],new Vector3(0,0,0),transform.rotation);
			maingamecanvas.SetActive (false);
			gamemanager.replyfreefall=false;
		}else if(CameraFellow2.replycloudjump==true){
			Destroy(GameObject.Find("cloudjump(Clone)"));
			Screen.orientation = ScreenOrientation.Portrait;
			Instantiate(MiniGame[3],new Vector3(0,0,0),transform.rotation);
			maingamecanvas.SetActive (false);
			CameraFellow2.replycloudjump=false;
		}
		// All four end flags are cleared together, so two mini-games ending in the same frame
		// reopen the popups once.
		if (destroyer.miniGame == true || cake.minigame==true || gamemanager.miniGame==true || CameraFellow2.miniGame==true) {
			maingamecanvas.SetActive (true);
			popup.SetActive (true);
			minigamepopup.SetActive (true);
			destroyer.miniGame = false;
			cake.minigame = false;
			gamemanager.miniGame = false;
			CameraFellow2.miniGame = false;
		}
		// Repeated each frame so the item stays hidden once bought, even if something reactivates
		// it.
		if (PlayerPrefs.GetInt ("chicken") == 1) {
			chicken.SetActive (false);
		}

	}
	public void chicken1()
	{
		chickenpressed = true;
		if (PlayerPrefs.GetInt ("chicken") == 1) {
			chicken.SetActive (false);
		} else {
			popup.SetActive (true);
			// Moving the popup to the last sibling draws it above the other children of its
			// canvas.
			popup.transform.SetAsLastSibling ();
		}
	}
	public void buyitem()
	{
		popup.SetActive (false);
		if (chickenpressed) {
			// With 150 coins, 50 is saved and "chicken" becomes 1; with 80, nothing is spent and
			// the mini-game popup is shown instead.
			if (coincontroller.coinAmount >= 100) {
				coincontroller.coinAmount -= 100;
				PlayerPrefs.SetInt ("money", coincontroller.coinAmount);
				popup.SetActive (false);
				chicken.SetActive (false);
				PlayerPrefs.SetInt ("chicken",1);
				chickenpressed = false;
			}
			else
			{
				minigamepopup.SetActive (true);
				minigamepopup.transform.SetAsLastSibling ();
			}
		}
	}

	public void notnow()
	{
		popup.SetActive (false);
		minigamepopup.SetActive (false);
	}
	public void play()
	{
		// Switches to a fullscreen 960x640 resolution, while the minigameStart methods use
		// 640x960.
		Screen.SetResolution(960,640,true);
		bg2.SetActive (true);
		bg2.transform.SetAsLastSibling ();
		minigamepopup.SetActive(false);
	}
	public void cross()
	{
		bg2.SetActive (false);
		popup.SetActive (false);
		minigamepopup.SetActive (false);
	}
	public void notnow2()
	{
		minigamepopup.SetActive (false);
	}
	/// <summary>
	/// The four start methods spawn MiniGame[0] to [3]; only the first also sets up the camera,
	/// like the replay branch for index 0.
	/// </summary>
	public void minigameStart(){
		Screen.SetResolution(640,960,true);
		Screen.orientation = ScreenOrientation.Portrait;
		Camera.main.transform.position=new Vector3(0,0,-10);
		Camera.main.orthographic=true;
		miniGameConvas.GetComponent<Canvas> ().worldCamera = Camera.main;
		Instantiate(MiniGame[0],new Vector3(0,0,0),transform.rotation);
		maingamecanvas.SetActive (false);
	}
	public void minigameStart1(){
		Screen.SetResolution(640,960,true);
		Screen.orientation = ScreenOrientation.Portrait;
		Instantiate(MiniGame[1],new Vector3(0,0,0),transform.rotation);
		maingamecanvas.SetActive (false);
	}
	public void minigameStart2(){
		Screen.SetResolution(640,960,true);
		Screen.orientation = ScreenOrientation.Portrait;
		Instantiate(MiniGame[2],new Vector3(0,0,0),transform.rotation);
		maingamecanvas.SetActive (false);
	}
	public void minigameStart3(){
		Screen.SetResolution(640,960,true);
		Screen.orientation = ScreenOrientation.Portrait;
		Instantiate(MiniGame[3],new Vector3(0,0,0),transform.rotation);
		maingamecanvas.SetActive (false);
	}
}
