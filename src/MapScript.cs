using UnityEngine;

/// <summary>
/// The level map, parent of the level buttons; hands them to CursorMap on the last unlocked level.
/// </summary>
public class MapScript : MonoBehaviour
{
    public static MapScript instance;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        MapButton[] buttons = GetComponentsInChildren<MapButton>();
        int last = 0;
        for (int i = 0; i < buttons.Length; i++)
        {
            if (buttons[i].Unlocked)
            {
                last = i;
            }
        }
        CursorMap.instance.SetMapButton(buttons, last);
    }

    public void OnMapS(int index)
    {
        MapSelectionScript.instance.OpenMapInfoPopup(index);
    }
}
