/*
 * Runs a salting step. The shaker follows the pointer and returns to startPosition on release.
 * Hitting "friban" shows the salt objects, and 3 s later the button appears. Pressing it starts a
 * timed chain: 3 s later meet4 and lock3 appear, then 1 s after that the progress bar and power
 * button hide and the next pointer shows.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class saltdrag : MonoBehaviour, IDragHandler,IEndDragHandler {
	public GameObject salt1;
	public GameObject salt2;
	public GameObject saltpointer;
	public GameObject bottonpointer;
	public GameObject powerbotton2;
	public GameObject progressbar3;
	public GameObject botton1;
	public GameObject meet4;
	public GameObject Image;
	public GameObject meetpointer;
	public GameObject lock3;
	public GameObject salt3;
	public GameObject lock4;
	public GameObject oilspread;
	bool Onecollide=false;
	Vector3 startPosition;
	bool animatorbool;
	public void onclick(){
		powerbotton2.SetActive (true);
		bottonpointer.SetActive (false);
		progressbar3.SetActive (true);
		Invoke ("meet4getactive", 3);
	}
	public void OnDrag(PointerEventData EventData){
		// Stops salt1's animation on drag so it does not fight the pointer-driven movement.
		salt1.GetComponent<Animator> ().enabled = false;
		Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y);
		mousePos.z = 950f;
		transform.position = Camera.main.ScreenToWorldPoint(mousePos);
		saltpointer.SetActive (false);
	}
	public void OnEndDrag(PointerEventData EventData){
		// If released before Update has captured a position, startPosition is still the zero
		// vector and the shaker moves to the origin.
		transform.position = startPosition;
	}
	public void OnCollisionEnter2D(Collision2D other) {
		if (other.gameObject.name == "friban") {
			Onecollide = true;
			gameObject.GetComponent<UnityEngine.UI.Image> ().enabled = false;
			salt1.SetActive (true);
			salt2.SetActive (true);
			salt3.SetActive (true);
			Invoke ("salt2deactive",3f);
		}
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		Animator animator = gameObject.GetComponent<Animator>();
		AnimatorStateInfo animationState = animator.GetCurrentAnimatorStateInfo(0);
		// normalizedTime above 1 means the layer-0 animation has finished its first loop; the
		// resting position is recorded only once, guarded by animatorbool.
		if (animationState.normalizedTime > 1 && animatorbool == false) {
			startPosition = transform.position;
			animatorbool = true;
		}
	}
	void salt2deactive(){
		salt2.SetActive (false);
		bottonpointer.SetActive (true);
		botton1.SetActive (true);
		salt3.SetActive (false);
	}
	void meet4getactive(){
		meet4.SetActive (true);
		lock3.SetActive (true);
		oilspread.SetActive (false);
		Invoke ("progressbardeactive", 1);
	}
	void progressbardeactive(){
		progressbar3.SetActive (false);
		powerbotton2.SetActive (false);
		meetpointer.SetActive (true);
	}
}
