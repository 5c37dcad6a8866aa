/*
 * Runs a draggable catcher that slides along a fixed horizontal line, catches falling clones and
 * ends the round when too many are missed or a waste clone is caught. Dragging moves it,
 * collisions destroy caught clones and raise the static Counter, and Update shows Counter next to
 * destroyer.missedcounter. The static Counter and stop are shared: destroyer.replay and
 * destroyer.home add Counter to the saved coins, and the fooddrop spawner loop runs only while
 * stop is false.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class ApplicatorListener : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler
{
    private bool medicineFlag;
    private Vector3 startPosition;
    private Vector3 startRotation;
    public Button.ButtonClickedEvent onEnterCollider;
    public Button.ButtonClickedEvent onExitCollider;
    public Button.ButtonClickedEvent onStayingCollider;
    private RectTransform rectTransform;
	public	AudioSource expolsion;
	public	AudioSource collisionobject;
	public Text score;
	public Text missed;
	public GameObject panel;
    public	static int Counter;
    private bool isStayingInCollider = false;
    private bool positioningFlag = true;

    private Transform parent;
	private Vector2 anchorPos;
	private RectTransform rectTrans;
	private Vector3 startposition1;
	private Vector3 startposition2;
	public static bool stop = false; 
    void Start()
    {
		// Static fields keep their values after this object is destroyed, so both round counters
		// are cleared here before the round starts.
		Counter = 0; 
		destroyer.missedcounter  = 0 ; 
        rectTransform = this.gameObject.GetComponent<RectTransform>();
		

        startPosition = rectTransform.localPosition;
        startRotation = rectTransform.transform.eulerAngles;
    }
    void Update()
    {
        score.text = ""+ Counter;
		missed.text = destroyer.missedcounter + "/10";
	// Reaching 10 misses ends the round the same way as catching a waste clone. Here 10 is the
	// limit shown as "/10" above.
	if (destroyer.missedcounter >= 10)
	{
	     // Unity's Destroy takes effect at the end of the frame, so the lines after it still run
	     // in this call.
	     Destroy(gameObject);
	     panel.SetActive(true);
	     stop = true; 
		 expolsion.Play(); 
	     }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
         // Only objects tagged "blueberry" react to a drag start. SetAsLastSibling draws the
         // object above its UI siblings, and the scale drops to 0.7.
         if (this.gameObject.tag.Equals("blueberry"))
         {
             this.gameObject.transform.SetAsLastSibling();
            gameObject.GetComponent<RectTransform>().localScale = new Vector3(.7f,.7f,.7f);

             if (onStayingCollider != null)
                 onStayingCollider.Invoke();

        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
           // The pointer's world position is used for x only: y is pinned to -3 and z to 0. Then x
           // is clamped, so a pointer at world x 3.4 leaves the catcher at 2.7.
           rectTransform.position=  Camera.main.ScreenToWorldPoint(UnityEngine.Input.mousePosition);
        rectTransform.position = new Vector3(rectTransform.position.x,-3f,0);
    
        if(rectTransform.position.x < -2.5f)
        	{rectTransform.position = new Vector3(-2.5f ,-3,0);}
        else if(rectTransform.position.x > 2.7f)
        	{rectTransform.position = new Vector3(2.7f ,-3,0);}
	}
	/// <summary>
	/// Unity appends "(Clone)" to instantiated names, so each check matches one spawned prefab
	/// named 1 to 13. The checks are separate ifs, and a given name matches at most one of them.
	/// </summary>
	void OnCollisionEnter2D(Collision2D other)
	{if(other.gameObject.name =="1(Clone)")
		{ 
		Destroy(other.gameObject);
		Counter += 1; 
		collisionobject.Play();
		}
		
	if(other.gameObject.name =="2(Clone)")
		{ 
		Destroy(other.gameObject);
		Counter += 1; 
		collisionobject.Play();
		}
	if(other.gameObject.name =="3(Clone)")
		{ 
		Destroy(other.gameObject);
		Counter += 1; 
		collisionobject.Play();
		}
	if(other.gameObject.name =="4(Clone)")
		{ 
		Destroy(other.gameObject);
		Counter += 1; 
		collisionobject.Play();
		}
	if(other.gameObject.name =="5(Clone)")
		{ 
		Destroy(other.gameObject);
		Counter += 1; 
		collisionobject.Play();
		}
	if(other.gameObject.name =="6(Clone)")
		{ 
		Destroy(other.gameObject);
		Counter += 1; 
		collisionobject.Play();
		}
	
	if(other.gameObject.name =="7(Clone)")
		{ 
		Destroy(other.gameObject);
		Counter += 1; 
		collisionobject.Play();
		}
	if(other.gameObject.name =="8(Clone)")
		{ 
		Destroy(other.gameObject);
		Counter += 1; 
		collisionobject.Play();
		}
	if(other.gameObject.name =="9(Clone)")
		{ 
		Destroy(other.gameObject);
		Counter += 1; 
		collisionobject.Play();
		}
	if(other.gameObject.name =="10(Clone)")
		{ 
		Destroy(other.gameObject);
		Counter += 1; 
		}
	if(other.gameObject.name =="11(Clone)")
		{ 
		Destroy(other.gameObject);
		Counter += 1; 
		collisionobject.Play();
		}
	if(other.gameObject.name =="12(Clone)")
		{ 
		Destroy(other.gameObject);
		Counter += 1; 
		collisionobject.Play();
		}	 
	if(other.gameObject.name =="13(Clone)")
		{ 
		Destroy(other.gameObject);
		Counter += 1; 
		collisionobject.Play();
		}
	// Catching a waste clone ends the round at once. It destroys the catcher, shows the panel,
	// sets stop so spawning ends, and plays the explosion.
	if(other.gameObject.name =="waste(Clone)")
		{ 
		Destroy(gameObject);
		panel.SetActive(true);
	     stop = true; 
		expolsion.Play();
		}
}
	void OnCollisionExit2D(Collision2D collision)
	{
		isStayingInCollider = false; 
	}
}
