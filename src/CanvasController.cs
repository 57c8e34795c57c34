/*
 * Shows resource counts on three UI Text fields: UpdateText writes a given string into the field
 * picked by the TextField value, and StorageController calls it to keep the text in step with its
 * counts.
 */
using UnityEngine;

public class CanvasController : MonoBehaviour {

    public UnityEngine.UI.Text woodText;
    public UnityEngine.UI.Text saplingsText;
    public UnityEngine.UI.Text dirtText;

    public enum TextField
    {
        wood,
        saplings,
        dirt
    }
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void UpdateText(string newText, TextField thisField)
    {
        if (thisField == TextField.dirt)
        {
            dirtText.text = newText;
        }
        else if (thisField == TextField.saplings)
        {
            saplingsText.text = newText;
        }
        else if (thisField == TextField.wood)
        {
            woodText.text = newText;
        }
        else
        {
            // Reached only by a value cast outside the enum.
            Debug.Log("Unknown Type");
        }
    }
}
