/*
 * Declares a singleton that adds no members of its own.
 */
using UnityEngine;

public class LevelController : ALRORIOSingleton<LevelController>
{

}
