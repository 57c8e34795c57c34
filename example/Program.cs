using System.Globalization;
using System.Text;
using UnityEngine;

// The start: loads the scene, plays the first frame and prints the screen; then each typed line is
// played key by key, every key in a frame of its own followed by a second of frames, and the screen
// is printed again.
SceneLoader.Load();
Scene.PlayFrame();
PrintScreen();
string line;
while ((line = System.Console.ReadLine()) != null)
{
    foreach (char key in line)
    {
        Scene.PlayFrame(key.ToString());
        for (int frame = 0; frame < 60; frame++)
        {
            Scene.PlayFrame();
        }
    }
    PrintScreen();
}

static void PrintScreen()
{
    CanvasController canvas = GameObject.FindObjectOfType<CanvasController>();
    MapController map = GameObject.FindObjectOfType<MapController>();
    Vector3 human = GameObject.Find("Human").transform.position;
    Vector3 camera = GameObject.FindObjectOfType<CameraController>().transform.position;
    System.Console.WriteLine("wood " + canvas.woodText.text + "  saplings " + canvas.saplingsText.text + "  dirt " + canvas.dirtText.text);
    System.Console.WriteLine("human " + Position(human) + "  camera " + Position(camera));
    System.Console.WriteLine("bounds x " + map.MinX + ".." + map.MaxX + "  y " + map.MinY + ".." + map.MaxY);
    for (int y = map.MaxY + 1; y >= map.MinY - 1; y--)
    {
        StringBuilder row = new StringBuilder();
        for (int x = map.MinX - 1; x <= map.MaxX + 1; x++)
        {
            bool humanHere = System.Math.Round(human.x) == x && System.Math.Round(human.y) == y;
            row.Append(((humanHere ? "@" : "") + Cell(x, y)).PadRight(11));
        }
        System.Console.WriteLine(row.ToString().TrimEnd());
    }
    System.Console.WriteLine();
}

// The sprite drawn on a cell, the furniture's over the tile's: "." where it is invisible, "~" behind
// it where it is translucent, nothing where the cell holds no tile.
static string Cell(int x, int y)
{
    GameObject drawn = GameObject.Find("furniture_" + x + "_" + y) ?? GameObject.Find("tile_" + x + "_" + y);
    if (drawn == null)
    {
        return "";
    }
    SpriteRenderer renderer = drawn.GetComponent<SpriteRenderer>();
    if (renderer.color.a == 0f)
    {
        return ".";
    }
    return renderer.sprite.name + (renderer.color.a < 1f ? "~" : "");
}

static string Position(Vector3 position)
{
    return "(" + position.x.ToString("0.##", CultureInfo.InvariantCulture) + ", " + position.y.ToString("0.##", CultureInfo.InvariantCulture) + ")";
}
