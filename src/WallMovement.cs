/*
 * Moves a wall between a closed and an open vector according to wallValue, applying the blend as
 * local position, local Euler angles or sprite size. It also keeps the collider and lock sprite
 * aligned to the sprite's bottom edge, in the editor as well as in play. OpenWithKey, run as a
 * coroutine, raises wallValue each frame until it reaches 1 or requiresKey is false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[ExecuteAlways]
public class WallMovement : MonoBehaviour
{
    [SerializeField]
    public Vector3 wallStateClose;
    [SerializeField]
    public Vector3 wallStateOpen;
    [Range(0,1)]
    public float wallValue;
    [SerializeField]
    public float speed;
    [SerializeField]
    public StateType wallStateType;

    public SpriteRenderer wallSprite;
    public BoxCollider2D wallCollider;
    public bool requiresKey;
    public GameObject doorLockSprite;

    public enum StateType
    {
        Position, Rotation, Scale
    }


    void Update()
    {
        wallValue = Mathf.Clamp01(wallValue);

        // Nothing is applied while wallValue is 0, and a value of 0.5 gives the midpoint of the
        // two vectors.
        if (wallValue > 0 && wallValue <= 1f)
        {

            Vector3 lerpValue = Vector3.Lerp(wallStateClose, wallStateOpen, wallValue);

            if (wallStateType == StateType.Position)
            {
                transform.localPosition = lerpValue;
            }
            else if (wallStateType == StateType.Rotation)
            {
                transform.localEulerAngles = lerpValue;
            }
            else if (wallStateType == StateType.Scale)
            {
                wallSprite.size = lerpValue;
            }

            doorLockSprite.transform.position = transform.position - new Vector3(0, wallSprite.size.y / 2f, 0);
            wallCollider.size = wallSprite.size;
            wallCollider.offset = new Vector2(0,-wallSprite.size.y/2f);
            doorLockSprite.SetActive(requiresKey);
        }
    }

    public IEnumerator OpenWithKey()
    {
        while (wallValue < 1 && requiresKey)
        {
            wallValue += Time.deltaTime * speed;
            yield return null;
        }

    }

}
