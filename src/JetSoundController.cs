using UnityEngine;

/// <summary>
/// Sits on each vehicle for ReferenceManager to find; it has no members.
/// </summary>
public class JetSoundController : MonoBehaviour
{
}
