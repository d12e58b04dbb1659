using UnityEngine;

/// <summary>
/// While enabled, tints the whole view with the overlay.
/// </summary>
public class NightVision : MonoBehaviour
{
    public Texture overlay;

    void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), overlay);
    }
}
