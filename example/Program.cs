/*
 * Builds one small level and then plays it from standard input. Build registers the Q/E
 * "ChangePlayer" axis and the "Player" layer, then fills a cleared scene with a PlayerManager over
 * four Player objects, a PlayerMarker, a lever and a door that needs a key. Main then turns each
 * typed line into one 0.1-second frame and prints the resulting state. The static lever, door and
 * marker fields let the tests reach these objects after they call Build.
 */
using System;
using System.Linq;
using UnityEngine;

// Does the editor's part: the project's settings and one level's scene, played a frame per typed line.
public static class Program
{
    public static SwitchLever lever;
    public static WallMovement door;
    public static PlayerMarker marker;

    public static void Build()
    {
        // GetAxisRaw gives -1 while Q is held, +1 while E is held, and 0 when both or neither are
        // held.
        Input.axes["ChangePlayer"] = (KeyCode.Q, KeyCode.E);
        // Naming layer 8 makes LayerMask.GetMask("Player") equal 1 << 8 = 256, which matches the
        // layer set on each player below.
        LayerMask.layers[8] = "Player";
        // Every GameObject constructor appends to this static list, so clearing it first keeps
        // repeated Build calls, one per test, from stacking scenes.
        GameObject.scene.Clear();

        var manager = new GameObject().AddComponent<PlayerManager>();
        manager.playerLight = new GameObject().transform;
        manager.allCharacters = new();
        // Player i sits at x = 2i (0, 2, 4, 6) with a 1x1 box, and its cursorBouncePos sits one
        // unit above it.
        for (int i = 0; i < 4; i++)
        {
            var player = new GameObject { layer = 8 }.AddComponent<Player>();
            player.transform.position = new Vector3(2 * i, 0, 0);
            player.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1, 1);
            player.cursorBouncePos = new GameObject().transform;
            player.cursorBouncePos.position = new Vector3(2 * i, 1, 0);
            manager.allCharacters.Add(player);
        }
        marker = new GameObject().AddComponent<PlayerMarker>();

        // The lever keeps its default position at the origin, so its 1x1 box overlaps player 0's
        // box.
        lever = new GameObject().AddComponent<SwitchLever>();
        lever.gameObject.AddComponent<SpriteRenderer>();
        lever.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1, 1);
        lever.offLever = new Sprite { name = "off" };
        lever.onLever = new Sprite { name = "on" };
        lever.pressFImage = new GameObject();

        door = new GameObject().AddComponent<WallMovement>();
        // The chained assignment starts the door at its closed position, and the open position is
        // 4 units higher.
        door.transform.position = door.wallStateClose = new Vector3(10, 0, 0);
        door.wallStateOpen = new Vector3(10, 4, 0);
        door.speed = 0.5f;
        door.requiresKey = true;
        door.wallSprite = door.gameObject.AddComponent<SpriteRenderer>();
        door.wallSprite.size = new Vector2(1, 4);
        door.wallCollider = door.gameObject.AddComponent<BoxCollider2D>();
        door.doorLockSprite = new GameObject();
    }

    public static void Main()
    {
        Build();
        // The loop ends when ReadLine returns null at the end of input.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // The coroutine starts before the frame, and StartCoroutine runs its first step at
            // once.
            if (line.Contains('k'))
            {
                door.StartCoroutine(door.OpenWithKey());
            }
            // Only lowercase ASCII letters are held, and KeyCode.A equals 'a', so the line "qF1"
            // holds Q alone; a 'k' is held as K as well.
            Engine.Frame(0.1f, line.Where(char.IsAsciiLetterLower).Select(c => (KeyCode)c).ToArray());
            Console.WriteLine($"player {PlayerManager.currentPlayer}, light {PlayerManager.playerManagerInstance.playerLight.position}, "
                + $"marker {marker.transform.position}, lever {lever.GetComponent<SpriteRenderer>().sprite.name}, "
                + $"press F {lever.pressFImage.activeSelf}, door {door.wallValue:F2} at {door.transform.position}");
        }
    }
}
