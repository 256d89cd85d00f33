using UnityEngine;

public class WebPlayerCamera : MonoBehaviour {
	/// <summary>
	/// Stores a scale value; nothing in this class applies it.
	/// </summary>
	public Vector3 Scale = new Vector3(.65f, .65f, .65f);

	// Use this for initialization
	void Start () {
	
	}
}
