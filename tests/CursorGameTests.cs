/*
 * Exercises the level from Example.Game by pressing keys one one-second frame at a time, then
 * checks the bar cursor, the aim icon, booster counts and the popups. xUnit makes a new instance
 * for each test, so the field initializer builds a fresh level every time. Host, Input and the
 * singletons are static, so the assembly attribute runs the tests one after another.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CursorGameTests
{
    readonly CursorGame game = Example.Game();

    static void Press(params KeyCode[] keys) => Host.Frame(1, keys);

    /// <summary>
    /// Five empty frames let the first seconds go by, during which the tests expect the bar to take
    /// no keys.
    /// </summary>
    static void PassFiveSeconds()
    {
        for (int i = 0; i < 5; i++)
        {
            Press();
        }
    }

    /// <summary>
    /// The tests take Y to open the bar on booster 0 and each RightArrow to move it one booster on,
    /// so OpenBarOn(2) is three frames.
    /// </summary>
    void OpenBarOn(int booster)
    {
        Press(KeyCode.Y);
        for (int i = 0; i < booster; i++)
        {
            Press(KeyCode.RightArrow);
        }
    }

    [Fact]
    public void BarUsesBoostersAtOnceOrWhereAimed()
    {
        PassFiveSeconds();
        OpenBarOn(1);
        Press(KeyCode.LeftArrow);
        Assert.Equal(game.bs[0].transform.position, game.cur.transform.position);
        // (KeyCode)10 matches no named key, and the test expects it to use booster 0 at once,
        // taking its count from 1 to 0.
        Press((KeyCode)10);
        Assert.Equal(0, game.bs[0]._number.Number);
        Assert.False(game.cur.activeSelf);

        OpenBarOn(2);
        Press(KeyCode.Y);
        Press(KeyCode.RightArrow);
        Assert.Equal(new Vector3(4.5f, -0.5f, 0), game.game.cur.position);
        Press(KeyCode.JoystickButton0);
        // Booster 2 began with 3, so 2 means one use: the aim at (4.5, -0.5) is about 0.71 from
        // foothold 2 at (4, 0), within IsTarget's one unit.
        Assert.Equal(2, game.bs[2]._number.Number);
        Assert.False(game.game.cur.gameObject.activeSelf);
    }

    [Fact]
    public void BarTakesNoKeysInTheFirstFiveSecondsOrOnceEnded()
    {
        // Four Y presses fall in the first seconds, the fifth is refused because the game is
        // flagged ended, and the sixth opens the bar.
        for (int i = 0; i < 4; i++)
        {
            Press(KeyCode.Y);
        }
        game.game._isGameEnded = true;
        Press(KeyCode.Y);
        Assert.False(game.cur.activeSelf);
        game.game._isGameEnded = false;
        Press(KeyCode.Y);
        Assert.True(game.cur.activeSelf);
    }

    [Fact]
    public void LockedBoosterCantBeReached()
    {
        game.bs[1].Locked = true;
        PassFiveSeconds();
        OpenBarOn(1);
        Assert.Equal(game.bs[0].transform.position, game.cur.transform.position);
    }

    [Fact]
    public void BoosterWithNoneLeftOpensTheShop()
    {
        game.bs[0]._number.Number = 0;
        game.bs[3]._number.Number = 0;
        PassFiveSeconds();
        OpenBarOn(3);
        Press(KeyCode.Y);
        Assert.True(game.game.shopPopup.activeSelf);
        Assert.False(game.game.cur.gameObject.activeSelf);
        game.game.shopPopup.SetActive(false);
        OpenBarOn(0);
        Press(KeyCode.Y);
        Assert.True(game.game.shopPopup.activeSelf);
    }

    [Fact]
    public void EscapeCancelsAimAndDeployPointsStayTheSame()
    {
        PassFiveSeconds();
        for (int round = 0; round < 2; round++)
        {
            OpenBarOn(3);
            Press(KeyCode.Y);
            // Deploy point 0 is at (-3, 6) and the aim starts half a unit below it; the second
            // round starting there again shows the points were not moved.
            Assert.Equal(new Vector3(-3, 5.5f, 0), game.game.cur.position);
            for (int i = 0; i < 3; i++)
            {
                Press(KeyCode.RightArrow);
            }
            Assert.Equal(new Vector3(3, 5.5f, 0), game.game.cur.position);
            Press(KeyCode.Escape);
            Assert.False(game.game.cur.gameObject.activeSelf);
        }
        // Escape uses nothing, so booster 3 keeps its 2.
        Assert.Equal(2, game.bs[3]._number.Number);
        Assert.False(game.game.pausePopup.activeSelf);
    }

    [Fact]
    public void EscapeClosesTheBarOrElseShowsPause()
    {
        PassFiveSeconds();
        OpenBarOn(0);
        Press(KeyCode.Escape);
        Assert.False(game.cur.activeSelf);
        Assert.False(game.game.pausePopup.activeSelf);
        Press(KeyCode.Escape);
        Assert.True(game.game.pausePopup.activeSelf);
    }
}
