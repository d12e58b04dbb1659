/*
 * Builds each scene's objects for the stub Player. Register lists the scenes in build order, so
 * LevelSelection is level 0, Game is level 1 and Game_N is level 2, and both mission scenes share
 * one builder. Player.Load clears the objects and then runs the builder, so every GameObject made
 * inside it belongs to the new scene. Art fills a script's null art fields by reflection, which
 * gives the GUI output named things to print. Mission puts the player at the origin facing +z,
 * with the enemies and then the waypoints in a line ahead.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scenes' contents, as the Unity editor would hold them, in build order. Art is blank
/// placeholders named after their fields.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Player.AddScene("LevelSelection", LevelSelection);
        Player.AddScene("Game", Mission);
        Player.AddScene("Game_N", Mission);
        // These scenes get empty builders, so loading them by name, or by index 3 to 5, succeeds
        // and leaves no objects in them.
        foreach (string screen in new[] { "mission", "mission_N", "mainmenu" })
            Player.AddScene(screen, () => { });     // screens not in this code
    }

    static void LevelSelection()
    {
        new GameObject("Main Camera").AddComponent<GoogleMobileAdsDemoScript>();
        var sound = new GameObject("Sound");
        sound.AddComponent<AudioSource>();
        Art(sound.AddComponent<Sound>());
        Art(new GameObject("LevelSelection").AddComponent<LevelSelection>());
    }

    static void Mission()
    {
        // The tag is what the host's mouseup command looks up with FindGameObjectWithTag.
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<FPSController>();
        // The body reaches the height, 1.8, that the enemies fire at.
        player.AddComponent<SphereCollider>().radius = 2;
        var guns = player.AddComponent<GunHanddle>();
        guns.guns = new[] { new GameObject("Gun0"), new GameObject("Gun1") };
        // Only gun 0 starts shown, which matches GunIndex 0; the first SwitchGun then shows gun 1.
        guns.guns[1].SetActive(false);
        var input = Art(player.AddComponent<FPSInputController>());
        // GunHanddle reads this Camera in Start, which runs at the first frame and not in
        // AddComponent, so adding the Camera after GunHanddle works.
        player.AddComponent<Camera>();
        player.AddComponent<AudioSource>();
        input.nightVision = Art(player.AddComponent<NightVision>());
        // Frame calls OnGUI only on enabled behaviours, so no overlay is drawn until this is
        // turned on.
        input.nightVision.enabled = false;
        input.btn_Textures = new[] { new Texture2D { name = "fire_up" }, new Texture2D { name = "fire_down" } };
        input.btn_GUITexture = new GameObject("FireButton").AddComponent<GUITexture>();
        // The button spans x 880 to 1000 and y 40 to 160 in bottom-left screen pixels, so a touch
        // at 940, 100 lands on it.
        input.btn_GUITexture.pixelInset = new Rect(880, 40, 120, 120);
        input.btn_GUITexture.texture = input.btn_Textures[0];
        new GameObject("Admob").AddComponent<GoogleMobileAdsDemoScript>();
        new GameObject("EnemyCounter").AddComponent<EnemyCounter>();
        Art(new GameObject("Timer").AddComponent<TimerScript>()).time = 120;
        var music = new GameObject("MissionSounds");
        music.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
        music.AddComponent<MissionSounds>();
        // Missions 1 to 5 start one step further back each, all facing the enemies.
        var positions = new GameObject("PlayerPositionController").AddComponent<PlayerPositionController>();
        positions.PlayerPos = player;
        positions.Pos = new Transform[5];
        for (int i = 0; i < 5; i++)
            positions.Pos[i] = Place("Pos" + (i + 1), -2 * i);
        var waypoints = new Transform[4];
        for (int i = 0; i < 4; i++)
            waypoints[i] = Place("Waypoint" + (i + 1), 40 + 5 * i);
        var blood = new GameObject("blood");
        // Eleven enemies in a row ahead of the player: level 9 of mission 4, the most that Next
        // can ask for.
        for (int i = 0; i < 11; i++)
        {
            // A spacing of 2.5 with a radius of 1 keeps the spheres apart, so a ray along +z from
            // the player reaches the enemy at z 10 first.
            var enemy = Place("Enemy", 10 + 2.5f * i).gameObject;
            enemy.tag = "Enemy";
            enemy.AddComponent<NavMeshAgent>();
            enemy.AddComponent<Animation>();
            enemy.AddComponent<AttactRigidBody>();
            enemy.AddComponent<SphereCollider>().radius = 1;
            var run = enemy.AddComponent<EnemyRunAndStop>();
            run.blood = blood;
            run.target = waypoints;
        }
    }

    static Transform Place(string name, float z)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(0, 0, z);
        return o.transform;
    }

    static T Art<T>(T script)
    {
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            // Fields that already hold a value are left as they are; only null ones get art.
            if (field.GetValue(script) != null)
                continue;
            // GUIStyle is not a UnityEngine Object, so it gets its own branch.
            if (field.FieldType == typeof(GUIStyle))
                field.SetValue(script, new GUIStyle { name = field.Name });
            else if (field.FieldType == typeof(Texture) || field.FieldType == typeof(Texture2D) || field.FieldType == typeof(AudioClip) || field.FieldType == typeof(Font))
            {
                // Creates the field's exact type, named after the field, so a drawn NightVision
                // overlay prints as "texture overlay 0 0 1024 768".
                var art = (Object)System.Activator.CreateInstance(field.FieldType);
                art.name = field.Name;
                field.SetValue(script, art);
            }
        }
        return script;
    }
}
