using UnityEngine;

/// <summary>
/// A level's button on the map; Unlocked tells whether its level can be played.
/// </summary>
public class MapButton : MonoBehaviour
{
    public bool Unlocked;
}
