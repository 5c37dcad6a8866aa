using UnityEngine;

public class blackclouds1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
		Screen.SetResolution(640, 960, true); 
	}

    // Update is called once per frame
    void Update()
    {
        
    }
	/// <summary>
	/// A hit from the object named baby1 starts this cloud's animation, stops the baby dead and
	/// removes the cloud one second later.
	/// </summary>
	void OnCollisionEnter2D(Collision2D other)
	{
	     if ( other.gameObject.name=="baby1")
	     { gameObject.GetComponent<Animator>().enabled=true;
		 other.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
		 Invoke("clouddeactive", 1.0f);
	     }
	}
	void clouddeactive()
	{Destroy(gameObject);}
}
