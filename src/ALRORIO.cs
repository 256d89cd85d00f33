using UnityEngine;

/// <summary>
/// The base of the game's behaviours: caches the transform in Awake.
/// </summary>
public class ALRORIO : MonoBehaviour
{
    public Transform ThisT { get; private set; }

    protected virtual void Awake()
    {
        ThisT = transform;
    }
}
