using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state (the scene, the scripts' instance fields) is shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, on the scenes that example/ builds, with keys held as a player would hold them.
/// </summary>
public class JobTests
{
    static void Play(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(keys);
        }
    }

    // Held for one frame, then let go, so GetKeyDown fires once.
    static void Press(KeyCode key)
    {
        Play(1, key);
        Play(1);
    }

    static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;

    static void LoadSelect()
    {
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene("SelectScene");
        // LoadScene only sends Awake. This first frame sends Start, so positions and texts are
        // read after every select-scene script has started.
        Play(1);
    }

    static void StartGame()
    {
        LoadSelect();
        GameObject.Find("StartButton").GetComponent<ToScene>().OnClick();
    }

    [Fact]
    public void SelectTurnsTheDaisAndNamesTheOneInFront()
    {
        LoadSelect();
        Vector3 front = Position("Player");
        Vector3 moai = Position("oimoai");
        Assert.Equal("oimo1080", TextOf("Name"));
        // Three presses go all the way round the dais. After the third, Player is at the front
        // again and oimoai is back where it began, so repeated turns do not drift.
        Press(KeyCode.P);
        Assert.Equal("moai1080", TextOf("Name"));
        Assert.True(Position("oimoai") == front);
        Press(KeyCode.P);
        Assert.Equal("capsle1080", TextOf("Name"));
        Assert.True(Position("Capsule") == front);
        Press(KeyCode.P);
        Assert.Equal("oimo1080", TextOf("Name"));
        Assert.True(Position("Player") == front && Position("oimoai") == moai);
    }

    [Theory]
    [InlineData(0, "block")]
    [InlineData(1, "oimoai")]
    [InlineData(2, "capsule")]
    public void StartLoadsTheChosenCharacterAsPlayer(int presses, string prefab)
    {
        LoadSelect();
        // Marks the prefab that should be copied by where it stands.
        var build = Engine.scenes["SampleScene"];
        // LoadSelect has just registered the real builder, so this wrapper lasts only for this
        // test. It lifts the prefab named by the test to y 7, and a copy made by Instantiate takes
        // that position too, so a Player at y 7 shows which prefab was copied.
        Engine.scenes["SampleScene"] = () =>
        {
            build();
            var generator = GameObject.Find("OimoGenerator").GetComponent<OimoGenerator>();
            ((GameObject)typeof(OimoGenerator).GetField(prefab).GetValue(generator)).transform.position = new Vector3(0, 7, 0);
        };
        // Read before the click, because once its object is destroyed Find no longer sees it. A
        // destroyed object still compares equal to null through this kept reference.
        GameObject label = GameObject.Find("Name");
        for (int i = 0; i < presses; i++)
        {
            Press(KeyCode.P);
        }
        GameObject.Find("StartButton").GetComponent<ToScene>().OnClick();
        // An exact 7 also depends on no frame having run since the load, because a physics step
        // would move the body under gravity.
        Assert.Equal(7, Position("Player").y);
        Assert.NotNull(GameObject.Find("Player").GetComponent<Player>());
        Assert.True(label == null && GameObject.Find("GameManager") == null && GameObject.Find("Capsule") == null);
    }

    [Fact]
    public void WalksTheWayTheCameraFacesAndJumps()
    {
        StartGame();
        Play(10, KeyCode.W);
        // The x check is an exact float comparison, not the 1e-5 tolerance of Vector3 equality.
        Assert.True(Position("Player").z > 1.5f && Position("Player").x == 0);
        Press(KeyCode.Space);
        // Twenty frames are 0.4 seconds of flight. The 150 frames after them are 3 more seconds,
        // enough for gravity to bring the body down to the floor, where Step sets y to exactly 0.
        Play(20);
        Assert.True(Position("Player").y > 2);
        Play(150);
        Assert.Equal(0, Position("Player").y);
    }

    [Fact]
    public void CameraFollowsAndTurnsAroundThePlayerOnTheRightButton()
    {
        StartGame();
        Play(1);
        // The offset is read only after one frame has run in the new scene.
        Vector3 offset = Position("Main Camera") - Position("Player");
        Play(10, KeyCode.W);
        Assert.True(Position("Main Camera") - Position("Player") == offset);
        // Moving the mouse without the right button held must leave the offset unchanged.
        Engine.Frame(new KeyCode[0], 22.5f);
        Assert.True(Position("Main Camera") - Position("Player") == offset);
        // 22.5 × step 0.02 × 200 is a quarter turn: W now walks along +X.
        Engine.Frame(new[] { KeyCode.Mouse1 }, 22.5f);
        Vector3 before = Position("Player");
        Play(10, KeyCode.W);
        Vector3 walked = Position("Player") - before;
        Assert.True(walked.x > 1.5f && System.Math.Abs(walked.z) < 0.01f);
    }

    [Fact]
    public void KDropsCollectablesAndLBoxesAtRandomSpots()
    {
        StartGame();
        Play(1);
        // Out of the drop zone, so no collectable is taken while they are counted.
        GameObject.Find("Player").transform.position = new Vector3(0, 0, 100);
        foreach (var (key, isKind) in new (KeyCode, System.Func<GameObject, bool>)[]
        {
            (KeyCode.K, o => o.GetComponent<FieldItem>() != null),
            (KeyCode.L, o => o.GetComponent<Enemy>() != null)
        })
        {
            for (int i = 0; i < 100; i++)
            {
                // Each drop is a new GameObject, and a new object is added at the end of the scene
                // list, so Last below finds the newest drop of that kind.
                int count = Engine.scene.Count(isKind);
                Play(1, key);
                Assert.Equal(count + 1, Engine.scene.Count(isKind));
                Vector3 p = Engine.scene.Last(isKind).transform.position;
                Assert.True(p.x >= -20 && p.x <= 19 && p.z >= -20 && p.z <= 17 && p.y == 10);
                // Letting go for one frame makes the next hold a new GetKeyDown. A hundred rounds
                // for each key test many random spots.
                Play(1);
            }
        }
    }

    [Fact]
    public void CollectableGivesTenPointsToThePlayerOnly()
    {
        StartGame();
        Play(1);
        Transform enemy = GameObject.Find("Enemy").transform;
        Vector3 away = enemy.position;
        // The enemy stands on the collectable for two frames, and the collectable must still be
        // there afterwards.
        enemy.position = Position("oimoCupsule");
        Play(2);
        Assert.NotNull(GameObject.Find("oimoCupsule"));
        enemy.position = away;
        Play(30, KeyCode.W);
        Assert.Null(GameObject.Find("oimoCupsule"));
        Assert.Equal("現在のポイント10.00", TextOf("pointText"));
    }

    [Fact]
    public void QSetsTheEnemyAfterThePlayerUntilItTouches()
    {
        StartGame();
        Play(1);
        Assert.Equal("NoOIMO!!", TextOf("hitText"));
        // A box is an enemy too: with two, Q must still start the chase.
        Press(KeyCode.L);
        Press(KeyCode.Q);
        // The loop allows up to 300 frames (6 seconds at 0.02 a frame) for the chase to reach the
        // player and stops as soon as the text changes.
        for (int i = 0; i < 300 && TextOf("hitText") != "YesOIMO!!"; i++)
        {
            Play(1);
        }
        Assert.Equal("YesOIMO!!", TextOf("hitText"));
        // A second Q ends the chase. The enemy's velocity then stays the same over 40 frames, and
        // the text goes back.
        Press(KeyCode.Q);
        Rigidbody enemy = GameObject.Find("Enemy").GetComponent<Rigidbody>();
        Vector3 velocity = enemy.velocity;
        Play(40);
        Assert.True(enemy.velocity == velocity);
        Assert.Equal("NoOIMO!!", TextOf("hitText"));
    }

    [Fact]
    public void TeleporterLaunchesThePlayer()
    {
        StartGame();
        Play(30, KeyCode.D);
        // Rising above 10 within 0.6 seconds cannot come from walking on the floor.
        Assert.True(Position("Player").y > 10);
    }

    [Fact]
    public void YTurnsTheFloorOnAndOff()
    {
        StartGame();
        Transform floor = GameObject.Find("Floor").transform;
        Vector3 facing = floor.forward;
        Press(KeyCode.Y);
        Play(10);
        // After the first Y the floor turns. After the second, its facing is read again and has to
        // stay the same.
        Assert.True(floor.forward != facing);
        Press(KeyCode.Y);
        facing = floor.forward;
        Play(10);
        Assert.True(floor.forward == facing);
    }
}
