/*
 * Rebuilds the game's scene from nothing with a reset, then each holder object in turn, filling
 * its inspector fields with sprite pools and prefabs. The frame loop wakes, starts and updates
 * behaviours in creation order, and FindObjectOfType returns the first match in that order.
 * Prefabs and their parts are made through Scene.Prefab, so they stay out of the scene and lookups
 * by name find only their instantiated copies.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds, in a fresh scene, what the Unity editor would hold: the objects, prefabs and inspector
/// wiring, with blank placeholder sprites standing in for the art.
/// </summary>
public static class SceneLoader
{
    public static void Load()
    {
        // Replacing the object list drops anything a previous Load built, so each test can call
        // Load afresh.
        Scene.Begin();

        CanvasController canvas = new GameObject("Canvas").AddComponent<CanvasController>();
        canvas.woodText = AddText(canvas, "wood");
        canvas.saplingsText = AddText(canvas, "saplings");
        canvas.dirtText = AddText(canvas, "dirt");

        new GameObject("Storage").AddComponent<StorageController>();

        TileHolder tileHolder = new GameObject("TileHolder").AddComponent<TileHolder>();
        tileHolder.emptyTile = SpritePrefab("emptyTile");
        tileHolder.emptyFurniture = SpritePrefab("emptyFurniture");
        // Each material gets sixteen sprites, from dirt_0 to dirt_15, one for each index that four
        // neighbour bits can give.
        tileHolder.dirtTiles = Sprites("dirt", 16);
        tileHolder.woodTiles = Sprites("wood", 16);
        tileHolder.stoneTiles = Sprites("stone", 16);
        tileHolder.metalTiles = Sprites("metal", 16);
        tileHolder.glassTiles = Sprites("glass", 16);
        tileHolder.doorTile = new Sprite("door");
        tileHolder.doorTileOpen = new Sprite("door_open");
        tileHolder.vacuumTile = new Sprite("vacuum");
        tileHolder.Terrain = new GameObject("Terrain");

        new GameObject("Map").AddComponent<MapController>();

        HumanGenerator humanGenerator = new GameObject("HumanGenerator").AddComponent<HumanGenerator>();
        humanGenerator.human_small = HumanPrefab("human_small");
        humanGenerator.human_middle = HumanPrefab("human_middle");
        humanGenerator.human_big = HumanPrefab("human_big");
        // Heads, hands and legs have six sprites each. The tests take the hand and leg sprites at
        // the head's index, so these three pools keep the same length.
        humanGenerator.bodys_small = Sprites("body_small", 1);
        humanGenerator.bodys_middle = Sprites("body_middle", 1);
        humanGenerator.bodys_big = Sprites("body_big", 1);
        humanGenerator.heads = Sprites("head", 6);
        humanGenerator.hands = Sprites("hand", 6);
        humanGenerator.legs = Sprites("leg", 6);
        humanGenerator.hairs = Sprites("hair", 4);
        humanGenerator.eyes_left = Sprites("eye_left", 3);
        humanGenerator.eyes_right = Sprites("eye_right", 3);

        new GameObject("Keyboard").AddComponent<KeyboardController>();
        new GameObject("Camera").AddComponent<CameraController>().transform.position = new Vector3(0f, 0f, -10f);
        new GameObject("Core").AddComponent<CoreController>();
    }

    private static Text AddText(CanvasController canvas, string name)
    {
        GameObject obj = new GameObject(name);
        obj.transform.parent = canvas.transform;
        return obj.AddComponent<Text>();
    }

    private static GameObject SpritePrefab(string name)
    {
        GameObject prefab = Scene.Prefab(name);
        prefab.AddComponent<SpriteRenderer>();
        return prefab;
    }

    /// <summary>
    /// The eight parts are direct children, found by name. Hair hangs under head, so it is reached
    /// with Find("head").Find("hair"). Every part stays at the origin, because the parent setter
    /// keeps world positions and each part starts at zero.
    /// </summary>
    private static GameObject HumanPrefab(string name)
    {
        GameObject human = Scene.Prefab(name);
        human.AddComponent<HumanController>();
        foreach (string part in new[] { "body", "head", "hand_left", "hand_right", "leg_left", "leg_right", "eye_left", "eye_right" })
        {
            SpritePrefab(part).transform.parent = human.transform;
        }
        SpritePrefab("hair").transform.parent = human.transform.Find("head");
        return human;
    }

    /// <summary>
    /// The names run from name_0 to name_(count-1), and a count of zero gives an empty array.
    /// </summary>
    private static Sprite[] Sprites(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = new Sprite(name + "_" + i);
        }
        return sprites;
    }
}
