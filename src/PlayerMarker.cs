/*
 * Each frame, eases a marker toward the active character's cursorBouncePos and adds a vertical
 * sine bob.
 */
using UnityEngine;

public class PlayerMarker : MonoBehaviour
{
    public float bounceAmplitude = 0.2f;
    public float bounceWavelength = 0.5f;

    public float smoothingAmount = 0.3f;

    public Transform marker;

    private void Update()
    {
        Vector3 newPos = PlayerManager.playerManagerInstance.allCharacters[PlayerManager.currentPlayer].cursorBouncePos.position;

        // With the defaults, the sine argument advances 0.5π per second, so one bob takes 4
        // seconds and swings ±0.2.
        Vector3 bounce = Vector3.up * (bounceAmplitude * Mathf.Sin(bounceWavelength * Mathf.PI * Time.time));

        // Each frame covers 30% of the remaining distance, so the catch-up speed depends on frame
        // rate.
        transform.position = Vector3.Lerp(transform.position, newPos + bounce, smoothingAmount);
    }
}
