// plays the unity engine's part: builds the two scenes in code with the real scripts, reads one command
// a line (tap, tilt X, click play|highscore|again|quit, hit star|spikes, wait S), runs its frames and
// prints one line of what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Build sets these at each scene load; fields from the other scene keep pointing at objects
    /// that LoadScene has flagged destroyed, which is why Screen and Button read them through
    /// Shows.
    /// </summary>
    public static GameObject menu, highScoreScreen, startScreen, gameOverMenu, ball, starGen, spikes;
    public static Text highScoreText, score, scoreField, gameOverText;

    public static void Main()
    {
        // The menu screen is printed before any command is read; the loop ends when standard input
        // closes.
        Console.WriteLine(Begin());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    public static string Begin() //the game starts at the menu
    {
        // LoadScene calls this delegate to create the scene's objects, so it has to be in place
        // before the first load.
        SceneManager.build = Build;
        SceneManager.LoadScene("menu");
        // Scripts built by the load have had no Awake or Start yet; this frame runs them, so the
        // first screen comes after they have run.
        PlayerLoop.Frame();
        return Screen();
    }

    static void Build(string scene)
    {
        if (scene == "menu")
        {
            // A save manager is added at every menu load, including a return from the game scene.
            new GameObject("save manager").AddComponent<SaveManager>();
            menu = new GameObject("menu");
            menu.AddComponent<MainMenu>();
            // Hidden objects are inactive, so the player loop gives their scripts no Awake, Start
            // or Update until something shows them.
            highScoreScreen = Hidden("high score screen");
            var highScore = highScoreScreen.AddComponent<HighScoreScirpt>();
            highScore.highScoreScreen = highScoreScreen;
            // One Text is shared: the script writes it and Screen reads it back through the static
            // field.
            highScore.highScoreText = highScoreText = highScoreScreen.AddComponent<Text>();
            return;
        }
        // Any scene name other than menu builds the game scene.
        var scoreSystem = new GameObject("score").AddComponent<ScoreSystem>();
        scoreSystem.score = score = scoreSystem.gameObject.AddComponent<Text>();
        score.text = "00";
        scoreSystem.scoreToAdd = 1;

        ball = Hidden("ball");
        ball.tag = "ball";
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<Collider2D>();
        var ballControl = ball.AddComponent<BallControl>();
        ballControl.speed = 100;
        ballControl.jumpForce = 500;

        starGen = Hidden("star generator");
        starGen.AddComponent<AudioSource>();
        var starGenControl = starGen.AddComponent<StarGenControl>();
        starGenControl.borders = new float[] { 20, 10, 2, -10 }; //top, right, bottom, left
        starGenControl.star = new GameObject("star");
        starGenControl.particle = new GameObject("burst");

        gameOverMenu = Hidden("game over menu");
        var gameOver = gameOverMenu.AddComponent<GameOverScript>();
        gameOver.GameOverMenu = gameOverMenu;
        gameOver.ball = ball;

        spikes = Hidden("spikes");
        spikes.AddComponent<AudioSource>();
        var killBall = spikes.AddComponent<KillBall>();
        killBall.gameOverMenu = gameOverMenu;
        killBall.ball = ball;
        // Both Text components sit on the game over menu object, so they show and hide with it;
        // what KillBall calls highScoreText, the host calls gameOverText.
        killBall.scoreField = scoreField = gameOverMenu.AddComponent<Text>();
        killBall.highScoreText = gameOverText = gameOverMenu.AddComponent<Text>();

        startScreen = new GameObject("start screen");
        var gameStart = startScreen.AddComponent<GameStartScreen>();
        gameStart.ball = ball;
        gameStart.starGen = starGen;
        gameStart.spikes = spikes;
    }

    static GameObject Hidden(string name)
    {
        var o = new GameObject(name);
        o.SetActive(false);
        return o;
    }

    public static string Run(string line) //one command, then what the screen shows
    {
        // Extra spaces are dropped, so a blank line leaves command empty and runs one plain frame.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var command = words.Length > 0 ? words[0] : "";
        var arg = words.Length > 1 ? words[1] : "";
        // The invariant culture makes 0.5 parse under any locale; number is false when the
        // argument is missing or not a number, which sends tilt and wait to the default case.
        var number = float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
        var frames = 1;
        Action events = null;
        switch (command)
        {
            case "":
                break;
            case "tap":
                Input.tap = true;
                break;
            case "tilt" when number:
                Input.acceleration = new Vector3(value, 0, 0);
                break;
            case "wait" when number:
                // Seconds become frames: wait 0.46 gives 0.46 / 0.02 = 23 frames, while wait 0 or
                // a negative time runs no frame and only prints the screen.
                frames = (int)Math.Round(value / PlayerLoop.frameTime);
                break;
            case "click":
                events = Button(arg);
                // A button that is hidden or unknown gives null, and then no frame runs.
                if (events == null)
                {
                    return "no " + arg + " button shows";
                }
                break;
            case "hit" when arg == "star" || arg == "spikes":
                var target = arg == "star" ? starGen : spikes;
                if (Shows(ball) && Shows(target)) //a hidden ball touches nothing
                {
                    // The contact is not made here: Frame invokes it after Start and before
                    // Update, the same point where clicks run.
                    events = () => target.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
                }
                break;
            default:
                return "unknown command: " + line;
        }
        // events, when set, is invoked in each frame of this loop; only click and hit set it, and
        // both leave frames at 1, so it fires once. A hit on a hidden ball or target still runs
        // this one frame, with no contact.
        for (var i = 0; i < frames; i++)
        {
            PlayerLoop.Frame(events);
        }
        return Screen();
    }

    static Action Button(string name) //only a button that shows can be clicked
    {
        if (name == "play" && Shows(menu))
        {
            // Each button gives its handler as a delegate without calling it, so that it runs
            // inside a frame.
            return menu.GetComponent<MainMenu>().OnClick;
        }
        if (name == "highscore" && Shows(menu))
        {
            // This handler lives on the hidden high score screen, yet it is offered only while the
            // menu shows.
            return highScoreScreen.GetComponent<HighScoreScirpt>().OnClickHS;
        }
        if (name == "again" && Shows(gameOverMenu))
        {
            return gameOverMenu.GetComponent<GameOverScript>().OnClickTA;
        }
        if (name == "quit" && Shows(gameOverMenu))
        {
            return gameOverMenu.GetComponent<GameOverScript>().OnClickQuit;
        }
        return null;
    }

    static string Screen()
    {
        // The line starts with the scene name, then adds each visible part in this fixed order,
        // joined by " | ".
        var shown = new List<string> { SceneManager.sceneName };
        if (Shows(menu))
        {
            shown.Add("[play] [highscore]");
        }
        if (Shows(highScoreScreen))
        {
            shown.Add("high score: " + highScoreText.text + " (tap to close)");
        }
        if (Shows(startScreen))
        {
            shown.Add("tap to start");
        }
        // score is null until the game scene has been built; the null-conditional passes null on,
        // and Shows rejects it.
        if (Shows(score?.gameObject))
        {
            shown.Add("score " + score.text);
        }
        if (Shows(ball))
        {
            var velocity = ball.GetComponent<Rigidbody2D>().velocity;
            // At most two decimals with invariant formatting, so a velocity of 0.6 prints as 0.6
            // and 10 as 10.
            shown.Add(FormattableString.Invariant($"ball velocity ({velocity.x:0.##}, {velocity.y:0.##})"));
        }
        // Whatever GiveStar returns goes through Shows, which rejects null, destroyed and inactive
        // objects.
        var star = StarGenControl.GiveStar();
        if (Shows(star))
        {
            shown.Add(FormattableString.Invariant($"star at ({star.transform.position.x:0.#}, {star.transform.position.y:0.#})"));
        }
        if (Shows(StarGenControl.GiveParticle()))
        {
            shown.Add("burst");
        }
        if (Shows(gameOverMenu))
        {
            shown.Add("game over: score " + scoreField.text + " " + gameOverText.text + " [again] [quit]");
        }
        return string.Join(" | ", shown);
    }

    static bool Shows(GameObject o)
    {
        // Shown means not null, not flagged destroyed and itself active.
        return o != null && !o.destroyed && o.activeSelf;
    }
}
