using UnityEngine;

/// <summary>
/// Holds how many of a booster are left.
/// </summary>
public class NumberLabel : MonoBehaviour
{
    public int Number;
}
