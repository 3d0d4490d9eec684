// The start: the Unity player's part. Lays out the two scenes and plays them as a player would.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Plays from the menu: prints the best score, presses Play, plays one run per argument, then
    /// returns to the menu and prints the best again.
    /// </summary>
    public static void Main(string[] args)
    {
        Load("MainMenu");
        Console.WriteLine(FindObjectOfType<HighScoreScript>().highScoreText.text);
        FindObjectOfType<MainMenuManager>().OnPlayClicked();
        // Each argument is the one key held through a whole run, for example d and then a in the
        // test.
        for (int i = 0; i < args.Length; i++)
        {
            // The first run is the level entered from the menu, and each later run calls Restart
            // first.
            if (i > 0)
                FindObjectOfType<GameManager>().Restart();
            Input.keys = new() { args[i] };
            // Looked up again on each run, so if Restart loads the scene afresh, the new
            // GameManager is the one watched.
            var gameManager = FindObjectOfType<GameManager>();
            // Steps one fixed tick at a time until the game-over panel shows; it never ends if
            // that never happens.
            while (!gameManager.gameOverUI.activeSelf)
                Engine.Step();
            Console.WriteLine(gameManager.scoreText.text);
        }
        FindObjectOfType<GameManager>().LoadMainMenu();
        Console.WriteLine(FindObjectOfType<HighScoreScript>().highScoreText.text);
    }

    /// <summary>
    /// Index 0 is MainMenu and 1 is Level01. LoadScene clears all objects, calls LayOut, then sends
    /// Start.
    /// </summary>
    public static void Load(string scene)
    {
        SceneManager.buildList = new[] { "MainMenu", "Level01" };
        SceneManager.layOut = LayOut;
        SceneManager.LoadScene(scene);
    }

    /// <summary>
    /// Each constructor registers its object in Engine.objects, so nothing needs keeping. Any name
    /// but MainMenu builds the level.
    /// </summary>
    static void LayOut(string scene)
    {
        if (scene == "MainMenu")
        {
            new HighScoreScript { highScoreText = new Text() };
            new MainMenuManager();
            return;
        }
        var player = new Transform { position = new Vector3(0, 1, 0) };
        // One player Transform is shared by the body, collision, score and camera scripts.
        // Instantiate copies the Obstacle tag onto each spawned block.
        var movement = new CubeMovement { rb = new Rigidbody { transform = player }, playerCoordinates = player, forwardForce = 1000, lateralForce = 50, highScoreText = new Text(), blockPrefab = new GameObject { tag = "Obstacle" } };
        new CollisionScript { movement = movement, trans = player };
        new Score { score = new Text(), player = player };
        new CameraPosition { transform = new Transform(), player = player, positionOffset = new Vector3(0, 1, -5) };
        // The panel starts hidden, and Main waits for it to become active.
        new GameManager { gameOverUI = new GameObject { activeSelf = false }, scoreText = new Text() };
    }
}
