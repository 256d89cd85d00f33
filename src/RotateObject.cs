/*
 * Spins its object about its own Y axis at 25 degrees per second, since Start resets the speed.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {

	public float rotateSpeed = 25;

	// Use this for initialization
	void Start () {
		rotateSpeed = 25;
	}

	public void Update() {
		transform.Rotate(0, rotateSpeed * Time.deltaTime, 0);
	}

}
