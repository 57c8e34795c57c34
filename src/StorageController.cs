/*
 * Holds three resource counts and mirrors each change onto the canvas. Awake finds the
 * CanvasController and writes the starting zeros, so the counts show before any Start runs.
 * changeAmount then updates one count and its text together, and getAmount reads a count back.
 */
using UnityEngine;

public class StorageController : MonoBehaviour {

    public enum type
    {
        wood,
        saplings,
        dirt
    }

    private CanvasController thisCanvasController;

    private int wood = 0;
    private int saplings = 0;
    private int dirt = 0;

	// Use this for initialization
	void Awake () {
        thisCanvasController = GameObject.FindObjectOfType<CanvasController>();
        thisCanvasController.UpdateText(wood.ToString(), CanvasController.TextField.wood);
        thisCanvasController.UpdateText(dirt.ToString(), CanvasController.TextField.dirt);
        thisCanvasController.UpdateText(saplings.ToString(), CanvasController.TextField.saplings);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Adds amount to the chosen count, so a negative value subtracts; nothing limits the result,
    /// so a count can drop below zero. Each type maps to the like-named TextField by an explicit
    /// case, not by enum value.
    /// </summary>
    public void changeAmount(int amount, type typeToChange)
    {
        switch (typeToChange)
        {
            case type.dirt:
                dirt += amount;
                thisCanvasController.UpdateText(dirt.ToString(), CanvasController.TextField.dirt);
                break;
            case type.saplings:
                saplings += amount;
                thisCanvasController.UpdateText(saplings.ToString(), CanvasController.TextField.saplings);
                break;
            case type.wood:
                wood += amount;
                thisCanvasController.UpdateText(wood.ToString(), CanvasController.TextField.wood);
                break;
            default:
                Debug.Log("Unknown Type");
                break;
        }
    }

    public int getAmount(type typeToGet)
    {
        switch (typeToGet)
        {
            case type.dirt:
                return dirt;
            case type.saplings:
                return saplings;
            case type.wood:
                return wood;
            default:
                Debug.Log("Unknown Type");
                // Unknown values read as zero.
                return 0;
        }
    }
}
