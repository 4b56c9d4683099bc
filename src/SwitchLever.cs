/*
 * Toggles a boolean when F is pressed while something on the Player layer overlaps the lever's box
 * collider, swapping between on and off sprites and showing the prompt object while the player is
 * in range.
 */
using UnityEngine;
using UnityEngine.Rendering.Universal;

public class SwitchLever : MonoBehaviour
{
    public Sprite onLever;
    public Sprite offLever;
    private SpriteRenderer sprite;

    public bool value;
    public bool triggered;
    public GameObject pressFImage;
    BoxCollider2D _collider;
    void Start()
    {
        _collider = GetComponent<BoxCollider2D>();
        sprite = GetComponent<SpriteRenderer>();

        if (sprite.sprite == null)
        {
            sprite.sprite = offLever;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F) && triggered)
        {
            // Here triggered still holds the previous frame's overlap result, because the overlap
            // check runs later in Update.
            value = !value;

            if (value == true)
            {
                
                sprite.sprite = onLever;

            }
            else
            {
                sprite.sprite = offLever;
            }
        }

        pressFImage.SetActive(triggered);
        Collider2D pressCollider = Physics2D.OverlapBox(_collider.bounds.center, _collider.size, 0, LayerMask.GetMask("Player"));

        if (pressCollider)
        {
            triggered = true;
        }
        else
        {
            triggered = false;
        }
        
    }

}
