/*
 * Runs the menu from Example.Menu and counts each button's clicks through listeners added in the
 * constructor, which xUnit runs for each test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MoveCursorTests
{
    readonly MoveCursor pointer = Example.Menu();
    int starts, backs;

    public MoveCursorTests()
    {
        pointer.startBtn.GetComponent<Button>().onClick.AddListener(() => starts++);
        pointer.backBtn.GetComponent<Button>().onClick.AddListener(() => backs++);
    }

    static void Press(params KeyCode[] keys) => Host.Frame(1, keys);

    [Fact]
    public void PointerFollowsTheSelectedButtonAndKeysClickIt()
    {
        // The first frame runs Start before any key is pressed.
        Press();
        Press(KeyCode.Y);
        Assert.Equal(pointer.startBtn.transform.position, pointer.transform.position);
        Press(KeyCode.JoystickButton0);
        Press((KeyCode)10);
        // The test expects Y, JoystickButton0 and (KeyCode)10 to click start once each, giving
        // three.
        Assert.Equal(3, starts);
        Press(KeyCode.Escape);
        Assert.Equal(1, backs);
    }

    [Fact]
    public void ChangBtnPosSelectsAtOnceAndMapSelectionIgnoresEscape()
    {
        Press();
        pointer.ChangBtnPos(pointer.backBtn);
        Assert.Equal(pointer.backBtn.transform.position, pointer.transform.position);
        // This is set after the menu is built, so the pointer's Update sees the map selection
        // scene name from the next frame on.
        Application.loadedLevelName = "MapSelectionScene";
        Press(KeyCode.Escape);
        Assert.Equal(0, backs);
        Press(KeyCode.Y);
        Assert.Equal((0, 1), (starts, backs));
    }
}
