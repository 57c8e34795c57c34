/*
 * Each frame slides the camera toward the x and y of the tracked HumanController at a fixed rate,
 * leaving z alone. The two axes are handled independently, so a diagonal move can cover up to
 * about 2.83 units per second. A step that would overshoot snaps onto the target instead. The
 * target comes from the inspector or from setHumanController, and Update needs it set.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

    public HumanController thisHumanController;
    /// <summary>
    /// Units per second on each axis, scaled by Time.deltaTime.
    /// </summary>
    private float moveSpeed = 2f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Example: camera x 5, human x 4.95 and deltaTime 0.05 give a step of 0.1, landing at 4.9,
        // so the snap sets x to 4.95 and the next test finds no difference. At most one of the two
        // x blocks moves the camera in a frame, and the same holds for y.
        if (this.transform.position.x > thisHumanController.transform.position.x)
        {
            this.transform.position = new Vector3(this.transform.position.x - moveSpeed * Time.deltaTime, this.transform.position.y, this.transform.position.z);
            if (this.transform.position.x <= thisHumanController.transform.position.x)
            {
                this.transform.position = new Vector3(thisHumanController.transform.position.x, this.transform.position.y, this.transform.position.z);
            }
        }
        if (this.transform.position.x < thisHumanController.transform.position.x)
        {
            this.transform.position = new Vector3(this.transform.position.x + moveSpeed * Time.deltaTime, this.transform.position.y, this.transform.position.z);
            if (this.transform.position.x >= thisHumanController.transform.position.x)
            {
                this.transform.position = new Vector3(thisHumanController.transform.position.x, this.transform.position.y, this.transform.position.z);
            }
        }
        if (this.transform.position.y > thisHumanController.transform.position.y)
        {
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y - moveSpeed * Time.deltaTime, this.transform.position.z);
            if (this.transform.position.y <= thisHumanController.transform.position.y)
            {
                this.transform.position = new Vector3(this.transform.position.x, thisHumanController.transform.position.y, this.transform.position.z);
            }
        }
        if (this.transform.position.y < thisHumanController.transform.position.y)
        {
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + moveSpeed * Time.deltaTime, this.transform.position.z);
            if (this.transform.position.y >= thisHumanController.transform.position.y)
            {
                this.transform.position = new Vector3(this.transform.position.x, thisHumanController.transform.position.y, this.transform.position.z);
            }
        }
    }

    public void setHumanController()
    {
        thisHumanController = GameObject.FindObjectOfType<HumanController>();
    }
}
