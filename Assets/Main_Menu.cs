using UnityEngine;

/// <summary>
/// The mission menu. Only the mission it picked is kept here; the level picker reads it.
/// </summary>
public class Main_Menu : MonoBehaviour
{
    public static int missionNumber;
}
