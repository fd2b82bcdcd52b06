/*
 * Each test drives the game through Game.Run commands, then checks the host's static fields, the
 * objects and the saved high score file. The constructor resets the shared state before each test
 * and loads the menu. It destroys leftover save managers, clears SaveManager.manager, zeroes the
 * tilt and points the save path at a new temporary folder. Play takes a test from the menu to a
 * running ball.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// one test a job, played through the example's scenes and commands; the scripts keep static state,
// so the tests stay in this one class and run one at a time
public class GameTests
{
    /// <summary>
    /// Full path of the high score file inside this test's temporary save folder.
    /// </summary>
    string saveFile;

    public GameTests() //a fresh start, with no high score saved
    {
        // Save managers are kept through scene loads, so one left by the previous test would
        // survive the new menu load; it is removed here.
        foreach (var manager in Object.FindObjectsOfType<SaveManager>())
        {
            Object.Destroy(manager.gameObject);
        }
        SaveManager.manager = null;
        Input.acceleration = new Vector3(0, 0, 0);
        // A new empty folder for each test means no high score file exists yet, so the saved score
        // starts at 0.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        saveFile = Path.Combine(Application.persistentDataPath, "SuperBallHighScore.dat");
        Game.Begin();
    }

    static void Play() //from the menu to a ball in play and a star
    {
        Game.Run("click play");
        // The tap activates the ball, star generator and spikes during its frame, but their
        // scripts first run on the following frame, which the blank command supplies.
        Game.Run("tap");
        Game.Run("");
    }

    [Fact]
    public void PlayLoadsTheGameAtItsStartScreen()
    {
        Game.Run("click play");
        Assert.Equal("main", SceneManager.sceneName);
        Assert.True(Game.startScreen.activeSelf);
        Assert.Equal("00", Game.score.text);
    }

    [Fact]
    public void HighScoreShowsTheSavedScoreUntilATap()
    {
        Game.Run("click highscore");
        Assert.Equal("0", Game.highScoreText.text);
        Game.Run("tap");
        Assert.False(Game.highScoreScreen.activeSelf);
        // The test expects the four bytes 7, 0, 0, 0 to read back as a high score of 7.
        File.WriteAllBytes(saveFile, new byte[] { 7, 0, 0, 0 });
        Game.Run("click highscore");
        Assert.True(Game.highScoreScreen.activeSelf);
        Assert.Equal("7", Game.highScoreText.text);
    }

    [Fact]
    public void TapStartsPlayAndAStarAppearsInsideTheBorders()
    {
        Game.Run("click play");
        Game.Run("tap");
        Assert.False(Game.startScreen.activeSelf);
        Assert.True(Game.ball.activeSelf && Game.starGen.activeSelf && Game.spikes.activeSelf);
        Game.Run("");
        var star = StarGenControl.GiveStar().transform.position;
        Assert.InRange(star.x, -10, 10);
        Assert.InRange(star.y, 2, 20);
    }

    [Fact]
    public void BallIsPushedByTiltAndTapsAndPulledBackOver55()
    {
        Play();
        var body = Game.ball.GetComponent<Rigidbody2D>();
        Game.Run("tilt 1"); //held to 0.3: 100 x 0.3 x 0.02
        Assert.Equal(0.6f, body.velocity.x, 3);
        // 0.6 + 100 x -0.2 x 0.02 = 0.6 - 0.4 = 0.2.
        Game.Run("tilt -0.2");
        Assert.Equal(0.2f, body.velocity.x, 3);
        Game.Run("tilt 0.04"); //too little to push
        Assert.Equal(0.2f, body.velocity.x, 3);
        Game.Run("tap"); //500 x 0.02
        Assert.Equal(10f, body.velocity.y, 3);
        // With both components over 55, one frame takes 1.2 off the size of each, so 60 becomes
        // 58.8 and -60 becomes -58.8.
        body.velocity = new Vector2(60, -60);
        Game.Run("");
        Assert.Equal(58.8f, body.velocity.x, 3);
        Assert.Equal(-58.8f, body.velocity.y, 3);
    }

    [Fact]
    public void CatchingAStarScoresBurstsAndMakesANewOne()
    {
        Play();
        var star = StarGenControl.GiveStar();
        Game.Run("hit star");
        Assert.True(star.destroyed);
        Assert.False(StarGenControl.GiveStar().destroyed);
        Assert.Equal("01", Game.score.text);
        var burst = StarGenControl.GiveParticle();
        // 0.46 s is 23 frames; the burst outlasts them and is destroyed on the frame after.
        Game.Run("wait 0.46");
        Assert.False(burst.destroyed);
        Game.Run("");
        Assert.True(burst.destroyed);
        // Nine more stars make ten, shown as 10.
        for (var i = 0; i < 9; i++)
        {
            Game.Run("hit star");
        }
        Assert.Equal("10", Game.score.text);
    }

    [Fact]
    public void SpikesEndTheGameAndKeepTheHigherScore()
    {
        Play();
        Game.Run("hit star");
        Game.Run("hit spikes");
        Assert.True(Game.gameOverMenu.activeSelf);
        Assert.False(Game.ball.activeSelf);
        Assert.Equal("1", Game.scoreField.text);
        Assert.Equal("Wow! New High Score!", Game.gameOverText.text);
        Assert.Equal(new byte[] { 1, 0, 0, 0 }, File.ReadAllBytes(saveFile));
        // The retry scores 0, so the file keeps the earlier 1 and the message names it.
        Game.Run("click again");
        Game.Run("hit spikes");
        Assert.Equal("0", Game.scoreField.text);
        Assert.Equal("Your High Score is 1", Game.gameOverText.text);
        Assert.Equal(new byte[] { 1, 0, 0, 0 }, File.ReadAllBytes(saveFile));
    }

    [Fact]
    public void TryAgainBringsTheBallBackAtTheTop()
    {
        Play();
        Game.Run("hit star");
        Game.Run("hit spikes");
        // Spikes leave the current star destroyed; try again is expected to bring a live one.
        Assert.True(StarGenControl.GiveStar().destroyed);
        Game.Run("click again");
        Assert.False(Game.gameOverMenu.activeSelf);
        Assert.Equal("00", Game.score.text);
        Assert.True(Game.ball.activeSelf);
        Assert.Equal(0, Game.ball.transform.position.x);
        Assert.Equal(12, Game.ball.transform.position.y);
        Assert.False(StarGenControl.GiveStar().destroyed);
    }

    [Fact]
    public void QuitGoesBackToTheMenu()
    {
        Play();
        Game.Run("hit spikes");
        Game.Run("click quit");
        Assert.Equal("menu", SceneManager.sceneName);
        Assert.True(Game.menu.activeSelf);
    }

    [Fact]
    public void OneSaveManagerOutlivesSceneLoadsAndIgnoresABadFile()
    {
        var manager = SaveManager.manager;
        Game.Run("click play");
        // Begin loads the menu again, which builds a second save manager; the test expects only
        // the first to remain.
        Game.Begin(); //the menu again, with a second save manager
        Assert.Same(manager, Assert.Single(Object.FindObjectsOfType<SaveManager>()));
        // A five-byte file is expected to be treated as unreadable, so the high score falls back
        // to 0.
        File.WriteAllBytes(saveFile, new byte[] { 7, 0, 0, 0, 0 });
        Game.Run("click highscore");
        Assert.Equal("0", Game.highScoreText.text);
    }
}
