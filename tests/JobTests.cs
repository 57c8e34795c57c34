/*
 * Checks the game through the running scene: the seeded storage and its canvas, map sprites and
 * bounds, the auto-tile index, the generated human, WASD walking, the vacuum view and the camera.
 * Each test calls Play first, because Load resets the single scene that every lookup searches. The
 * tests then find objects by name or type and drive them with Press or direct calls. Sprite names
 * encode the tile index, so several asserts compare names such as metal_15.
 */
using System;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads its own scene through the start's loader and plays frames as the start does.
/// </summary>
public class JobTests
{
    /// <summary>
    /// The first frame loops Awake and Start until nothing is left unstarted, so objects created
    /// during Start, such as the human, are also started before its one Update.
    /// </summary>
    private static void Play()
    {
        SceneLoader.Load();
        Scene.PlayFrame();
    }

    // A key pressed in a frame of its own, then a second of frames for the step and the camera.
    private static void Press(string key)
    {
        Scene.PlayFrame(key);
        for (int frame = 0; frame < 60; frame++)
        {
            Scene.PlayFrame();
        }
    }

    /// <summary>
    /// GameObject.Find gives null for an unknown name, so a missing object fails the test with a
    /// NullReferenceException rather than through an assert.
    /// </summary>
    private static SpriteRenderer Renderer(string name)
    {
        return GameObject.Find(name).GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// The raw floats are compared exactly, so a move must land on whole numbers by the end of
    /// Press's frames.
    /// </summary>
    private static (float, float) Cell(Transform transform)
    {
        return (transform.position.x, transform.position.y);
    }

    [Fact]
    public void StartShowsTheSeededStorageAndChangesKeepTheCanvasInStep()
    {
        Play();
        CanvasController canvas = GameObject.FindObjectOfType<CanvasController>();
        Assert.Equal(("15", "5", "2"), (canvas.woodText.text, canvas.saplingsText.text, canvas.dirtText.text));

        StorageController storage = GameObject.FindObjectOfType<StorageController>();
        // 15 minus 4 gives 11. The canvas text changes inside the call, with no frame played.
        storage.changeAmount(-4, StorageController.type.wood);
        Assert.Equal(11, storage.getAmount(StorageController.type.wood));
        Assert.Equal("11", canvas.woodText.text);
    }

    [Fact]
    public void MapBuildDrawsAutoTiledSpritesVacuumPaddingAndTheClosedDoor()
    {
        Play();
        // In the table of the index test, dirt_10 is shape 6 (left and right match), wood_8 is
        // shape 10 (right and down), and stone_13 is shape 2 (right only).
        Assert.Equal("dirt_10", Renderer("tile_-2_0").sprite.name);
        Assert.Equal("wood_8", Renderer("tile_-4_1").sprite.name);
        Assert.Equal("stone_13", Renderer("tile_1_0").sprite.name);
        // This cell lies one left of MinX -4. It is padding, a vacuum sprite at alpha 0, which the
        // start prints as ".".
        SpriteRenderer pad = Renderer("tile_-5_0");
        Assert.Equal(("vacuum", 0f), (pad.sprite.name, pad.color.a));
        Assert.Equal("door", Renderer("furniture_1_1").sprite.name);
    }

    [Fact]
    public void MapBoundsCoverThePlacedTilesButNotTheirPadding()
    {
        Play();
        MapController map = GameObject.FindObjectOfType<MapController>();
        Assert.Equal((-4, -1, 5, 3), (map.MinX, map.MinY, map.MaxX, map.MaxY));

        // A tile at (9, -6) raises MaxX from 5 to 9 and lowers MinY from -1 to -6. MinX and MaxY
        // keep their values.
        map.change_tile(new Tile(9, -6, Tile.material_list.metal));
        Assert.Equal((-4, -6, 9, 3), (map.MinX, map.MinY, map.MaxX, map.MaxY));
    }

    [Fact]
    public void ChangeTileUpdatesAnExistingCellAndAddsANewOne()
    {
        Play();
        MapController map = GameObject.FindObjectOfType<MapController>();
        // The tile at (-2, 0) goes from dirt_10 (shape 6) to dirt_11 (shape 4, left only), because
        // glass no longer matches dirt.
        map.change_tile(new Tile(-1, 0, Tile.material_list.glass));
        SpriteRenderer glass = Renderer("tile_-1_0");
        Assert.Equal(("glass_15", 0.2f, "Roof"), (glass.sprite.name, glass.color.a, glass.sortingLayerName));
        // Its dirt neighbour has lost the match on its right.
        Assert.Equal("dirt_11", Renderer("tile_-2_0").sprite.name);

        // An isolated tile has no matching neighbour, which is shape 0, so it gets index 15. All
        // four sides get invisible vacuum padding.
        Tile far = new Tile(20, 20, Tile.material_list.metal);
        map.change_tile(far);
        Assert.Equal("metal_15", Renderer("tile_20_20").sprite.name);
        foreach (string pad in new[] { "tile_21_20", "tile_19_20", "tile_20_21", "tile_20_19" })
        {
            Assert.Equal(("vacuum", 0f), (Renderer(pad).sprite.name, Renderer(pad).color.a));
        }
        map.tile_set_roof(true, 20, 20);
        map.tile_set_furniture(true, 20, 20);
        Assert.Equal((true, true, false), (far.HasRoof, far.HasFurniture, far.HasItem));
    }

    [Fact]
    public void ATileChangedToGlassAndBackLeavesTheRoofLayerAndTakesTheNewWalkable()
    {
        Play();
        MapController map = GameObject.FindObjectOfType<MapController>();
        // The walkable asserts read this first Tile object, so later changes to the same cell must
        // update it in place.
        Tile tile = new Tile(20, 20, Tile.material_list.wood);
        map.change_tile(tile);
        map.change_tile(new Tile(20, 20, Tile.material_list.glass));
        Assert.Equal(("Roof", true), (Renderer("tile_20_20").sortingLayerName, tile.walkable));

        map.change_tile(new Tile(20, 20, Tile.material_list.stone));
        // The expected layer is read from the prefab rather than written out, so the assert holds
        // whatever layer the prefab carries.
        SpriteRenderer prefab = GameObject.FindObjectOfType<TileHolder>().emptyTile.GetComponent<SpriteRenderer>();
        Assert.Equal((prefab.sortingLayerName, false), (Renderer("tile_20_20").sortingLayerName, tile.walkable));
    }

    [Fact]
    public void TileIndexFollowsTheMatchingNeighbours()
    {
        Play();
        MapController map = GameObject.FindObjectOfType<MapController>();
        // By shape, with bits 1 up, 2 right, 4 left, 8 down: only left and right matching gives 10.
        int[] expected = { 15, 12, 13, 7, 11, 6, 10, 3, 14, 9, 8, 4, 5, 2, 1, 0 };
        // The order matches the bits: side 0 is up, 1 is right, 2 is left and 3 is down. For
        // example, shape 5 sets up and left, and expected[5] is 6, so the sprite is metal_6.
        int[][] sides = { new[] { 0, 1 }, new[] { 1, 0 }, new[] { -1, 0 }, new[] { 0, -1 } };
        for (int shape = 0; shape < 16; shape++)
        {
            // Centres four apart put the neighbour cells of two shapes, such as 31 and 33, two
            // apart. No shape's tiles touch another's.
            int x = 30 + 4 * shape;
            map.change_tile(new Tile(x, 30, Tile.material_list.metal));
            for (int side = 0; side < 4; side++)
            {
                if ((shape & (1 << side)) != 0)
                {
                    map.change_tile(new Tile(x + sides[side][0], 30 + sides[side][1], Tile.material_list.metal));
                }
            }
            Assert.Equal("metal_" + expected[shape], Renderer("tile_" + x + "_30").sprite.name);
        }
    }

    [Fact]
    public void HumanGeneratorMakesOneHumanFromThePools()
    {
        Play();
        GameObject human = GameObject.Find("Human");
        Assert.Equal((0f, 1f), Cell(human.transform));
        HumanController controller = human.GetComponent<HumanController>();
        Assert.Equal((0, 1), (controller.curX, controller.curY));

        HumanGenerator generator = GameObject.FindObjectOfType<HumanGenerator>();
        Func<string, Sprite> part = name => human.transform.Find(name).GetComponent<SpriteRenderer>().sprite;
        // Array.IndexOf gives -1 when the head is not in the pool, and InRange turns that into a
        // failure.
        int skin = Array.IndexOf(generator.heads, part("head"));
        Assert.InRange(skin, 0, 5);
        Assert.All(new[] { "hand_left", "hand_right" }, hand => Assert.Same(generator.hands[skin], part(hand)));
        Assert.All(new[] { "leg_left", "leg_right" }, leg => Assert.Same(generator.legs[skin], part(leg)));
        Assert.Contains(human.transform.Find("head").Find("hair").GetComponent<SpriteRenderer>().sprite, generator.hairs);
        int eyes = Array.IndexOf(generator.eyes_left, part("eye_left"));
        Assert.Same(generator.eyes_right[eyes], part("eye_right"));
        Assert.Contains(part("body"), new[] { generator.bodys_small[0], generator.bodys_middle[0], generator.bodys_big[0] });
        // The body's colour must differ from SpriteRenderer's default white, so a tint has been
        // applied.
        Assert.NotEqual(new Color(1f, 1f, 1f), human.transform.Find("body").GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void WasdWalksTheHumanPastBlockedCellsAndThroughTheDoor()
    {
        Play();
        Transform human = GameObject.Find("Human").transform;
        // Each Press allows sixty frames, which is enough for one step to finish on a whole cell.
        Press("a");
        Assert.Equal((-1f, 1f), Cell(human));
        // Above him is vacuum padding.
        Press("w");
        Assert.Equal((-1f, 1f), Cell(human));
        // The second press stands him on the door at (1, 1), which shows door_open while he is
        // there and door again once he leaves.
        Press("d");
        Press("d");
        Assert.Equal((1f, 1f), Cell(human));
        Assert.Equal("door_open", Renderer("furniture_1_1").sprite.name);
        Press("d");
        Assert.Equal((2f, 1f), Cell(human));
        Assert.Equal("door", Renderer("furniture_1_1").sprite.name);
    }

    [Fact]
    public void BShowsEveryVacuumTileAtHalfAlpha()
    {
        Play();
        Press("b");
        MapController map = GameObject.FindObjectOfType<MapController>();
        int vacuumTiles = 0;
        // The scan includes the one-cell ring around the bounds, where the padding lies. Every
        // tile found must be at alpha 0.5 if vacuum and at 1 otherwise.
        for (int x = map.MinX - 1; x <= map.MaxX + 1; x++)
        {
            for (int y = map.MinY - 1; y <= map.MaxY + 1; y++)
            {
                GameObject tile = GameObject.Find("tile_" + x + "_" + y);
                if (tile != null)
                {
                    SpriteRenderer renderer = tile.GetComponent<SpriteRenderer>();
                    bool vacuum = renderer.sprite.name == "vacuum";
                    vacuumTiles += vacuum ? 1 : 0;
                    Assert.Equal(vacuum ? 0.5f : 1f, renderer.color.a);
                }
            }
        }
        Assert.True(vacuumTiles > 20);
    }

    [Fact]
    public void CameraEndsOnTheHumanAfterHeStops()
    {
        Play();
        Transform camera = GameObject.FindObjectOfType<CameraController>().transform;
        // After the step, the camera's x and y must equal the human's exactly. Its z is not
        // compared.
        Press("a");
        Assert.Equal(Cell(GameObject.Find("Human").transform), Cell(camera));
        Assert.Equal((-1f, 1f), Cell(camera));
    }
}
