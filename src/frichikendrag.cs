/*
 * Lets the player drag a piece onto an object named "plate". Touching it hides this image and the
 * oil spread, shows chiken5 and reveals the next button. That button plays a sound, shows an ad,
 * and half a second later sets a static flag and loads "loadingscene".
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class frichikendrag : MonoBehaviour, IDragHandler,IEndDragHandler {
	public GameObject chiken5;
	public GameObject chiken2;
	public GameObject chikenpointer;
	public ParticleSystem particles;
	public GameObject nextbotton;
	public GameObject oilspread;
	/// <summary>
	/// Static, so it keeps its value across the scene load and is set just before loading.
	/// </summary>
	public static bool scene6changetoscene7=false;
	public AudioSource nextbuttonaudio;
	bool Onecollide=false;
	Vector3 startPosition;
	public GameObject lock4;
	public GameObject powerbutton4;
	public void OnDrag(PointerEventData EventData){
		Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y);
		// Gives ScreenToWorldPoint a depth of 950 in front of the camera.
		mousePos.z = 950f;
		transform.position = Camera.main.ScreenToWorldPoint(mousePos);
		chiken2.SetActive (false);
		chikenpointer.SetActive (false);
		// Checking isPlaying makes the lock swap happen only on the first drag frame after
		// particles start.
		if (particles.isPlaying) {
			particles.Stop ();
			lock4.SetActive (true);
			powerbutton4.SetActive (false);
		}
	}
	public void OnEndDrag(PointerEventData EventData){
	}
	public void OnCollisionEnter2D(Collision2D other) {
		if(other.gameObject.name == "plate")
		{
			Onecollide = true;
			gameObject.GetComponent<Image> ().enabled = false;
			oilspread.SetActive (false);
			chiken5.SetActive (true);
			nextbotton.SetActive (true);
		}
	}
	void Start () {
		
	}
	
	void Update () {
	}
	public void onclick1(){
		nextbuttonaudio.Play ();
		// Invoke by name delays the scene load so the button sound can start first.
		Invoke ("loadingscenegetactive", 0.5f);
		ConsoliAds.Instance.ShowInterstitial(2);
	}
	void loadingscenegetactive(){
		scene6changetoscene7 = true;
		SceneManager.LoadScene ("loadingscene");
	}
}
