/*
 * Starts missions and drives the player with touches, clicks and sent messages. It checks the
 * statics reset at start, enemy counts, view turning, shooting, zoom, gun switching, and how
 * enemies move and fire. Score, health and the game flags live in FPSInputController statics.
 * Enemy counts live in EnemyCounter.
 */
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
    [Fact]
    public void MissionStartResetsStateAndPlacesThePlayer()
    {
        OpenPicker(3, 0);
        // Stale values are planted so the test can show that starting a mission resets them.
        FPSInputController.game_Over = true;
        FPSInputController.score = 5;
        Player.Click(305, 288);
        Frames(2);
        Assert.Null(GameObject.Find("Sound"));
        Assert.False(FPSInputController.game_Over);
        Assert.Equal(0, FPSInputController.score);
        Assert.Equal(200f, FPSInputController.health);
        // Mission 3 level 1 has one enemy, while mission 1 level 3 has three.
        Assert.Equal(1, EnemyCounter.enemies);
        Assert.Equal(-4f, ThePlayer.transform.position.z);
        Assert.Equal(1, Count("[audio] play music"));
        Assert.Equal(1, Count("[ads] Heyzap started"));
    }

    [Fact]
    public void MissionFourAddsTwoEnemiesAndMusicOffIsSilent()
    {
        // A Music value of 1 means the music is off, so no music plays.
        PlayerPrefs.SetInt("Music", 1);
        StartMission(4, 3);
        // Mission 4 level 3 counts five enemies, two more than mission 1 level 3.
        Assert.Equal(5, EnemyCounter.enemies);
        Assert.Equal(5, EnemyCounter.Totalenemies);
        Assert.Equal(0, Count("[audio] play music"));
    }

    [Fact]
    public void DragOnTheLeftHalfTurnsTheView()
    {
        StartMission(1, 1);
        // A touch on the left half starts a drag, with the view still facing +z.
        Player.Touch(100, 300, TouchPhase.Began);
        Assert.Equal(1, ThePlayer.transform.forward.z, 3);
        Player.Touch(200, 400, TouchPhase.Moved);
        // Dragging 100 right and 100 up in screen coordinates turns the forward vector toward +x
        // and +y.
        Assert.True(ThePlayer.transform.forward.x > 0);
        Assert.True(ThePlayer.transform.forward.y > 0);
    }

    [Fact]
    public void FireKillsAndStartsTheEnemiesAttack()
    {
        StartMission(1, 3);
        Fire();
        Assert.Equal(1, FPSInputController.score);
        Assert.Equal(2, EnemyCounter.enemies);
        // The attack begins after a delay, not on the shot itself.
        Assert.False(FPSInputController.enemiesStartAttack);
        Wait(0.3f);
        Assert.True(FPSInputController.enemiesStartAttack);
        var enemies = GameObject.FindGameObjectWithTag("Enemy");
        // Attacking enemies have gravity switched off.
        Assert.False(enemies.GetComponent<Rigidbody>().useGravity);
        // On the Linux player, OnMouseUp fires and kills again. On Android it scores nothing.
        ThePlayer.SendMessage("OnMouseUp");
        Assert.Equal(2, FPSInputController.score);
        Application.platform = RuntimePlatform.Android;
        ThePlayer.SendMessage("OnMouseUp");
        Assert.Equal(2, FPSInputController.score);
    }

    [Fact]
    public void MissedShotCountsNothing()
    {
        StartMission(1, 3);
        // The drag turns the view away from the enemies, so the shot hits nothing.
        for (int i = 0; i < 10; i++)
            Player.Touch(100 + 30 * i, 300, i == 0 ? TouchPhase.Began : TouchPhase.Moved);
        Fire();
        Assert.Equal(0, FPSInputController.score);
        Assert.Equal(3, EnemyCounter.enemies);
    }

    [Fact]
    public void ZoomOnGunZeroOnlyAndSwitchGun()
    {
        StartMission(1, 1);
        var camera = ThePlayer.GetComponent<Camera>();
        // On gun 0, this button zooms the field of view to 25. Switching guns returns it to 60,
        // swaps Gun0 for Gun1, and hides the zoom button.
        Player.Click(90, 670);
        Assert.Equal(25, camera.fieldOfView);
        Player.Click(957, 477);
        Assert.Equal(60, camera.fieldOfView);
        Assert.Equal(1, ThePlayer.GetComponent<GunHanddle>().GunIndex);
        Assert.Null(GameObject.Find("Gun0"));
        Assert.NotNull(GameObject.Find("Gun1"));
        Frames(1);
        Assert.False(Drawn("zoomButton"));
    }

    [Fact]
    public void EnemiesRunToWaypointsAndFireAtThePlayer()
    {
        StartMission(1, 1);
        // A sphere of radius 3 at z 25 sits between the player and the enemies. While it stands,
        // no blood appears and health stays at 200.
        var wall = new GameObject("Wall");
        wall.transform.position = new Vector3(0, 0, 25);
        wall.AddComponent<SphereCollider>().radius = 3;
        // 25 s is 1501 frames, enough for the enemies to reach z 40 or more.
        Wait(25);
        Assert.True(GameObject.FindGameObjectWithTag("Enemy").transform.position.z >= 40);
        Assert.Null(GameObject.Find("blood(Clone)"));
        Assert.Equal(200f, FPSInputController.health);
        Object.Destroy(wall);
        // Once the wall is gone, 1.5 s (91 frames) is enough for a hit to draw blood and lower
        // health.
        Wait(1.5f);
        Assert.NotNull(GameObject.Find("blood(Clone)"));
        float health = FPSInputController.health;
        Assert.True(health < 200);
        Wait(1.5f);
        // Eleven enemies, each firing at most once in 1.5 s.
        Assert.InRange(health - FPSInputController.health, 1, 11);
    }
}
