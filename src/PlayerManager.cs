/*
 * Tracks which character in allCharacters is active and moves a light above it. Pressing a key
 * applies the ChangePlayer axis as a step of -1, 0 or 1, wraps the index between 0 and 3, and
 * marks only the matching entry as current. Awake must store the instance before the static
 * methods run, because they reach the list through it.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public static PlayerManager playerManagerInstance;

    public static int currentLevel = 1;

    public static int currentPlayer = 0;

    public static GameObject playerParentOBJ;
    public static Transform spawnPoint;

    public static bool canMove = true;
    public static bool canSwitchCharacters = true;

    [Header("Player Variables")]
    public List<Player> allCharacters;

    public Transform playerLight;

    private void Awake()
    {
        playerManagerInstance = this;
        playerParentOBJ = gameObject;
    }

    private void Update()
    {
        if (canSwitchCharacters)
        {
            if (Input.anyKeyDown)
            {
                // Casting truncates the raw axis, so any key off the axis gives 0 and only
                // reapplies the current flags.
                ChangePlayerIndex((int)Input.GetAxisRaw("ChangePlayer"));
            }
        }

        // Keeps the light half a unit above the active character.
        playerLight.transform.position = allCharacters[currentPlayer].transform.position + Vector3.up * 0.5f;
    }

    public static void ChangePlayerIndex(int changeDirection)
    {
        currentPlayer += changeDirection;

        // The wrap is fixed at four characters: stepping +1 from 3 gives 4 and resets to 0, and
        // stepping -1 from 0 gives -1 and becomes 3.
        if (currentPlayer > 3)
        {
            currentPlayer = 0;
        }
        else if (currentPlayer < 0)
        {
            currentPlayer = 3;
        }

        playerManagerInstance.UpdateCurrentPlayer();
    }

    private void UpdateCurrentPlayer()
    {
        for (int i = 0; i < allCharacters.Count; i++)
        {
            if (i == currentPlayer)
            {
                allCharacters[i].isCurrentCharacter = true;
            }
            else
            {
                allCharacters[i].isCurrentCharacter = false;
            }
        }
    }

    public static Player GetPlayer(int index)
    {
        return playerManagerInstance.allCharacters[index];
    }
}
