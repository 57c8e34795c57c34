/*
 * Creates and updates the GameObjects that draw the map and its furniture. Tiles are made from the
 * emptyTile prefab under Terrain and named tile_x_y, and every later call finds them again by that
 * name with GameObject.Find, so the name is the link between Tile data and its object.
 * changeSprite picks a sprite from the material and the neighbour index, then sets transparency
 * and sorting layer. Furniture objects are named furniture_x_y and switch between closed and open
 * door sprites.
 */
using UnityEngine;

public class TileHolder : MonoBehaviour {

    public GameObject emptyTile;
    public GameObject emptyFurniture;
    public Sprite[] dirtTiles;
    public Sprite[] woodTiles;
    public Sprite[] stoneTiles;
    public Sprite[] metalTiles;
    public Sprite[] glassTiles;
    public Sprite doorTile;
    public Sprite doorTileOpen;
    public Sprite vacuumTile;
    public GameObject Terrain;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void generateTile(Tile newTile, int tileIndex)
    {
        GameObject obj = Instantiate(emptyTile, new Vector3(newTile.x, newTile.y, 0), Quaternion.identity) as GameObject;
        // Example: a tile at (-3, 0) becomes tile_-3_0. Unique names rely on MapController keeping
        // one tile per coordinate.
        obj.name = "tile_" + newTile.x + "_" + newTile.y;
        obj.transform.parent = Terrain.transform;
        // The object is named before this call because changeSprite finds it by name.
        changeSprite(newTile, tileIndex);
    }

    public void changeSprite(Tile thisTile, int tileIndex)
    {
        // Adding the char '_' to a string appends the character, so this name matches the one
        // built in generateTile.
        GameObject obj = GameObject.Find("tile_" + thisTile.x + '_' + thisTile.y);
        SpriteRenderer thisRenderer = obj.GetComponent<SpriteRenderer>();

        // Connecting materials need 16 sprites for indices 0 to 15; vacuum and door use a single
        // sprite and ignore the index.
        switch (thisTile.material)
        {
            case Tile.material_list.dirt:
                thisRenderer.sprite = dirtTiles[tileIndex];
                break;
            case Tile.material_list.wood:
                thisRenderer.sprite = woodTiles[tileIndex];
                break;
            case Tile.material_list.stone:
                thisRenderer.sprite = stoneTiles[tileIndex];
                break;
            case Tile.material_list.metal:
                thisRenderer.sprite = metalTiles[tileIndex];
                break;
            case Tile.material_list.glass:
                thisRenderer.sprite = glassTiles[tileIndex];
                break;
            case Tile.material_list.vacuum:
                thisRenderer.sprite = vacuumTile;
                break;
            case Tile.material_list.door:
                thisRenderer.sprite = doorTile;
                break;
            default:
                Debug.Log("Unknown Type");
                break;
        }



        // Glass moves to the Roof sorting layer; any other material is drawn on the layer a new tile
        // gets.
        thisRenderer.sortingLayerName = emptyTile.GetComponent<SpriteRenderer>().sortingLayerName;
        // Alpha is 0.2 for glass, 0 for vacuum so padding stays invisible, and 1 otherwise. It is
        // rewritten on each call, which also undoes a vacuum highlight.
        if (thisTile.material == Tile.material_list.glass)
        {
            Color newColor = thisRenderer.color;
            newColor.a = 0.2f;
            thisRenderer.color = newColor;
            thisRenderer.sortingLayerName = "Roof";
        }
        else if (thisTile.material == Tile.material_list.vacuum)
        {
            Color newColor = thisRenderer.color;
            newColor.a = 0f;
            thisRenderer.color = newColor;
        }
        else
        {
            Color newColor = thisRenderer.color;
            newColor.a = 1f;
            thisRenderer.color = newColor;
        }
    }

    public void highlight_vacuum(Tile highlightTile)
    {
        // Half alpha makes a vacuum tile visible until changeSprite runs on it again.
        GameObject obj = GameObject.Find("tile_" + highlightTile.x + '_' + highlightTile.y);
        SpriteRenderer thisRenderer = obj.GetComponent<SpriteRenderer>();
        Color newColor = thisRenderer.color;
        newColor.a = 0.5f;
        thisRenderer.color = newColor;
    }

    public void add_furniture(Tile targetTile)
    {
        // Not parented under Terrain; it starts with the closed door sprite.
        GameObject obj = Instantiate(emptyFurniture, new Vector3(targetTile.x, targetTile.y, 0), Quaternion.identity) as GameObject;
        obj.name = "furniture_" + targetTile.x + "_" + targetTile.y;
        SpriteRenderer thisRenderer = obj.GetComponent<SpriteRenderer>();
        thisRenderer.sprite = doorTile;
    }

    public void activate_furniture(Tile targetTile)
    {
        // Both activate and deactivate look the object up by the name add_furniture gave it.
        GameObject obj = GameObject.Find("furniture_" + targetTile.x + '_' + targetTile.y);
        SpriteRenderer thisRenderer = obj.GetComponent<SpriteRenderer>();
        thisRenderer.sprite = doorTileOpen;
    }

    public void deactivate_furniture(Tile targetTile)
    {
        GameObject obj = GameObject.Find("furniture_" + targetTile.x + '_' + targetTile.y);
        SpriteRenderer thisRenderer = obj.GetComponent<SpriteRenderer>();
        thisRenderer.sprite = doorTile;
    }
}
