/*
 * Each test starts from a freshly loaded PlayScene that has already had one frame, then drives it
 * through Engine.Command or direct SendMessage calls. Results are read either from the State line
 * through Shown or straight from components through Script. Time, PlayerPrefs, Application and the
 * Engine's scene are static, so one test's leftovers are visible to the next; the constructor
 * resets quit and the scene, but PlayerPrefs values carry over.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

//the engine stand-in keeps static state
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so this runs before every test; quit is reset because
    /// StartMenu_StartsAndQuits sets it, and the Frame gives every object its Start.
    /// </summary>
    public GameTests()
    {
        Application.quit = false;
        Engine.Load("PlayScene");
        Engine.Frame();
    }

    static string Run(string line)
    {
        // Splits on single spaces without dropping empties, so a double space would yield an empty
        // word and an unknown command.
        return Engine.Command(line.Split(' '));
    }

    static T Script<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    static string Shown(string name)
    {
        // First throws when the key is absent, e.g. in StartScene, where State is only the scene
        // name.
        return Engine.State().Split(' ').First(w => w.StartsWith(name + "=")).Substring(name.Length + 1);
    }

    [Fact]
    public void StartMenu_StartsAndQuits()
    {
        Engine.Load("StartScene");
        Run("send StratUIController StartGame");
        Assert.Equal("PlayScene", Engine.scene);
        Engine.Load("StartScene");
        Run("send StratUIController QuitGame");
        Assert.True(Application.quit);
    }

    [Fact]
    public void PlayMenu_WaitsUntilPlayGame_BacksOutAndRestarts()
    {
        // One frame into PlayScene, timeScale is 0, so deltaTime is 0 until PlayGame.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("False", Shown("max"));
        Run("frames 10");
        Assert.Equal("0.00", Shown("time"));
        Assert.Equal("True", Shown("option"));
        Run("send GameUIController PlayGame");
        Assert.Equal("False", Shown("option"));
        // The PlayGame command itself ran one frame at 0.02 seconds.
        Assert.Equal("0.02", Shown("time"));
        var ui = Script<GameUIController>("GameUIController");
        Run("send GameUIController ReStartGame");
        // ReStartGame reloads the scene, so a new controller object replaces the old one.
        Assert.NotSame(ui, Script<GameUIController>("GameUIController"));
        Assert.Equal("0.00", Shown("time"));
        Run("send GameUIController BackIndex");
        Assert.Equal("StartScene", Engine.State());
    }

    [Fact]
    public void Timer_CountsFrameTime()
    {
        Run("send GameUIController PlayGame");
        // 49 frames plus the frame run by the PlayGame command make 50 × 0.02 = 1.00.
        Run("frames 49");
        Assert.Equal("1.00", Shown("time"));
    }

    [Fact]
    public void DeadGround_KillsOnlyThePlayer()
    {
        Run("send GameUIController PlayGame");
        // Sent directly, so no frame runs, and the colliding object is not the Player.
        GameObject.Find("DeadGround").SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = GameObject.Find("Ground") });
        Assert.False(Script<PlayTextureController>("Player").isDead);
        Run("hit DeadGround");
        Assert.True(Script<PlayTextureController>("Player").isDead);
        var time = Shown("time");
        // Once dead, the timer text stays frozen across frames.
        Run("frames 5");
        Assert.Equal(time, Shown("time"));
    }

    [Fact]
    public void BestTime_SavedOnlyWhenBetter()
    {
        // The stored best of 0.5 is beaten by the 1.00 run, while the later run dies almost at
        // once and is shorter, so 1.00 stays.
        PlayerPrefs.SetFloat("MaxTime", 0.5f);
        Run("send GameUIController PlayGame");
        Run("frames 49");
        Run("hit DeadGround");
        Assert.Equal(1f, PlayerPrefs.GetFloat("MaxTime"), 3);
        Assert.Equal("True", Shown("max"));
        Run("send GameUIController ReStartGame");
        Run("send GameUIController PlayGame");
        Run("hit DeadGround");
        Assert.Equal(1f, PlayerPrefs.GetFloat("MaxTime"), 3);
    }

    [Fact]
    public void BestTimeDigits_ShowEachPlace()
    {
        // With 123.45 the five places read 1 2 3 4 5; a second frame keeps the same sprite object
        // rather than assigning a new one.
        PlayerPrefs.SetFloat("MaxTime", 123.45f);
        Run("frames 1");
        Assert.Equal("12345", Shown("best"));
        var sprite = Script<Image>(Tag.unit).sprite;
        Run("frames 1");
        Assert.Same(sprite, Script<Image>(Tag.unit).sprite);
        PlayerPrefs.SetFloat("MaxTime", 5f);
        Run("send GameUIController ReStartGame");
        // A best of 5 shows as __500: the two highest places are blank.
        Assert.Equal("__500", Shown("best"));
    }

    [Fact]
    public void PlayerAnimation_RunsThenDies()
    {
        Engine.Load("PlayScene");
        // Start is sent by hand so State shows the player before any Update has run.
        GameObject.Find("Player").SendMessage("Start");
        Assert.Equal("run1", Shown("player"));
        Assert.Equal("0", Shown("gravityScale"));
        Run("frames 1");
        Assert.Equal("3", Shown("gravityScale"));
        Run("frames 10");
        Assert.NotEqual("run1", Shown("player"));
        Run("hit DeadGround");
        // After death the animation reaches dead3 and stays on it.
        Run("frames 30");
        Assert.Equal("dead3", Shown("player"));
        Run("frames 30");
        Assert.Equal("dead3", Shown("player"));
    }

    [Fact]
    public void Jump_OnlyWhileStanding()
    {
        var body = Script<Rigidbody2D>("Player");
        // Before any ground contact a tap applies no force; after touching Ground it applies (0,
        // 500).
        Run("tap");
        Assert.Equal(Vector2.zero, body.force);
        Run("hit Ground");
        Run("tap");
        Assert.Equal(new Vector2(0, 500), body.force);
    }

    [Fact]
    public void Standing_FollowsPlayerContact()
    {
        // Contact from an object other than the Player leaves isStand false.
        GameObject.Find("Ground").SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = GameObject.Find("DeadGround") });
        Assert.Equal("False", Shown("isStand"));
        Run("hit Ground");
        Assert.Equal("True", Shown("isStand"));
        var next = OriginController.instance.newOrigin(OriginType.ground_2, new Vector3(18, -2.5f, -2));
        // One frame gives the new piece its Start before it is touched.
        Run("frames 1");
        Run("hit " + next.name);
        Run("leave Ground");
        // Leaving one piece while still touching another keeps isStand true.
        Assert.Equal("True", Shown("isStand"));
        Run("leave " + next.name);
        Assert.Equal("False", Shown("isStand"));
    }

    [Fact]
    public void GroundCreate_SpawnsAPieceToTheRight()
    {
        // The clone lands 18 units right of the piece at x=0.
        Run("send Ground GroundCreate");
        var piece = GameObject.scene.Last();
        Assert.Equal(Tag.ground, piece.tag);
        Assert.EndsWith("(Clone)", piece.name);
        Assert.Equal(new Vector3(18, -2.5f, -2), piece.transform.position);
        Assert.NotNull(piece.GetComponent<GroundDisapper>());
    }

    [Fact]
    public void GroundDis_ReturnsThePieceToThePool()
    {
        var ground = GameObject.Find("Ground");
        // A non-identity rotation, so the reset on reuse can be seen.
        ground.transform.rotation = new Quaternion(0, 0, 1, 0);
        Run("send Ground GroundDis");
        var position = new Vector3(18, -2.5f, -2);
        // After GroundDis, newOrigin for the same type hands back that same object, reactivated,
        // moved and with rotation reset; a second request yields a new clone of Ground_1.
        Assert.Same(ground, OriginController.instance.newOrigin(OriginType.ground_1, position));
        Assert.True(ground.activeSelf);
        Assert.Equal(position, ground.transform.position);
        Assert.Equal(Quaternion.identity, ground.transform.rotation);
        Assert.Equal("Ground_1(Clone)", OriginController.instance.newOrigin(OriginType.ground_1, position).name);
    }
}
