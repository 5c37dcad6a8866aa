using UnityEngine;

public class clouds : MonoBehaviour
{
   public  float speed;
    // Start is called before the first frame update
    void Start()
    {

		Screen.SetResolution(640, 960, true); 
    }

    void FixedUpdate()
    {
	// Moves up at speed units per second in every physics step.
	transform.Translate(Vector3.up * Time.deltaTime * speed);
    }
}
