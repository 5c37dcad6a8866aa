using UnityEngine;

public class elevatorlifts1 : MonoBehaviour
{
	private bool moveRight = true; 
	private float moveSpeed = 2.0f ; 
	 
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
		
         // The lift turns at x beyond plus or minus 6 and moves 2 units per second, so one full
         // crossing takes about 6 seconds.
         if(transform.position.x > 6.0f)
		{
		moveRight = false; 
		}
		if(transform.position.x < -6.0f)
		{
		moveRight = true; 
		}
		if(moveRight)
		{
		// Movement is scaled by Time.deltaTime so the speed does not depend on the frame rate.
		transform.position = new Vector2(transform.position.x + moveSpeed*Time.deltaTime, transform.position.y);
		}
		else
		{
		transform.position = new Vector2(transform.position.x - moveSpeed * Time.deltaTime, transform.position.y);
		}
    }
}
