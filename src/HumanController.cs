/*
 * Moves a character one tile at a time on a grid managed by the scene's MapController. The move_
 * methods only queue direction codes. Each Update, when idle, takes the oldest code, derives the
 * neighbouring target tile from curX and curY, and starts moving only if the map reports it
 * unblocked. On arrival, stop_movement releases the old tile and makes the target current.
 */
using System.Collections.Generic;
using UnityEngine;

public class HumanController : MonoBehaviour
{
    private MapController thisMapController;
    /// <summary>
    /// Direction codes, oldest first: 0 up (+Y), 1 right (+X), 2 down (−Y), 3 left (−X).
    /// </summary>
    private List<int> steps = new List<int>();

    public int curX;
    public int curY;
    public int tarX;
    public int tarY;
    /// <summary>
    /// Set after a successful enter_tile and cleared in stop_movement; while true, no queued step
    /// is taken.
    /// </summary>
    bool isMoving = false;
    /// <summary>
    /// In world units per second; at 60 frames per second a frame moves about 0.05, so a one-unit
    /// tile takes about 20 frames.
    /// </summary>
    int moveSpeed = 3;

    // Start is called before the first frame update
    void Start()
    {
        thisMapController = FindObjectOfType<MapController>();
        CameraController cameraController = FindObjectOfType<CameraController>();
        cameraController.setHumanController();
        KeyboardController keyboardController = FindObjectOfType<KeyboardController>();
        keyboardController.setHumanController();

    }

    // Update is called once per frame
    void Update()
    {
        if (steps.Count > 0 && isMoving == false)
        {
            // The target starts at the current tile, so an unknown code leaves it unchanged.
            tarX = curX;
            tarY = curY;

            switch (steps[0])
            {
                case 0:
                    tarY++;
                    break;
                case 1:
                    tarX++;
                    break;
                case 2:
                    tarY--;
                    break;
                case 3:
                    tarX--;
                    break;
                default:
                    break;
            }

            // The step is removed even when the tile is blocked, so a blocked move is dropped, not
            // retried.
            steps.RemoveAt(0);

            if (thisMapController.checkBlocking(tarX, tarY) == false)
            {
                // The target is entered before motion starts, while the old tile is left only on
                // arrival, so both are held during the move.
                thisMapController.enter_tile(tarX, tarY);
                isMoving = true;
            }
            
        }

        if (isMoving == true)
        {
            // Integer tile coordinates are compared directly with world position, and only one
            // axis advances per frame, X first.
            if (tarX > gameObject.transform.position.x)
            {
                gameObject.transform.position = new Vector2(gameObject.transform.position.x 
                                                    + moveSpeed * Time.deltaTime, 
                                                    gameObject.transform.position.y);
                if (gameObject.transform.position.x >= tarX)
                {
                    // A frame can overshoot the target; stop_movement snaps back, e.g. 4.03
                    // becomes 4.
                    stop_movement();
                }
            }
            else if (tarX < gameObject.transform.position.x)
            {
                gameObject.transform.position = new Vector2(gameObject.transform.position.x 
                                                    - moveSpeed * Time.deltaTime, 
                                                    gameObject.transform.position.y);
                if (gameObject.transform.position.x <= tarX)
                {
                    stop_movement();
                }
            }
            else if (tarY > gameObject.transform.position.y)
            {
                gameObject.transform.position = new Vector2(gameObject.transform.position.x, 
                                                    gameObject.transform.position.y 
                                                    + moveSpeed * Time.deltaTime);
                if (gameObject.transform.position.y >= tarY)
                {
                    stop_movement();
                }
            }
            else if (tarY < gameObject.transform.position.y)
            {
                gameObject.transform.position = new Vector2(gameObject.transform.position.x, 
                                                    gameObject.transform.position.y 
                                                    - moveSpeed * Time.deltaTime);
                if (gameObject.transform.position.y <= tarY)
                {
                    stop_movement();
                }
            }
        }
    }

    public void move_up()
    {
        steps.Add(0);
    }

    public void move_right()
    {
        steps.Add(1);
    }

    public void move_down()
    {
        steps.Add(2);
    }

    public void move_left()
    {
        steps.Add(3);
    }

    public void set_coordinates(int x, int y)
    {
        curX = x;
        curY = y;
    }

    void stop_movement()
    {
        isMoving = false;
        gameObject.transform.position = new Vector2(tarX, tarY);
        // Runs before curX and curY are overwritten, while they still name the tile being left.
        thisMapController.leave_tile(curX, curY);
        curX = tarX;
        curY = tarY;
    }
}
