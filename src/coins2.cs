/*
 * Flies a coin to the coin bar once the object named baby1 enters it, and adds to
 * jumping1.coinsCounter.
 */
using UnityEngine;

public class coins2 : MonoBehaviour
{
	private float step;
 private bool coinCollide;
	public GameObject coinBar;
	public AudioSource coinsound; 
    // Start is called before the first frame update
    void Start()
    {
		step = 0.1f;
    }

    // Update is called once per frame
    void Update()
    {
        if (coinCollide)
		{
		    // Each frame covers 10% of the remaining distance, which depends on frame rate. Invoke
		    // is scheduled again every frame, and the first call to fire destroys the coin one
		    // second after contact.
		    transform.position = Vector3.Lerp(transform.position, coinBar.transform.position, step);
			Invoke("destroy", 1.0f);
	    }
	}
	void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "baby1" )
		{
		jumping1.coinsCounter += 1;
		coinsound.Play();
		coinCollide = true;
		}
		// A coin named "coinsbonus" also passes the first check, so it adds 1 + 5 = 6 and plays
		// the sound twice.
		if (other.gameObject.name == "baby1" && gameObject.name == "coinsbonus")
		{
		jumping1.coinsCounter += 5;
		coinCollide = true;
		coinsound.Play();

		}
	}
	void destroy()
	{
	   Destroy(gameObject);
	}
}
