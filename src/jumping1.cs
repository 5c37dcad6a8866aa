/*
 * Drives a jumping player on cloud platforms. jumpright and jumpleft launch it only while a circle
 * at groundCheckPoint overlaps groundLayer. Then a second sprite is swapped in 0.3 seconds later
 * through babychange. Update shows coinsCounter, which coins2 raises, and pulls the object held in
 * destoryer upward behind a climbing player. Touching a trigger named "destroyer" ends the game,
 * and touching one named "clock" adds 5 to CameraFellow.currCountdownValue.
 */
using UnityEngine;
using UnityEngine.UI; 

public class jumping1 : MonoBehaviour
{
    private  float movement;
    private Rigidbody2D  rigidBody;
public	float speed = 5;
public	float jumpSpeed = 8;
	public Transform groundCheckPoint;
	public float groundCheckRadius;

	public LayerMask groundLayer;
	bool isTouchingGround;
	public static bool playerdie;
	
	public Text coins;
	public static int coinsCounter;
	public GameObject gameover; 
	public GameObject destoryer; 
	public Animator playerjump;
	public Sprite jumpsprite;
	public Sprite standsprite;
	public Sprite jump2sprite;
	public AudioSource coinsound;
	public AudioSource timersound;
	public AudioSource babysound;
	public AudioSource jumpsound;
	public AudioSource GameOversound;
	static Vector3 CoinPosition;
	
    // Start is called before the first frame update
    void Start()
    {
        rigidBody = GetComponent<Rigidbody2D>();
		coinsCounter = 0; 
    }

    // Update is called once per frame
    void Update()
    {
        coins.text = coinsCounter.ToString(); 
	    float distance = gameObject.transform.position.y - destoryer.transform.position.y ;
	// Example: with the player at y 12 and destoryer at y 2, the distance is 10, so destoryer
	// moves to 7. The object moves one 5-unit step per frame until the gap is 9 or less.
	if (distance > 9){
		destoryer.transform.position = new Vector2(destoryer.transform.position.x, destoryer.transform.position.y + 5);
}
	}
	public void jumpright()
	{
	    Debug.Log("rigt");
	// OverlapCircle returns a collider or null, and Unity converts it to true only when a collider
	// was found.
	isTouchingGround = Physics2D.OverlapCircle(groundCheckPoint.position, groundCheckRadius, groundLayer);
	if (isTouchingGround)
	{
	// The velocity is replaced, not added to, so with the defaults a jump starts at (5, 8).
	rigidBody.velocity = new Vector2(speed, jumpSpeed); 
	jumpsound.Play();

	gameObject.GetComponent<SpriteRenderer>().sprite=jumpsprite;
	    Invoke("babychange",.3f);
	}
	}
	public void jumpleft()
	{
	isTouchingGround = Physics2D.OverlapCircle(groundCheckPoint.position, groundCheckRadius, groundLayer);
	if (isTouchingGround)
	{
	rigidBody.velocity = new Vector2(-speed, jumpSpeed); 
	// Only the left jump sets the animator's "jump" flag.
	playerjump.SetBool ("jump", true);

	gameObject.GetComponent<SpriteRenderer>().sprite=jumpsprite;
		jumpsound.Play();
	    Invoke("babychange",.3f);
	}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
	    if (other.gameObject.name == "clock" )
		{
		  CameraFellow.currCountdownValue += 5;
		Destroy(other.gameObject);
		timersound.Play();
		}
		// Reaching the follower trigger shows the game-over panel and removes the player.
		if (other.gameObject.name == "destroyer" )
		{
		gameover.SetActive(true);
		Destroy(gameObject);
		GameOversound.Play(); 
		}
	}
	void OnCollisionEnter2D(Collision2D other)
{
    if (other.gameObject.name == "clouds" )
    {
	gameObject.GetComponent<SpriteRenderer>().sprite=standsprite;
	    rigidBody.velocity = new Vector2(0, 0);
    }
	 if (other.gameObject.name == "elevatorcloud" )
    {transform.parent = other.transform;
	     gameObject.GetComponent<SpriteRenderer>().sprite=standsprite;
		    	    rigidBody.velocity = new Vector2(0, 0);
    }}
	void OnCollisionExit2D(Collision2D other)
	{if (other.gameObject.name == "elevatorcloud" )
	{transform.parent =null;} 
	
	}
	void babychange()
	{gameObject.GetComponent<SpriteRenderer>().sprite=jump2sprite;
	babysound.Play();
	}
}
