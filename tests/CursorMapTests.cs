/*
 * Checks the map screen from Example.Map: where the map cursor and the map start, moving between
 * unlocked levels, opening a level's popup, and what Escape does with and without it. The
 * listeners added here count clicks alongside the ones that print.
 */
using UnityEngine;
using Xunit;

public class CursorMapTests
{
    readonly CursorMap map = Example.Map();

    static void Press(params KeyCode[] keys) => Host.Frame(1, keys);

    [Fact]
    public void MapCursorPicksUnlockedLevelsAndOpensTheirPopup()
    {
        int backs = 0, plays = 0;
        map.back.onClick.AddListener(() => backs++);
        map.play.onClick.AddListener(() => plays++);
        Press();
        Assert.Equal("level 7", map.now.name);
        // Level 7 stands at x 12, and moving the map to x -12 carries its children with it,
        // putting level 7 at world 0.
        Assert.Equal(new Vector3(-12, 0, 0), MapScript.instance.transform.position);
        Assert.Equal(map.now.transform.position, map.cur.transform.position);
        Press(KeyCode.LeftArrow);
        Assert.Equal("level 6", map.now.name);
        Press(KeyCode.RightArrow);
        Press(KeyCode.RightArrow);
        Assert.Equal("level 7", map.now.name);

        Press(KeyCode.Y);
        Assert.True(MapSelectionScript.instance.popup.activeSelf);
        Assert.False(map.cur.activeSelf);
        Press(KeyCode.LeftArrow);
        Press(KeyCode.Y);
        Assert.Equal(1, plays);
        Press(KeyCode.Escape);
        Assert.False(MapSelectionScript.instance.popup.activeSelf);
        Assert.True(map.cur.activeSelf);
        Assert.Equal("level 7", map.now.name);
        Assert.Equal(0, backs);
        Press(KeyCode.Escape);
        Assert.Equal(1, backs);
    }

    [Fact]
    public void MapStaysInPlaceUpToTheSixthLevel()
    {
        // Index 6 is level 7, since buttons come back in the order they were added; this must
        // happen before the first frame, when Start reads Unlocked.
        MapScript.instance.GetComponentsInChildren<MapButton>()[6].Unlocked = false;
        Press();
        Assert.Equal("level 6", map.now.name);
        Assert.Equal(new Vector3(0, 0, 0), MapScript.instance.transform.position);
    }
}
