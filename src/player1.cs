/*
 * Runs a tilt-steered player. Accelerometer x moves it sideways, and its position is clamped to
 * within ±2.2 of centre. Its pupils follow the first object named "coins". Triggers sort touched
 * objects by tag into the static counters coinsCounter, hit and blackhit, which Update shows and
 * checks for game over. gamemanager also resets these counters and banks coinsCounter.
 */
using UnityEngine;
using UnityEngine.UI; 

public class player1 : MonoBehaviour
{
    public static int coinsCounter;
	private Rigidbody2D  rigidBody;
    public  float speed; 
	public Text coinsText;
	public static int blackhit;
	public static int hit;
	public Text cloudhitText;
	public Text blackcloudhitText;
    public GameObject gameoverpanel;
    public	GameObject eye1 ;
	public	GameObject eye2 ;
	public	GameObject pupil1 ;
	public	GameObject pupil2 ;
	public   float eyeRadius ;
 public  bool flat =true;
	public AudioSource coinscollect;
	public AudioSource thundering;
    // Start is called before the first frame update
    void Start()
    {
				Screen.SetResolution(640, 960, true);
        rigidBody = GetComponent<Rigidbody2D>();
		hit = 0;
		coinsCounter = 0;
		blackhit = 0; 
    }

    // Update is called once per frame
    void Update()
    {   
	// Looked up by name every frame; the eyes follow the first object found named coins, and rest
	// once none is left.
	GameObject coins = GameObject.Find("coins"); 
	
	  // Example: tilt 0.5, speed 10 and a 0.02-second frame move the player 0.1 units.
	  transform.Translate(Input.acceleration.x * speed * Time.deltaTime,0, 0);
		// Clamping also puts y and z back to 0.
		if(transform.position.x > 2.2f)
			    {transform.position = new Vector3(2.2f, 0, 0); }
				else if( transform.position.x < (-2.2f))
				{transform.position = new Vector3(-2.2f, 0, 0); }
	
	////pupil
	
	if (coins != null)
	{
	Vector3 diff = coins.transform.position - eye1.transform.position;
	// Each pupil sits at most eyeRadius from its eye's centre, pointing at the coin. With a coin 5
	// units away and radius 0.2, the pupil shifts 0.2 toward it.
	diff = Vector3.ClampMagnitude(diff, eyeRadius);
	Vector3 target = eye1.transform.position + diff;
	pupil1.transform.position = target;
	
	 Vector3   diff2 = coins.transform.position - eye2.transform.position;
	diff2 = Vector3.ClampMagnitude(diff2, eyeRadius);
	Vector3 target2 = eye2.transform.position + diff2;
	pupil2.transform.position = target2;
	}

	coinsText.text = coinsCounter.ToString();
	cloudhitText.text = hit + "/5";
	blackcloudhitText.text = blackhit + "/2";
	// Five white-cloud hits or two black-cloud hits each end the game.
	if ( hit >= 5)
	{Destroy(gameObject);
	gameoverpanel.SetActive(true);
	}
	if(blackhit >= 2)
	{Destroy(gameObject);
	gameoverpanel.SetActive(true);
	}
	}
		void OnTriggerEnter2D(Collider2D other)
{
	
    // The tag chooses a single branch, and each branch destroys the touched object.
    if (other.gameObject.tag == "coins")
    {
	Destroy(other.gameObject);
	coinscollect.Play();
	coinsCounter += 1; 
    }
	else if(other.gameObject.tag == "clouds")
	{
	Destroy(other.gameObject);
	hit += 1;
	}
	else if(other.gameObject.tag == "blackclouds")
	{
	Destroy(other.gameObject); 
	blackhit += 1;
	thundering.Play();
	}
}
}
