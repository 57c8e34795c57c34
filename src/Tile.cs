/*
 * Plain data for one grid cell: integer coordinates, a material, and a walkable flag set from the
 * material. Roof, item and furniture flags are set through methods and read through properties.
 */
using UnityEngine;

public class Tile {

    public enum material_list
    {
        dirt,
        wood,
        stone,
        metal,
        glass,
        vacuum,
        door
    }

    public int x;
    public int y;
    public bool walkable;
    public material_list material;
    /// <summary>
    /// All three flags start false.
    /// </summary>
    private bool hasRoof = false;
    private bool hasItem = false;
    private bool hasFurniture = false;

    /// <summary>
    /// Walkable is set here from the material; MapController.update_tile takes it over along with a
    /// new material.
    /// </summary>
    public Tile(int x, int y, material_list material)
    {
        this.x = x;
        this.y = y;
        this.material = material;

        // Door, glass and vacuum are walkable; dirt, wood, stone and metal are not.
        switch (material)
        {
            case material_list.door:
            case material_list.glass:
            case material_list.vacuum:
                walkable = true;
            break;

            default:
                walkable = false;
            break;
        }
    }

    public bool HasRoof
    {
        get
        {
            return hasRoof;
        }
    }

    public bool HasItem
    {
        get
        {
            return hasItem;
        }
    }

    public bool HasFurniture
    {
        get
        {
            return hasFurniture;
        }
    }

    /// <summary>
    /// Uses material alone and ignores walkable: metal, stone and vacuum block, so vacuum counts as
    /// both walkable and blocking, while wood does not block.
    /// </summary>
    public bool isBlocking()
    {
        if (material == material_list.metal || material == material_list.stone || material == material_list.vacuum)
        {
            return true;
        }
        return false;
    }

    public void setRoof(bool active)
    {
        hasRoof = active;
    }

    public void setFurniture(bool active)
    {
        hasFurniture = active;
    }

    public void setItem(bool active)
    {
        hasItem = active;
    }
}
