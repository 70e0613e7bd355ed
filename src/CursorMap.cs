/*
 * Moves a cursor over level buttons with the arrow keys and, on confirm, passes the selected index
 * to MapScript.OnMapS. SetMapButton must run first: until map is set, only the Escape-to-return
 * branch can act. Each frame, ifInMap mirrors whether MapSelectionScript's cursor is hidden. While
 * that cursor shows, Escape closes the info popup and puts this cursor back on the current button.
 */
using UnityEngine;
using UnityEngine.UI;

public class CursorMap : MonoBehaviour
{
    MapButton[] map;
    public MapButton now;
    public int nowIndex;
    public static CursorMap instance;
    MapScript mapScript;
    private KeyCode LeTVKeyCode;
    private KeyCode MI_OK = (KeyCode)10;
    public Button back;
    public GameObject cur;
    public Button play;
    public GameObject canvas;
    public bool ifInMap = true;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
    }
    public void SetMapButton(MapButton[] _map, int i)
    {
        mapScript = MapScript.instance;
        map = _map;
        nowIndex = i;
        if (i > 5)
        {
            // Scrolls the map left by the horizontal gap between button 0 and button i. For
            // example, if button 7 is 12 units right of button 0, the map moves 12 units left.
            mapScript.transform.position -= new Vector3((map[i].transform.position - map[0].transform.position).x, 0, 0);
        }
        ChangeNow(nowIndex);
    }
    private void ChangeNow(int index)
    {
        now = map[index];
        cur.transform.position = now.transform.position;
    }
    void Update()
    {
        if (MapSelectionScript.instance.cur.gameObject.activeSelf)
        {
            ifInMap = false;
        }
        else
        {
            ifInMap = true;
        }
        if (map != null && ifInMap)
        {
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                // Moving right needs the next button to be unlocked; moving left has no such
                // check.
                if (nowIndex + 1 < map.Length && map[nowIndex + 1].Unlocked)
                {
                    nowIndex++;
                    ChangeNow(nowIndex);
                }
            }
            else if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                if (nowIndex > 0)
                {
                    nowIndex--;
                    ChangeNow(nowIndex);
                }
            }
            else if (Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(MI_OK) || Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(LeTVKeyCode))
            {
                mapScript.OnMapS(nowIndex);
                ifInMap = false;
            }
            else if (Input.GetKeyDown(KeyCode.Escape))
            {
                // In map mode, Escape acts as a click on the back button.
                back.onClick.Invoke();
            }
        }
        else if (!ifInMap && Input.GetKeyDown(KeyCode.Escape))
        {
            ifInMap = true;
            MapSelectionScript.instance.CloseMapInfoPopup();
            MapSelectionScript.instance.cur.gameObject.SetActive(false);
            Debug.Log("--------------------我在这儿--------------------------------------------------ESC");
            cur.SetActive(true);
            Debug.Log("----------------------------------------------------------------------ESC");
            // Re-snaps the cursor to the button it was on before the popup opened.
            ChangeNow(nowIndex);
        }
    }
}
