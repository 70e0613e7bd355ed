using UnityEngine;

/// <summary>
/// A cell of the board that boosters aim at.
/// </summary>
public class Foothold : MonoBehaviour
{
}
