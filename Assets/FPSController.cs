using UnityEngine;

/// <summary>
/// Turns the player's view: the drag's x turns it left and right, its y up and down.
/// </summary>
public class FPSController : MonoBehaviour
{
    public float sensitivity = 2f;      // degrees a frame for a whole drag direction
    public float maxPitch = 60f;        // how far up or down the view may turn
    private float yaw, pitch;

    public void Aim(Vector2 direction)
    {
        yaw += direction.x * sensitivity;
        pitch = Mathf.Clamp(pitch - direction.y * sensitivity, -maxPitch, maxPitch);
        transform.rotation = Quaternion.Euler(pitch, yaw, 0);
    }
}
