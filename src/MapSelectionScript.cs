using UnityEngine;

/// <summary>
/// The map screen's level popup; cur is the pointer over the popup's buttons.
/// </summary>
public class MapSelectionScript : MonoBehaviour
{
    public static MapSelectionScript instance;
    public MoveCursor cur;
    public GameObject popup;
    public int level;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Shows the popup of level index and its pointer, and hides the map cursor.
    /// </summary>
    public void OpenMapInfoPopup(int index)
    {
        level = index;
        popup.SetActive(true);
        cur.gameObject.SetActive(true);
        CursorMap.instance.cur.SetActive(false);
    }

    public void CloseMapInfoPopup()
    {
        popup.SetActive(false);
    }
}
