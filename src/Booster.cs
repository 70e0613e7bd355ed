using UnityEngine;

/// <summary>
/// A booster of the bar; a locked one can't be reached, and _number holds how many are left.
/// </summary>
public class Booster : MonoBehaviour
{
    public bool Locked;
    public NumberLabel _number;

    public void OnTouchPressed(Vector3 position)
    {
        SimpleSingleton<GameManager>.Instance.OnBoosterPressed(this);
    }

    /// <summary>
    /// Uses one at position, when any is left.
    /// </summary>
    public void OnTouchReleased(Vector3 position)
    {
        if (_number.Number > 0)
        {
            _number.Number--;
            Debug.Log(name + " used at " + position);
        }
    }
}
