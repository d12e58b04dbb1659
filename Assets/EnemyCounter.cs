/*
 * Tracks the remaining and total enemy counts for the selected mission in two static fields that
 * other code can read. Start requests an interstitial ad from the scene object named "Admob" and
 * sets placeholder counts. After FPSInputController.startGame becomes true, each frame sets the
 * counts once from the saved mission and level choices.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class EnemyCounter : MonoBehaviour {

	/// <summary>
	/// Remaining enemies, shared by every instance; it stays at Start's value of 4 unless the saved
	/// mission is 1 to 5.
	/// </summary>
	public static int enemies;
	/// <summary>
	/// Enemy count captured on the first counted frame; it keeps that value even if enemies changes
	/// later.
	/// </summary>
	public static int Totalenemies;
    public bool isWaited;
    /// <summary>
    /// Latches so enemies is read from PlayerPrefs once per instance instead of being reset every
    /// frame.
    /// </summary>
    bool Assign;

    void Start () {
        Assign = false;
        GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
        isWaited = false;
        enemies = 4;
        Totalenemies = 0;
    }

    private void Update()
    {
        // Counting waits for the game to start, so both counts keep their Start values until then.
        if (FPSInputController.startGame) {
            SelectedTarget();
        }
    }

    private void SelectedTarget()
    {
        // Missions 1, 2, 3 and 5 take the enemy count straight from the saved level number.
        if (PlayerPrefs.GetInt("SelectMission") == 1) {
            if (!Assign) {
                enemies = PlayerPrefs.GetInt("SelectLevel");
                Assign = true;
            }
            // Only the first pass copies enemies into Totalenemies.
            if (!isWaited) {
                isWaited = true;
                Totalenemies = enemies;
            }

        }

        else if (PlayerPrefs.GetInt("SelectMission") == 2) {
            if (!Assign) {
                enemies = PlayerPrefs.GetInt("SelectLevel");
                Assign = true;  
            }
            if (!isWaited) {
                isWaited = true;
                Totalenemies = enemies;
            }
            Debug.Log("Remaining Enemies :" + enemies + " :T0tal Seagull :" + Totalenemies);

        }

        else if (PlayerPrefs.GetInt("SelectMission") == 3) {
            if (!Assign) {  
                enemies = PlayerPrefs.GetInt("SelectLevel");
                Assign = true;
            }
            if (!isWaited) {
                isWaited = true;
                Totalenemies = enemies;
            }
            Debug.Log("Remaining Enemies :" + enemies + " :T0tal Eagle :" + Totalenemies);

        }

        else if (PlayerPrefs.GetInt("SelectMission") == 4) {
            if (!Assign) {
                // Mission 4 adds two enemies to the level number, so level 3 gives 5 enemies.
                enemies = PlayerPrefs.GetInt("SelectLevel") + 2;
                Assign = true;
            }
            if (!isWaited) {
                isWaited = true;
                Totalenemies = enemies;
            }
            Debug.Log("Remaining Enemies :" + enemies + " :T0tal Owl :" + Totalenemies);
        }
        else if (PlayerPrefs.GetInt("SelectMission") == 5) {
            if (!Assign) {
                enemies = PlayerPrefs.GetInt("SelectLevel");
                Assign = true;
            }
            if (!isWaited) {
                isWaited = true;
                Totalenemies = enemies;
            }
            Debug.Log("Remaining Enemies :" + enemies + " :T0tal Pigeon :" + Totalenemies);
        }
    }
}
