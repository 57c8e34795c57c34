/*
 * Turns key presses into calls: b highlights vacuum tiles on the map, and w, a, s and d each move
 * the tracked human one step.
 */
using UnityEngine;

public class KeyboardController : MonoBehaviour
{

    public MapController thisMapController;
    public HumanController thisHumanController;
    
    void Start()
    {
        thisMapController = GameObject.FindObjectOfType<MapController>();
    }
	
	// Update is called once per frame
	void Update () {
	    // GetKeyDown is true only in the frame a key goes down, so holding a key triggers one
	    // call; several keys pressed in one frame are handled in the order below.
	    if (Input.GetKeyDown("b"))
        {
            thisMapController.highlight_vacuum();
        }
        
        if (Input.GetKeyDown("w"))
        {
            thisHumanController.move_up();
        }
        if (Input.GetKeyDown("a"))
        {
            thisHumanController.move_left();
        }
        if (Input.GetKeyDown("s"))
        {
            thisHumanController.move_down();
        }
        if (Input.GetKeyDown("d"))
        {
            thisHumanController.move_right();
        }
        
    }

    public void setHumanController()
    {
        thisHumanController = GameObject.FindObjectOfType<HumanController>();
    }
}
