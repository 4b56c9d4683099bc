/*
 * Bare data holder: a current-character flag and a cursor-position transform.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public bool isCurrentCharacter;
    public Transform cursorBouncePos;
}
