// One test a job, through the example's scenes and button presses, frames run by the stand-in's step.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// The static constructor runs once, before any test touches the class, so the registration is
    /// in place before the first Open or Press.
    /// </summary>
    static JobTests() => Scenes.Register();

    /// <summary>
    /// Fixes the random seed so spawns and item drops repeat from run to run. Resets the time scale
    /// because a paused run would otherwise carry a frozen clock into the next test. Writes Level
    /// before loading so the scene can read it, then runs one frame so the scene's first update has
    /// happened before any assert.
    /// </summary>
    static void Open(string scene, int level = 1, int seed = 1)
    {
        UnityEngine.Random.InitState(seed);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("Level", level);
        Engine.Load(scene);
        Engine.Step();
    }

    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// GameObject.Find returns only one match, so counting clones needs the live list. Instantiated
    /// copies carry Unity's "(Clone)" suffix.
    /// </summary>
    static List<GameObject> All(string name) => Engine.Live().Where(g => g.name == name).ToList();
    /// <summary>
    /// These properties look the object up again on each read, so they stay valid after a scene
    /// change.
    /// </summary>
    static Battery Battery => Find("Battery").GetComponent<Battery>();
    static int Score => Find("Main Camera").GetComponent<Camerascript>().score;
    static string Text(string name) => Find(name).GetComponent<Text>().text;

    // Places a copy of a prefab on the target (or the given height above it), as a missile or a shot
    // that reaches it, and runs a frame.
    static void Hit(Transform prefab, GameObject target, float above = 0)
    {
        Object.Instantiate(prefab, target.transform.position + new Vector3(0, above, 0), Quaternion.identity);
        Engine.Step();
    }

    /// <summary>
    /// Gets the invader's shot prefab through the game controller's invader reference, so a test
    /// can fire a hit without waiting for an invader to shoot.
    /// </summary>
    static Transform InvaderShot => Object.FindObjectOfType<Gamecontrol>().invader.GetComponent<Invader>().kougeki;

    /// <summary>
    /// Nine seconds is long enough for all five invaders to arrive one at a time (see the spawn
    /// test). Each invader then takes three missile hits, which is the count that destroys one.
    /// </summary>
    static void KillWave()
    {
        Engine.Run(9);
        Assert.Equal(5, All("Invader(Clone)").Count);
        foreach (var invader in All("Invader(Clone)"))
            for (int i = 0; i < 3; i++) Hit(Battery.missile, invader);
    }

    [Fact]
    public void TitleShowsTheHighScoreAndStartsAGame()
    {
        PlayerPrefs.SetInt("HighScore", 4321);
        PlayerPrefs.SetInt("ScoreSum", 99);
        // Level 4 and a ScoreSum of 99 are set up front so the assert on the next lines can show
        // the title screen resets them to 0 and 1.
        Open("Title", level: 4);
        Assert.Equal("HighScore: 4321", Text("HighScoreText"));
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("ScoreSum"), PlayerPrefs.GetInt("Level")));
        Assert.True(Scenes.Press("Start_Button"));
        Assert.Equal("Mainscene", Engine.Scene);
    }

    [Fact]
    public void ButtonsMoveTheBatteryWithinItsBounds()
    {
        Open("Mainscene");
        // Assert.Equal with precision 1 rounds both values to one decimal, so after half a second
        // to the right the x only needs to round to 5.5.
        Scenes.Press("Right_Button", 0.5f);
        Assert.Equal(5.5f, Find("Battery").transform.position.x, 1);
        // Two more seconds to the right would pass x 11, so 11 shows the right bound is clamping.
        // Three seconds to the left then clamps at -11.
        Scenes.Press("Right_Button", 2);
        Assert.Equal(11f, Find("Battery").transform.position.x);
        Scenes.Press("Left_Button", 3);
        Assert.Equal(-11f, Find("Battery").transform.position.x);
        // With no button held, the battery must stay at the bound.
        Engine.Run(0.5f);
        Assert.Equal(-11f, Find("Battery").transform.position.x);
    }

    [Fact]
    public void FiringIsABurstOfFourThenAReload()
    {
        Open("Mainscene");
        // Six quick presses leave only four missiles, so a burst is capped at four. After a 1.3 s
        // wait, one more press fires again.
        for (int i = 0; i < 6; i++) Scenes.Press("RawImage");
        Assert.Equal(4, All("Missile(Clone)").Count);
        Engine.Run(1.3f);
        Scenes.Press("RawImage");
        Assert.Equal(5, All("Missile(Clone)").Count);

        // After three seconds the earlier missiles are gone and an invader has arrived. A missile
        // placed on it must vanish on contact and leave a hit effect.
        Engine.Run(3);
        var invader = Find("Invader(Clone)");
        Hit(Battery.missile, invader);
        Assert.Empty(All("Missile(Clone)"));
        Assert.NotNull(Find("HitEffect(Clone)"));
    }

    [Fact]
    public void InvadersComeOneByOneMarchFireAndGoOnTheThirdHit()
    {
        Open("Mainscene");
        Assert.NotNull(Find("StartText(Clone)"));
        var counts = new List<int>();
        // The count is recorded before each of 540 frames. Distinct keeps first appearances in
        // order, so the counts must first reach 0 through 5 in that order with no other value. A
        // drop back to a count already seen would not show here.
        for (int frame = 0; frame < 9 * 60; frame++, Engine.Step()) counts.Add(All("Invader(Clone)").Count);
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, counts.Distinct());
        Assert.Contains(All("Invader(Clone)"), g => g.transform.position.y == 7);
        Assert.NotEmpty(All("InvaderShot(Clone)"));

        var invader = All("Invader(Clone)")[0];
        // Steps a frame before reading the colour, so the tint change caused by a hit has been
        // applied.
        Color Tint()
        {
            Engine.Step();
            return invader.GetComponent<MeshRenderer>().material.color;
        }
        // A fresh invader is green, yellow after one hit and red after two.
        Assert.Equal(Color.green, Tint());
        Hit(Battery.missile, invader);
        Assert.Equal(Color.yellow, Tint());
        Hit(Battery.missile, invader);
        Assert.Equal(Color.red, Tint());
        // Here two missiles overlap the invader in the same frame. The score of 100 afterwards
        // shows the kill is counted once. The null check uses Unity's == override for destroyed
        // objects.
        Object.Instantiate(Battery.missile, invader.transform.position, Quaternion.identity);
        Hit(Battery.missile, invader);
        Assert.True(invader == null);
        Assert.Equal(100, Score);
        Assert.NotNull(Find("Explosion(Clone)"));

        // An invader pushed down to local y -14 ends the game within 1.1 s.
        All("Invader(Clone)")[0].transform.localPosition = new Vector3(0, -14, 0);
        Engine.Run(1.1f);
        Assert.Equal("GameOver", Engine.Scene);
    }

    [Fact]
    public void AShotCostsALifeTheBlinkingBatteryCannotBeHitAndTheLastLifeEndsTheGame()
    {
        Open("Mainscene");
        // Five life icons drop to four, and the battery moves to the Water layer while it blinks.
        // A second shot in that state costs nothing. After 1.1 s the battery is back on the player
        // layer.
        Hit(InvaderShot, Find("Battery"));
        Assert.Equal(4, All("LifeIcon(Clone)").Count);
        Assert.Equal(LayerMask.NameToLayer("Water"), Find("Battery").layer);
        Hit(InvaderShot, Find("Battery"));
        Assert.Equal(4, All("LifeIcon(Clone)").Count);
        Engine.Run(1.1f);
        Assert.Equal(LayerMask.NameToLayer("player"), Find("Battery").layer);
        Hit(InvaderShot, Find("Battery"));
        Assert.Equal(3, All("LifeIcon(Clone)").Count);
        // Two more waited hits take the lives from three to one. The next hit, with one icon left,
        // loads GameOver.
        for (int i = 0; i < 2; i++)
        {
            Engine.Run(1.1f);
            Hit(InvaderShot, Find("Battery"));
        }
        Assert.Single(All("LifeIcon(Clone)"));
        Engine.Run(1.1f);
        Hit(InvaderShot, Find("Battery"));
        Assert.Equal("GameOver", Engine.Scene);
    }

    [Fact]
    public void ItemsFallAndGivePowerUps()
    {
        Open("Mainscene", seed: 3);
        var item = Object.FindObjectOfType<Item>();
        // Steps up to 3600 frames (sixty seconds at sixty frames each) and stops at the first
        // falling item.
        for (int i = 0; i < 60 * 60 && Engine.Live().All(g => g.GetComponent<CatchItems>() == null); i++) Engine.Step();
        var falling = Object.FindObjectOfType<CatchItems>().transform;
        float y = falling.position.y;
        Engine.Step();
        Assert.True(falling.position.y < y);

        Assert.Null(Find("Kinoko_Button"));
        // Catching the mushroom shows its button. Three presses give three homing shots, and the
        // button is gone after the third.
        Hit(item.kinokotrans, Find("Battery"));
        for (int i = 0; i < 3; i++) Scenes.Press("Kinoko_Button");
        Assert.Equal(3, All("HomingShot(Clone)").Count);
        Assert.Null(Find("Kinoko_Button"));

        Hit(item.bombstrans, Find("Battery"));
        // The bomb button works once. The second press returns false because the button no longer
        // responds.
        Assert.True(Scenes.Press("Bombs_Button"));
        Assert.Single(All("Bomb(Clone)"));
        Assert.False(Scenes.Press("Bombs_Button"));

        // The speed item raises rateX from 11 to 20, and it falls back within fifteen seconds.
        Hit(item.speedtrans, Find("Battery"));
        Assert.Equal(20, Battery.rateX);
        Engine.Run(15);
        Assert.Equal(11, Battery.rateX);
    }

    [Fact]
    public void TheShieldFollowsWearsAndIsReplaced()
    {
        Open("Mainscene");
        var item = Object.FindObjectOfType<Item>();
        Hit(item.barryertrans, Find("Battery"));
        var shield = Find("Barryer(Clone)");
        // A second shield item caught on the shield destroys the old shield one frame later and
        // leaves exactly one shield.
        Hit(item.barryertrans, shield, 1.5f);
        Engine.Step();
        Assert.True(shield == null);
        shield = Find("Barryer(Clone)");
        Assert.Single(All("Barryer(Clone)"));
        Scenes.Press("Right_Button", 0.5f);
        Assert.Equal(Find("Battery").transform.position.x, shield.transform.position.x, 1);

        Color Tint() => Find("Sphere (1)").GetComponent<MeshRenderer>().material.color;
        // Each shot on the shield fades its tint and spares a life: cyan, then white, while five
        // icons remain. The third shot destroys the shield.
        Hit(InvaderShot, shield, 1.5f);
        Assert.Equal(new Color(0.5f, 1, 1, 0.1f), Tint());
        Hit(InvaderShot, shield, 1.5f);
        Assert.Equal(new Color(1, 1, 1, 0.1f), Tint());
        Assert.Equal(5, All("LifeIcon(Clone)").Count);
        Hit(InvaderShot, shield, 1.5f);
        Assert.True(shield == null);

        Hit(item.barryertrans, Find("Battery"));
        // An untouched shield expires by 15.1 s.
        Engine.Run(15.1f);
        Assert.Null(Find("Barryer(Clone)"));
    }

    [Fact]
    public void ClearingAStageAddsTheLifeBonusAndOpensTheNext()
    {
        Open("scene(Stage2)", level: 1);
        // ScoreSum is zeroed after loading, so the stage score starts from nothing.
        PlayerPrefs.SetInt("ScoreSum", 0);
        Engine.Run(5);
        Assert.NotEmpty(All("SpikyBall(Clone)"));
        KillWave();
        Engine.Step();
        Assert.Empty(All("SpikyBall(Clone)"));
        Engine.Run(3);
        Assert.NotNull(Find("ClearText(Clone)"));
        // The clear bonus is 500 plus 300 per life left. With five lives that is 2000. The same
        // total must still be shown one frame after Stage3 loads.
        Assert.Equal(500 + 300 * Battery.lifect, Score);
        int score = Score;
        Engine.Run(3);
        Assert.Empty(All("SpikyBall(Clone)"));
        Assert.True(Scenes.Press("Clear_Button"));
        Assert.Equal("Stage3", Engine.Scene);
        Engine.Step();
        Assert.Equal(score, Score);
    }

    [Fact]
    public void TheBossComesAfterTheWaveAndItsDefeatClearsTheGame()
    {
        Open("Stage3", level: 3);
        Assert.Null(Find("HP_Gage"));
        KillWave();
        Engine.Step();
        Assert.NotNull(Find("DangerText(Clone)"));
        int flashes = 0;
        bool red = false;
        // Counts rising edges of a red background, up to four seconds or until the boss appears.
        // Three edges mean three separate flashes.
        for (int i = 0; i < 4 * 60 && Find("Boss3trans(Clone)") == null; i++, Engine.Step())
        {
            if (Camera.main.backgroundColor.r > 0.99f && !red) flashes++;
            red = Camera.main.backgroundColor.r > 0.99f;
        }
        Assert.Equal(3, flashes);
        Engine.Step();
        var boss = Find("Boss3trans(Clone)").GetComponent<BossMoved>();
        Assert.Equal(35, boss.life);
        float x = boss.transform.position.x;
        bool fired = false;
        for (int i = 0; i < 8 * 60; i++, Engine.Step()) fired |= All("BossShot(Clone)").Count > 0;
        Assert.True(fired);
        Assert.NotEqual(x, boss.transform.position.x);
        Assert.NotEmpty(All("Invader(Clone)"));

        int score = Score;
        Hit(Battery.missile, boss.gameObject);
        // One hit out of 35 leaves the slider at 34/35, about 0.971 to three decimals.
        Assert.Equal(34f / 35, Find("Slider").GetComponent<Slider>().value, 3);
        while (boss != null) Hit(Battery.missile, boss.gameObject);
        // Defeating the boss adds at least 1000 and clears the remaining invaders. The HP gauge is
        // gone 2.1 s later, and the clear text appears a second after that.
        Assert.True(Score >= score + 1000);
        Assert.Empty(All("Invader(Clone)"));
        Engine.Run(2.1f);
        Assert.Null(Find("HP_Gage"));
        Assert.Null(Find("HP_Gage_Background"));
        Engine.Run(1);
        Assert.NotNull(Find("ClearText(Clone)"));
        Assert.True(Scenes.Press("Clear_Button"));
        Assert.Equal("StageCloarScene", Engine.Scene);
    }

    [Fact]
    public void PauseFreezesGameTimeUntilResumed()
    {
        Open("Mainscene");
        Assert.Null(Find("Pause_kaijo_Button"));
        Scenes.Press("Pause_Button");
        // The shot is placed at the battery while paused. Its y staying at -12 and the frozen
        // Time.time show that nothing moves under pause, and no invader spawns.
        var shot = Object.Instantiate(Battery.Kinokotrans, Find("Battery").transform.position, Quaternion.identity);
        float time = Time.time;
        Engine.Run(5);
        Assert.Equal(time, Time.time);
        Assert.Equal(-12f, shot.position.y);
        Assert.Empty(All("Invader(Clone)"));
        Assert.True(Scenes.Press("Pause_kaijo_Button"));
        Assert.Null(Find("Pause_kaijo_Button"));
        Engine.Run(5);
        Assert.NotEmpty(All("Invader(Clone)"));
    }

    [Fact]
    public void ClearScreenShowsScoresSavesARecordAndLeads()
    {
        PlayerPrefs.SetInt("ScoreSum", 100);
        PlayerPrefs.SetInt("HighScore", 4000);
        // ScoreSum 100 is below the high score of 4000, so no record is shown.
        Open("StageCloarScene");
        Engine.Run(8);
        Assert.Null(Find("NewRecord"));
        Assert.True(Scenes.Press("Clear_Button"));
        Assert.Equal("Title", Engine.Scene);

        PlayerPrefs.SetInt("ScoreSum", 5000);
        // The results appear in stages: the score by 2.1 s, the high score by 3.6 s, the record
        // mark by 5.1 s. The Next button appears only after 8.1 s, when the new high score has
        // been saved.
        Open("StageCloarScene", level: 2);
        Assert.Null(Find("Scoretxt"));
        Engine.Run(2.1f);
        Assert.Equal("Score : 5000", Text("Scoretxt"));
        Assert.Null(Find("HighScore"));
        Engine.Run(1.5f);
        Assert.Equal("HighScore : 4000", Text("HighScore"));
        Engine.Run(1.5f);
        Assert.NotNull(Find("NewRecord"));
        Assert.Null(Find("Next_Button"));
        Engine.Run(3);
        Assert.Equal(5000, PlayerPrefs.GetInt("HighScore"));
        Assert.True(Scenes.Press("Next_Button"));
        // Next raises the level from 2 to 3, and the score of 5000 carries into Mainscene.
        Assert.Equal(("Mainscene", 3), (Engine.Scene, PlayerPrefs.GetInt("Level")));
        Engine.Step();
        Assert.Equal(5000, Score);
    }

    [Fact]
    public void GameOverScreenSavesANewRecordAndReturnsToTitle()
    {
        PlayerPrefs.SetInt("ScoreSum", 700);
        PlayerPrefs.SetInt("HighScore", 500);
        Open("GameOver");
        // At first both texts show the stored values. After 2.1 s the high score becomes 700 and
        // the record mark shows. The button does nothing until the click prompt appears two
        // seconds later.
        Assert.Equal(("Score: 700", "HighScore: 500"), (Text("ScoreText"), Text("HighScoreText")));
        Assert.Null(Find("NewRecord"));
        Engine.Run(2.1f);
        Assert.Equal("HighScore: 700", Text("HighScoreText"));
        Assert.NotNull(Find("NewRecord"));
        Assert.False(Scenes.Press("Button"));
        Engine.Run(2);
        Assert.NotNull(Find("ClickText(Clone)"));
        Assert.True(Scenes.Press("Button"));
        Assert.Equal("Title", Engine.Scene);
    }
}
