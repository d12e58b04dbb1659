using UnityEngine;

/// <summary>
/// The player's guns, on the player with its Camera. Only the held gun is shown; gun 0 is the
/// scoped one.
/// </summary>
public class GunHanddle : MonoBehaviour
{
    public GameObject[] guns;
    public int GunIndex;
    public float scopeFieldOfView = 30f;    // field of view once scoped
    public float zoomStep = 5f;             // degrees each ZoomAdjust step narrows it
    private Camera view;
    private float normalFieldOfView;
    private bool scoped;

    void Start()
    {
        view = GetComponent<Camera>();
        normalFieldOfView = view.fieldOfView;
    }

    /// <summary>
    /// Fires along the player's view. An enemy hit is killed, and only here is a kill counted.
    /// </summary>
    public void Shoot()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, Mathf.Infinity) && hit.transform.tag == "Enemy")
        {
            Destroy(hit.transform.gameObject);
            FPSInputController.score++;
            EnemyCounter.enemies--;
        }
    }

    public void Zoom()
    {
        scoped = !scoped;
        view.fieldOfView = scoped ? scopeFieldOfView : normalFieldOfView;
    }

    public void ZoomAdjust(int steps)
    {
        if (scoped)
            view.fieldOfView -= steps * zoomStep;
    }

    /// <summary>
    /// Shows the next gun. The scope is dropped first, since only gun 0 has the zoom button.
    /// </summary>
    public void SwitchGun()
    {
        if (scoped)
            Zoom();
        GunIndex = (GunIndex + 1) % guns.Length;
        for (int i = 0; i < guns.Length; i++)
            guns[i].SetActive(i == GunIndex);
    }
}
