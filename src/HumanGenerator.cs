/*
 * Builds a human from one of three size prefabs, dresses its child sprite renderers from the
 * sprite arrays, then hands the grid position to the new object's HumanController. Start makes one
 * random human at (0, 1). Each prefab must have children named body, head (with a hair child),
 * hand_left, hand_right, leg_left, leg_right, eye_left and eye_right, each with a SpriteRenderer.
 */
using UnityEngine;

public class HumanGenerator : MonoBehaviour {

    public GameObject human_small;
    public GameObject human_middle;
    public GameObject human_big;

    public Sprite[] bodys_small;
    public Sprite[] bodys_middle;
    public Sprite[] bodys_big;
    public Sprite[] heads;
    public Sprite[] hands;
    public Sprite[] legs;
    public Sprite[] hairs;
    public Sprite[] eyes_left;
    public Sprite[] eyes_right;

	// Use this for initialization
	void Start () {
        // Integer Random.Range excludes its upper bound, so size is 0 to 2, skin colour 0 to 5,
        // hair 0 to 3 and eyes 0 to 2. Heads, hands and legs therefore need at least 6 sprites,
        // hairs need 4, and both eye arrays need 3.
        generateHuman(Random.Range(0, 3), Random.Range(0, 6), Random.Range(0, 4), Random.Range(0, 3), 0, 1);
    }
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void generateHuman(int size, int skincolor, int hair, int eyes, int x, int y)
    {
        GameObject human;
        // A size outside 0 to 2 logs and returns before anything is created.
        if (size == 0)
            human = Instantiate(human_small, new Vector3(x, y, 0), Quaternion.identity) as GameObject;
        else if (size == 1)
            human = Instantiate(human_middle, new Vector3(x, y, 0), Quaternion.identity) as GameObject;
        else if (size == 2)
            human = Instantiate(human_big, new Vector3(x, y, 0), Quaternion.identity) as GameObject;
        else
        {
            Debug.Log("Unknwon size");
            return;
        }
        human.name = "Human";
        Transform body = human.transform.Find("body");
        Transform head = human.transform.Find("head");
        // Transform.Find looks only at direct children, which is why hair is looked up under head
        // rather than under the root.
        Transform head_hair = head.transform.Find("hair");
        Transform hand_left = human.transform.Find("hand_left");
        Transform hand_right = human.transform.Find("hand_right");
        Transform leg_left = human.transform.Find("leg_left");
        Transform leg_right = human.transform.Find("leg_right");
        Transform eye_left = human.transform.Find("eye_left");
        Transform eye_right = human.transform.Find("eye_right");
        SpriteRenderer bodyRenderer = body.GetComponent<SpriteRenderer>();
        SpriteRenderer headRenderer = head.GetComponent<SpriteRenderer>();
        SpriteRenderer hairRenderer = head_hair.GetComponent<SpriteRenderer>();
        SpriteRenderer hand_leftRenderer = hand_left.GetComponent<SpriteRenderer>();
        SpriteRenderer hand_rightRenderer = hand_right.GetComponent<SpriteRenderer>();
        SpriteRenderer leg_leftRenderer = leg_left.GetComponent<SpriteRenderer>();
        SpriteRenderer leg_rightRenderer = leg_right.GetComponent<SpriteRenderer>();
        SpriteRenderer eye_leftRenderer = eye_left.GetComponent<SpriteRenderer>();
        SpriteRenderer eye_rightRenderer = eye_right.GetComponent<SpriteRenderer>();
        // One skin index gives head, both hands and both legs matching sprites.
        headRenderer.sprite = heads[skincolor];
        hairRenderer.sprite = hairs[hair];
        hand_leftRenderer.sprite = hands[skincolor];
        hand_rightRenderer.sprite = hands[skincolor];
        leg_leftRenderer.sprite = legs[skincolor];
        leg_rightRenderer.sprite = legs[skincolor];
        eye_leftRenderer.sprite = eyes_left[eyes];
        eye_rightRenderer.sprite = eyes_right[eyes];
        // The body always takes the first sprite of its size's array; size is already known to be
        // 0, 1 or 2 here.
        if (size == 0)
        {
            bodyRenderer.sprite = bodys_small[0];
        }
        else if (size == 1)
        {
            bodyRenderer.sprite = bodys_middle[0];
        }
        else if (size == 2)
        {
            bodyRenderer.sprite = bodys_big[0];
        }
        // Float Random.Range includes both ends, and the three-argument Color has alpha 1, so the
        // body gets an opaque random tint.
        Color color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
        bodyRenderer.color = color;
        HumanController thisController = human.GetComponent<HumanController>();
        thisController.set_coordinates(x, y);
    }
}
