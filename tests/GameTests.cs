// One test a job, through the example's scenes. The scripts share static fields and prefs, so the
// tests stay in one class, which runs them one at a time, each from cleared state.
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Static fields and prefs outlive scene loads, so each test clears them and then enters the
    /// game scene. "play" runs one frame plus the extra frame after the load, so the game
    /// behaviours have already started.
    /// </summary>
    public GameTests()
    {
        Speed.isdead = Speed.win = false;
        DeadPanel.uadv = 0;
        // Dead.uds is private, so it is cleared through reflection.
        typeof(Dead).GetField("uds", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        Advertisement.shown = 0;
        // This clears only the values in memory; PlayerPrefs.txt keeps its old lines until the
        // next Save.
        PlayerPrefs.DeleteAll();
        Example.Load(0);
        Example.Do("play");
    }

    static void Do(params string[] commands)
    {
        foreach (var command in commands) Example.Do(command);
    }

    static Vector2 Velocity => Example.player.GetComponent<Rigidbody2D>().velocity;

    [Fact]
    public void TheMenuSetsTheVolumeAndPlayLoadsTheGame()
    {
        // The constructor has already left the menu, so the menu is loaded again.
        Example.Load(0);
        Assert.Equal("volume 0.25 | listener 0.25", Example.Do("volume 0.25"));
        // The line in the file shows that the music script both stored the volume under "Volume"
        // and called Save.
        Assert.Contains("Volume=0.25", File.ReadAllLines("PlayerPrefs.txt"));
        Do("play");
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void StartRunsRightAtFifteenWithTheCameraFollowing()
    {
        Assert.True(Example.startPanel.activeSelf);
        Do("start", "jump", "run 1");
        Assert.False(Example.startPanel.activeSelf);
        Assert.Equal((15f, 10f), (Velocity.x, Velocity.y));
        var (player, cam) = (Example.player.transform.position, Example.cam.transform.position);
        // 15.3 and 10.2 are 51 steps of 0.02 s at speeds 15 and 10. With no gravity, the rise does
        // not slow.
        Assert.Equal(15.3f, player.x, 3);
        Assert.Equal(10.2f, player.y, 3);
        // The camera copies the player's x and y and stays at z = -10.
        Assert.Equal((player.x, player.y, -10f), (cam.x, cam.y, cam.z));
    }

    [Fact]
    public void PauseStopsThePlayerAndResumeRunsAgain()
    {
        Do("start", "pause");
        Assert.True(Example.pausePanel.activeSelf);
        Assert.Equal(0, Velocity.x);
        Do("resume");
        Assert.False(Example.pausePanel.activeSelf);
        Assert.Equal(15, Velocity.x);
    }

    [Fact]
    public void EachBoostMultipliesTheSpeedByOnePointOne()
    {
        Do("start", "boost", "boost");
        // 15 × 1.1 × 1.1 = 18.15.
        Assert.Equal(18.15f, Velocity.x, 3);
    }

    [Fact]
    public void JumpsAddTheirOwnImpulseOnlyOnTheGround()
    {
        Do("jump", "leave");
        Assert.Equal(10, Velocity.y);
        Do("land", "jump2");
        Assert.Equal(15, Velocity.y);
        // Off the ground, neither jump changes the 15 left by the previous double jump.
        Do("leave", "jump", "jump2");
        Assert.Equal(15, Velocity.y);
        Do("land");
        // A second ground contact is added on top of the first.
        Engine.Collision("OnCollisionEnter2D", Example.player, new GameObject("ground") { tag = "Ground" });
        // Two enters and one exit still count as grounded, so the jump adds 10 to the zero
        // vertical speed that "land" set.
        Do("leave", "jump");
        Assert.Equal(10, Velocity.y);
    }

    [Fact]
    public void APointASecondWhileRunningMakesARecordThatDeleteClears()
    {
        // Before "start", no points are counted.
        Do("run 1.5");
        Assert.Equal(0, Example.speed.Score_Player);
        // 1.5 s gives one whole point, which also becomes the record.
        Do("start", "run 1.5");
        var s = Example.speed;
        Assert.Equal(new[] { "Score: 1", "Record: 1", "1", "1", "1", "1" },
            new[] { s.txt, s.Bestscore, s.score2, s.Bestscore2, s.score3, s.Bestscore3 }.Select(t => t.text));
        // While paused, the score stays at 1.
        Do("pause", "run 1.5");
        Assert.Equal(1, s.Score_Player);
        // Reloading the scene gives a new Speed that reads the saved record of 1.
        Do("restart2");
        Assert.Equal(1, Example.speed.Record);
        Do("delete");
        // "delete" clears both the Record field and the saved "savescore" key.
        Assert.Equal((0, 0), (Example.speed.Record, PlayerPrefs.GetInt("savescore")));
    }

    [Fact]
    public void ScoreAloneCountsAPointASecondAndKeepsItsRecord()
    {
        // Added after the scene started, so its Start runs on the next frame. No "start" command
        // is needed for it to count.
        var score = new GameObject("score").AddComponent<Score>();
        (score.txt, score.Bestscore) = (new GameObject().AddComponent<Text>(), new GameObject().AddComponent<Text>());
        Do("run 1.5");
        Assert.Equal(("Score: 1", "Record: 1"), (score.txt.text, score.Bestscore.text));
        Assert.Equal(1, PlayerPrefs.GetInt("savescore"));
        score.onDeath = true;
        Do("run 1.5");
        Assert.Equal(1, score.Score_Player);
    }

    [Fact]
    public void TheObstacleStopsOnlyThePlayer()
    {
        Do("start");
        // A contact between the obstacle and something other than the player does not stop the
        // run.
        Engine.Trigger(Example.ground, Example.obstacle);
        Do("run 0.1");
        Assert.False(Example.speed.onDeath);
        Do("obstacle", "run 1.5");
        // After the obstacle, the speed is 0 and 1.5 s adds no points.
        Assert.Equal((0f, 0), (Velocity.x, Example.speed.Score_Player));
    }

    [Fact]
    public void TheFinishWinsAtOrAboveTheRecordAndLosesBelowIt()
    {
        // The record is 0, so a score of 0 at the finish counts as a win.
        Do("start", "finish");
        Assert.True(Speed.win && Example.winPanel.activeSelf && !Example.losePanel.activeSelf);
        var level = Example.speed;
        Do("restart2");
        // A new Speed instance shows that "restart2" reloaded the scene.
        Assert.NotSame(level, Example.speed);
        Assert.False(Speed.win || Example.winPanel.activeSelf);
        // A record of 5 is above the score of 0, so the next finish loses.
        PlayerPrefs.SetInt("savescore", 5);
        Do("start", "finish");
        Assert.True(Speed.isdead && Example.losePanel.activeSelf && !Example.winPanel.activeSelf);
        level = Example.speed;
        Do("restart");
        Assert.NotSame(level, Example.speed);
        Assert.False(Speed.isdead || Example.losePanel.activeSelf);
        // uadv counts lose restarts across scene loads: 0 becomes 1.
        Assert.Equal(1, DeadPanel.uadv);
    }

    [Fact]
    public void PointsRiseOneAPhysicsStepUntilTheFinish()
    {
        var before = Example.points.points;
        Do("run 1", "boost");
        // 51 is one point for each of the 50 frames of "run 1" plus the frame after "boost".
        Assert.Equal(before + 51, Example.points.points);
        Do("finish", "run 1");
        Assert.Equal(before + 51, Example.points.points);
        Assert.Equal("" + (before + 51), Example.points.pointsText.text);
    }

    [Fact]
    public void TheSpawnZonePlacesOnePieceAtItsPointForEachPlayerEntry()
    {
        // A contact that does not involve the player places no piece.
        Engine.Trigger(Example.boost, Example.zone);
        Do("zone", "zone");
        var pieces = Engine.objects.Where(o => o.name == "piece(Clone)").ToList();
        Assert.Equal(2, pieces.Count);
        Assert.All(pieces, p => Assert.Equal((40f, 2f), (p.transform.position.x, p.transform.position.y)));
    }

    [Fact]
    public void UnityAdsShowsAfterItsFirstDelayAndOnceMoreAfterTheReplayDelay()
    {
        // No ad by 0.9 s and one by 1.1 s after entering the game, so the first delay ends between
        // them.
        Do("run 0.9");
        Assert.Equal(0, Advertisement.shown);
        Do("run 0.2");
        Assert.Equal(1, Advertisement.shown);
        Do("run 19.5");
        Assert.Equal(1, Advertisement.shown);
        // 19.5 s later there is still no second ad, but within 31 s more one is shown.
        Do("run 1", "run 30");
        Assert.Equal(2, Advertisement.shown);
    }

    [Fact]
    public void DeadShowsAnAdOnEveryTenthTriggerThePlayerEnters()
    {
        // Dead counts every trigger the player enters, whatever its tag, so the tenth (a zone)
        // shows the ad.
        for (int i = 0; i < 9; i++) Do("boost");
        Assert.Equal(0, Advertisement.shown);
        Do("zone");
        Assert.Equal(1, Advertisement.shown);
    }

    [Fact]
    public void TheLosePanelShowsAnAdEachFrameWhenTheLoseRestartsAreAMultipleOfFive()
    {
        // Five lose restarts and a record of 5 mean the next finish loses while uadv is a multiple
        // of five.
        DeadPanel.uadv = 5;
        PlayerPrefs.SetInt("savescore", 5);
        Do("start", "run 0.5");
        Assert.Equal(0, Advertisement.shown);
        Do("finish", "run 0.1");
        // 0.1 s is 5 frames, and one ad is shown on each of them.
        Assert.Equal(5, Advertisement.shown);
        // The restart raises uadv to 6, which is not a multiple of five, so the next loss shows no
        // ads.
        Do("restart", "start", "finish", "run 0.1");
        Assert.Equal(6, DeadPanel.uadv);
        Assert.Equal(5, Advertisement.shown);
    }
}
