/*
 * xUnit checks of the game run on the stub engine: each test sets the HIGHSCORE pref, loads a
 * scene through Program, then advances time with Engine.Step or sends messages straight to a
 * script and asserts on texts, positions and flags. The tests share static state, meaning
 * PlayerPrefs, Input, Engine.objects and Time.time. LoadScene clears objects and pending invokes
 * but never Input, PlayerPrefs or Time.time, so the tests set what they rely on themselves.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.Object;

public class GameTests
{
    [Fact]
    public void MainPlaysARunEachWayAndSavesTheBest()
    {
        PlayerPrefs.SetInt("HIGHSCORE", 0);
        var output = new StringWriter();
        Console.SetOut(output);
        Program.Main(new[] { "d", "a" });
        // The expected text uses bare \n line ends, which matches Console.WriteLine only where
        // Environment.NewLine is \n, as on Linux and macOS.
        Assert.Equal("High Score : 0\n14\n14\nHigh Score : 13\n", output.ToString());
    }

    [Fact]
    public void LevelRunsScoresFollowsSpawnsAndSteers()
    {
        PlayerPrefs.SetInt("HIGHSCORE", 5);
        Input.keys.Clear();
        Program.Load("Level01");
        var movement = FindObjectOfType<CubeMovement>();
        var player = movement.playerCoordinates;
        Assert.Equal("High Score : 5", movement.highScoreText.text);
        // 99 steps at deltaTime 0.02 is 1.98 s of play, so before holds the z just ahead of the
        // 100th step.
        for (int i = 0; i < 99; i++)
            Engine.Step();
        float before = player.position.z;
        Engine.Step();
        // The best text must equal the z from before the body moved this step, while the score
        // text and the camera must equal the z after it; z minus 5 is the camera offset from
        // LayOut.
        Assert.Equal("High Score : " + before.ToString("0"), movement.highScoreText.text);
        Assert.Equal(player.position.z.ToString("0"), FindObjectOfType<Score>().score.text);
        Assert.Equal(player.position.z - 5, FindObjectOfType<CameraPosition>().transform.position.z);
        // Only spawned blocks have a transform, since blockPrefab and gameOverUI are built without
        // one, so these are block positions in spawn order.
        var blocks = Engine.objects.OfType<GameObject>().Where(o => o.transform != null).Select(o => o.transform.position.z).ToList();
        Assert.True(blocks[0] > before + 50 && blocks[1] - blocks[0] > 20);
        // A touch at x = Screen.width (1080) lies at the right edge, and two steps must move the
        // player right and turn it right.
        Input.touches.Add(new Touch { position = new Vector2 { x = Screen.width } });
        Engine.Step();
        Engine.Step();
        Assert.True(player.position.x > 0 && player.eulerAngles.y > 0);
        // A touch at x 0 is the left edge, and within four steps the sideways velocity and the yaw
        // must both turn negative.
        Input.touches[0] = new Touch();
        for (int i = 0; i < 4; i++)
            Engine.Step();
        Assert.True(movement.rb.velocity.x < 0 && player.eulerAngles.y < 0);
        Input.touches.Clear();
    }

    [Fact]
    public void OnlyAnObstacleEndsTheRunAndAHigherBestStays()
    {
        PlayerPrefs.SetInt("HIGHSCORE", 1000);
        Program.Load("Level01");
        var collisionScript = FindObjectOfType<CollisionScript>();
        var gameOverUI = FindObjectOfType<GameManager>().gameOverUI;
        Engine.Send(collisionScript, "OnCollisionEnter", new Collision { collider = new Collider() });
        Assert.True(collisionScript.movement.enabled);
        Engine.Send(collisionScript, "OnCollisionEnter", new Collision { collider = new Collider { tag = "Obstacle" } });
        Assert.False(collisionScript.movement.enabled);
        // At 0.02 s per step the panel must still be hidden after 49 steps and shown on the 50th,
        // one second after the hit.
        for (int i = 0; i < 49; i++)
            Engine.Step();
        Assert.False(gameOverUI.activeSelf);
        Engine.Step();
        Assert.True(gameOverUI.activeSelf);
        // A stored best of 1000 is above anything this short run scores, so it must stay
        // unchanged.
        Assert.Equal(1000, PlayerPrefs.GetInt("HIGHSCORE"));
    }
}
