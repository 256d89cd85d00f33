using System;
using UnityEngine;

/// <summary>
/// The level editor's map data: for each level, where the named scene objects are placed.
/// </summary>
public class ImlLevelEditorData : ScriptableObject
{
    [Serializable]
    public class PlacedObject
    {
        public string name;
        public Vector3 position;
        public Vector3 rotation;
    }

    [Serializable]
    public class Level
    {
        public PlacedObject[] objects;
    }

    public Level[] levels;

    //levels are numbered from 1
    public void LoadLevel(int level)
    {
        foreach (PlacedObject placed in levels[level - 1].objects)
        {
            Transform t = GameObject.Find(placed.name).transform;
            t.position = placed.position;
            t.rotation = Quaternion.Euler(placed.rotation.x, placed.rotation.y, placed.rotation.z);
        }
    }
}
