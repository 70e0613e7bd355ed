/*
 * Turns arrow, confirm and Escape key presses into booster actions on GameManager. The first
 * confirm shows cur over the first booster, the arrows move it along bs, and a second confirm does
 * one of three things: fires the booster at the cursor, starts targeting, or passes the booster to
 * OnBoosterPressed. While targeting, the arrows step mapIndex through mapin footholds (when
 * ifHammer is set) or through mapout transforms. A confirm or Escape then ends targeting through
 * OnBoosterTouchEnded. InitMap, mapIndex and count must be set before ChangeCur reads them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives the booster bar and board-target cursor from keys and gamepad; Update runs a
/// bar-selection mode and a targeting mode that moves through board or outer map points.
/// </summary>
public class CursorGame : MonoBehaviour
{
    /// <summary>
    /// True means the next confirm opens the bar on bs[0]; false means the cursor is showing and
    /// the next confirm acts on bs[index].
    /// </summary>
    public bool ifFirst { get; set; }

    public GameManager game;
    private KeyCode LeTVKeyCode;
    private KeyCode MI_OK = (KeyCode)10;
    public GameObject cur;
    Vector3 mapinOffset = new Vector3(-0.5f, 0.5f, 0);
    Vector3 mapoutOffset = new Vector3(0, 0.5f, 0);
    public Booster[] bs;
    private int index;
    public static CursorGame instance;
    public bool inTool;


    void Start()
    {
        instance = this;
        ifFirst = true;
    }

    bool targeting;

    public GameObject map;
    public GameObject mapO;
    public Foothold[] mapin;
    public List<Transform> mapout;

    public void InitMap()
    {
        // Footholds come from the second child of the second child of map, and their order sets
        // the order in which the arrows visit them.
        mapin = map.transform.GetChild(1).GetChild(1).GetComponentsInChildren<Foothold>();
        mapout.Clear();
        mapout.AddRange(mapO.transform.GetComponentsInChildren<Transform>());
        // GetComponentsInChildren<Transform> also returns mapO's own transform, so it is removed
        // to leave only the descendant points.
        mapout.Remove(mapO.transform);
    }
    /// <summary>
    /// Counts down in seconds, so bar selection ignores input for about the first five seconds.
    /// </summary>
    float inputDelay = 5;
    void Update()
    {
        if (inputDelay > 0)
        {
            inputDelay -= Time.deltaTime;
        }
        if (targeting)
        {
            if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.LeftArrow))
            {
                // Steps stop at either end rather than wrapping.
                if (mapIndex > 0)
                {
                    mapIndex--;
                    ChangeCur();
                }
            }
            else if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.RightArrow))
            {
                if (mapIndex < count - 1)
                {
                    mapIndex++;
                    ChangeCur();
                }
            }
        }
        // inTool stays true through targeting, so Escape there skips the pause popup and reaches
        // the cancel branch below.
        if (Input.GetKeyDown(KeyCode.Escape) && !game.cur.gameObject.activeSelf && !inTool)
        {
            targeting = false;
            game.ShowPausePopup();
        }
        else if (candown)
        {
            // && binds tighter than ||, so only JoystickButton0 requires inTool and targeting; MI_OK,
            // Y and LeTVKeyCode confirm whenever candown is set.
            if (inTool && targeting && Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(MI_OK) || Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(LeTVKeyCode))
            {
                targeting = false;
                inTool = false;
                candown = false;
                // Ends at the last offset point that ChangeCur stored in now.
                game.OnBoosterTouchEnded(bs[index], now);
            }
            else if (Input.GetKeyDown(KeyCode.Escape))
            {
                targeting = false;
                inTool = false;
                candown = false;
                // Ends at a point far outside any board position, cancelling the use.
                game.OnBoosterTouchEnded(bs[index], new Vector3(-10000, -10000, 0));
            }
        }
        else if (inputDelay <= 0 && !game.cur.gameObject.activeSelf && !(game._isGameEnded))
        {
            if (Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(MI_OK) || Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(LeTVKeyCode))
            {
                // The bar opens only while the first booster is unlocked.
                if (!bs[0].Locked)
                {
                    if (ifFirst)
                    {
                        inTool = true;
                        cur.SetActive(true);
                        cur.transform.position = bs[0].transform.position;
                        SimpleSingleton<GameManager>.Instance.HighlightBooster(bs[0], () => { });
                        index = 0;
                        ifFirst = false;
                    }
                    else
                    {
                        SimpleSingleton<GameManager>.Instance.UnhighlightBooster();
                        // Boosters 0 and 1 need no target: a press and release at the cursor,
                        // which sits on that booster, activates them directly.
                        if (index < 2)
                        {
                            bs[index].OnTouchPressed(cur.transform.position);
                            bs[index].OnTouchReleased(cur.transform.position);
                            inTool = false;
                            ifFirst = true;
                            cur.SetActive(false);
                        }
                        else if (bs[index]._number.Number > 0)
                        {
                            targeting = true;
                            candown = true;
                            if (index == 2)
                            {
                                InitMap();
                                // Hammer targeting starts at the second foothold, so mapin needs
                                // at least two entries.
                                mapIndex = 1;
                                ifHammer = true;
                                game.OnBoosterTouchBegan(bs[index], mapin[mapIndex].transform.position);
                                // count bounds mapIndex for the arrow keys in targeting mode.
                                count = mapin.Length;
                                print(count);
                                ChangeCur();
                            }
                            else
                            {
                                // Deploy runs before InitMap, so the outer points are gathered
                                // afterwards.
                                game.Deploy();
                                InitMap();
                                mapIndex = 0;
                                count = mapout.Count;
                                game.OnBoosterTouchBegan(bs[index], mapout[mapIndex].position);
                                ifHammer = false;
                                ChangeCur();
                            }
                            ifFirst = true;
                            cur.SetActive(false);
                        }
                        else
                        {
                            // With a zero count, the booster is only pressed, with no targeting.
                            game.OnBoosterPressed(bs[index]);
                            ifFirst = true;
                            cur.SetActive(false);
                        }
                    }
                }
            }
            else if (Input.GetKeyDown(KeyCode.Escape) && !ifFirst)
            {
                SimpleSingleton<GameManager>.Instance.UnhighlightBooster();
                ifFirst = true;
                inTool = false;
                cur.SetActive(false);
            }
            if (cur.activeSelf)
            {
                if (Input.GetKeyDown(KeyCode.RightArrow))
                {
                    // For index 0 to 2, (index % 3) + 1 is just index + 1. For example, at index 1
                    // it checks bs[2] before moving; at index 3 the move is refused.
                    if (index < 3 && !(bs[(index % 3) + 1].Locked))
                    {
                        index++;
                        ChangePos();
                    }
                }
                else if (Input.GetKeyDown(KeyCode.LeftArrow))
                {
                    if (index > 0 && !(bs[index - 1].Locked))
                    {
                        index--;
                        ChangePos();
                    }
                }
            }
        }
    }
    bool ifHammer;
    /// <summary>
    /// Starts at -1 until a targeting session sets it to 0 or 1.
    /// </summary>
    int mapIndex = -1;
    int count;

    Vector3 now;
    /// <summary>
    /// Set only during targeting, so that confirm and Escape end the booster use instead of driving
    /// bar selection.
    /// </summary>
    bool candown;
    /// <summary>
    /// Offsets the selected point by mapinOffset or mapoutOffset before sending it as the touch
    /// position; for a point at (2, 3, 0), the hammer target becomes (2.5, 2.5, 0).
    /// </summary>
    public void ChangeCur()
    {
        if (ifHammer)
        {
            now = mapin[mapIndex].transform.position - mapinOffset;
        }
        else
        {
            now = mapout[mapIndex].position - mapoutOffset;
        }
        // Each step first reports the move, then presses the booster again.
        game.OnBoosterTouchMoved(now);
        game.OnBoosterPressed(bs[index]);
    }
    public void ChangePos()
    {
        // index stays within 0 to 3, so the modulo leaves it unchanged.
        cur.transform.position = bs[index % 4].transform.position;
        SimpleSingleton<GameManager>.Instance.HighlightBooster(bs[index % 4], () => { });
    }
}
