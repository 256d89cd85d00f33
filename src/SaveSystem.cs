/*
 * Subclasses ALRORIOSingleton and adds no fields or methods of its own.
 */
using UnityEngine;

public class SaveSystem : ALRORIOSingleton<SaveSystem>
{
}
