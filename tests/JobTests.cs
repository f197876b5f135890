/*
 * Drives the example level through Program.Play and checks its behaviour by outcome: walking and
 * turning, jumping, pickups and their timers, enemy hits and knockback, death, punches, the camera
 * and doors. Each test calls Begin, which loads scene 0, lays the level out again and plays one
 * idle frame so every new component has had Awake and Start. The tests then read state off
 * Program.player and Program.enemy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in keeps one scene in static state, so the tests share one class and run in turn.
public class JobTests
{
    static mcscript Begin()
    {
        SceneManager.LoadScene(0);
        Program.Level();
        return Play("", 1);
    }

    /// <summary>
    /// Returns Program.player as read after the frames, which is a new object once a frame has
    /// changed scenes.
    /// </summary>
    static mcscript Play(string keys, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Program.Play(keys);
        }
        return Program.player;
    }

    /// <summary>
    /// y 0.5 keeps an object one unit high resting on the floor top at 0.
    /// </summary>
    static void Put(Component c, float x) => c.transform.position = new Vector3(x, 0.5f, 0);

    [Fact]
    public void WalkAndTurn()
    {
        var p = Begin();
        Play("D", 11);
        // At speed 5 and 0.02 s per frame a step is 0.1, so 1.0 after 11 frames of D means ten
        // frames of movement.
        Assert.Equal(1f, p.transform.position.x, 3);
        p.transform.eulerAngles = new Vector3(0, 0, 30);
        Play("A", 1);
        Assert.True(p.facingRight);
        Assert.Equal(new Vector3(0, 180, 0), p.transform.eulerAngles);
        Play("D", 1);
        Assert.False(p.facingRight);
    }

    [Fact]
    public void JumpOnlyFromTheFloor()
    {
        var p = Begin();
        Play("Space", 1);
        Assert.Equal(5f, p.mcrb.linearVelocity.y, 3);
        Play("", 1);
        Play("Space", 1);
        Assert.True(p.mcrb.linearVelocity.y < 5);
        // Rising from 5 under 9.81, the body is back on the floor after about 1.02 s, or 51
        // frames, inside these 60.
        Play("", 60);
        Play("Space", 1);
        Assert.Equal(5f, p.mcrb.linearVelocity.y, 3);
    }

    [Fact]
    public void PickupsHealCappedAndBoostsRunOut()
    {
        var p = Begin();
        p.health = 95;
        Put(p, 18);
        Play("", 1);
        // 95 plus the pickup stops at 100.
        Assert.Equal(100f, p.healthbar.slider.value);
        Assert.Null(GameObject.FindGameObjectWithTag("health"));
        Put(p, 3);
        Play("", 1);
        Put(p, 5);
        Play("", 1);
        Assert.Equal(10f, p.speed);
        Assert.Equal(3, p.DamageMwieterleiten);
        // 150 frames are 3 s, the totalspeedtime; 110 more make 5.2 s, past the totalKrafttime of
        // 5.
        Play("", 150);
        Assert.Equal(5f, p.speed);
        Assert.Equal(3, p.DamageMwieterleiten);
        Play("", 110);
        Assert.Equal(1, p.DamageMwieterleiten);
    }

    [Fact]
    public void EnemyChasesHitsAndKnocksBack()
    {
        var p = Begin();
        // At x 7 the player is 5 from the enemy at 12, inside its chaseDistance of 6; the loop
        // waits for the first hit, which takes 100 down by DamageP 20.
        Put(p, 7);
        for (int i = 0; i < 100 && p.health == 100; i++)
        {
            Program.Play("");
        }
        Assert.Equal(80f, p.healthbar.slider.value);
        Assert.True(p.takigdamage.isPlaying);
        Assert.False(p.GameOver.activeSelf);
        Play("D", 1);
        Assert.Equal(-p.KBForce, p.mcrb.linearVelocity.x);
    }

    [Fact]
    public void DeathEndsTheGame()
    {
        var p = Begin();
        p.health = 20;
        // Centres 1 apart with widths of 1 touch, and a hit of 20 takes health from 20 to 0.
        Put(Program.enemy, 1);
        Play("", 1);
        Assert.True(p.GameOver.activeSelf);
        Assert.Null(GameObject.FindGameObjectWithTag("Player"));
        Assert.True(p.tod.death.isPlaying);
        Play("", 2);
        Assert.True(p.tod.death.time > 0);
    }

    [Fact]
    public void PunchHitsTheWayThePlayerFaces()
    {
        var p = Begin();
        var e = Program.enemy;
        e.chaseDistance = 0;
        // A chaseDistance of 0 keeps the enemy still; at 10 per second the fist covers 3 units in
        // 15 frames, and its 0.5 s life runs out before the next 20 frames end.
        Put(e, 2.5f);
        Play("F", 1);
        Play("", 15);
        Assert.Equal(2, e.Mhealth);
        Assert.True(p.punch.isPlaying);
        Play("", 20);
        Assert.Null(GameObject.FindGameObjectWithTag("attack"));
        Put(e, -2.5f);
        p.Krafttime = 1;
        Play("A", 1);
        Play("F", 1);
        Play("", 15);
        Assert.Null(GameObject.FindGameObjectWithTag("Enemy"));
    }

    [Fact]
    public void CameraFollowsAlongTheArc()
    {
        var p = Begin();
        var view = GameObject.FindGameObjectWithTag("MainCamera").transform;
        Vector3 from = view.position;
        Play("", 1);
        Vector3 want = Vector3.Slerp(from, new Vector3(0, p.transform.position.y + 2, -10), 0.04f);
        // x is not compared; only y and z are checked against the same Slerp.
        Assert.Equal(want.y, view.position.y, 5);
        Assert.Equal(want.z, view.position.z, 5);
    }

    [Fact]
    public void DoorsLoadTheNextAndPreviousScene()
    {
        var p = Begin();
        // The door at 25 is 1 wide, so a player at 24.5 overlaps it.
        Put(p, 24.5f);
        Assert.NotSame(p, Play("", 1));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Put(Program.player, -2.5f);
        // The rebuilt scene 0 puts the new player back at x 0.
        Assert.Equal(0f, Play("", 1).transform.position.x);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }
}
