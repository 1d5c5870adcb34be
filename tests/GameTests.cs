/*
 * Each test rebuilds the scene with Program.Scene and feeds it input lines through Program.Frame,
 * one sixtieth of a second per frame, then checks positions, gun tilt, health and label text. The
 * tests share static scene, input and time, so a test that changes Time.timeScale sets it back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    private static Transform Find(string name) => GameObject.scene.Find(o => o.name == name)?.transform;

    private static void Play(string line, int frames = 1)
    {
        for (int i = 0; i < frames; i++)
        {
            Program.Frame(line);
        }
    }

    [Fact]
    public void WalkAndLook()
    {
        Program.Scene();
        Transform player = Find("Player");
        // The expected (5, 0, 5) fits 5 units a second: 60 frames toward +z, a 90 degree turn,
        // then 60 frames toward +x; at timeScale 0 the last line neither moves nor turns the
        // player.
        Play("Vertical=1", 60);
        Play("Mouse X=90");
        Play("Vertical=1,Mouse Y=90", 60);
        Play("Jump");
        Assert.True(player.position.y > 0);
        Play("", 30);
        Time.timeScale = 0;
        Play("Vertical=1,Mouse X=90");
        Time.timeScale = 1;
        Assert.Equal("(5.0, 0.0, 5.0)", player.position.ToString());
        Assert.Equal(90f, player.localEulerAngles.y);
    }

    [Fact]
    public void ShootTiltsGunAndLeavesImpacts()
    {
        Program.Scene();
        Transform gun = Find("Gun");
        Target present = Find("Present 1").GetComponent<Target>();
        present.health = 1000;
        Play("Fire1");
        Assert.Equal(2f, gun.localEulerAngles.z);
        // The expectations fit one shot every seven frames: 60 frames shoot on frames 1, 8, up to
        // 57, nine shots of 10.
        Play("Fire1", 59);
        Assert.Equal(910, present.health);
        for (int i = 0; i < 120; i++)
        {
            Play("Fire1");
            Assert.InRange(gun.localEulerAngles.z, 0f, 10f);
        }
        Play("", 60);
        Assert.Equal(0f, gun.localEulerAngles.z);
        Assert.Null(Find("Impact"));
        Play("Mouse X=180");
        Play("Fire1");
        // Facing -z, the ray from (0, 1.6, 0) meets Cookie 1's sphere at 5 - 0.5 = 4.5; the
        // tolerance covers sin and cos of 180 degrees not being exact.
        Assert.Equal(-4.5f, Find("Impact").position.z, 0.01f);
    }

    [Fact]
    public void PresentOpensOnFifthHitOnce()
    {
        GameController game = Program.Scene();
        // The fifth shot lands on frame 29, opening the present.
        Play("Fire1", 28);
        Assert.Equal("Open holiday presents 0/2", game.Objective1.text);
        Play("Fire1");
        Assert.Equal("Open holiday presents 1/2", game.Objective1.text);
        Play("Fire1", 28);
        Assert.Equal("Open holiday presents 1/2", game.Objective1.text);
        Assert.NotNull(Find("Present 1"));
        Play("", 3);
        Assert.Null(Find("Present 1"));
    }

    [Fact]
    public void EatCookieOnce()
    {
        GameController game = Program.Scene();
        Text prompt = Find("Prompt").GetComponent<Text>();
        Play("E");
        Play("Mouse X=180");
        Assert.Equal("Press <E> to eat cookie", prompt.text);
        Play("Mouse X=180");
        Assert.Equal("", prompt.text);
        // A third half turn faces Cookie 1 again; the second press of E, after a release, must not
        // count it twice.
        Play("Mouse X=180");
        Play("E");
        Play("");
        Play("E");
        Play("", 30);
        Assert.Equal("", prompt.text);
        Assert.Equal("Eat all the cookies 1/2", game.Objective2.text);
    }

    [Fact]
    public void GoalsCountToHolidayComplete()
    {
        GameController game = Program.Scene();
        Assert.Equal("Eat all the cookies 0/2", game.Objective2.text);
        Play("Fire1", 40);
        Play("Mouse X=90");
        Play("Fire1", 40);
        Play("Mouse X=90");
        Play("E");
        Play("Mouse X=90");
        Assert.Equal("", game.GameOver.text);
        Play("E");
        Assert.Equal("Holiday Complete!", game.GameOver.text);
    }
}
