/*
 * Reacts to the first Explosion-tagged trigger by showing flames and adding 500 to the current
 * vehicle's score. hitBefore blocks repeats until Reset hides the flames and clears it.
 */
using UnityEngine;

public class VehicleHealth : ALRORIOList<VehicleHealth>
{
    public GameObject flames;
    bool hitBefore;

	void OnTriggerEnter(Collider col)
	{
		// col.collider on a Collider is that collider, so this tests the entering object's tag.
		if (col.collider.tag == "Explosion" && !hitBefore)
		{
		    Debug.Log("We got hit!");
			EnableFlames();
			AddScore();
			HasBeenHit();
		}
	}

    void HasBeenHit()
    {
        hitBefore = true;
    }

    void ResetHitBool()
    {
        hitBefore = false;
    }
    
    void EnableFlames()
    {
        flames.SetActive(true);
    }

    void DisableFlames()
    {
        flames.SetActive(false);
    }

    void AddScore()
    {
        ReferenceManager.I.scoreSystem.AddScore(500);
    }

    public void Reset()
    {
        DisableFlames();
        ResetHitBool();
    }
}
