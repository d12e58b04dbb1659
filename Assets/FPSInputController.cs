/*
 * Runs the player's side of a touch shooter level: it reads touch and mouse input, drives aiming
 * and shooting through the FPSController and GunHanddle on the same object, and draws the in-game
 * HUD and the pause, game-over and mission-complete panels with immediate-mode GUI. Several public
 * static flags (game_Over, level_Complete, game_pause, startGame, enemiesStartAttack) carry the
 * game state between this script and the rest of the scene. Start resets them because statics
 * survive scene reloads. Update moves them into the end states, OnGUI reads them to choose which
 * panel to draw, and its buttons reload scenes or unlock the next level through PlayerPrefs.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(FPSController))]

public class FPSInputController : MonoBehaviour
{

    private GunHanddle gunHanddle;                                      //Reference to gunhanddle atachted to the same gameobject
    private FPSController FPSmotor;                                     //Reference to FPSController attached to the same gameobject
    /// <summary>
    /// Screen regions built in Start: touchMove feeds aiming each frame in Update, touchAim and
    /// touchZoom are built alongside it, and touchShoot is declared with them.
    /// </summary>
    private TouchScreenVal touchMove, touchAim, touchShoot, touchZoom;  //Touch Area value
    /// <summary>
    /// Static so other scripts can subtract damage; Update ends the game once it drops strictly
    /// below zero.
    /// </summary>
    public static float health;                                         //player health, reset in Start
    /// <summary>
    /// Index 0 is drawn as the released fire button and index 1 as the pressed one.
    /// </summary>
    public Texture2D[] btn_Textures;
    /// <summary>
    /// The on-screen fire button; touch positions are hit-tested against it in Update.
    /// </summary>
    public GUITexture btn_GUITexture;
    public string btn_Name;
    public Texture2D health_Bar;
    public Texture2D bgHealth;
    public static int score = 0;                                                 //enemies killed count 
    public static float position;                                               //basic drag starts from
    public static bool pause = false;
    /// <summary>
    /// Static and reset in Start, since a static value would otherwise carry over from a previous
    /// run of the scene.
    /// </summary>
    public static bool game_Over = false;                                          //provides start button functionality and also controls the game
    public static bool level_Complete = false;
    public static bool game_pause = false;
    /// <summary>
    /// Arms the one-time level-complete check in Update; it is cleared after the first trigger so
    /// Game_Complete starts only once per scene load.
    /// </summary>
    private bool start = false;
    private Vector3 scale;
    public static bool startGame;
    public Font font;
    /// <summary>
    /// Set on level completion so the pause button is no longer drawn while the mission-complete
    /// panel is pending.
    /// </summary>
    private bool donot_Show = false;
    /// <summary>
    /// Lets each scene load show at most one video ad, whichever of game over or level complete
    /// happens first.
    /// </summary>
    private bool show_AD = false;
    /// <summary>
    /// GUI rects in OnGUI are written in this 1024x768 space and scaled to the real screen.
    /// </summary>
    private float originalWidth = 1024;         // define here the original resolution
    private float originalHeight = 768;         // you used to create the GUI contents 
    public GUIStyle startButton;

    // Styles
    public GUIStyle infraredButton;
    public GUIStyle dis_infraredButton;
    public GUIStyle zoomButton;
    public GUIStyle switchButton;
    public GUIStyle menuButton, restartButton, resumeButton, nextButton, pauseButton;

    public Texture bgStart, bgGameOver, bgMissionComplete, bgPause;

    public GameObject enemyScript;
    public static bool enemiesStartAttack;

    public GUIStyle enemiesStyle;
    public Texture enemiesBackground;


    public AudioClip playerDeathSound;

    /// <summary>
    /// Sets up the ad services, removes any object named "Sound", resets every static state flag,
    /// and builds the touch regions from the current screen size.
    /// </summary>
    void Start()
    {
        GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
        UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        activated = false;
        
        Destroy(GameObject.Find("Sound"));
        enemiesStartAttack = false;
        // Health starts at 200 on every load; a value reaching exactly 0 does not end the game,
        // only one below 0.
        health = 200;
        pause = false;
        game_Over = false;
        level_Complete = false;
        game_pause = false;
        // Reset here because Time.timeScale is global and persists across scene loads.
        Application.targetFrameRate = 60;           // target 60 fps
        score = 0;                                                  // reset score to never miss
        start = true;
        position = 3f;                                              // basic drag start from
        startGame = true;
        show_AD = true;
        donot_Show = false;

        // Left half of the screen, full height; drags here become the aim direction in Update.
        touchMove = new TouchScreenVal(new Rect(0, 0, Screen.width / 2, Screen.height));        // create touch area
        // Starts at the horizontal midpoint of the screen.
        touchAim = new TouchScreenVal(new Rect(Screen.width / 2, 0, Screen.width, Screen.height));
        // A 200x200 square whose corner sits 400 px from the right edge and 200 px from the top or
        // bottom edge, depending on the screen's y direction.
        touchZoom = new TouchScreenVal(new Rect(Screen.width - 400, Screen.height - 200, 200, 200));
    }

    /// <summary>
    /// Awake runs before Start and Update, so both component references are ready before any input
    /// is read.
    /// </summary>
    void Awake()
    {
        FPSmotor = GetComponent<FPSController>();                                                       //Get the FPSController component
        gunHanddle = GetComponent<GunHanddle>();                                                        //Get the Gunhanddle component
    }

    // Update is called once per frame
    void Update()
    {
        // EnemyCounter.enemies is a static count kept elsewhere; reaching zero or below ends the
        // level once, because start is cleared right after.
        if (start && EnemyCounter.enemies <= 0)                                                       //if all enemies are killed the game is complete
        {
            // Stops a coroutine named "Kill" on this component by name; if none is running this
            // does nothing.
            StopCoroutine("Kill");
            donot_Show = true;
            Debug.Log("Game_Complete");

            StartCoroutine("Game_Complete");
            start = false;
        }

        // The !game_Over guard keeps the death sound from replaying every frame after death.
        if (health < 0 && !game_Over)                                                                    //if player health goes below "0" game is over 
        {
            PlayerDeathSound();
            game_Over = true;
            // Freezes scaled time; OnGUI still runs, so the game-over panel and its buttons keep
            // working.
            Time.timeScale = 0;
        }
        if (startGame)
        {
            // Called every frame; the argument and how the drag is measured are handled by
            // TouchScreenVal.
            Vector2 touchDir = touchMove.OnDragDirection(true);								    //get the direction of the drag
		    FPSmotor.Aim(touchDir);																//just pass on the variable of direction to aim
        }
        //mobile buttons
        if (startGame && Input.touchCount > 0)
        {
            // Each active finger is handled on its own, so one finger can aim while another fires.
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {

                    // The press starts FireOccur, which sets enemiesStartAttack 0.2 s later. It
                    // stays true until the next Start.
                    if (btn_GUITexture.HitTest(touch.position) && !game_Over && !level_Complete && !game_pause)
                    {
                        btn_GUITexture.texture = btn_Textures[1];
                        StartCoroutine("FireOccur");
                    }
                }
                // Any finger lifting anywhere on screen restores the released texture, not just
                // one on the button.
                if (touch.phase == TouchPhase.Ended && !game_Over && !level_Complete && !game_pause)
                {
                    btn_GUITexture.texture = btn_Textures[0];
                }
                // Checked for every touch phase, so a finger resting on the button calls Shoot on
                // each frame it stays there.
                if (btn_GUITexture.HitTest(touch.position) && !game_Over && !level_Complete && !game_pause)
                {
                    gunHanddle.Shoot();
                }
            }//END froeach
        }
    }
    /// <summary>
    /// Unity calls this when a mouse press that started on this object's collider is released over
    /// it; on Android and iPhone builds touches go through Update instead, so this path is skipped
    /// there.
    /// </summary>
    void OnMouseUp()
    {
        if (!IsMobile())
        {
            gunHanddle.Shoot();
        }

    }//END OnMouseUp


    /// <summary>
    /// Draws all GUI in 1024x768 design units by scaling the GUI matrix. For example, a 2048x1536
    /// screen gives scale (2, 2), so the switch button at (900, 420, 114, 114) appears at (1800,
    /// 840, 228, 228).
    /// </summary>
    void OnGUI()
    {

        // compute a scale to fit the screen
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        // Kept so the original matrix can be put back at the end and other OnGUI code is not drawn
        // with this scale.
        Matrix4x4 svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        if (startGame)
        {
            if (!game_Over && !level_Complete && !game_pause)
            {
                btn_GUITexture.texture = btn_Textures[1];
                // The zoom button is offered only while gun index 0 is selected.
                if (gunHanddle.GunIndex == 0)
                {
                    if (GUI.Button(new Rect(30, 600, 120, 140), "", zoomButton))
                    {
                        gunHanddle.Zoom();
                        gunHanddle.ZoomAdjust(1);

                    }     //Rect(x , y , width, height)
                }
                if (GUI.Button(new Rect(900, 420, 114, 114), "", switchButton))
                {
                    gunHanddle.SwitchGun();
                }
            }

            // The night-vision toggle appears only when the "night" preference is 1; the
            // dis_infraredButton style is shown while it is off and infraredButton while it is on.
            if (PlayerPrefs.GetInt("night") == 1 && !game_Over && !level_Complete && !game_pause)
            {
                if (!activated)
                {
                    if (GUI.Button(new Rect(35, 450, 130, 130), "", dis_infraredButton))
                    {
                        activated = true;
                        nightVision.enabled = activated;
                    }
                }

                else
                {
                    if (GUI.Button(new Rect(35, 450, 130, 130), "", infraredButton))
                    {
                        activated = false;
                        nightVision.enabled = activated;
                    }
                }
            }

            if (game_Over)
            {
                   // show_AD is cleared right away, so this coroutine is started only once even
                   // though OnGUI runs many times per frame.
                   if (show_AD)
                {
                    StartCoroutine(ShowAdWhenReady());

                    show_AD = false;

                }
                // The panel is centred using 587x536 as its size: x = (1024 - 587) / 2 = 218.5 and
                // y = (768 - 536) / 2 = 116, while it is drawn 513 wide and 683 tall.
                GUI.DrawTexture(new Rect((originalWidth - 587) / 2, (originalHeight - 536) / 2, 513, 683), bgGameOver);
                if (GUI.Button(new Rect(370, 350, 205, 95), "", restartButton))
                {
                    // Reloads the current scene; timeScale must go back to 1 because it was 0 and
                    // would stay frozen in the new scene.
                    Application.LoadLevel(Application.loadedLevel);
                    Time.timeScale = 1;
                }

                if (GUI.Button(new Rect(370, 500, 205, 95), "", menuButton))
                {
                    Application.LoadLevel("mainmenu");
                    Time.timeScale = 1;
                }

            }
            // donot_Show hides the pause button once the level is won, before level_Complete is
            // set 0.1 s later.
            if (!game_Over && !level_Complete && !game_pause && !donot_Show)
            {
                if (GUI.Button(new Rect(900, 200, 100, 98), "", pauseButton))
                {
                        // Shows the interstitial that was requested in Start or on the last
                        // resume.
                        GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();

                    Time.timeScale = 0;
                    game_pause = true;
                }
            }


            if (game_pause)
            {
                GUI.DrawTexture(new Rect((originalWidth - 587) / 2, (originalHeight - 536) / 2, 513, 683), bgPause);
                if (GUI.Button(new Rect(370, 320, 205, 95), "", resumeButton))
                {
                        // Requests a fresh interstitial so the next pause has one to show.
                        GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();

                    Time.timeScale = 1;
                    game_pause = false;
                }
                if (GUI.Button(new Rect(370, 430, 205, 95), "", restartButton))
                {
                    Time.timeScale = 1;
                    Application.LoadLevel(Application.loadedLevel);
                }
                if (GUI.Button(new Rect(370, 550, 205, 95), "", menuButton))
                {
                    Application.LoadLevel("mainmenu");
                    Time.timeScale = 1;
                }
            }


            if (level_Complete)
            {
                // Cleared on every GUI pass so the game-over panel is never drawn together with
                // the mission-complete panel.
                game_Over = false;
                GUI.DrawTexture(new Rect((originalWidth - 587) / 2, (originalHeight - 536) / 2, 513, 683), bgMissionComplete);

                if (GUI.Button(new Rect(370, 320, 205, 95), "", restartButton))
                {
                    Time.timeScale = 1;
                    Application.LoadLevel(Application.loadedLevel);
                }
                if (GUI.Button(new Rect(370, 430, 205, 95), "", nextButton))
                {
                    // timeScale is set before loading because Load_NextLevel may load another
                    // scene, and the frozen value would carry over.
                    Time.timeScale = 1;
                    Load_NextLevel();
                }
                if (GUI.Button(new Rect(370, 550, 205, 95), "", menuButton))
                {
                    Application.LoadLevel("mainmenu");
                    Time.timeScale = 1;
                }
            }
        }

        // The kill counter HUD is drawn only during active play.
        if (startGame && !game_pause && !game_Over && !level_Complete)
        {
            GUI.DrawTexture(new Rect(20, 77, 260, 70), enemiesBackground);

            // Missions 1 to 5 each have an icon; mission 2 uses a larger 100x100 rect, and other
            // mission numbers draw the background with no icon.
            if (PlayerPrefs.GetInt("SelectMission") == 1)
                GUI.DrawTexture(new Rect(50, 77, 64, 64), duckTexture);
            else if (PlayerPrefs.GetInt("SelectMission") == 2)
                GUI.DrawTexture(new Rect(20, 77, 100,100), seagullTexture);
            else if (PlayerPrefs.GetInt("SelectMission") == 3)
                GUI.DrawTexture(new Rect(50, 77, 64, 64), eagleTexture);
            else if (PlayerPrefs.GetInt("SelectMission") == 4)
                GUI.DrawTexture(new Rect(50, 77, 64, 64), owlTexture);
            else if (PlayerPrefs.GetInt("SelectMission") == 5)
                GUI.DrawTexture(new Rect(50, 77, 64, 64), pigeonTexture);

            // Shows kills so far against the level total, e.g. ": 3/10".
            GUI.Label(new Rect(130, 80, 100, 100), ": " + score + "/" + EnemyCounter.Totalenemies, enemiesStyle);

        }
        GUI.matrix = svMat;
    }//END OnGUI

    public Texture duckTexture;
    public Texture seagullTexture;
    public Texture eagleTexture;
    public Texture owlTexture;
    public Texture pigeonTexture;

    /// <summary>
    /// True only for Android and iPhone players; the editor and desktop builds return false, so
    /// mouse clicks fire there.
    /// </summary>
    private bool IsMobile()
    {
        if (Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return true;
        }
        else
        {
            return false;
        }

    }//END IsMobile

    /// <summary>
    /// Shows the ad at most once, then waits 0.1 s of scaled time before showing the
    /// mission-complete panel and freezing time. The wait runs while timeScale is still 1; a zero
    /// timeScale would stall it.
    /// </summary>
    IEnumerator Game_Complete()
    {
        if (show_AD)
        {
            StartCoroutine(ShowAdWhenReady());

            show_AD = false;
            
        }

        yield return new WaitForSeconds(.1f);
        level_Complete = true;
        Time.timeScale = 0;
    }

    public NightVision nightVision;

    /// <summary>
    /// Tracks whether night vision is on; it is reset to false in Start and mirrored into
    /// nightVision.enabled by the GUI toggle.
    /// </summary>
    private bool activated;

    /// <summary>
    /// Sets the static flag once after 0.2 s of scaled time; repeated presses only start more
    /// coroutines that set the same value.
    /// </summary>
    IEnumerator FireOccur()
    {
        yield return new WaitForSeconds(0.2f);
        enemiesStartAttack = true;
    }

    /// <summary>
    /// Uses the mission number from the "SelectMission" preference to choose which mission's unlock
    /// routine runs; values outside 1 to 8 leave the player on the completed panel with nothing
    /// loaded.
    /// </summary>
    void Load_NextLevel()
    {
        switch (PlayerPrefs.GetInt("SelectMission"))
        {

            case 1: Un_Lock1(); break;
            case 2: Un_Lock2(); break;
            case 3: Un_Lock3(); break;
            case 4: Un_Lock4(); break;
            case 5: Un_Lock5(); break;
            case 6: Un_Lock6(); break;
            case 7: Un_Lock7(); break;
            case 8: Un_Lock8(); break;

        }
    }
    /// <summary>
    /// Moves mission 1 to its next level. It finds the current "SelectLevel" value in 1 to 8,
    /// stores the next one, marks that level unlocked and loads the day or night scene. For
    /// example, SelectLevel 4 with night 0 saves SelectLevel 5, sets "Level_1_5" to 1 and loads
    /// "Game". A value outside 1 to 8 matches nothing, so nothing is saved or loaded.
    /// </summary>
    void Un_Lock1()
    {
        if (PlayerPrefs.GetInt("night") == 0)
        {
            // The loop only matches the stored value; the break stops it after the one match so
            // only a single level is unlocked.
            for (int i = 1; i <= 8; i++)
            {
                if (PlayerPrefs.GetInt("SelectLevel") == i)
                {
                    PlayerPrefs.SetInt("SelectLevel", i + 1);
                    Debug.Log("Yai Lo Hogaya.. §: Saved :" + (i + 1));
                    PlayerPrefs.SetInt("Level_1_" + (i + 1), 1);
                    Application.LoadLevel("Game");
                    break;
                }
            }
        }
        else
        {
            for (int i = 1; i <= 8; i++)
            {
                if (PlayerPrefs.GetInt("SelectLevel") == i)
                {
                    PlayerPrefs.SetInt("SelectLevel", i + 1);
                    Debug.Log("Yai Lo Hogaya.. §: Saved :" + (i + 1));
                    // Night levels use the same key with an "N" suffix, e.g. "Level_1_5N", so day
                    // and night progress are stored apart.
                    PlayerPrefs.SetInt("Level_1_" + (i + 1) + "N", 1);
                    Application.LoadLevel("Game_N");
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same flow as Un_Lock1 for mission 2, writing "Level_2_" keys.
    /// </summary>
    void Un_Lock2()
    {
        if (PlayerPrefs.GetInt("night") == 0)
        {
            for (int i = 1; i <= 8; i++)
            {
                if (PlayerPrefs.GetInt("SelectLevel") == i)
                {
                    PlayerPrefs.SetInt("SelectLevel", i + 1);
                    Debug.Log("Yai Lo .. §: Saved :" + (i + 1));
                    PlayerPrefs.SetInt("Level_2_" + (i + 1), 1);
                    Application.LoadLevel("Game");
                    break;
                }
            }
        }
        else
        {
            for (int i = 1; i <= 8; i++)
            {
                if (PlayerPrefs.GetInt("SelectLevel") == i)
                {
                    PlayerPrefs.SetInt("SelectLevel", i + 1);
                    Debug.Log("Yai Lo .. §: Saved :" + (i + 1));
                    PlayerPrefs.SetInt("Level_2_" + (i + 1) + "N", 1);
                    Application.LoadLevel("Game_N");
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same flow as Un_Lock1 for mission 3, writing "Level_3_" keys.
    /// </summary>
    void Un_Lock3()
    {
        if (PlayerPrefs.GetInt("night") == 0)
        {
            for (int i = 1; i <= 8; i++)
            {
                if (PlayerPrefs.GetInt("SelectLevel") == i)
                {
                    PlayerPrefs.SetInt("SelectLevel", i + 1);
                    Debug.Log("Yai Lo .. §: Saved :" + (i + 1));
                    PlayerPrefs.SetInt("Level_3_" + (i + 1), 1);
                    Application.LoadLevel("Game");
                    break;
                }
            }
        }
        else
        {
            for (int i = 1; i <= 8; i++)
            {
                if (PlayerPrefs.GetInt("SelectLevel") == i)
                {
                    PlayerPrefs.SetInt("SelectLevel", i + 1);
                    Debug.Log("Yai Lo .. §: Saved :" + (i + 1));
                    PlayerPrefs.SetInt("Level_3_" + (i + 1) + "N", 1);
                    Application.LoadLevel("Game_N");
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same flow as Un_Lock1 for mission 4, writing "Level_4_" keys.
    /// </summary>
    void Un_Lock4()
    {
        if (PlayerPrefs.GetInt("night") == 0)
        {
            for (int i = 1; i <= 8; i++)
            {
                if (PlayerPrefs.GetInt("SelectLevel") == i)
                {
                    PlayerPrefs.SetInt("SelectLevel", i + 1);
                    Debug.Log("Yai Lo .. §: Saved :" + (i + 1));
                    PlayerPrefs.SetInt("Level_4_" + (i + 1), 1);
                    Application.LoadLevel("Game");
                    break;
                }
            }
        }
        else
        {
            for (int i = 1; i <= 8; i++)
            {
                if (PlayerPrefs.GetInt("SelectLevel") == i)
                {
                    PlayerPrefs.SetInt("SelectLevel", i + 1);
                    Debug.Log("Yai Lo .. §: Saved :" + (i + 1));
                    PlayerPrefs.SetInt("Level_4_" + (i + 1) + "N", 1);
                    Application.LoadLevel("Game_N");
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same flow as Un_Lock1 for mission 5, writing "Level_5_" keys.
    /// </summary>
    void Un_Lock5()
    {
        if (PlayerPrefs.GetInt("night") == 0)
        {
            for (int i = 1; i <= 8; i++)
            {
                if (PlayerPrefs.GetInt("SelectLevel") == i)
                {
                    PlayerPrefs.SetInt("SelectLevel", i + 1);
                    Debug.Log("Yai Lo .. §: Saved :" + (i + 1));
                    PlayerPrefs.SetInt("Level_5_" + (i + 1), 1);
                    Application.LoadLevel("Game");
                    break;
                }
            }
        }
        else
        {
            for (int i = 1; i <= 8; i++)
            {
                if (PlayerPrefs.GetInt("SelectLevel") == i)
                {
                    PlayerPrefs.SetInt("SelectLevel", i + 1);
                    Debug.Log("Yai Lo .. §: Saved :" + (i + 1));
                    PlayerPrefs.SetInt("Level_5_" + (i + 1) + "N", 1);
                    Application.LoadLevel("Game_N");
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same flow as Un_Lock1 for mission 6, writing "Level_6_" keys.
    /// </summary>
    void Un_Lock6()
    {
        if (PlayerPrefs.GetInt("night") == 0)
        {
            for (int i = 1; i <= 8; i++)
            {
                if (PlayerPrefs.GetInt("SelectLevel") == i)
                {
                    PlayerPrefs.SetInt("SelectLevel", i + 1);
                    Debug.Log("Yai Lo .. §: Saved :" + (i + 1));
                    PlayerPrefs.SetInt("Level_6_" + (i + 1), 1);
                    Application.LoadLevel("Game");
                    break;
                }
            }
        }
        else
        {
            for (int i = 1; i <= 8; i++)
            {
                if (PlayerPrefs.GetInt("SelectLevel") == i)
                {
                    PlayerPrefs.SetInt("SelectLevel", i + 1);
                    Debug.Log("Yai Lo .. §: Saved :" + (i + 1));
                    PlayerPrefs.SetInt("Level_6_" + (i + 1) + "N", 1);
                    Application.LoadLevel("Game_N");
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same flow as Un_Lock1 for mission 7, writing "Level_7_" keys.
    /// </summary>
    void Un_Lock7()
    {
        if (PlayerPrefs.GetInt("night") == 0)
        {
            for (int i = 1; i <= 8; i++)
            {
                if (PlayerPrefs.GetInt("SelectLevel") == i)
                {
                    PlayerPrefs.SetInt("SelectLevel", i + 1);
                    Debug.Log("Yai Lo .. §: Saved :" + (i + 1));
                    PlayerPrefs.SetInt("Level_7_" + (i + 1), 1);
                    Application.LoadLevel("Game");
                    break;
                }
            }
        }
        else
        {
            for (int i = 1; i <= 8; i++)
            {
                if (PlayerPrefs.GetInt("SelectLevel") == i)
                {
                    PlayerPrefs.SetInt("SelectLevel", i + 1);
                    Debug.Log("Yai Lo .. §: Saved :" + (i + 1));
                    PlayerPrefs.SetInt("Level_7_" + (i + 1) + "N", 1);
                    Application.LoadLevel("Game_N");
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same flow as Un_Lock1 for mission 8, writing "Level_8_" keys; from SelectLevel 8 it stores 9
    /// and unlocks "Level_8_9".
    /// </summary>
    void Un_Lock8()
    {
        if (PlayerPrefs.GetInt("night") == 0)
        {
            for (int i = 1; i <= 8; i++)
            {
                if (PlayerPrefs.GetInt("SelectLevel") == i)
                {
                    PlayerPrefs.SetInt("SelectLevel", i + 1);
                    Debug.Log("Yai Lo .. §: Saved :" + (i + 1));
                    PlayerPrefs.SetInt("Level_8_" + (i + 1), 1);
                    Application.LoadLevel("Game");
                    break;
                }
            }
        }
        else
        {
            for (int i = 1; i <= 8; i++)
            {
                if (PlayerPrefs.GetInt("SelectLevel") == i)
                {
                    PlayerPrefs.SetInt("SelectLevel", i + 1);
                    Debug.Log("Yai Lo .. §: Saved :" + (i + 1));
                    PlayerPrefs.SetInt("Level_8_" + (i + 1) + "N", 1);
                    Application.LoadLevel("Game_N");
                    break;
                }
            }
        }
    }

    /// <summary>
    /// An "FX" value of 0 means effects are on; PlayerPrefs.GetInt returns 0 for a missing key, so
    /// the sound plays until the setting is changed.
    /// </summary>
    void PlayerDeathSound()
    {
        if (PlayerPrefs.GetInt("FX") == 0)
        {
            // PlayOneShot is not affected by timeScale, so the sound still plays after Update
            // freezes time.
            GetComponent<AudioSource>().PlayOneShot(playerDeathSound);
        }
    }

    /// <summary>
    /// Waits one frame and then shows an ad only if one is ready; if not, nothing is shown and it
    /// does not try again.
    /// </summary>
    IEnumerator ShowAdWhenReady()
    {
        // yield return null counts frames rather than scaled time, so this resumes even after game
        // over has set timeScale to 0.
        yield return null;

        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            Debug.Log("Show");
            UnityEngine.Advertisements.Advertisement.Show();
        }
    }

   
}
