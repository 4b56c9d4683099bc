/*
 * Checks character switching, the light and marker that follow the current character, the lever's
 * F interaction and the door's movement. xUnit builds a new GameTests for each test, so the
 * constructor rebuilds the scene each time. It also resets PlayerManager.currentPlayer, which is
 * static and which Build leaves alone. The tests then drive the game only through Engine.Frame.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        PlayerManager.currentPlayer = 0;
        Program.Build();
    }

    static void Press(params KeyCode[] keys)
    {
        // The empty frame empties the held keys, so the next frame reports the keys as newly
        // pressed even if the frame before held them. On a fresh scene it also runs Awake and
        // Start.
        Engine.Frame(0.1f);
        Engine.Frame(0.1f, keys);
    }

    [Fact]
    public void QAndESwitchCharactersWrappingAtZeroAndThree()
    {
        // Starting from player 0, Q is expected to wrap to 3, F to change nothing, and E to wrap 3
        // back to 0.
        Press(KeyCode.Q);
        Assert.Equal(3, PlayerManager.currentPlayer);
        Press(KeyCode.F);
        Assert.Equal(3, PlayerManager.currentPlayer);
        Press(KeyCode.E);
        Assert.Equal(0, PlayerManager.currentPlayer);
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(i == 0, PlayerManager.GetPlayer(i).isCurrentCharacter);
        }
    }

    [Fact]
    public void LightAndMarkerFollowTheCurrentCharacter()
    {
        Press(KeyCode.E);
        Assert.Equal(new Vector3(2, 0.5f, 0), PlayerManager.playerManagerInstance.playerLight.position);
        // Thirty 0.1-second frames are 3 seconds; the marker should then be near player 1's
        // cursorBouncePos at (2, 1, 0).
        for (int i = 0; i < 30; i++)
        {
            Engine.Frame(0.1f);
        }
        Assert.Equal(2, Program.marker.transform.position.x, 2);
        Assert.InRange(Program.marker.transform.position.y, 0.8f, 1.2f);
    }

    [Fact]
    public void FFlipsTheLeverOnlyWhileAPlayerStandsAtIt()
    {
        SwitchLever lever = Program.lever;
        // Player 0 stands on the lever at the origin, so F flips it and the prompt shows.
        Press(KeyCode.F);
        Assert.True(lever.value);
        Assert.Equal("on", lever.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(lever.pressFImage.activeSelf);
        // At y = 5 player 0 no longer overlaps the lever, so the prompt hides and F leaves the
        // value on.
        PlayerManager.GetPlayer(0).transform.position = new Vector3(0, 5, 0);
        Press(KeyCode.F);
        Assert.False(lever.pressFImage.activeSelf);
        Assert.True(lever.value);
    }

    [Fact]
    public void WallValueSetsPositionRotationOrScale()
    {
        WallMovement door = Program.door;
        Press();
        Assert.Equal(new Vector2(), door.wallCollider.size);
        // A quarter of the 4-unit rise from (10, 0, 0) to (10, 4, 0) puts the door at y = 1.
        door.wallValue = 0.25f;
        Engine.Frame(0.1f);
        Assert.Equal(new Vector3(10, 1, 0), door.transform.position);
        Assert.Equal(new Vector2(0, -2), door.wallCollider.offset);
        Assert.Equal(new Vector3(10, -1, 0), door.doorLockSprite.transform.position);
        door.wallStateType = WallMovement.StateType.Rotation;
        Engine.Frame(0.1f);
        Assert.Equal(new Vector3(10, 1, 0), door.transform.localEulerAngles);
        door.wallStateType = WallMovement.StateType.Scale;
        Engine.Frame(0.1f);
        Assert.Equal(new Vector2(10, 1), door.wallCollider.size);
    }

    [Fact]
    public void OpenWithKeyOpensALockedDoorOverTime()
    {
        WallMovement door = Program.door;
        Press();
        // With requiresKey false the routine leaves wallValue at 0. With it true, the first step
        // and one frame bring it to 0.1, and 25 more frames open the door fully.
        door.requiresKey = false;
        door.StartCoroutine(door.OpenWithKey());
        Assert.Equal(0, door.wallValue);
        door.requiresKey = true;
        door.StartCoroutine(door.OpenWithKey());
        Engine.Frame(0.1f);
        Assert.Equal(0.1f, door.wallValue, 3);
        for (int i = 0; i < 25; i++)
        {
            Engine.Frame(0.1f);
        }
        Assert.Equal(new Vector3(10, 4, 0), door.transform.position);
    }
}
