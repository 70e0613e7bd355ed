using UnityEngine;

/// <summary>
/// A behaviour whose one object of type T is reached through the static Instance, set in Awake.
/// </summary>
public class SimpleSingleton<T> : MonoBehaviour where T : SimpleSingleton<T>
{
    public static T Instance { get; private set; }

    protected virtual void Awake()
    {
        Instance = (T)this;
    }
}
