using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fooddrop : MonoBehaviour
{
public  GameObject[] food;
public Vector2 spawnValues ;
public Vector2 spawnValues2;
public  float spawnwait;
public float spawnMostWait;
public float spwanLeastWait;
public  int startWait;
	
public  GameObject folder;
    // Start is called before the first frame update
    void Start()
    {
	StartCoroutine(waitSpawner());
    }
	
    // Update is called once per frame
    void Update()
    {
	// A new random wait is drawn every frame, so the spawner uses whatever value was drawn last.
	spawnwait = Random.Range(spwanLeastWait, spawnMostWait);	
    }
IEnumerator waitSpawner()
{yield return new WaitForSeconds(startWait);
    
// Spawning stops once ApplicatorListener.stop is set, after finishing the current wait.
while (!ApplicatorListener.stop)
{
       // The upper bound is exclusive, so indexes 0 to 13 are used; food needs at least 14
       // entries.
       int randIndex = Random.Range(0, 14);
	Vector3 spawnposition = new Vector3 (Random.Range (spawnValues.x, spawnValues2.x), 0, 0);

	   GameObject spawned = Instantiate (food[randIndex],spawnposition + transform.TransformPoint (0f, 0f, 0f), gameObject.transform.rotation);
	   	   // The food goes under the UI folder and its scale is set to 1 so the parent does not
	   	   // resize it.
	   	   spawned.transform.SetParent(folder.transform);
	   spawned.GetComponent<RectTransform> ().localScale=new Vector3(1, 1, 1);

	    yield return new WaitForSeconds (spawnwait);
	   }
    }
}
