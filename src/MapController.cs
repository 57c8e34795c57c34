/*
 * Keeps the grid as a list of Tile objects and drives TileHolder to draw them. change_tile either
 * adds a tile or rewrites one in place, and every real tile gets invisible vacuum tiles on its
 * missing sides, so the edge of the map is ringed by vacuum. A tile's sprite depends on which of
 * its four neighbours share its material, so adding or changing a tile also refreshes the affected
 * neighbours. Start builds a fixed layout, places a door and seeds the storage counts. The other
 * public methods answer queries and forward furniture and highlight actions by coordinates.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapController : MonoBehaviour {

    /// <summary>
    /// change_tile widens these bounds to cover every tile it is given; the vacuum padding is not
    /// counted.
    /// </summary>
    private int minX = 0;
    private int minY = 0;
    private int maxX = 0;
    private int maxY = 0;

    /// <summary>
    /// Holds real and vacuum tiles together. Both add_tile and change_tile_sprite append only where
    /// Find returned null, so each coordinate appears at most once. Every lookup is a linear Find
    /// over the whole list.
    /// </summary>
    private List<Tile> mapTiles = new List<Tile>();
    private TileHolder thisTileHolder;
    private StorageController thisStorageController;

    /// <summary>
    /// Because the bounds start at 0, the origin is always inside them: tiles only at x 3 to 5
    /// still give MinX 0. After Start the bounds are x -4 to 5 and y -1 to 3.
    /// </summary>
    public int MinX
    {
        get
        {
            return minX;
        }
    }

    public int MinY
    {
        get
        {
            return minY;
        }
    }

    public int MaxX
    {
        get
        {
            return maxX;
        }
    }

    public int MaxY
    {
        get
        {
            return maxY;
        }
    }

    // Use this for initialization
    void Start ()
    {
        // Both lookups run before any change_tile, which reaches thisTileHolder on every call.
        thisTileHolder = GameObject.FindObjectOfType<TileHolder>();
        thisStorageController = GameObject.FindObjectOfType<StorageController>();

        // Order matters: the first tile at (-3, 0) is added fresh and padded with vacuum at (-2,
        // 0), (-4, 0), (-3, 1) and (-3, -1). The next call, at (-2, 0), then finds that vacuum and
        // goes through update_tile instead of add_tile.
        change_tile(new Tile(-3, 0, Tile.material_list.dirt));
        change_tile(new Tile(-2, 0, Tile.material_list.dirt));
        change_tile(new Tile(-1, 0, Tile.material_list.dirt));
        change_tile(new Tile(0, 0, Tile.material_list.wood));
        change_tile(new Tile(0, -1, Tile.material_list.wood));
        change_tile(new Tile(-1, -1, Tile.material_list.wood));
        change_tile(new Tile(-2, -1, Tile.material_list.wood));
        change_tile(new Tile(-3, -1, Tile.material_list.wood));
        change_tile(new Tile(-4, -1, Tile.material_list.wood));
        change_tile(new Tile(-4, 0, Tile.material_list.wood));
        change_tile(new Tile(0, 1, Tile.material_list.wood));
        change_tile(new Tile(-1, 1, Tile.material_list.wood));
        change_tile(new Tile(-2, 1, Tile.material_list.wood));
        change_tile(new Tile(-3, 1, Tile.material_list.wood));
        change_tile(new Tile(-4, 1, Tile.material_list.wood));


        change_tile(new Tile(1, 0, Tile.material_list.stone));
        change_tile(new Tile(2, 0, Tile.material_list.stone));
        change_tile(new Tile(3, 0, Tile.material_list.stone));
        change_tile(new Tile(4, 0, Tile.material_list.stone));
        change_tile(new Tile(5, 0, Tile.material_list.stone));

        // (1, 1) stays a wood floor tile; the door below is a separate furniture object on top of
        // it.
        change_tile(new Tile(1, 1, Tile.material_list.wood));
        change_tile(new Tile(1, 2, Tile.material_list.stone));
        change_tile(new Tile(1, 3, Tile.material_list.stone));
        change_tile(new Tile(2, 3, Tile.material_list.stone));
        change_tile(new Tile(3, 3, Tile.material_list.stone));
        change_tile(new Tile(4, 3, Tile.material_list.stone));
        change_tile(new Tile(5, 3, Tile.material_list.stone));
        change_tile(new Tile(5, 2, Tile.material_list.stone));
        change_tile(new Tile(5, 1, Tile.material_list.stone));

        change_tile(new Tile(2, 1, Tile.material_list.wood));
        change_tile(new Tile(3, 1, Tile.material_list.wood));
        change_tile(new Tile(4, 1, Tile.material_list.wood));

        change_tile(new Tile(2, 2, Tile.material_list.wood));
        change_tile(new Tile(3, 2, Tile.material_list.wood));
        change_tile(new Tile(4, 2, Tile.material_list.wood));

        // tile_set_furniture looks the tile up, so it must come after (1, 1) was placed above.
        thisTileHolder.add_furniture(new Tile(1, 1, Tile.material_list.door));
        tile_set_furniture(true, 1, 1);


        // StorageController found its canvas in Awake, which Unity calls on every object before any
        // Start.
        thisStorageController.changeAmount(2, StorageController.type.dirt);
        thisStorageController.changeAmount(15, StorageController.type.wood);
        thisStorageController.changeAmount(5, StorageController.type.saplings);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The bounds widen whether the position is new or already held.
    /// </summary>
    public void change_tile(Tile newTile)
    {
        minX = Mathf.Min(minX, newTile.x);
        minY = Mathf.Min(minY, newTile.y);
        maxX = Mathf.Max(maxX, newTile.x);
        maxY = Mathf.Max(maxY, newTile.y);
        // A position already held, even by vacuum padding, is rewritten in place; otherwise a new
        // tile is appended.
        if (change_tile_check_existing(newTile))
        {
            update_tile(newTile);
        }
        else
        {
            add_tile(newTile);
        }
    }

    /// <summary>
    /// True for any tile at these coordinates, vacuum included.
    /// </summary>
    private bool change_tile_check_existing(Tile newTile)
    {
        Tile tempTile = mapTiles.Find(tile => tile.x == newTile.x && tile.y == newTile.y);
        if (tempTile != null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Appends the tile and checks the four neighbours, and only then creates the tile's GameObject
    /// through generateTile, so any padding objects exist before the tile's own.
    /// </summary>
    private void add_tile(Tile newTile)
    {
        mapTiles.Add(newTile);
        bool up = false;
        bool right = false;
        bool left = false;
        bool down = false;
        // A neighbour of the same material connects and has its own sprite recomputed so it
        // connects back. A neighbour of another material neither connects nor changes.
        Tile tile_right = mapTiles.Find(tempTile => tempTile.x == newTile.x + 1 && tempTile.y == newTile.y);
        if (tile_right != null && tile_right.material == newTile.material)
        {
            right = true;
            change_tile_sprite(tile_right);
        }
        else if (tile_right == null)
        {
            // A missing neighbour becomes vacuum padding. The 0 index has no effect here because
            // TileHolder draws every vacuum tile with one sprite.
            Tile blankTile = new Tile(newTile.x + 1, newTile.y, Tile.material_list.vacuum);
            mapTiles.Add(blankTile);
            thisTileHolder.generateTile(blankTile, 0);
        }
        Tile tile_left = mapTiles.Find(tempTile => tempTile.x == newTile.x - 1 && tempTile.y == newTile.y);
        if (tile_left != null && tile_left.material == newTile.material)
        {
            left = true;
            change_tile_sprite(tile_left);
        }
        else if (tile_left == null)
        {
            Tile blankTile = new Tile(newTile.x - 1, newTile.y, Tile.material_list.vacuum);
            mapTiles.Add(blankTile);
            thisTileHolder.generateTile(blankTile, 0);
        }
        Tile tile_up = mapTiles.Find(tempTile => tempTile.x == newTile.x && tempTile.y == newTile.y + 1);
        if (tile_up != null && tile_up.material == newTile.material)
        {
            up = true;
            change_tile_sprite(tile_up);
        }
        else if (tile_up == null)
        {
            Tile blankTile = new Tile(newTile.x, newTile.y + 1, Tile.material_list.vacuum);
            mapTiles.Add(blankTile);
            thisTileHolder.generateTile(blankTile, 0);
        }
        Tile tile_down = mapTiles.Find(tempTile => tempTile.x == newTile.x && tempTile.y == newTile.y - 1);
        if (tile_down != null && tile_down.material == newTile.material)
        {
            down = true;
            change_tile_sprite(tile_down);
        }
        else if (tile_down == null)
        {
            Tile blankTile = new Tile(newTile.x, newTile.y - 1, Tile.material_list.vacuum);
            mapTiles.Add(blankTile);
            thisTileHolder.generateTile(blankTile, 0);
        }

        // Index encodes which sides connect: 15 none, 0 all four, 1 to 4 missing one side, 5 to 10
        // missing two, 11 to 14 missing three. Example: only left and right matching gives 10.
        int tileIndex;
        // Branch order decides shared cases: only up gives 12, only down 14, only left 11, only
        // right 13, and up with right gives 7.
        if (!up && !right && !left && !down) // 15
        {
            tileIndex = 15;
        }
        else if (!left && !up && !right) // 14
        {
            tileIndex = 14;
        }
        else if (!left && !down && !up)
        {
            tileIndex = 13;
        }
        else if (!right && !left && !down)
        {
            tileIndex = 12;
        }
        else if (!up && !right && !down)
        {
            tileIndex = 11;
        }
        else if (!up && !down)
        {
            tileIndex = 10;
        }
        else if (!left && !right)
        {
            tileIndex = 9;
        }
        else if (!left && !up)
        {
            tileIndex = 8;    
        }
        else if (!left && !down)
        {
            tileIndex = 7;
        }
        else if (!right && !down)
        {
            tileIndex = 6;
        }
        else if (!up && !right)
        {
            tileIndex = 5;
        }
        else if (!left)
        {
            tileIndex = 4;
        }
        else if (!down)
        {
            tileIndex = 3;
        }
        else if (!right)
        {
            tileIndex = 2;
        }
        else if (!up)
        {
            tileIndex = 1;
        }
        else
        {
            tileIndex = 0;
        }

        thisTileHolder.generateTile(newTile, tileIndex);
    }

    /// <summary>
    /// Recomputes the sprite of a tile whose GameObject already exists, using the same neighbour
    /// tests and index mapping as add_tile. It does not refresh the neighbours themselves, so a
    /// change reaches only one tile outward.
    /// </summary>
    private void change_tile_sprite(Tile newTile)
    {
        bool up = false;
        bool right = false;
        bool left = false;
        bool down = false;
        Tile tile_right = mapTiles.Find(tempTile => tempTile.x == newTile.x + 1 && tempTile.y == newTile.y);
        if (tile_right != null && tile_right.material == newTile.material)
        {
            right = true;
        }
        else if (tile_right == null && newTile.material != Tile.material_list.vacuum)
        {
            Tile blankTile = new Tile(newTile.x + 1, newTile.y, Tile.material_list.vacuum);
            mapTiles.Add(blankTile);
            thisTileHolder.generateTile(blankTile, 0);
        }
        Tile tile_left = mapTiles.Find(tempTile => tempTile.x == newTile.x - 1 && tempTile.y == newTile.y);
        if (tile_left != null && tile_left.material == newTile.material)
        {
            left = true;
        }
        else if (tile_left == null && newTile.material != Tile.material_list.vacuum)
        {
            Tile blankTile = new Tile(newTile.x - 1, newTile.y, Tile.material_list.vacuum);
            mapTiles.Add(blankTile);
            thisTileHolder.generateTile(blankTile, 0);
        }
        Tile tile_up = mapTiles.Find(tempTile => tempTile.x == newTile.x && tempTile.y == newTile.y + 1);
        if (tile_up != null && tile_up.material == newTile.material)
        {
            up = true;
        }
        else if (tile_up == null && newTile.material != Tile.material_list.vacuum)
        {
            Tile blankTile = new Tile(newTile.x, newTile.y + 1, Tile.material_list.vacuum);
            mapTiles.Add(blankTile);
            thisTileHolder.generateTile(blankTile, 0);
        }
        Tile tile_down = mapTiles.Find(tempTile => tempTile.x == newTile.x && tempTile.y == newTile.y - 1);
        if (tile_down != null && tile_down.material == newTile.material)
        {
            down = true;
        }
        else if (tile_down == null && newTile.material != Tile.material_list.vacuum)
        {
            Tile blankTile = new Tile(newTile.x, newTile.y - 1, Tile.material_list.vacuum);
            mapTiles.Add(blankTile);
            thisTileHolder.generateTile(blankTile, 0);
        }

        int tileIndex;
        if (!up && !right && !left && !down) // 15
        {
            tileIndex = 15;
        }
        else if (!left && !up && !right) // 14
        {
            tileIndex = 14;
        }
        else if (!left && !down && !up)
        {
            tileIndex = 13;
        }
        else if (!right && !left && !down)
        {
            tileIndex = 12;
        }
        else if (!up && !right && !down)
        {
            tileIndex = 11;
        }
        else if (!up && !down)
        {
            tileIndex = 10;
        }
        else if (!left && !right)
        {
            tileIndex = 9;
        }
        else if (!left && !up)
        {
            tileIndex = 8;
        }
        else if (!left && !down)
        {
            tileIndex = 7;
        }
        else if (!right && !down)
        {
            tileIndex = 6;
        }
        else if (!up && !right)
        {
            tileIndex = 5;
        }
        else if (!left)
        {
            tileIndex = 4;
        }
        else if (!down)
        {
            tileIndex = 3;
        }
        else if (!right)
        {
            tileIndex = 2;
        }
        else if (!up)
        {
            tileIndex = 1;
        }
        else
        {
            tileIndex = 0;
        }

        // Needs the tile_x_y object that generateTile made for this coordinate.
        thisTileHolder.changeSprite(newTile, tileIndex);
    }

    /// <summary>
    /// The current tile's material and walkable flag are changed in place and the incoming Tile
    /// object is discarded.
    /// </summary>
    private void update_tile(Tile changeTile)
    {
        // tile_curTile is never null here because change_tile calls this only after finding a tile
        // at these coordinates. The neighbours are captured before change_tile_sprite runs, so
        // vacuum padding it creates for the current tile is not refreshed in this call.
        Tile tile_curTile = mapTiles.Find(tempTile => tempTile.x == changeTile.x && tempTile.y == changeTile.y);
        Tile tile_down = mapTiles.Find(tempTile => tempTile.x == changeTile.x && tempTile.y + 1 == changeTile.y);
        Tile tile_left = mapTiles.Find(tempTile => tempTile.x + 1 == changeTile.x && tempTile.y == changeTile.y);
        Tile tile_up = mapTiles.Find(tempTile => tempTile.x == changeTile.x && tempTile.y - 1 == changeTile.y);
        Tile tile_right = mapTiles.Find(tempTile => tempTile.x - 1 == changeTile.x && tempTile.y == changeTile.y);

        // Walkable comes from the incoming tile's constructor, so it follows the new material.
        tile_curTile.material = changeTile.material;
        tile_curTile.walkable = changeTile.walkable;
        // The material changes before any sprite work, so each neighbour refresh sees the new
        // material. Example: setting (-2, 0) to dirt next to dirt at (-3, 0) gives the current
        // tile index 11 (only left matches) and that neighbour index 13 (only right matches).
        change_tile_sprite(tile_curTile);
        if (tile_right != null)
        {
            change_tile_sprite(tile_right);
        }
        if (tile_left != null)
        {
            change_tile_sprite(tile_left);
        }
        if (tile_down != null)
        {
            change_tile_sprite(tile_down);
        }
        if (tile_up != null)
        {
            change_tile_sprite(tile_up);
        }
    }

    /// <summary>
    /// Sends every vacuum tile in the list, padding included, to TileHolder. A later sprite refresh
    /// of such a tile resets its alpha.
    /// </summary>
    public void highlight_vacuum()
    {
        foreach (Tile tempTile in mapTiles)
        {
            if (tempTile.material == Tile.material_list.vacuum)
            {
                thisTileHolder.highlight_vacuum(tempTile);
            }
        }
    }

    /// <summary>
    /// Decided by material alone, through Tile.isBlocking. A tile must exist at (x, y): the vacuum
    /// ring covers one step past the built map, but coordinates beyond it have no tile.
    /// </summary>
    public bool checkBlocking(int x, int y)
    {
        Tile targetTile = mapTiles.Find(tempTile => tempTile.x == x && tempTile.y == y);

        return targetTile.isBlocking();
    }

    /// <summary>
    /// Only sets the flag on the tile; the furniture object itself is made separately by
    /// TileHolder.add_furniture.
    /// </summary>
    public void tile_set_furniture(bool active, int x, int y)
    {
        Tile targetTile = mapTiles.Find(tempTile => tempTile.x == x && tempTile.y == y);
        targetTile.setFurniture(active);
    }

    public void tile_set_roof(bool active, int x, int y)
    {
        Tile targetTile = mapTiles.Find(tempTile => tempTile.x == x && tempTile.y == y);
        targetTile.setRoof(active);
    }

    /// <summary>
    /// On a tile flagged as having furniture, TileHolder swaps that furniture to its open sprite;
    /// leave_tile swaps it back to closed.
    /// </summary>
    public void enter_tile(int x, int y)
    {
        Tile targetTile = mapTiles.Find(tempTile => tempTile.x == x && tempTile.y == y);

        if (targetTile.HasFurniture)
        {
            thisTileHolder.activate_furniture(targetTile);
        }
    }

    public void leave_tile(int x, int y)
    {
        Tile targetTile = mapTiles.Find(tempTile => tempTile.x == x && tempTile.y == y);

        if (targetTile.HasFurniture)
        {
            thisTileHolder.deactivate_furniture(targetTile);
        }
    }
}
