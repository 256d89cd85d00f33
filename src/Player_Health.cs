/*
 * Tracks vehicle health and turns collisions into damage or a timed penalty. Hits with Player- or
 * Floor-tagged objects are ignored. A water hit, or any hit with Bumping off, costs 100 health,
 * while other hits add 10 seconds to the timer. At 0 health in-game, OnFail ends the level or,
 * with bumping, tries another penalty.
 */
using UnityEngine;
using System.Collections;

public class Player_Health : MonoBehaviour
{
    public float MPlayerHealth;
    public GameObject fire;
    bool _canBeHit = true;
    public bool Bumping = true;

    public void OnCollisionEnter(Collision hit)
    {
        if(hit.gameObject.tag == "Player" || hit.gameObject.tag == "Floor")
            return;

	    bool isWater = false;

		if (hit.gameObject.tag == "Water")
			isWater = true;

        // A sqrMagnitude of 0.1 is a relative speed of about 0.32.
        if (hit.relativeVelocity.sqrMagnitude >= 0.1f && _canBeHit)
        {
            _canBeHit = true;
            if (!Bumping || isWater)
            {
                MPlayerHealth -= 100f;
            }
            else
            {

                // StartCoroutine runs ShowPenalty to its first yield while _canBeHit is still
                // true; the next line then blocks hits until the coroutine resets the flag 3
                // seconds later.
                StartCoroutine(ShowPenalty());
                _canBeHit = false;

            }
        }
        P_HUD.I.UpdateHealthBar();
        if (MPlayerHealth <= 0 && ReferenceManager.I.player.inGame)
        {
            OnFail(isWater);
        }
    }

    void OnFail(bool isWater)
    {
        if (!ReferenceManager.I.carControl.readUserInput)
            return;

        if (Bumping && !isWater)
        {
            StartCoroutine(ShowPenalty());
        }
        else
        {
	        
            GameManager.I.OnFail();
        }
    }

    public IEnumerator ShowPenalty()
    {
        if (_canBeHit)
        {
            MinuteCounter.I.timer += 10f;
            P_HUD.I.penalty.SetActive(true);
            yield return new WaitForSeconds(3);
            P_HUD.I.penalty.SetActive(false);
            _canBeHit = true;
        }
    }

    public void ResetHealth()
    {
        MPlayerHealth = 100;
        fire.SetActive(false);
        ReferenceManager.I.playerHealth.fire.SetActive(false);
    }

    IEnumerator WaitForHealth()
    {
        yield return new WaitForSeconds(1);
        _canBeHit = true;
    }
}
