/*
 * Shows the meat plate or the chicken plate on start, based on meetdrag.meetactive.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class meetorchicken : MonoBehaviour
{
    public GameObject meetplate;
    public GameObject chickenplate;
    void Start()
    {
        // A value of 1 shows meetplate, 2 shows chickenplate, and any other value shows neither.
        if(meetdrag.meetactive == 1)
        {
            meetplate.SetActive(true);
        }
        else if(meetdrag.meetactive == 2)
        {
            chickenplate.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
