/*
 * Checks the game through Program, which plays frames against the stubs. Each test gets a new
 * instance, whose constructor reloads the scene; Time.time and Input are static and carry over,
 * which is why the turning test sets the time itself.
 */
using Xunit;

public class GameTests
{
    private PlayerController player;
    private UnityEngine.Animator anim;

    public GameTests()
    {
        Program.Load();
        player = Program.Find<PlayerController>();
        anim = Program.Find<UnityEngine.Animator>();
    }

    [Fact]
    public void ClickWalksThePlayerToTheGroundUnderIt()
    {
        // Seen from the main camera at (0, 10, -10), the stub ray (0.25, -0.5, 1) scaled by 10 /
        // -0.5 lands at (5, 0, 10). The later click at (0, 1) aims upward, so the stub reports no
        // hit.
        Program.Click(0.25f, -0.5f);
        Program.Play(32);
        Assert.True(anim.GetBool("speed"));
        Program.Click(0, 1);
        Program.Play(192);
        Assert.Equal(new UnityEngine.Vector3(5, 0, 10), player.transform.position);
        Assert.False(anim.GetBool("speed"));
    }

    [Fact]
    public void EnemyFollowsAndHurtsThePlayerButPickupsDoNot()
    {
        Program.Click(0, -0.5f);
        Program.Play(64);
        Assert.False(anim.GetBool("damage"));
        // The enemy starts 20 units back at speed 2, so the first second cannot bring it near.
        // Sixteen seconds in all allow 32 units, enough to reach the player at z = 10.
        Program.Play(960);
        Assert.True(anim.GetBool("damage"));
    }

    [Fact]
    public void PickupTurnsWithTime()
    {
        UnityEngine.Time.time = 2;
        // Sixteen frames add 0.25 s, so the time reads 2.25 at the check.
        Program.Play(16);
        Assert.Equal(90, Program.Find<Point>().transform.eulerAngles.y);
    }

    [Fact]
    public void OnlyThePlayerTakesAPickupAndRestartResetsTheScore()
    {
        Program.Find<NavAgent>().transform.position = new UnityEngine.Vector3(0, 0, 40);
        Program.Click(0, -0.5f);
        // At speed 5, 24 frames cover 1.875 units, which brings the player within 0.5 of the
        // pickup at z = 2 only.
        Program.Play(24);
        Assert.StartsWith("SCORE: 1 | pickups: 49 ", Program.Screen());
        Program.Find<LevelRestarter>().Restart();
        Program.Play(1);
        Assert.StartsWith("SCORE: 0 | pickups: 50 ", Program.Screen());
    }

    [Fact]
    public void FiftyPointsClearTheLevel()
    {
        // This ray reaches ground at z = 70. In 704 frames (11 s) the player covers 55 units,
        // passing the last pickup at z = 51.
        Program.Click(0, -0.125f);
        Program.Play(704);
        Assert.Equal("SCORE: 50 CLEAR! | pickups: 0 | enemies: 0 | main camera: False | player camera: True | button: True", Program.Screen());
    }

    [Fact]
    public void GameOverRemovesThePickupsAndOnlyThenRetryReloads()
    {
        Program.Click(150, 150);
        Program.Play(1);
        Assert.Same(player, Program.Find<PlayerController>());
        Program.Find<GameOverController>().GameOver();
        Program.Play(1);
        Assert.StartsWith("SCORE: 0 GAME OVER | pickups: 0 ", Program.Screen());
        Program.Click(150, 150);
        Program.Play(1);
        Assert.NotSame(player, Program.Find<PlayerController>());
    }
}
